/*
 * Drives the hideout's manpower screen. It moves single captives between the selected party and
 * the base's manpower pool, butchers captives for meat, and assigns base workers to constructed
 * buildings. Open stores the base, party and right-click flag, then ManpowerSection sets the pool
 * labels and buttons, and CraftingBuildingSection rebuilds one box per building. Every action
 * method changes counts and then calls Open again with the stored values, so the screen reflects
 * the new state. In a right-click open the party figures show as dashes and the party-side buttons
 * stay hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseManpowerScreen : MonoBehaviour
{
    [HideInInspector]
    public RaiderHideout SelectedRaiderBase;
    [HideInInspector]
    public Party SelectedPlayerParty;
    /// <summary>
    /// Kept so that the rebuilds triggered by the action methods reopen the screen in the same
    /// mode.
    /// </summary>
    [HideInInspector]
    bool rightClicked;

    [Header("Labels")]
    public Text ManpowerContentLabel;
    public Text PartyContentLabel;
    public Text NoneLabel;

    [Header("Buttons")]
    public Button AddManpowerButton;
    public Button RemoveManpowerButton;
    public Button PartyButcherButton;
    public Button BaseButcherButton;

    [Header("Grid")]
    public GridLayoutGroup BuildingsGrid;

    /// <summary>
    /// Both transfer buttons are deactivated first. ManpowerSection reactivates them only when the
    /// screen was not right-clicked, so a right-click view never shows them.
    /// </summary>
    public void Open(RaiderHideout _base, Party _party, bool _rightClicked)
    {
        rightClicked = _rightClicked;
        SelectedRaiderBase = _base;
        SelectedPlayerParty = _party;

        AddManpowerButton.gameObject.SetActive(false);
        RemoveManpowerButton.gameObject.SetActive(false);
        
        ManpowerSection();
        CraftingBuildingSection();
    }

    void ManpowerSection()
    {
        ManpowerContentLabel.text = GameText.hideout + "\n" + SelectedRaiderBase.manpower + "/" + Raiders.PlayerOperation.CalculateManpowerCapacity();
        if (!rightClicked)
        {
            PartyContentLabel.text = GameText.party + "\n" + SelectedPlayerParty.captives + "/" + SelectedPlayerParty.GetCaptiveCapacity();

            AddManpowerButton.gameObject.SetActive(true);
            RemoveManpowerButton.gameObject.SetActive(true);

            // Moving a captive into the base needs a captive in the party and room under the
            // base's manpower capacity. The reverse needs base manpower and room under the party's
            // captive capacity. For example, manpower 10 of capacity 10 hides the add button even
            // with captives waiting.
            if (SelectedPlayerParty.captives != 0 && SelectedRaiderBase.manpower < Raiders.PlayerOperation.CalculateManpowerCapacity())
            {
                ToggleButtons.ShowButton(AddManpowerButton);
            }
            else
            {
                ToggleButtons.HideButton(AddManpowerButton);
            }

            if (SelectedRaiderBase.manpower != 0 && SelectedPlayerParty.captives < SelectedPlayerParty.GetCaptiveCapacity())
            {
                ToggleButtons.ShowButton(RemoveManpowerButton);
            }
            else
            {
                ToggleButtons.HideButton(RemoveManpowerButton);
            }
        }
        else
        {
            PartyContentLabel.text = GameText.party + "\n--\n";
        }

        // Butchering is blocked when the first player base's meat already meets resource capacity,
        // since any gain would be clamped away. The base button also needs manpower to consume.
        if (Lists.PlayerBaseList[0].inventoryMeat >= Raiders.PlayerOperation.CalculateResourceCapacity() || SelectedRaiderBase.manpower == 0)
        {
            ToggleButtons.HideButton(BaseButcherButton);
        }
        else
        {
            ToggleButtons.ShowButton(BaseButcherButton);
        }

        if (!rightClicked)
        {
            // The party button also needs captives in the selected party and at least one entry in
            // Lists.PlayerPartyList, because ButcherPartyCaptive takes the captive from the first
            // entry there.
            if (Lists.PlayerBaseList[0].inventoryMeat >= Raiders.PlayerOperation.CalculateResourceCapacity() || SelectedPlayerParty.captives == 0 || Lists.PlayerPartyList.Count <= 0)
            {
                ToggleButtons.HideButton(PartyButcherButton);
            }
            else
            {
                ToggleButtons.ShowButton(PartyButcherButton);
            }
        }
        else
        {
            ToggleButtons.HideButton(PartyButcherButton);
        }
    }

    /// <summary>
    /// Replaces the old boxes with one UI-CraftingBuilding box per constructed building and wires
    /// each box's worker buttons to that building.
    /// </summary>
    void CraftingBuildingSection()
    {
        NoneLabel.text = GameText.noBuildingsConstructed;

        if (SelectedRaiderBase.BuildingsConstructed.Count > 0)
        {
            NoneLabel.gameObject.SetActive(false);
        }
        else
        {
            NoneLabel.gameObject.SetActive(true);
        }

        for (int i = 0; i < BuildingsGrid.transform.childCount; i++)
        {
            Destroy(BuildingsGrid.transform.GetChild(i).gameObject);
        }

        foreach (Building _b in SelectedRaiderBase.BuildingsConstructed)
        {
            // The local copy gives the listener lambdas below their own building reference.
            // Listeners go onto a freshly instantiated box on each rebuild, so they never pile up
            // on one button.
            Building _building = _b;
            GameObject _newBox = Instantiate(Resources.Load("UI-CraftingBuilding")) as GameObject;
            _newBox.transform.SetParent(BuildingsGrid.transform, false);
            _newBox.transform.localPosition = Vector3.zero;

            CraftingBuildingBox _craftingbuildingBox = _newBox.GetComponent<CraftingBuildingBox>();
            _craftingbuildingBox.BuildingName.text = _building.GetName();
            _craftingbuildingBox.Portrait.sprite = GameSprites.instance.Buildings[_building.buildingType];

            _craftingbuildingBox.InputLabel.Label.text = _building.GetCraftingInputDescription();
            _craftingbuildingBox.InputLabel.LabelTwo.text = _building.GetCraftingInputDescriptionTwo();
            _craftingbuildingBox.OutputLabel.Label.text = _building.GetCraftingOutputDescription();
            _craftingbuildingBox.OutputLabel.LabelTwo.text = _building.GetCraftingOutputDescriptionTwo();

            _craftingbuildingBox.ManPowerLine.Label.text = GameText.workers;
            _craftingbuildingBox.ManPowerLine.LabelTwo.text = _building.manpowerAssigned + "/" + GameData.buildingManpowerLimit;

            _craftingbuildingBox.Portrait.GetComponent<TooltipTrigger>().CustomTooltipMessage(_building.GetDescription());

            // These five building types take no workers, so their worker line is hidden and the
            // extra label says none are required.
            if (_building.buildingType == 0 || _building.buildingType == 5 || _building.buildingType == 7 || _building.buildingType == 9 || _building.buildingType == 25)
            {
                _craftingbuildingBox.ManPowerLine.gameObject.SetActive(false);
            }
            else
            {
                _craftingbuildingBox.ManPowerLine.gameObject.SetActive(true);
            }

            _craftingbuildingBox.ManPowerLine.ButtonTwo.onClick.AddListener(() => { AddManpowerToBuilding(_building); });
            _craftingbuildingBox.ManPowerLine.ButtonOne.onClick.AddListener(() => { RemoveManpowerFromBuilding(_building); });

            // Adding a worker is offered only when the base has spare manpower, the building is
            // below GameData.buildingManpowerLimit, and the building reports it can take more.
            if (SelectedRaiderBase.manpower == 0 || _building.manpowerAssigned >= GameData.buildingManpowerLimit || !_building.CheckIfCanIncreaseManpower())
            {
                ToggleButtons.HideButton(_craftingbuildingBox.ManPowerLine.ButtonTwo);
            }
            else
            {
                ToggleButtons.ShowButton(_craftingbuildingBox.ManPowerLine.ButtonTwo);
            }

            // Removing a worker is also hidden when the base pool already meets manpower capacity,
            // because a returned worker would push it over.
            if (_building.manpowerAssigned == 0 || !_building.CheckIfCanReduceManpower() || SelectedRaiderBase.manpower >= Raiders.PlayerOperation.CalculateManpowerCapacity())
            {
                ToggleButtons.HideButton(_craftingbuildingBox.ManPowerLine.ButtonOne);
            }
            else
            {
                ToggleButtons.ShowButton(_craftingbuildingBox.ManPowerLine.ButtonOne);
            }

            TooltipTrigger _tooltipOne = _craftingbuildingBox.ManPowerLine.ButtonOne.GetComponent<TooltipTrigger>();
            TooltipTrigger _tooltipTwo = _craftingbuildingBox.ManPowerLine.ButtonTwo.GetComponent<TooltipTrigger>();

            _craftingbuildingBox.ExtraLabel.text = "";

            if (_building.buildingType == 0 || _building.buildingType == 5 || _building.buildingType == 7 || _building.buildingType == 9 || _building.buildingType == 25)
            {
                _craftingbuildingBox.ExtraLabel.text = GameText.noWorkersRequired;
            }
            else
            {
                // These checks run in sequence and later ones overwrite the label. The reason
                // shown therefore ranks full capacity first, then missing resource input, then
                // lack of manpower.
                if (SelectedRaiderBase.manpower <= 0)
                {
                    _craftingbuildingBox.ExtraLabel.text = GameText.notEnoughManpower;
                    _tooltipTwo.CustomTooltipMessage(GameText.notEnoughManpower);
                }

                if (!_building.CheckIfCanIncreaseManpower())
                {
                    _craftingbuildingBox.ExtraLabel.text = GameText.notEnoughResourceInput;
                    _tooltipTwo.CustomTooltipMessage(GameText.notEnoughResources);
                }

                if (_building.manpowerAssigned == 5)
                {
                    _craftingbuildingBox.ExtraLabel.text = GameText.fullCapacity;
                    _tooltipTwo.CustomTooltipMessage(GameText.fullCapacity);
                }

                if (!_building.CheckIfCanReduceManpower())
                {
                    _tooltipOne.CustomTooltipMessage(GameText.notEnoughCapacity);
                }
            }
        }
    }

    /// <summary>
    /// Moves one captive from the party into the base pool. No counts are checked here; the method
    /// relies on ManpowerSection having hidden the button when the move is not allowed.
    /// </summary>
    public void AddManpower()
    {
        SelectedRaiderBase.manpower += 1;
        SelectedPlayerParty.captives -= 1;
        Open(SelectedRaiderBase, SelectedPlayerParty, rightClicked);
    }

    public void RemoveManpower()
    {
        SelectedRaiderBase.manpower -= 1;
        SelectedPlayerParty.captives += 1;
        Open(SelectedRaiderBase, SelectedPlayerParty, rightClicked);
    }

    /// <summary>
    /// Raises wasteland vigilance by the butcher infamy plus law0Penalty, then turns one manpower
    /// of the first player base into meat, clamped at resource capacity. With capacity 500, meat
    /// 490 and a gain of 20, meat ends at 500. A journal entry is then added and the screen
    /// rebuilt.
    /// </summary>
    public void ButcherBaseCaptive()
    {
        Raiders.WastelandVigilance.AdjustVigilance(GameData.infamyFromButcher + Raiders.PlayerOperation.law0Penalty);
        Lists.PlayerBaseList[0].manpower -= 1;
        Lists.PlayerBaseList[0].inventoryMeat += GameData.butcherPersonMeatAmount + Raiders.PlayerOperation.law0Bonus;

        if (Lists.PlayerBaseList[0].inventoryMeat > Raiders.PlayerOperation.CalculateResourceCapacity())
        {
            Lists.PlayerBaseList[0].inventoryMeat = Raiders.PlayerOperation.CalculateResourceCapacity();
        }

        News.AddOtherJournal(21, (string)null, 0);
        Open(SelectedRaiderBase, SelectedPlayerParty, rightClicked);
    }

    /// <summary>
    /// Same steps as ButcherBaseCaptive, but the captive comes from the first party in
    /// Lists.PlayerPartyList.
    /// </summary>
    public void ButcherPartyCaptive()
    {
        Raiders.WastelandVigilance.AdjustVigilance(GameData.infamyFromButcher + Raiders.PlayerOperation.law0Penalty);
        Lists.PlayerPartyList[0].captives -= 1;
        Lists.PlayerBaseList[0].inventoryMeat += GameData.butcherPersonMeatAmount + Raiders.PlayerOperation.law0Bonus;

        if (Lists.PlayerBaseList[0].inventoryMeat > Raiders.PlayerOperation.CalculateResourceCapacity())
        {
            Lists.PlayerBaseList[0].inventoryMeat = Raiders.PlayerOperation.CalculateResourceCapacity();
        }

        News.AddOtherJournal(21, (string)null, 0);
        Open(SelectedRaiderBase, SelectedPlayerParty, rightClicked);
    }

    /// <summary>
    /// Moves one worker from the base pool into the building and recalculates its input and output.
    /// It activates the achievement on every assignment, then rebuilds the screen so all buttons
    /// reflect the new counts.
    /// </summary>
    public void AddManpowerToBuilding(Building _building)
    {
        SelectedRaiderBase.manpower -= 1;
        _building.manpowerAssigned += 1;
        _building.CalculateInputOuput();

        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_30");

        GameSounds.instance.PlaySmallButton();

        Open(SelectedRaiderBase, SelectedPlayerParty, rightClicked);
    }

    /// <summary>
    /// Reverse of AddManpowerToBuilding, without the achievement.
    /// </summary>
    public void RemoveManpowerFromBuilding(Building _building)
    {
        SelectedRaiderBase.manpower += 1;
        _building.manpowerAssigned -= 1;
        _building.CalculateInputOuput();

        GameSounds.instance.PlaySmallButton();

        Open(SelectedRaiderBase, SelectedPlayerParty, rightClicked);
    }
}
