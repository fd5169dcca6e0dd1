using System.Collections.Generic;
using UnityEngine;
using static Raiders;

// Rolls the random events of the wasteland: the story events that the game's flags (MiscData) have made
// ready and that were not shown yet. They are EventsWindow's numbers from firstStoryEvent on, in the order
// of MiscData's flags (so the escaped prisoner is 154, as Location.PrisonerEscape reads it).
public class EventMonitor : MonoBehaviour
{
    public static EventMonitor instance;

    public int firstStoryEvent = 111;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    // At most one a day (BackgroundActions rolls it hourly until MiscData.dailyEventTriggered).
    public void RandomEvents()
    {
        if (UIStatus.mapWindowOpen || UIStatus.operationWindowOpen)
        {
            return;
        }

        bool[] flags = StoryFlags();
        List<int> ready = new List<int>();
        for (int i = 0; i < flags.Length; i++)
        {
            if (flags[i] && !Lists.EventsShown.Contains(firstStoryEvent + i))
            {
                ready.Add(firstStoryEvent + i);
            }
        }
        if (ready.Count == 0)
        {
            return;
        }

        MiscGameData.dailyEventTriggered = true;
        EventsWindow.instance.Open(ready[Random.Range(0, ready.Count)]);
    }

    bool[] StoryFlags()
    {
        MiscData m = MiscGameData;
        return new bool[]
        {
            m.raiderRanAway, m.raiderDiedArena, m.raiderLowMorale, m.locationRazed, m.atrocityCommitted, m.caravanDestroyed,
            m.tileScavenged, m.raiderBaseDestroyed, m.manpowerEscaped, m.newLeader, m.tribalHired, m.recruitHired,
            m.radioLooted, m.artilleryUsed, m.suicideVestUsed, m.camelAcquired, m.defectorAdded, m.raiderExiled,
            m.workerEscaped, m.trapArmed, m.regulatorPartyDefeated, m.settlementCloseToUprising, m.citadelVisited,
            m.armsDealerVisited, m.slaversVisited, m.brothelActive, m.gamblingDenActive, m.counterfeitBuildingActive,
            m.madeArt, m.sledFound, m.iedTrapLaid, m.tractorFound, m.leakedBase, m.hostageTaken, m.bigHaulTaken,
            m.tribalLeader, m.raiderPrisoner, m.expeditionaryPartyDefeated, m.governorRaidersDefeated,
            m.governorRaidersReturned, m.wastelandJanitor, m.treasureDiscovered, m.lowAmmoReported, m.prisonerEscaped,
        };
    }
}
