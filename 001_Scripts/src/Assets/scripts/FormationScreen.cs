/*
 * Lets the player choose which units fight, and in what order, for the party, the player base
 * (labelled as the hideout) and each captured location. AddAllLists gathers each source's unit
 * list into AllLists with a matching label, and the arrow buttons cycle allListsIndex through
 * them. The order of the managed list is the formation: the first four non-ranged units get melee
 * rows, the first four ranged units get ranged rows, and everyone else is shown as reserves. Every
 * row and reserve button handler reorders ManagedUnits and then calls PopulateScreen, which
 * rebuilds all three grids and the button visibility from scratch.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Linq;

public class FormationScreen : MonoBehaviour
{
    [HideInInspector]
    Party SelectedPlayerParty;

    [Header("Grids")]
    public GridLayoutGroup MeleeGrid;
    public GridLayoutGroup RangedGrid;
    public GridLayoutGroup ReservesGrid;


    [Header("Labels")]
    public Text MeleeLabel;
    public Text RangedLabel;
    public Text ReservesLabel;

    public Text NoneMeleeLabel;
    public Text NoneRangedLabel;
    public Text NoneReserveLabel;

    [Header("Flip Section")]
    public Text ListLabel;
    public Button BackButton;
    public Button ForwardButton;

    /// <summary>
    /// Scratch target index shared by the four move handlers. Each one resets it to 0 before
    /// searching, and 0 is also the fallback when no neighbour of the same kind is found.
    /// </summary>
    int indexOfNextUnit;
    /// <summary>
    /// Per-grid counts written by the Populate methods and read by AdjustButtons, so they only hold
    /// valid values after a full PopulateScreen pass.
    /// </summary>
    int meleeCount;
    int rangedCount;
    int reservesCount;

    /// <summary>
    /// The list currently shown. It is the same list object held in AllLists, so reordering it
    /// reorders that stored list rather than a copy.
    /// </summary>
    List<Unit> ManagedUnits;

    /// <summary>
    /// AllLists and AllListsLabel are parallel: the label at an index names the unit list at the
    /// same index, and AddAllLists rebuilds both together.
    /// </summary>
    List<List<Unit>> AllLists = new List<List<Unit>>();
    List<string> AllListsLabel = new List<string>();

    /// <summary>
    /// Holds boxes from the melee and ranged grids only. Reserve boxes are never added, so
    /// AdjustButtons' first pass touches only row boxes.
    /// </summary>
    List<UnitLineItemFormation> UnitBoxes = new List<UnitLineItemFormation>();

    int allListsIndex;

    public void Open()
    {
        // Assumes the party and base lists each have at least one entry; index 0 is read without a
        // check here and in AddAllLists.
        SelectedPlayerParty = Lists.PlayerPartyList[0];
        MeleeLabel.text = GameText.melee;
        RangedLabel.text = GameText.ranged;
        ReservesLabel.text = GameText.reserves;

        NoneMeleeLabel.text = GameText.none;
        NoneRangedLabel.text = GameText.none;
        NoneReserveLabel.text = GameText.none;

        // AddAllLists always adds the party list first, so index 0 and AllLists[0] both refer to
        // the party.
        allListsIndex = 0;
        AddAllLists();
        ManagedUnits = AllLists[0];

        PopulateScreen();
    }

    public void AddAllLists()
    {
        AllLists.Clear();
        AllListsLabel.Clear();

        // The add order fixes the flip order: party, then base if not destroyed, then captured
        // locations in MainLocationList order.
        AllLists.Add(Lists.PlayerPartyList[0].UnitsAttached);
        AllListsLabel.Add(GameText.party);

        if (Lists.PlayerBaseList[0].isDestroyed == false)
        {
            AllLists.Add(Lists.PlayerBaseList[0].UnitsAttached);
            AllListsLabel.Add(GameText.hideout);
        }

        foreach (Location loc in Lists.MainLocationList)
        {
            if (loc.isCaptured)
            {
                AllLists.Add(loc.UnitsAttached);
                AllListsLabel.Add(loc.locationName);
            }
        }

        // With only the party list there is nothing to flip to, so both arrows are hidden.
        if (AllLists.Count <= 1)
        {
            ForwardButton.gameObject.SetActive(false);
            BackButton.gameObject.SetActive(false);
        }
        else
        {
            ForwardButton.gameObject.SetActive(true);
            BackButton.gameObject.SetActive(true);
        }

    }
    void PopulateScreen()
    {
        ListLabel.text = AllListsLabel[allListsIndex];

        // Clearing every flag first lets the melee and ranged passes mark the units they place.
        // PopulateReserves then shows whoever is left unmarked, which is why reserves must be
        // built after both rows.
        foreach (Unit unit in ManagedUnits)
        {
            unit.assignedToCombatRow = false;
        }

        // Dropped so that boxes from the previous build are not carried into AdjustButtons.
        UnitBoxes.Clear();
        PopulateMelee();
        PopulateRanged();
        PopulateReserves();
        AdjustButtons();
    }

    void PopulateMelee()
    {
        meleeCount = 0;
        // Destroy is deferred to the end of the frame, so children stay in place while the loop
        // indexes through them.
        for (int i = 0; i < MeleeGrid.transform.childCount; i++)
        {
            Destroy(MeleeGrid.transform.GetChild(i).gameObject);
        }
        // List order decides who fights: with six melee units, the first four in ManagedUnits get
        // rows and the last two are left for reserves.
        foreach (Unit unit in ManagedUnits)
        {
            if (unit.isRanged == false && meleeCount < 4)
            {
                GameObject temp = Instantiate(Resources.Load("UI-UnitLineItem-Formation")) as GameObject;
                temp.transform.SetParent(MeleeGrid.transform, false);
                temp.transform.localPosition = new Vector3(0, 0, 0);
                UnitLineItemFormation UnitBox = temp.GetComponent<UnitLineItemFormation>();

                UnitBoxes.Add(UnitBox);

                UnitBox.UnitPortrait.BuildPortrait(unit);

                UnitBox.UnitLabel.text = unit.unitName;
                UnitBox.LevelLabel.text = unit.level.ToString();

                if (unit.WeaponEquipped.Count > 0)
                {
                    GameSprites.instance.GetWeaponIcon(UnitBox.WeaponPortrait, unit.WeaponEquipped[0]);
                }

                UnitBox.UnitButton.onClick.RemoveAllListeners();
                UnitBox.MoveDownButton.onClick.RemoveAllListeners();
                UnitBox.MoveUpButton.onClick.RemoveAllListeners();
                // The handlers capture this iteration's unit, so each box acts on its own unit.
                UnitBox.UnitButton.onClick.AddListener(() => AddUnitToReserves(unit));
                UnitBox.MoveUpButton.onClick.AddListener(() => FindPreviousMelee(unit));
                UnitBox.MoveDownButton.onClick.AddListener(() => FindNextMelee(unit));
                // The mark tells PopulateReserves to skip this unit.
                unit.assignedToCombatRow = true;
                meleeCount += 1;
            }
        }
        if (meleeCount == 0)
        {
            NoneMeleeLabel.gameObject.SetActive(true);
        }
        else
        {
            NoneMeleeLabel.gameObject.SetActive(false);
        }
    }

    void PopulateRanged()
    {
        rangedCount = 0;
        for (int i = 0; i < RangedGrid.transform.childCount; i++)
        {
            Destroy(RangedGrid.transform.GetChild(i).gameObject);
        }
        // Same pass as the melee row, but for ranged units, with the same cap of four.
        foreach (Unit unit in ManagedUnits)
        {
            if (unit.isRanged && rangedCount < 4)
            {
                GameObject temp = Instantiate(Resources.Load("UI-UnitLineItem-Formation")) as GameObject;
                temp.transform.SetParent(RangedGrid.transform, false);
                temp.transform.localPosition = new Vector3(0, 0, 0);
                UnitLineItemFormation UnitBox = temp.GetComponent<UnitLineItemFormation>();

                UnitBoxes.Add(UnitBox);

                UnitBox.UnitPortrait.BuildPortrait(unit);

                UnitBox.UnitLabel.text = unit.unitName;
                UnitBox.LevelLabel.text = unit.level.ToString();

                if (unit.WeaponEquipped.Count > 0)
                {
                    GameSprites.instance.GetWeaponIcon(UnitBox.WeaponPortrait, unit.WeaponEquipped[0]);
                }

                UnitBox.UnitButton.onClick.RemoveAllListeners();
                UnitBox.MoveDownButton.onClick.RemoveAllListeners();
                UnitBox.MoveUpButton.onClick.RemoveAllListeners();
                UnitBox.UnitButton.onClick.AddListener(() => AddUnitToReserves(unit));
                UnitBox.MoveUpButton.onClick.AddListener(() => FindPreviousRanged(unit));
                UnitBox.MoveDownButton.onClick.AddListener(() => FindNextRanged(unit));
                unit.assignedToCombatRow = true;
                rangedCount += 1;
            }
        }
        if (rangedCount == 0)
        {
            NoneRangedLabel.gameObject.SetActive(true);
        }
        else
        {
            NoneRangedLabel.gameObject.SetActive(false);
        }
    }
    void PopulateReserves()
    {
        reservesCount = 0;
        for (int i = 0; i < ReservesGrid.transform.childCount; i++)
        {
            Destroy(ReservesGrid.transform.GetChild(i).gameObject);
        }
        // Any unit not placed by the two row passes lands here, whatever its type, using the
        // reversed line-item prefab.
        foreach (Unit unit in ManagedUnits)
        {
            if (unit.assignedToCombatRow == false)
            {
                GameObject temp = Instantiate(Resources.Load("UI-UnitLineItem-Formation-Reverse")) as GameObject;
                temp.transform.SetParent(ReservesGrid.transform, false);
                temp.transform.localPosition = new Vector3(0, 0, 0);
                UnitLineItemFormation UnitBox = temp.GetComponent<UnitLineItemFormation>();

                UnitBox.UnitPortrait.BuildPortrait(unit);

                UnitBox.UnitLabel.text = unit.unitName;
                UnitBox.LevelLabel.text = unit.level.ToString();

                if (unit.WeaponEquipped.Count > 0)
                {
                    GameSprites.instance.GetWeaponIcon(UnitBox.WeaponPortrait, unit.WeaponEquipped[0]);
                }

                UnitBox.UnitButton.onClick.RemoveAllListeners();
                // Reserve boxes only offer a move back into a row.
                UnitBox.UnitButton.onClick.AddListener(() => AddUnitToCombatRow(unit));
                reservesCount += 1;
            }
        }
        if (reservesCount == 0)
        {
            NoneReserveLabel.gameObject.SetActive(true);
        }
        else
        {
            NoneReserveLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Must run after all three grids are built, because it reads the counts and
    /// assignedToCombatRow values they set.
    /// </summary>
    void AdjustButtons()
    {
        //Reserve Button is hidden if there are no units in the reserve list.
        if (reservesCount == 0)
        {
            // With no reserves every unit already fits in its row (at most four per kind). Sending
            // one to the end of the list would still leave it in a row, so the button would have
            // no visible effect.
            foreach (UnitLineItemFormation UnitBox in UnitBoxes)
            {
                ToggleButtons.HideButton(UnitBox.UnitButton);
            }
        }
        else
        {
            foreach (UnitLineItemFormation UnitBox in UnitBoxes)
            {
                ToggleButtons.ShowButton(UnitBox.UnitButton);
            }
        }

        // Reordering needs at least two units in the row.
        if (meleeCount < 2)
        {
            for (int i = 0; i < MeleeGrid.transform.childCount; i++)
            {
                UnitLineItemFormation UnitBox = MeleeGrid.gameObject.transform.GetChild(i).GetComponent<UnitLineItemFormation>();
                ToggleButtons.HideButton(UnitBox.MoveUpButton);
                ToggleButtons.HideButton(UnitBox.MoveDownButton);
            }
        }

        if (rangedCount < 2)
        {
            for (int i = 0; i < RangedGrid.transform.childCount; i++)
            {
                UnitLineItemFormation UnitBox = RangedGrid.gameObject.transform.GetChild(i).GetComponent<UnitLineItemFormation>();
                ToggleButtons.HideButton(UnitBox.MoveUpButton);
                ToggleButtons.HideButton(UnitBox.MoveDownButton);
            }
        }

        bool unassignedMeleeUnit = false;
        // Sending a row unit to the end only drops it to reserves if another melee unit then moves
        // into the first four. For example, with five melee units, clicking one of the four in the
        // row lets the fifth take its place. Without an unassigned melee unit, the button is
        // hidden on every melee box.
        if (ManagedUnits.Any(Unit => Unit.isRanged == false && Unit.assignedToCombatRow == false))
        {
            unassignedMeleeUnit = true;
        }

        if (unassignedMeleeUnit == false)
        {
            for (int i = 0; i < MeleeGrid.transform.childCount; i++)
            {
                UnitLineItemFormation UnitBox = MeleeGrid.gameObject.transform.GetChild(i).GetComponent<UnitLineItemFormation>();
                ToggleButtons.HideButton(UnitBox.UnitButton);
            }
        }

        bool unassignedRangedUnit = false;
        // Same reasoning as for melee, applied to the ranged row.
        if (ManagedUnits.Any(Unit => Unit.isRanged == true && Unit.assignedToCombatRow == false))
        {
            unassignedRangedUnit = true;
        }

        if (unassignedRangedUnit == false)
        {
            for (int i = 0; i < RangedGrid.transform.childCount; i++)
            {
                UnitLineItemFormation UnitBox = RangedGrid.gameObject.transform.GetChild(i).GetComponent<UnitLineItemFormation>();
                ToggleButtons.HideButton(UnitBox.UnitButton);
            }
        }
    }

    /// <summary>
    /// Moving the unit to index 0 makes it the first of its kind, so it always gets a row. If that
    /// row already held four units, the one that was fourth drops to reserves.
    /// </summary>
    void AddUnitToCombatRow(Unit _unit)
    {
        GameSounds.instance.PlaySmallButton();
        ManagedUnits.Remove(_unit);
        ManagedUnits.Insert(0, _unit);
        PopulateScreen();
    }

    /// <summary>
    /// Remove then Insert at Count appends the unit. It becomes the last of its kind and yields its
    /// row to the next unit of that kind, if there is one.
    /// </summary>
    void AddUnitToReserves(Unit _unit)
    {
        GameSounds.instance.PlaySmallButton();
        ManagedUnits.Remove(_unit);
        ManagedUnits.Insert(ManagedUnits.Count, _unit);
        PopulateScreen();
    }

    void FindNextMelee(Unit _unit)
    {
        int originIndex = ManagedUnits.IndexOf(_unit);

        indexOfNextUnit = 0;

        // Searches forward for the nearest later melee unit; ranged units in between are skipped.
        for (int i = originIndex + 1; i < ManagedUnits.Count; i++)
        {
            if (ManagedUnits[i].isRanged == false)
            {
                Debug.Log(ManagedUnits[i].unitName);
                indexOfNextUnit = i;
                break;
            }
        }

        // Removal shifts later items left by one, so inserting at the found index puts the unit
        // just after that neighbour. With A and B melee and R ranged, [A, R, B] moving A down
        // gives [R, B, A]. If no later melee unit exists, the index stays 0 and the unit goes to
        // the front, becoming the first melee unit.
        ManagedUnits.Remove(_unit);
        ManagedUnits.Insert(indexOfNextUnit, _unit);

        PopulateScreen();
    }

    void FindPreviousMelee(Unit _unit)
    {
        int originIndex = ManagedUnits.IndexOf(_unit);
        indexOfNextUnit = 0;

        // Index 0 is never tested, but the 0 fallback inserts at the front anyway, so a melee unit
        // at index 0 is still passed. For the first melee unit, the melee order stays the same.
        for (int i = originIndex - 1; i > 0; i--)
        {
            if (ManagedUnits[i].isRanged == false)
            {
                Debug.Log(ManagedUnits[i].unitName);
                indexOfNextUnit = i;
                break;
            }
        }

        // Removing from a later position leaves the found index unchanged, so the unit lands just
        // before that neighbour: [A, R, B, C] with C moving up gives [A, R, C, B].
        ManagedUnits.Remove(_unit);
        ManagedUnits.Insert(indexOfNextUnit, _unit);

        PopulateScreen();
    }

    void FindNextRanged(Unit _unit)
    {
        int originIndex = ManagedUnits.IndexOf(_unit);
        indexOfNextUnit = 0;

        // Mirror of FindNextMelee, searching for the nearest later ranged unit instead.
        for (int i = originIndex + 1; i < ManagedUnits.Count; i++)
        {
            if (ManagedUnits[i].isRanged == true)
            {
                Debug.Log(ManagedUnits[i].unitName);
                indexOfNextUnit = i;
                break;
            }
        }

        ManagedUnits.Remove(_unit);
        // As in FindNextMelee, removal shifts the found ranged neighbour left, so the unit lands
        // after it. With no later ranged unit, it goes to index 0.
        ManagedUnits.Insert(indexOfNextUnit, _unit);

        PopulateScreen();
    }

    void FindPreviousRanged(Unit _unit)
    {
        int originIndex = ManagedUnits.IndexOf(_unit);
        indexOfNextUnit = 0;

        // Mirror of FindPreviousMelee: index 0 is not tested, and the 0 fallback still places the
        // unit at the front.
        for (int i = originIndex - 1; i > 0; i--)
        {
            if (ManagedUnits[i].isRanged == true)
            {
                Debug.Log(ManagedUnits[i].unitName);
                indexOfNextUnit = i;
                break;
            }
        }

        ManagedUnits.Remove(_unit);
        ManagedUnits.Insert(indexOfNextUnit, _unit);

        PopulateScreen();
    }

    public void FlipToNextList()
    {
        allListsIndex += 1;
        // Wraps to the first list after the last: with three lists, index 2 goes to 3 and is reset
        // to 0.
        if (allListsIndex > AllLists.Count - 1)
        {
            allListsIndex = 0;
        }

        ManagedUnits = AllLists[allListsIndex];
        PopulateScreen();

    }

    public void FlipToPreviousList()
    {
        allListsIndex -= 1;
        // Wraps backwards: with three lists, index 0 goes to -1 and is set to 2.
        if (allListsIndex < 0)
        {
            allListsIndex = AllLists.Count - 1;
        }

        ManagedUnits = AllLists[allListsIndex];
        PopulateScreen();
    }
}
