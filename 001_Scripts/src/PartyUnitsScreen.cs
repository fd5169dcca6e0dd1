/*
 * Builds a grid of roster boxes for the first player party's units, showing portrait, name, level,
 * location and status icons, with a per-unit button that butchers that unit. ButcherRaider and
 * ReleaseRaider change the unit, refresh the shared unit lists and the unit tracker, hide the
 * tooltip, then call Open again. That last call rebuilds the whole grid from the party's current
 * state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PartyUnitsScreen : MonoBehaviour
{
    [HideInInspector]
    private Party SelectedPlayerParty;

	[Header("Grid")]
    public GridLayoutGroup UnitsGrid;

    public void Open()
    {
        // Always shows the first entry of the player party list, so that list must hold at least
        // one party.
        SelectedPlayerParty = Lists.PlayerPartyList[0];
        // Clears earlier boxes so repeated calls, including those from ButcherRaider and
        // ReleaseRaider, don't stack duplicates. Destroy is deferred to the end of the frame, so
        // childCount stays stable while this loop runs.
        for (int i = 0; i < UnitsGrid.transform.childCount; i++)
        {
            UnityEngine.Object.Destroy(UnitsGrid.transform.GetChild(i).gameObject);
        }
        using (List<Unit>.Enumerator enumerator = SelectedPlayerParty.UnitsAttached.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                // Declared inside the loop body, so each button listener captures this unit rather
                // than a later one.
                Unit _unit = enumerator.Current;
                GameObject roster = UnityEngine.Object.Instantiate((Resources.Load("UI-RosterBox-Party") as GameObject));
                roster.transform.SetParent(UnitsGrid.transform, false);
                roster.transform.localPosition = Vector3.zero;
                RosterBox newRoster = roster.GetComponent<RosterBox>();
                newRoster.UnitPortrait.BuildPortrait(_unit);
                newRoster.NameLabel.text = _unit.unitName;
                newRoster.LevelLabel.text = _unit.level.ToString();
                newRoster.LocationLabel.text = _unit.location;
                newRoster.ActionButton.gameObject.SetActive(true);
                newRoster.ActionButton.onClick.AddListener(delegate
                {
                    ButcherRaider(_unit);
                });
                // The butcher button is hidden for the party leader and whenever the party has one
                // unit or fewer. This keeps the last unit and the leader from being butchered
                // here.
                if (SelectedPlayerParty.UnitsAttached.Count <= 1 || _unit.isPlayerLeader)
                {
                    newRoster.ActionButton.gameObject.SetActive(false);
                }
                else
                {
                    newRoster.ActionButton.gameObject.SetActive(true);
                }
                // Every icon is reset to hidden first, and the checks below enable only those
                // whose condition holds.
                newRoster.SickIcon.gameObject.SetActive(false);
                newRoster.InjuredIcon.gameObject.SetActive(false);
                newRoster.PermanentlyInjuredIcon.gameObject.SetActive(false);
                newRoster.FedIcon.gameObject.SetActive(false);
                newRoster.WateredIcon.gameObject.SetActive(false);
                newRoster.DrunkIcon.gameObject.SetActive(false);
                newRoster.DiseasedIcon.gameObject.SetActive(false);
                newRoster.UnhappyIcon.gameObject.SetActive(false);
                newRoster.RankIcon.gameObject.SetActive(false);
                newRoster.MountedIcon.gameObject.SetActive(false);
                // Rank 0 shows no icon, and any other rank indexes the Rank sprite array directly.
                if (_unit.unitRank != 0)
                {
                    newRoster.RankIcon.gameObject.SetActive(true);
                    newRoster.RankIcon.sprite = GameSprites.instance.Rank[_unit.unitRank];
                }
                if (_unit.isSick)
                {
                    newRoster.SickIcon.gameObject.SetActive(true);
                }
                if (_unit.isInjured)
                {
                    newRoster.InjuredIcon.gameObject.SetActive(true);
                }
                if (_unit.isHungry)
                {
                    // The icon named Fed is switched on for a hungry unit, and the one named
                    // Watered for a thirsty unit.
                    newRoster.FedIcon.gameObject.SetActive(true);
                }
                if (_unit.isThirsty)
                {
                    newRoster.WateredIcon.gameObject.SetActive(true);
                }
                if (_unit.isDrunk)
                {
                    newRoster.DrunkIcon.gameObject.SetActive(true);
                }
                if (_unit.PermanentInjuryList.Count != 0)
                {
                    newRoster.PermanentlyInjuredIcon.gameObject.SetActive(true);
                }
                if (_unit.DiseaseList.Count != 0)
                {
                    newRoster.DiseasedIcon.gameObject.SetActive(true);
                }
                // Morale of 500 or lower counts as unhappy on this screen.
                if (_unit.morale <= 500)
                {
                    newRoster.UnhappyIcon.gameObject.SetActive(true);
                }
                if (_unit.isMounted)
                {
                    newRoster.MountedIcon.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Releases the unit, refreshes the shared lists and tracker, and hides any tooltip left by the
    /// clicked button. It then rebuilds the grid through Open.
    /// </summary>
    public void ReleaseRaider(Unit _raider)
    {
        _raider.UnitRelease();
        Lists.RefreshUnitsList();
        UnitTracker.instance.Populate();
        Tooltip.instance.HideToolTip();
        GameSounds.instance.PlaySmallButton();
        Open();
    }

    public void ButcherRaider(Unit _raider)
    {
        // Uses the same refresh order as ReleaseRaider plus an extra sound. Open is called last so
        // the grid shows the party after the butcher.
        _raider.UnitButcher();
        Lists.RefreshUnitsList();
        UnitTracker.instance.Populate();
        GameSounds.instance.PlaySmallButton();
        GameSounds.instance.PlayOther(4);
        Tooltip.instance.HideToolTip();
        Open();
    }
}
