/*
 * Shows a scouting report on an NPC party: both sides' unit rosters, the people that could be
 * captured, and scout dialogue. It also decides whether the party window may be closed. Open
 * stores the two parties and sets the labels and close button, then CaptiveSection and
 * GarrisonSection read the stored parties to fill their panels. The rosters are rebuilt from
 * scratch on each Open by destroying the old rows and creating one row per unit from a Resources
 * prefab.
 */
using UnityEngine;
using UnityEngine.UI;

public class PartyScoutScreen : MonoBehaviour
{
    [HideInInspector] Party SelectedPlayerParty;
    [HideInInspector] NPCParty SelectedEnemyParty;

    [Header("Labels")]
    public Text PlayerUnits;
    public Text EnemyUnits;
    public Text MessageLabel;
    public Text CaptivesLabel;
    public Text NoPrisonersLabel;
    public Text PlayerUnitsNumberLabel;
    public Text EnemyUnitsNumberLabel;

    [Header("Grid")]
    public GridLayoutGroup PlayerUnitsGrid;
    public GridLayoutGroup EnemyUnitsGrid;

    [Header("Array")]
    public SpecialistLineItem[] Prisoners;

    public void Open(Party _party, NPCParty _enemyParty)
    {
        SelectedPlayerParty = _party;
        SelectedEnemyParty = _enemyParty;

        PlayerUnits.text = GameText.raiders + ":\n";

        EnemyUnits.text = GameText.enemy + ":\n";

        // The dialogue depends on whether the operation has a scout.
        MessageLabel.text = MessageOutput.GetScoutDialogue(Raiders.PlayerOperation.hasScout);

        // Against a hostile or angry party the close button is hidden, so the player has to act
        // rather than leave.
        if (SelectedEnemyParty.isHostileParty || SelectedEnemyParty.isAngryAtPlayer)
        {
            PartyWindow.instance.CloseButton.gameObject.SetActive(false);
        }
        else
        {
            PartyWindow.instance.CloseButton.gameObject.SetActive(true);
        }

        // A party still retreating makes the window closable again, overriding the hostile check
        // above.
        if (SelectedEnemyParty.hoursToRemainRetreated > 0)
        {
            PartyWindow.instance.CloseButton.gameObject.SetActive(true);
        }

        CaptiveSection();
        GarrisonSection();
    }

    void CaptiveSection()
    {
        CaptivesLabel.text = GameText.personsOfInterest;

        // Three fixed slots: 0 tradesman, 1 hostage, 2 specialist. Each starts hidden and shows
        // only the first entry of its list, even when the list holds more.
        Prisoners[0].gameObject.SetActive(false);
        Prisoners[1].gameObject.SetActive(false);
        Prisoners[2].gameObject.SetActive(false);

        if (SelectedEnemyParty.TradesmenToBeCaptured.Count != 0)
        {
            Tradesman _tradesman = SelectedEnemyParty.TradesmenToBeCaptured[0];
            Prisoners[0].gameObject.SetActive(true);
            Prisoners[0].UnitPortrait.BuildPortrait(_tradesman);

            Prisoners[0].UnitLabel.text = _tradesman.GetName();
            Prisoners[0].GetComponent<TooltipTrigger>().CustomTooltipMessage(_tradesman.GetName() + ": " + _tradesman.GetDescription());
        }
        
        if (SelectedEnemyParty.HostageToBeCaptured.Count != 0)
        {
            Hostage _hostage = SelectedEnemyParty.HostageToBeCaptured[0];
            Prisoners[1].gameObject.SetActive(true);
            Prisoners[1].UnitPortrait.BuildPortrait(_hostage);

            Prisoners[1].UnitLabel.text = _hostage.GetName();
            Prisoners[1].GetComponent<TooltipTrigger>().CustomTooltipMessage(_hostage.GetName() + ": " + GameText.hostage);
        }

        if (SelectedEnemyParty.SpecialistsToBeCaptured.Count != 0)
        {
            Specialist _specialist = SelectedEnemyParty.SpecialistsToBeCaptured[0];
            Prisoners[2].gameObject.SetActive(true);
            Prisoners[2].UnitPortrait.BuildPortrait(_specialist);

            Prisoners[2].UnitLabel.text = _specialist.GetName();
            Prisoners[2].GetComponent<TooltipTrigger>().CustomTooltipMessage(_specialist.GetName() + ": " + _specialist.GetDescription());
        }

        // "None" appears only when all three capture lists are empty.
        if (SelectedEnemyParty.TradesmenToBeCaptured.Count == 0 && SelectedEnemyParty.SpecialistsToBeCaptured.Count == 0 && SelectedEnemyParty.HostageToBeCaptured.Count == 0)
        {
            NoPrisonersLabel.gameObject.SetActive(true);
            NoPrisonersLabel.text = GameText.none;
        }
        else
        {
            NoPrisonersLabel.gameObject.SetActive(false);
        }
    }

    void GarrisonSection()
    {
        PlayerUnitsNumberLabel.text = SelectedPlayerParty.UnitsAttached.Count.ToString();
        EnemyUnitsNumberLabel.text = SelectedEnemyParty.UnitsAttached.Count.ToString();

        // Destroy defers removal to the end of the frame, so childCount stays constant during this
        // loop and every old row is visited. The old rows are still children while the new ones
        // are added below.
        for(int _i = 0; _i < PlayerUnitsGrid.transform.childCount; _i++)
        {
            Destroy(PlayerUnitsGrid.transform.GetChild(_i).gameObject);
        }

        for(int _i = 0; _i < EnemyUnitsGrid.transform.childCount; _i++)
        {
            Destroy(EnemyUnitsGrid.transform.GetChild(_i).gameObject);
        }

        foreach(Unit _unit in SelectedPlayerParty.UnitsAttached)
        {
            // The prefab is loaded by name for each unit. SetParent with false keeps the prefab's
            // local layout, and the grid layout then positions the row.
            GameObject _lineGameObject = Instantiate(Resources.Load("UI-UnitLineItemSmall")) as GameObject;
            _lineGameObject.transform.SetParent(PlayerUnitsGrid.transform, false);
            _lineGameObject.transform.localPosition = Vector3.zero;
            UnitLineItemSmall _lineItem = _lineGameObject.GetComponent<UnitLineItemSmall>();
            _lineItem.UnitPortrait.BuildPortrait(_unit);
            _lineItem.UnitLabel.text = _unit.unitName;
        }

        foreach(Unit _unit in SelectedEnemyParty.UnitsAttached)
        {
            GameObject _lineGameObject = Instantiate(Resources.Load("UI-UnitLineItemSmall")) as GameObject;
            _lineGameObject.transform.SetParent(EnemyUnitsGrid.transform, false);
            _lineGameObject.transform.localPosition = Vector3.zero;
            UnitLineItemSmall _lineItem = _lineGameObject.GetComponent<UnitLineItemSmall>();
            _lineItem.UnitPortrait.BuildPortrait(_unit);
            _lineItem.UnitLabel.text = _unit.unitName;
        }
    }
}
