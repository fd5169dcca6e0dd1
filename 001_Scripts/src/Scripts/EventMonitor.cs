using UnityEngine;
using static Raiders;

// Rolls the random events of the wasteland: one of EventsWindow's random events (firstRandomEvent to
// lastRandomEvent: a night of revelry, bad omens, a buried stash, thieves), at most one a day
// (BackgroundActions rolls it each hour until MiscData.dailyEventTriggered), never over an open window nor without a party.
public class EventMonitor : MonoBehaviour
{
    public static EventMonitor instance;

    public int firstRandomEvent = 101;
    public int lastRandomEvent = 104;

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

    public void RandomEvents()
    {
        if (UIStatus.mapWindowOpen || UIStatus.operationWindowOpen || Lists.PlayerPartyList.Count == 0)
        {
            return;
        }

        MiscGameData.dailyEventTriggered = true;
        EventsWindow.instance.Open(Random.Range(firstRandomEvent, lastRandomEvent + 1));
    }
}
