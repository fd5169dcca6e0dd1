/*
 * Drives one location screen made of eight sub-screens, where ShowSubScreen activates the chosen
 * panel and deactivates all the others. Open stores the location and an optional party and returns
 * to the main view. There, PopulateMain fills the greeting, the status rows and the action
 * buttons; TopButtons first decides which buttons exist, then hands further conditions to
 * ToggleButtons. Market, demand, fight-pit and defence work goes to their own windows, while
 * atrocities, recruiting and equipment trading are handled here by rebuilding grids from prefabs
 * after each change. A null SelectedPlayerParty means the location is seen from afar.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The screen of a location: the party's visit (trade, demands, the attack, recruits, equipment for sale, the fight
// pit), a captured location seen from afar (flipping through the owned ones), or the defence of a captured location.
public class LocationScreen : MonoBehaviour
{
    /// <summary>
    /// Singleton set in Awake; a second copy destroys its own GameObject.
    /// </summary>
    public static LocationScreen instance;

    /// <summary>
    /// The location on view; every handler reads it, and FlipOwned replaces it.
    /// </summary>
    [HideInInspector] Location SelectedLocation;
    /// <summary>
    /// Null when the screen is opened from afar or for a defence; TopButtons then hides the party
    /// actions.
    /// </summary>
    [HideInInspector] Party SelectedPlayerParty;
    /// <summary>
    /// True on the buy view and false on the sell view; it decides which list, price and button
    /// PopulateEquipment uses.
    /// </summary>
    [HideInInspector] bool equipmentBuyScreen;

    // The sub-screens
    const int Main = 0, Market = 1, Demand = 2, Arena = 3, Defense = 4, Recruits = 5, Equipment = 6, Atrocity = 7;

    [Header("Labels")]
    public Text NameLabel;

    [Header("Message Panel")]
    public MessagePanel MessageSection;

    [Header("Arrays")]
    public IconTextTwoColumns[] StatusLines = new IconTextTwoColumns[5];

    [Header("Buttons")]
    public Button TradeButton;
    public Button DemandButton;
    public Button AttackButton;
    public Button RecruitButton;
    public Button EquipmentButton;
    public Button ArenaButton;
    public Button AtrocityButton;
    public Button NextButton;
    public Button PreviousButton;
    public Button BackButton;
    public Button CloseButton;

    [Header("Screens")]
    public MarketWindow MarketSubScreen;
    public DemandWindow DemandSubScreen;
    public ArenaScreen ArenaSubScreen;
    public LocationDefense DefenseSubScreen;
    public LootWindow LootWindow;

    [Header("Recruits")]
    public Text RecruitLabel;
    public GridLayoutGroup RecruitGrid;

    [Header("Equipment")]
    public Text EquipmentLabel;
    public Button BuyEquipmentButton;
    public Button SellEquipmentButton;
    public GridLayoutGroup EquipmentGrid;

    [Header("Atrocity")]
    public Text AtrocityLabel;
    public GridLayoutGroup AtrocityGrid;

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

        // Listeners are added once here and kept for the object's lifetime, so Open and Back never
        // add them again.
        TradeButton.onClick.AddListener(OpenTrade);
        DemandButton.onClick.AddListener(OpenDemand);
        AttackButton.onClick.AddListener(Attack);
        RecruitButton.onClick.AddListener(OpenRecruit);
        EquipmentButton.onClick.AddListener(OpenEquipment);
        ArenaButton.onClick.AddListener(OpenArena);
        AtrocityButton.onClick.AddListener(OpenAtrocity);
        // The lambdas pass a step of +1 or -1 to the same wraparound in FlipOwned.
        NextButton.onClick.AddListener(() => FlipOwned(1));
        PreviousButton.onClick.AddListener(() => FlipOwned(-1));
        BackButton.onClick.AddListener(BackFromSubScreen);
        CloseButton.onClick.AddListener(Close);

        MarketSubScreen.BuyButton.onClick.AddListener(MarketSubScreen.BuyToggle);
        MarketSubScreen.SellButton.onClick.AddListener(MarketSubScreen.SellToggle);
        ArenaSubScreen.FightButton.onClick.AddListener(ArenaSubScreen.EnterArena);
        // Both bet buttons adjust bet index 0.
        ArenaSubScreen.BetOne.ButtonOne.onClick.AddListener(() => ArenaSubScreen.DecreaseBet(0));
        ArenaSubScreen.BetOne.ButtonTwo.onClick.AddListener(() => ArenaSubScreen.IncreaseBet(0));
        DefenseSubScreen.DefendButton.onClick.AddListener(Defend);
        BuyEquipmentButton.onClick.AddListener(() => ToggleEquipment(true));
        SellEquipmentButton.onClick.AddListener(() => ToggleEquipment(false));
    }

    // A visit by the party, or (without a party) a look at a captured location
    public void Open(Location _location, Party _party = null)
    {
        UIStatus.OpenWindowProtocols();

        SelectedLocation = _location;
        SelectedPlayerParty = _party;

        gameObject.SetActive(true);
        // Back shows the main sub-screen and fills it, so every Open lands on the main view.
        Back();
    }

    // A hostile party attacks a captured location with a garrison: the garrison's defence
    public void OpenDefenseCombat(Location _location, NPCParty _enemyParty)
    {
        UIStatus.OpenWindowProtocols();
        GameSounds.instance.PlayHorn();

        SelectedLocation = _location;
        // A null party keeps the party actions off if the main view is rebuilt after the defence.
        SelectedPlayerParty = null;

        gameObject.SetActive(true);
        NameLabel.text = SelectedLocation.locationName;
        // Showing Defense first hides the close and back buttons and every tab, so the defend
        // button is the only way on.
        ShowSubScreen(Defense);
        DefenseSubScreen.Open(_location, _enemyParty, false);
    }

    void Defend()
    {
        // The screen is hidden before the defence runs, without calling
        // UIStatus.CloseWindowProtocols as Close does.
        gameObject.SetActive(false);
        DefenseSubScreen.Defend();
    }

    // Back to the location's main screen from a sub-screen (the market and demand windows call it when they close)
    public void Back()
    {
        // ShowSubScreen has to run before PopulateMain, because only TopButtons brings back the
        // tabs that the defence view turned off.
        ShowSubScreen(Main);
        PopulateMain();
    }

    // The back button closes the open sub-screen its own way
    void BackFromSubScreen()
    {
        GameSounds.instance.PlaySubButton();

        // The market and demand windows close themselves; the fight pit is closed here and then
        // Back runs; recruits, equipment and atrocities have no close of their own and go straight
        // to Back.
        if (MarketSubScreen.gameObject.activeSelf)
        {
            MarketSubScreen.Close();
        }
        else if (DemandSubScreen.gameObject.activeSelf)
        {
            DemandSubScreen.Close();
        }
        else
        {
            if (ArenaSubScreen.gameObject.activeSelf)
            {
                ArenaSubScreen.Close();
            }
            Back();
        }
    }

    public void Close()
    {
        GameSounds.instance.PlayCloseButton();
        gameObject.SetActive(false);
        UIStatus.CloseWindowProtocols();
    }

    // The captured locations that the screen flips through when opened from afar
    public void BuildOwnedList()
    {
        // Rebuilt from scratch in MainLocationList order, leaving out destroyed locations even if
        // they were captured.
        Lists.OwnedLocationsList.Clear();
        foreach (Location location in Lists.MainLocationList)
        {
            if (location.isCaptured && !location.isDestroyed)
            {
                Lists.OwnedLocationsList.Add(location);
            }
        }
    }

    void FlipOwned(int _step)
    {
        GameSounds.instance.PlaySubButton();
        int count = Lists.OwnedLocationsList.Count;
        int index = Lists.OwnedLocationsList.IndexOf(SelectedLocation);
        // The double modulo wraps both ways: with 3 locations, index 0 and step -1 give (-1 % 3 +
        // 3) % 3 = 2. The flip buttons only appear when the list holds this location and more than
        // one entry, so count is never 0 and the index is never -1.
        SelectedLocation = Lists.OwnedLocationsList[((index + _step) % count + count) % count];
        Back();
    }

    void ShowSubScreen(int _screen)
    {
        // Each panel's state comes from a comparison, so one call turns off whatever sub-screen
        // was open before.
        MessageSection.gameObject.SetActive(_screen == Main);
        foreach (IconTextTwoColumns line in StatusLines)
        {
            line.gameObject.SetActive(_screen == Main);
        }
        MarketSubScreen.gameObject.SetActive(_screen == Market);
        DemandSubScreen.gameObject.SetActive(_screen == Demand);
        ArenaSubScreen.gameObject.SetActive(_screen == Arena);
        DefenseSubScreen.gameObject.SetActive(_screen == Defense);
        RecruitLabel.gameObject.SetActive(_screen == Recruits);
        RecruitGrid.gameObject.SetActive(_screen == Recruits);
        EquipmentLabel.gameObject.SetActive(_screen == Equipment);
        BuyEquipmentButton.gameObject.SetActive(_screen == Equipment);
        SellEquipmentButton.gameObject.SetActive(_screen == Equipment);
        EquipmentGrid.gameObject.SetActive(_screen == Equipment);
        AtrocityLabel.gameObject.SetActive(_screen == Atrocity);
        AtrocityGrid.gameObject.SetActive(_screen == Atrocity);

        // The main view offers close instead of back, and the defence view offers neither.
        BackButton.gameObject.SetActive(_screen != Main && _screen != Defense);
        CloseButton.gameObject.SetActive(_screen == Main);
        if (_screen == Defense)
        {
            // Tabs are switched off only for the defence; other sub-screens leave them as
            // TopButtons last set them.
            Button[] tabs = { TradeButton, DemandButton, AttackButton, RecruitButton, EquipmentButton, ArenaButton, AtrocityButton, NextButton, PreviousButton };
            foreach (Button tab in tabs)
            {
                tab.gameObject.SetActive(false);
            }
        }
    }

    #region Main

    void PopulateMain()
    {
        NameLabel.text = SelectedLocation.locationName;
        PopulateMessagePanel();
        PopulateStatus();
        TopButtons();
    }

    void PopulateMessagePanel()
    {
        MessageSection.MessageLabel.text = MessageOutput.GetLocationGreetingDialogue(GetGreeting());

        if (SelectedPlayerParty != null && SelectedPlayerParty.UnitsAttached.Count != 0)
        {
            MessageSection.PlayerPortrait.gameObject.SetActive(true);
            // UnitIndexToShow picks which party member is shown, and GetGreeting uses the same
            // index for its hat comparison.
            MessageSection.PlayerPortrait.BuildPortrait(SelectedPlayerParty.UnitsAttached[Raiders.PlayerOperation.UnitIndexToShow(SelectedPlayerParty.UnitsAttached)]);
        }
        else
        {
            MessageSection.PlayerPortrait.gameObject.SetActive(false);
        }

        if (SelectedLocation.UnitsAttached.Count != 0)
        {
            MessageSection.EnemyPortrait.gameObject.SetActive(true);
            // The first garrison unit speaks for the location.
            MessageSection.EnemyPortrait.BuildPortrait(SelectedLocation.UnitsAttached[0]);
        }
        else
        {
            MessageSection.EnemyPortrait.gameObject.SetActive(false);
        }
    }

    // The greeting (MessageOutput.GetLocationGreetingDialogue): the location's own, the settlements' by the wasteland's
    // vigilance, a captured location's, no one at all, or a word on the leader's hat
    int GetGreeting()
    {
        // The order of the checks matters: captured, then empty, then the hat match, then
        // settlement vigilance, and otherwise the location type itself. For example, an uncaptured
        // settlement with a garrison and a different hat gives 401 at vigilance 4 but falls
        // through to 1 at vigilance 1.
        if (SelectedLocation.isCaptured)
        {
            return 201;
        }
        if (SelectedLocation.UnitsAttached.Count == 0)
        {
            return 501;
        }
        if (SelectedPlayerParty != null && SelectedPlayerParty.UnitsAttached.Count != 0
            && MessageOutput.CheckSameHat(SelectedPlayerParty.UnitsAttached[Raiders.PlayerOperation.UnitIndexToShow(SelectedPlayerParty.UnitsAttached)], SelectedLocation.UnitsAttached[0]))
        {
            return 500;
        }
        if (SelectedLocation.locationType == 1)
        {
            switch (Raiders.WastelandVigilance.infamyLevel)
            {
                case 2:
                case 3:
                    return 400;
                case 4:
                    return 401;
                case 5:
                    return 402;
            }
        }
        return SelectedLocation.locationType;
    }

    void PopulateStatus()
    {
        Location l = SelectedLocation;

        // Type 0 counts workers, type 7 slaves, and every other type its population.
        StatusLines[0].Label.text = l.locationType == 0 ? GameText.workers : l.locationType == 7 ? GameText.slaves : GameText.population;
        StatusLines[0].LabelTwo.text = l.manpower.ToString();

        StatusLines[1].Label.text = GameText.garrison;
        // A captured location shows its garrison against capacity, such as 3/5; any other location
        // shows only the count.
        StatusLines[1].LabelTwo.text = l.isCaptured ? l.UnitsAttached.Count + "/" + Raiders.PlayerOperation.CalculateGarrisonCapacity(false) : l.UnitsAttached.Count.ToString();

        StatusLines[2].Label.text = GameText.fortifications;
        StatusLines[2].LabelTwo.text = l.CheckHowManyFortificationsBuilt() + "/" + l.FortificationsAvailable.Count;

        StatusLines[3].Label.text = GameText.chips;
        StatusLines[3].LabelTwo.text = l.inventoryChips.ToString("n0");

        // The row is reactivated first, because the previous location may have hidden it.
        StatusLines[4].gameObject.SetActive(true);
        if (l.locationType == 0)
        {
            StatusLines[4].Label.text = GameText.productionPerDay;
            StatusLines[4].LabelTwo.text = l.produceName + " " + l.CalculateProductionPerDay() + "/" + GameText.day;
            StatusLines[4].Portrait.sprite = GameSprites.instance.Resources[l.produceType];
        }
        else if (l.locationType == 1 && l.isCaptured)
        {
            StatusLines[4].Label.text = GameText.taxes;
            StatusLines[4].LabelTwo.text = l.CalculateTaxPerPeriod() + "/" + GameText.day;
        }
        else
        {
            StatusLines[4].gameObject.SetActive(false);
        }
    }

    // What the party can do here: the actions a location offers, given its type, its owner and the wasteland's vigilance
    void TopButtons()
    {
        Location l = SelectedLocation;
        bool present = SelectedPlayerParty != null;
        int vigilance = Raiders.WastelandVigilance.infamyLevel;
        // The gates are closed only for an uncaptured settlement at vigilance 5 or more.
        bool gatesClosed = l.locationType == 1 && vigilance >= 5 && !l.isCaptured;

        // Two layers: SetActive decides whether a button exists for this visit, then the calls to
        // Show further down pass extra conditions to ToggleButtons.
        TradeButton.gameObject.SetActive(present && !l.isCaptured);
        DemandButton.gameObject.SetActive(present);
        AttackButton.gameObject.SetActive(present && !l.isCaptured);
        RecruitButton.gameObject.SetActive(present && (l.locationType == 1 || l.locationType == 5 || l.locationType == 6));
        EquipmentButton.gameObject.SetActive(present && !l.isCaptured && (l.locationType == 1 || l.locationType == 8));
        ArenaButton.gameObject.SetActive(present && !l.isCaptured && l.locationType == 1);
        AtrocityButton.gameObject.SetActive(present && !l.isCaptured && WeaponsHeld().Any(held => held > 0));
        // Flipping is only offered from afar, and only when the current location is one of several
        // owned ones.
        NextButton.gameObject.SetActive(!present && Lists.OwnedLocationsList.Count > 1 && Lists.OwnedLocationsList.Contains(l));
        PreviousButton.gameObject.SetActive(NextButton.gameObject.activeSelf);

        Show(TradeButton, !gatesClosed);
        Show(RecruitButton, !gatesClosed);
        // Equipment is also held back in settlements from vigilance 4, one level before the gates
        // close.
        Show(EquipmentButton, !gatesClosed && !(l.locationType == 1 && vigilance >= 4));
        // The fight pit needs the day's fight to be unused and at least one player unit.
        Show(ArenaButton, !gatesClosed && Raiders.PlayerOperation.arenaFightAvailable && Lists.PlayerUnits.Count != 0);
        if (Raiders.PlayerOperation.arenaFightAvailable)
        {
            ArenaButton.GetComponent<TooltipTrigger>().tooltipNumber = 0;
        }
        else
        {
            ArenaButton.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.oneFightPerDay);
        }
        // Checking present first short-circuits the test, so a null party is never dereferenced.
        Show(AttackButton, present && SelectedPlayerParty.UnitsAttached.Count != 0);
        Show(AtrocityButton, l.CheckIfAtrocity());
    }

    static void Show(Button _button, bool _show)
    {
        if (_show)
        {
            ToggleButtons.ShowButton(_button);
        }
        else
        {
            ToggleButtons.HideButton(_button);
        }
    }

    #endregion

    #region Trade, demands and the fight pit

    void OpenTrade()
    {
        GameSounds.instance.PlaySubButton();
        ShowSubScreen(Market);
        MarketSubScreen.Open(SelectedLocation, SelectedPlayerParty);
    }

    void OpenDemand()
    {
        GameSounds.instance.PlaySubButton();
        ShowSubScreen(Demand);
        DemandSubScreen.Open(SelectedLocation, SelectedPlayerParty);
    }

    void OpenArena()
    {
        ShowSubScreen(Arena);
        ArenaSubScreen.Open(true);
    }

    #endregion

    #region Attack

    void Attack()
    {
        GameSounds.instance.PlaySubButton();
        // Clearing the Yes button first means it runs only this attack, not a handler left by an
        // earlier prompt.
        ProceedBox.instance.YesButton.onClick.RemoveAllListeners();
        // The flag stays set until ProceedWithAttack clears it.
        UIStatus.proceedBoxOpen = true;
        ProceedBox.instance.gameObject.SetActive(true);
        ProceedBox.instance.PopulateAttackBox(SelectedPlayerParty.UnitsAttached, SelectedLocation.UnitsAttached);
        ProceedBox.instance.YesButton.onClick.AddListener(ProceedWithAttack);
    }

    // The attack: the garrison's fortifications hurt the attackers before the fight (the combat screen shows who);
    // with no one left to defend the location it falls at once, as the combat screen would end a won fight
    void ProceedWithAttack()
    {
        UIStatus.proceedBoxOpen = false;
        ProceedBox.instance.gameObject.SetActive(false);
        GameSounds.instance.PlayHorn();
        gameObject.SetActive(false);
        // The news and journal entries are written before either branch, so they are logged
        // whether or not a fight happens.
        News.AddNews(1, 0, SelectedLocation.locationName);
        News.AddOtherJournal(6, SelectedLocation.locationName);

        if (SelectedLocation.UnitsAttached.Count != 0)
        {
            // Fortification damage is applied before the combat screen opens, so the fight starts
            // with the attackers already hurt.
            Combat.InflictFortificationDamageOnAttackers(SelectedPlayerParty, SelectedLocation);
            CombatUI.instance.OpenLocationCombat(SelectedLocation, SelectedPlayerParty);
            return;
        }

        // With no garrison, Combat's static fields are filled as a won fight would leave them, and
        // the enemy, tile, base and event values are reset so earlier fights do not carry over
        // into CombatConcludedVsLocation.
        Combat.combatType = SelectedLocation.locationType;
        Combat.SelectedPlayerParty = SelectedPlayerParty;
        Combat.SelectedLocation = SelectedLocation;
        Combat.SelectedEnemyParty = null;
        Combat.SelectedCombatTile = null;
        Combat.SelectedRaiderBase = null;
        Combat.eventCombat = false;
        Combat.humanWon = true;
        CombatAftermath.CombatConcludedVsLocation();
        // The loot window is activated before Open, with the location type passed as the combat
        // type.
        LootWindow.gameObject.SetActive(true);
        LootWindow.Open(SelectedLocation, SelectedPlayerParty, SelectedLocation.locationType);
    }

    #endregion

    #region Atrocity

    // The organisation's weapons of mass destruction, by their AtrocityType
    static int[] WeaponsHeld()
    {
        // The index order, napalm then mustard gas then nuke, must match the name and description
        // arrays in OpenAtrocity and the DestructionSprites indices.
        return new[] { Raiders.PlayerOperation.inventoryNapalm, Raiders.PlayerOperation.inventoryMustardGas, Raiders.PlayerOperation.inventoryTacticalNuke };
    }

    // One box a weapon held, with what it does to the garrison
    void OpenAtrocity()
    {
        GameSounds.instance.PlaySubButton();
        ShowSubScreen(Atrocity);
        AtrocityLabel.text = GameText.atrocityMessage;

        // Unity's Destroy takes effect at the end of the frame, so the children stay in place and
        // counting up by childCount reaches each of them.
        for (int i = 0; i < AtrocityGrid.transform.childCount; i++)
        {
            Destroy(AtrocityGrid.transform.GetChild(i).gameObject);
        }

        string[] names = { GameText.napalm, GameText.mustardGas, GameText.tacticalNuke };
        string[] descriptions = { GameText.napalmDescription, GameText.mustardGasDescription, GameText.tacticalNukeDescription };
        int[] held = WeaponsHeld();
        for (int type = 0; type < held.Length; type++)
        {
            // A weapon with none held gets no box.
            if (held[type] == 0)
            {
                continue;
            }

            GameObject newObject = Instantiate(Resources.Load("UI-AtrocityBox")) as GameObject;
            newObject.transform.SetParent(AtrocityGrid.transform, false);
            newObject.transform.localPosition = Vector3.zero;
            AtrocityBox box = newObject.GetComponent<AtrocityBox>();

            box.Portrait.sprite = TileSpritesHexArray.instance.DestructionSprites[type];
            box.TitleLabel.text = names[type] + " (" + held[type] + ")";
            box.DescriptionLabel.text = descriptions[type];
            // Each weapon's tooltip number runs on from 553 by its type.
            box.DeployButton.GetComponent<TooltipTrigger>().tooltipNumber = 553 + type;

            // A for loop shares one variable across iterations, so without this copy every button
            // would deploy type 3, the loop's final value.
            int weapon = type;
            box.DeployButton.onClick.RemoveAllListeners();
            box.DeployButton.onClick.AddListener(() => Deploy(weapon));
        }
    }

    // The weapon falls on the location, as the expedition's does (NPCParty.UseWeaponOfMassDestruction): up to 30, 40
    // or 50 % of the garrison dies, the ruin lingers for the atrocity's countdown, and the wasteland fears the band
    void Deploy(int _type)
    {
        switch (_type)
        {
            case AtrocityType.Napalm: Raiders.PlayerOperation.inventoryNapalm--; break;
            case AtrocityType.MustardGas: Raiders.PlayerOperation.inventoryMustardGas--; break;
            case AtrocityType.TacticalNuke: Raiders.PlayerOperation.inventoryTacticalNuke--; break;
        }

        GameSounds.instance.PlayOther(10);
        SelectedLocation.atrocityCountdown = GameData.atrocityCountdown;
        // The first two arguments grow by 10 per type: napalm (20, 30), mustard gas (30, 40) and
        // nuke (40, 50).
        SelectedLocation.DepleteGarrison(20 + 10 * _type, 30 + 10 * _type, _type);
        SelectedLocation.atrocityType = _type;
        SelectedLocation.ActivateDestructionTile();
        Raiders.PlayerOperation.AddFear(false, GameData.fearFromAtrocity, true);
        Raiders.WastelandVigilance.AdjustVigilance(GameData.infamyFromAtrocity);
        News.AddNews(17, 0);
        Raiders.MiscGameData.atrocityCommitted = true;
        Raiders.PlayerOperation.atrocitiesCommitted++;

        // Back refills the greeting, so the atrocity message has to be set after it or it would be
        // overwritten.
        Back();
        MessageSection.MessageLabel.text = GameText.atrocityMessageTwo;
    }

    #endregion

    #region Recruits

    void OpenRecruit()
    {
        GameSounds.instance.PlaySubButton();
        ShowSubScreen(Recruits);
        PopulateRecruits();
    }

    void PopulateRecruits()
    {
        RecruitLabel.text = GameText.raidersAvailableForHire;
        if (SelectedLocation.UnitsAvailableForRecruitment.Count == 0)
        {
            // With no recruits on offer, the label shows the hours until new ones arrive.
            RecruitLabel.text += ": " + GameText.none + " (" + GameText.newRecruitsIn + " " + SelectedLocation.newRecruitCountdown + " " + GameText.hours + ")";
        }

        for (int i = 0; i < RecruitGrid.transform.childCount; i++)
        {
            Destroy(RecruitGrid.transform.GetChild(i).gameObject);
        }

        foreach (Unit unit in SelectedLocation.UnitsAvailableForRecruitment)
        {
            GameObject newObject = Instantiate(Resources.Load("UI-RecruitBox")) as GameObject;
            newObject.transform.SetParent(RecruitGrid.transform, false);
            newObject.transform.localPosition = Vector3.zero;
            RecruitBox box = newObject.GetComponent<RecruitBox>();

            box.NameLabel.text = unit.unitName;
            box.DetailsLabel.text = GameText.level + " " + unit.level;
            box.UnitPortrait.BuildPortrait(unit);
            box.UpfrontCostLabel.Label.text = GameText.upfront;
            box.UpfrontCostLabel.LabelTwo.text = unit.upfrontCost.ToString("n0");
            box.RecruitButton.GetComponentInChildren<Text>().text = GameText.recruit;

            Unit recruit = unit;
            box.RecruitButton.onClick.RemoveAllListeners();
            box.RecruitButton.onClick.AddListener(() => Recruit(recruit));

            TooltipTrigger tooltip = box.RecruitButton.GetComponent<TooltipTrigger>();
            // Capacity is tested before funds, so a full party shows the unit-limit tooltip even
            // when the recruit is also unaffordable. A party is present here, because the recruit
            // tab only appears with one.
            if (SelectedPlayerParty.UnitsAttached.Count >= SelectedPlayerParty.GetUnitCapacity())
            {
                ToggleButtons.HideButton(box.RecruitButton);
                tooltip.CustomTooltipMessage(GameText.unitLimit);
            }
            else if (Raiders.PlayerOperation.chips < unit.upfrontCost)
            {
                ToggleButtons.HideButton(box.RecruitButton);
                tooltip.CustomTooltipMessage(GameText.cannotAfford);
            }
            else
            {
                ToggleButtons.ShowButton(box.RecruitButton);
                tooltip.tooltipNumber = 0;
            }
        }
    }

    // The recruit joins the party for the upfront cost
    void Recruit(Unit _unit)
    {
        // Both conditions are tested again at click time, so a stale box cannot overfill the party
        // or spend chips that are not there.
        if (SelectedPlayerParty.UnitsAttached.Count >= SelectedPlayerParty.GetUnitCapacity() || Raiders.PlayerOperation.chips < _unit.upfrontCost)
        {
            return;
        }

        GameSounds.instance.PlayChips();
        Raiders.PlayerOperation.AdjustChips(-_unit.upfrontCost);
        // The recruit leaves the location's offers, so it cannot be hired twice.
        SelectedLocation.UnitsAvailableForRecruitment.Remove(_unit);

        _unit.isPlayerOwned = true;
        _unit.isInParty = true;
        _unit.isInGarrison = false;
        _unit.location = GameText.party;
        _unit.unitRank = 0;
        _unit.autoLevel = Raiders.MiscGameData.autoLevelAll;
        SelectedPlayerParty.UnitsAttached.Add(_unit);
        Lists.PlayerUnits.Add(_unit);
        // The unit is added to both the party and PlayerUnits, then the list is re-sorted.
        Lists.SortPlayerUnitsList();

        News.AddTransactions(53, _unit.upfrontCost, _unit.unitName);
        UnitTracker.instance.PopulateUnitsExternally();
        // The grid is rebuilt so the remaining boxes reflect the new chips and the party's free
        // room.
        PopulateRecruits();
    }

    #endregion

    #region Equipment

    void OpenEquipment()
    {
        GameSounds.instance.PlaySubButton();
        ShowSubScreen(Equipment);
        // The equipment tab always opens on the buy view.
        ToggleEquipment(true);
    }

    // The location's equipment for sale, or the organisation's unequipped gear to sell to it
    void ToggleEquipment(bool _buy)
    {
        equipmentBuyScreen = _buy;
        // The button for the current view is turned off and the other turned on; on the buy view,
        // only Sell can be pressed.
        Show(BuyEquipmentButton, !_buy);
        Show(SellEquipmentButton, _buy);
        PopulateEquipment();
    }

    void PopulateEquipment()
    {
        EquipmentLabel.text = GameText.equipment + " (" + (equipmentBuyScreen ? GameText.buy : GameText.sell) + ")";

        for (int i = 0; i < EquipmentGrid.transform.childCount; i++)
        {
            Destroy(EquipmentGrid.transform.GetChild(i).gameObject);
        }

        foreach (Item item in EquipmentOnOffer())
        {
            GameObject newObject = Instantiate(Resources.Load("UI-MarketEquipmentPanel")) as GameObject;
            newObject.transform.SetParent(EquipmentGrid.transform, false);
            newObject.transform.localPosition = Vector3.zero;
            MarketEquipmentPanel panel = newObject.GetComponent<MarketEquipmentPanel>();

            // The sell price uses integer division; with a divider of 4, an item costing 250 sells
            // for 62.
            int price = equipmentBuyScreen ? item.itemCost : item.itemCost / GameData.equipmentSellDivider;
            panel.Label.text = item.GetName();
            panel.CostLabel.text = price.ToString("n0");
            GetIcon(item, panel.Portrait);
            PopulateEquipmentStats(item, panel.IconTextArray);

            Item offered = item;
            panel.BuyButton.gameObject.SetActive(equipmentBuyScreen);
            panel.SellButton.gameObject.SetActive(!equipmentBuyScreen);
            panel.BuyButton.onClick.RemoveAllListeners();
            panel.BuyButton.onClick.AddListener(() => BuyEquipment(offered));
            panel.SellButton.onClick.RemoveAllListeners();
            panel.SellButton.onClick.AddListener(() => SellEquipment(offered));
            // Both buttons are evaluated, but only the one active for the view is seen: buying
            // depends on the organisation's chips, selling on the location's.
            Show(panel.BuyButton, Raiders.PlayerOperation.chips >= price);
            Show(panel.SellButton, SelectedLocation.inventoryChips >= price);
        }
    }

    List<Item> EquipmentOnOffer()
    {
        var items = new List<Item>();
        if (equipmentBuyScreen)
        {
            items.AddRange(SelectedLocation.WeaponsForSale);
            items.AddRange(SelectedLocation.ArmorForSale);
            items.AddRange(SelectedLocation.HelmetsForSale);
            items.AddRange(SelectedLocation.ShieldsForSale);
        }
        else
        {
            items.AddRange(Raiders.PlayerOperation.OrganizationWeapons);
            items.AddRange(Raiders.PlayerOperation.OrganizationArmor);
            items.AddRange(Raiders.PlayerOperation.OrganizationHelmets);
            items.AddRange(Raiders.PlayerOperation.OrganizationShields);
            // Equipped gear is left off the sell list.
            items.RemoveAll(item => item.isEquipped);
        }
        return items;
    }

    static void GetIcon(Item _item, Image _image)
    {
        switch (_item)
        {
            case Weapon weapon:
                GameSprites.instance.GetWeaponIcon(_image, weapon);
                break;
            case Armor armor:
                GameSprites.instance.GetArmorIcon(armor, _image);
                break;
            case Helmet helmet:
                GameSprites.instance.GetHelmetIcon(helmet, _image);
                break;
            case Shield shield:
                // Category 8 picks a light shield sprite, and any other category a heavy one.
                _image.sprite = shield.itemCategory == 8 ? GameSprites.instance.ShieldsLight[shield.iconNumber] : GameSprites.instance.ShieldsHeavy[shield.iconNumber];
                break;
        }
    }

    static void PopulateEquipmentStats(Item _item, IconText[] _lines)
    {
        string[] stats;
        if (_item is Weapon)
        {
            // a weapon's penalty is its stamina cost (" ■ Stamina Cost (n)")
            stats = new[] { GameText.hitDamage + ": " + _item.GetWeaponDamage() + " (+" + _item.GetWeaponCriticalDamage() + ")", _item.GetPenalty().Trim(' ', '■') };
        }
        else if (_item is Shield)
        {
            // A shield fills three lines and a weapon two, so the loop below hides the unused
            // third line for weapons.
            stats = new[] { GameText.armor + ": " + _item.GetArmorPoints(), GameText.blockChance + ": " + _item.blockBonus + "%", _item.GetPenalty() };
        }
        else
        {
            stats = new[] { GameText.armor + ": " + _item.GetArmorPoints(), GameText.hitPoints + ": " + _item.GetHitPoints(), _item.GetPenalty() };
        }

        // Each line past the number of stats is deactivated, so a panel never shows text left over
        // from another item type.
        for (int i = 0; i < _lines.Length; i++)
        {
            _lines[i].gameObject.SetActive(i < stats.Length);
            if (i < stats.Length)
            {
                _lines[i].Label.text = stats[i];
            }
        }
    }

    void BuyEquipment(Item _item)
    {
        // Buying costs the full itemCost, which the location receives and goodsPurchased records.
        if (Raiders.PlayerOperation.chips < _item.itemCost)
        {
            return;
        }

        GameSounds.instance.PlayChips();
        Raiders.PlayerOperation.AdjustChips(-_item.itemCost);
        Raiders.PlayerOperation.goodsPurchased += _item.itemCost;
        SelectedLocation.AdjustChips(_item.itemCost);

        switch (_item)
        {
            case Weapon weapon:
                SelectedLocation.WeaponsForSale.Remove(weapon);
                Raiders.PlayerOperation.OrganizationWeapons.Add(weapon);
                break;
            case Armor armor:
                SelectedLocation.ArmorForSale.Remove(armor);
                Raiders.PlayerOperation.OrganizationArmor.Add(armor);
                break;
            case Helmet helmet:
                SelectedLocation.HelmetsForSale.Remove(helmet);
                Raiders.PlayerOperation.OrganizationHelmets.Add(helmet);
                break;
            case Shield shield:
                SelectedLocation.ShieldsForSale.Remove(shield);
                Raiders.PlayerOperation.OrganizationShields.Add(shield);
                break;
        }

        News.AddTransactions(50, _item.itemCost, _item.GetName());
        PopulateEquipment();
    }

    void SellEquipment(Item _item)
    {
        // Uses the same formula as the panel, so the displayed and the charged price match.
        int price = _item.itemCost / GameData.equipmentSellDivider;
        if (SelectedLocation.inventoryChips < price)
        {
            return;
        }

        GameSounds.instance.PlayChips();
        SelectedLocation.AdjustChips(-price);
        Raiders.PlayerOperation.AdjustChips(price);
        Raiders.PlayerOperation.goodsSold += price;

        // A sold item moves onto the location's sale list, where it can be bought back at full
        // cost.
        switch (_item)
        {
            case Weapon weapon:
                Raiders.PlayerOperation.OrganizationWeapons.Remove(weapon);
                SelectedLocation.WeaponsForSale.Add(weapon);
                break;
            case Armor armor:
                Raiders.PlayerOperation.OrganizationArmor.Remove(armor);
                SelectedLocation.ArmorForSale.Add(armor);
                break;
            case Helmet helmet:
                Raiders.PlayerOperation.OrganizationHelmets.Remove(helmet);
                SelectedLocation.HelmetsForSale.Add(helmet);
                break;
            case Shield shield:
                Raiders.PlayerOperation.OrganizationShields.Remove(shield);
                SelectedLocation.ShieldsForSale.Add(shield);
                break;
        }

        News.AddTransactions(1, price, _item.GetName());
        PopulateEquipment();
    }

    #endregion
}
