using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The organisation window (OperationWindow), its tabs and the screens they open, through the scene the host builds.
// Where a job reaches another part of the game (the clock and the unit tracker, the yes/no box,
// ProduceUtility, the map's spawner) the test checks what happened up to there and what follows.
public class OrganisationTests : IDisposable
{

    readonly RaiderHideout hideout;
    readonly Party party;

    public OrganisationTests()
    {
        Organisation.Start();
        hideout = Organisation.Hideout();
        party = Organisation.Party(3);
        Lists.CitadelList.Add(new GameObject("Citadel").AddComponent<Citadel>());
        Organisation.Run("call OperationWindow.Open");
    }

    public void Dispose() => Organisation.End();

    static string Run(params string[] lines) => Organisation.Run(lines);

    static RaiderViewScreen Sheet => OperationWindow.instance.RaidersSubScreen.BanditView;

    // The sheet of a raider, shown again (the roster hides it while it refreshes)
    static void OpenSheet(Unit raider)
    {
        Sheet.gameObject.SetActive(true);
        Sheet.Open(raider);
    }

    // The roster lists the raiders; a raider's sheet spends stat points, promotes, equips, renames and releases.
    [Fact]
    public void TheRosterAndTheRaiderSheet()
    {
        Unit raider = party.UnitsAttached[1];
        raider.skillPoints = 2;
        var blade = new Weapon();
        blade.InitializeItem(10, 1000, false);
        Raiders.PlayerOperation.OrganizationWeapons.Add(blade);

        Run("click OperationWindow.RaidersButton");
        Assert.True(OperationWindow.instance.RaidersSubScreen.gameObject.activeSelf);
        Assert.False(OperationWindow.instance.RaidersButton.interactable);
        Assert.Equal(Lists.PlayerUnits.Count, OperationWindow.instance.RaidersSubScreen.BanditsPanel.transform.childCount);

        OpenSheet(raider);
        int hitPoints = raider.hitPoints;
        Run("click OperationWindow.RaidersSubScreen.BanditView.LevelButtons[1]");
        Assert.Equal((hitPoints + 1, 1), (raider.hitPoints, raider.skillPoints));

        Run("click OperationWindow.RaidersSubScreen.BanditView.PromoteButton", "click OperationWindow.RaidersSubScreen.BanditView.PromoteUnitButton");
        Assert.Equal(1, raider.unitRank);
        Assert.True(Raiders.PlayerOperation.hasSergeant);

        OpenSheet(raider);
        Run($"click OperationWindow.RaidersSubScreen.BanditView.InventoryGrid[{Raiders.PlayerOperation.OrganizationWeapons.IndexOf(blade)}].ClickableInventoryBox.EquipButton");
        Assert.Same(blade, raider.WeaponEquipped[0]);
        Assert.True(blade.isEquipped && blade.ownerName == raider.unitName);

        Run("set OperationWindow.RaidersSubScreen.BanditView.RaiderName Scab", "call OperationWindow.RaidersSubScreen.BanditView.ChangeCharacterName");
        Assert.Equal("Scab", raider.unitName);

        OpenSheet(raider);
        Run("click OperationWindow.RaidersSubScreen.BanditView.ReleaseButton");
        Run("click ProceedBox.YesButton");
        Assert.True(raider.wasKickedOut);
        Run("call OperationWindow.RaidersSubScreen.TogglePastRaiders", "call OperationWindow.RaidersSubScreen.ToggleCurrentRaiders");
        Assert.Empty(Frame.exceptions);
    }

    // A raider without a class chooses one; perks then cost points, and a tier opens once enough points are spent
    // on the tiers before it.
    [Fact]
    public void PerksNeedAClassTheirPointsAndTheTiersBefore()
    {
        Unit raider = party.UnitsAttached[1];
        raider.perkPointsAvailable = 8;
        Run("click OperationWindow.RaidersButton");
        OpenSheet(raider);
        string output = Run("click OperationWindow.RaidersSubScreen.BanditView.PerkButton");
        Assert.Contains("PerksPanel/ClassPanels1/ClassNameLabel: Hellion", output);

        Run("click OperationWindow.RaidersSubScreen.BanditView.PerksPanel.ClassPanels[1].SelectButton");
        Assert.True(raider.classSelected);
        Assert.Equal(1, raider.classNumber);
        PerksWindow perks = Sheet.PerksPanel;
        Assert.True(perks.PerkSection.activeSelf);
        Assert.False(perks.PerkPanels[4].PerkButton.interactable);

        Run("click OperationWindow.RaidersSubScreen.BanditView.PerksPanel.PerkPanels[0].PerkButton",
            "click OperationWindow.RaidersSubScreen.BanditView.PerksPanel.PerkPanels[1].PerkButton");
        Assert.Equal((4, 4), (raider.perkPointsAvailable, raider.perkPointsSpent));
        Assert.True(raider.PerksAvailable[0].perkAcquired && raider.PerksAvailable[1].perkAcquired);
        Assert.False(perks.PerkPanels[0].PerkButton.interactable);
        Assert.True(perks.PerkPanels[4].PerkButton.interactable);
        Assert.False(perks.PerkPanels[8].PerkButton.interactable);
    }

    // The party screen: renaming the band, dumping a resource, mounting the raiders on the party's camels, dropping
    // a trap of napalm.
    [Fact]
    public void ThePartyScreen()
    {
        party.inventoryWood = 50;
        party.inventoryCamels = 2;
        Raiders.PlayerOperation.inventoryNapalm = 1;
        string output = Run("click OperationWindow.PartyButton");
        Assert.Contains("PartyOtherSubScreen/ResourceItems3/LabelTwo: 50", output);
        Assert.False(OperationWindow.instance.PartySubScreen.PartyOtherSubScreen.BannerLargeWindow.gameObject.activeInHierarchy);

        Run("set OperationWindow.PartySubScreen.PartyName \"Dust Eaters\"", "call OperationWindow.PartySubScreen.ChangePartyName");
        Assert.Equal("Dust Eaters", Raiders.PlayerOperation.organizationName);
        Assert.Equal("Dust Eaters", party.partyName);

        Run("click OperationWindow.PartySubScreen.PartyOtherSubScreen.DumpButtons[3]");
        Assert.Equal(0, party.inventoryWood);

        Run("click OperationWindow.PartySubScreen.PartyOtherSubScreen.MountAllButton");
        Assert.Equal(2 - party.inventoryCamels, party.UnitsAttached.Count(u => u.isMounted));
        Assert.True(party.inventoryCamels < 2);

        Run("click OperationWindow.PartySubScreen.PartyOtherSubScreen.NapalmButton");
        Assert.Equal(0, Raiders.PlayerOperation.inventoryNapalm);
        Assert.True(Raiders.MiscGameData.iedTrapLaid);
        Assert.Empty(Frame.exceptions);
    }

    // The captives screen lets the party's captives go.
    [Fact]
    public void CaptivesAreReleased()
    {
        party.captives = 2;
        string output = Run("click OperationWindow.CaptivesButton");
        Assert.Contains("CaptivesSubScreen/CaptivesLabel/LabelTwo: 2/10", output);
        Assert.True(OperationWindow.instance.CaptivesSubScreen.ReleaseCaptivesButton.gameObject.activeSelf);

        Run("click OperationWindow.CaptivesSubScreen.ReleaseCaptivesButton");
        Assert.Equal(0, party.captives);
        Assert.Empty(Frame.exceptions);
    }

    // The formation: four melee raiders fight, the rest wait in reserve; a reserve raider moves to the front of the
    // list, and the next list is the hideout's garrison.
    [Fact]
    public void TheCombatFormationOrdersTheRaiders()
    {
        party.UnitsAttached.AddRange(new[] { new Raider(true, false), new Raider(true, false) });
        party.UnitsAttached.ForEach(u => u.isRanged = false);
        Unit reserve = party.UnitsAttached[4];
        string output = Run("click OperationWindow.FormationButton");
        Assert.Equal(4, OperationWindow.instance.FormationSubScreen.MeleeGrid.transform.childCount);
        Assert.Equal(2, OperationWindow.instance.FormationSubScreen.ReservesGrid.transform.childCount);
        Assert.Contains("FormationSubScreen/ListLabel: Party", output);

        Run("click OperationWindow.FormationSubScreen.ReservesGrid[0].UnitLineItemFormation.UnitButton");
        Assert.Same(reserve, party.UnitsAttached[0]);

        Assert.Contains("FormationSubScreen/ListLabel: Hideout", Run("click OperationWindow.FormationSubScreen.ForwardButton"));
        Assert.Empty(Frame.exceptions);
    }

    // Fear spins the wheel of laws; while it spins the tabs and the window's close are off; the law it stops on is
    // adopted.
    [Fact]
    public void ALawIsAdopted()
    {
        Raiders.PlayerOperation.fear = 250;
        Run("click OperationWindow.LawsButton", "click OperationWindow.LawsSubScreen.WheelButton", "click OperationWindow.LawsSubScreen.SpinButton");
        Assert.Equal(50, Raiders.PlayerOperation.fear);
        Assert.False(OperationWindow.instance.RaidersButton.interactable);
        Assert.False(OperationWindow.instance.LawsSubScreen.CloseButton.gameObject.activeSelf);
        Assert.False(OperationWindow.instance.CloseButton.interactable);

        Assert.Contains("LawPanel/NameLabel: ", Run("frames 60"));
        Run("click OperationWindow.LawsSubScreen.PresentedLaw.AdoptButton");
        Assert.Single(Lists.AdoptedLaws);
        Assert.True(OperationWindow.instance.RaidersButton.interactable && OperationWindow.instance.CloseButton.interactable);
        Assert.False(OperationWindow.instance.LawsButton.interactable);
        Assert.Empty(Frame.exceptions);
    }

    // Hostages: one (a woman, as her type has it) made a human shield, one ransomed for chips, one executed for fear.
    [Fact]
    public void HostagesAreShieldsRansomsOrExecuted()
    {
        Hostage shield = Enumerable.Range(0, 100).Select(_ => new Hostage()).First(h => h.hostageType == 3), ransomed = new Hostage();
        Raiders.PlayerOperation.HostagesCollected.AddRange(new[] { shield, ransomed });
        Run("click OperationWindow.HostagesButton", "click OperationWindow.HostagesSubScreen.HostagesPanel[0].HostageBox.HumanShieldToggle");
        Assert.True(shield.isHumanShield);
        Assert.Equal((shield.humanShieldNumber, false), (Lists.HumanShields.Single().humanShieldNumber, Lists.HumanShields.Single().isMale));

        Run("click OperationWindow.HostagesSubScreen.HostagesPanel[1].HostageBox.HostageLines[0].ActionButton");
        Assert.DoesNotContain(ransomed, Raiders.PlayerOperation.HostagesCollected);
        Assert.Equal(ransomed.GetHostageRansomAmount(), Raiders.PlayerOperation.ransomPayments);
        Assert.True(Raiders.PlayerOperation.chips > 0);

        Run("call OperationWindow.ShowHostages", "click OperationWindow.HostagesSubScreen.HostagesPanel[0].HostageBox.HostageLines[1].ActionButton");
        Assert.Empty(Raiders.PlayerOperation.HostagesCollected);
        Assert.True(Raiders.PlayerOperation.fear > 0);
        Assert.Empty(Frame.exceptions);
    }

    // The ledger shows the profit share, moved by five; the Mamaluke tithes law fixes it; transactions are listed.
    [Fact]
    public void TheLedgerAndTheProfitShare()
    {
        Assert.Contains("LedgerSubScreen/PercentageLabel: 25%", Run("click OperationWindow.LedgerButton"));
        Assert.Contains("LedgerSubScreen/PercentageLabel: 30%", Run("click OperationWindow.LedgerSubScreen.AddButton"));
        Assert.Equal(30, Raiders.PlayerOperation.profitSharePercentage);

        Lists.AdoptedLaws.Add(new Law { lawNumber = (int)StatesWindow.Laws.MamalukeTithes });
        Run("call OperationWindow.ShowLedger");
        Assert.False(OperationWindow.instance.LedgerSubScreen.AddButton.interactable);
        Assert.False(OperationWindow.instance.LedgerSubScreen.ReduceButton.interactable);

        Lists.Transactions.Add("Sold 10 wood");
        Assert.Contains("UI-NewsItem/newsText: Sold 10 wood", Run("click OperationWindow.LedgerSubScreen.TransactionsButton"));
        Assert.Empty(Frame.exceptions);
    }

    // The news ledger shows everything, or only the news, the journal or the spy network's reports.
    [Fact]
    public void TheNewsLedger()
    {
        Lists.All.AddRange(new[] { "Caravan looted", "Hideout built" });
        Lists.News.Add("Caravan looted");
        Lists.Journal.Add("Hideout built");
        NewsScreen news = OperationWindow.instance.NewsSubScreen;

        Run("click OperationWindow.NewsButton");
        Assert.Equal(2, news.NewsGrid.transform.childCount);
        Run("click OperationWindow.NewsSubScreen.JournalButton");
        Assert.Equal("Hideout built", news.NewsGrid.transform.GetChild(0).GetComponent<NewsItem>().newsText.text);
        Assert.False(news.JournalButton.interactable);
        Run("click OperationWindow.NewsSubScreen.SpyButton");
        Assert.Equal(0, news.NewsGrid.transform.childCount);
        Assert.True(news.NoneLabel.gameObject.activeSelf);
        Run("call OperationWindow.NewsSubScreen.ClearNews");
        Assert.Empty(Lists.News);
        Assert.Empty(Frame.exceptions);
    }

    // The Arrival counts down to the expedition; with enough of its parties reported, the leader may challenge it.
    [Fact]
    public void TheArrivalCountdownAndTheChallenge()
    {
        Raiders.WastelandVigilance.countdownUntilArrival = 40;
        Raiders.WastelandVigilance.expeditionaryPartiesAllowedReporting = 8;
        string output = Run("click OperationWindow.JournalButton");
        Assert.Contains("JournalSubScreen/CountdownLabel: Countdown until arrival: 40 day(s)", output);
        Assert.Equal(8, OperationWindow.instance.JournalSubScreen.PartyGrid.transform.childCount);
        Assert.True(OperationWindow.instance.JournalSubScreen.ChallengeButton.gameObject.activeSelf);

        Run("click OperationWindow.JournalSubScreen.ChallengeButton");
        Run("click ProceedBox.YesButton");
        Assert.True(Raiders.WastelandVigilance.expeditionStarted);
        Assert.Equal(0, Raiders.WastelandVigilance.countdownUntilArrival);
        Assert.Empty(Frame.exceptions);
    }

    // A recipe is crafted once the hideout has its building and resources; an item is broken down; a land sail part
    // is built from its schematic.
    [Fact]
    public void Crafting()
    {
        Raiders.PlayerOperation.CreateInitialRecipes();
        hideout.inventorySteel = hideout.inventoryLeather = hideout.inventoryPlastic = hideout.inventoryCloth = 300;
        hideout.inventoryRubber = 300;
        Raiders.PlayerOperation.OrganizationLandSailSchematics.Add(new LandSailSchematic(0));
        int blade = Lists.HelmetRecipes.Count + Lists.ArmorRecipes.Count + Lists.ShieldRecipes.Count;

        string output = Run("click OperationWindow.CraftingButton", $"click OperationWindow.CraftingSubScreen.RecipeGrid[{blade}].InventoryBoxSmall.PanelButton");
        Assert.Same(Lists.WeaponRecipes[0], OperationWindow.instance.CraftingSubScreen.SelectedRecipe);
        Assert.Contains("RecipePanel/ChanceDescription: Building Required", output);
        Assert.False(OperationWindow.instance.CraftingSubScreen.CraftButton.interactable);

        hideout.hasWeaponsmithBuilding = true;
        Run("call OperationWindow.ShowCrafting", "click OperationWindow.CraftingSubScreen.CraftButton");
        Assert.Single(Raiders.PlayerOperation.OrganizationWeapons);
        Assert.Equal(300 - Lists.WeaponRecipes[0].steelRequired, hideout.inventorySteel);

        int steel = hideout.inventorySteel;
        Run("click OperationWindow.CraftingSubScreen.BreakDownGrid[0].InventoryBoxSmall.PanelButton");
        Assert.Empty(Raiders.PlayerOperation.OrganizationWeapons);
        Assert.True(hideout.inventorySteel > steel);

        Run("click OperationWindow.CraftingSubScreen.SchematicGrid[0].LandSailBox.BuildButton");
        Assert.True(Raiders.PlayerOperation.OrganizationLandSailSchematics[0].isBuilt);
        Assert.Empty(Frame.exceptions);
    }

    // A helmet and a weapon stored at the hideout are upgraded with its resources (their stats up, the cost paid) and
    // leave the list; an armour is refused once the plastic runs short.
    [Fact]
    public void UpgradingAtTheHideout()
    {
        hideout.inventoryPlastic = hideout.inventoryLeather = hideout.inventoryCloth = hideout.inventorySteel = 250;
        var helmet = new Helmet();
        helmet.InitializeItem(0, 1, false);
        var armor = new Armor();
        armor.InitializeItem(5, 501, false);
        var weapon = new Weapon();
        weapon.InitializeItem(10, 1000, false);
        Raiders.PlayerOperation.OrganizationHelmets.Add(helmet);
        Raiders.PlayerOperation.OrganizationArmor.Add(armor);
        Raiders.PlayerOperation.OrganizationWeapons.Add(weapon);
        (int, int) helmetStats = (helmet.armorPoints, helmet.hitPoints);
        CraftingScreen screen = OperationWindow.instance.CraftingSubScreen;
        Run("click OperationWindow.CraftingButton");
        int boxes = screen.UpgradeGrid.transform.childCount;

        string output = Run($"click OperationWindow.CraftingSubScreen.UpgradeGrid[{boxes - 3}].ModificationBox.PanelButton", "click OperationWindow.CraftingSubScreen.UpgradeButton");
        Assert.Contains("UpgradePanel/StatTextArray1/Label: Hit Points: " + helmet.GetHitPoints(), output);
        Assert.Equal((helmetStats.Item1 + GameData.upgradeArmorBonus, helmetStats.Item2 + GameData.upgradeHitPointBonus), (helmet.armorPoints, helmet.hitPoints));
        Assert.Equal((200, 150, 200, 250), (hideout.inventoryPlastic, hideout.inventoryLeather, hideout.inventoryCloth, hideout.inventorySteel));

        Run($"click OperationWindow.CraftingSubScreen.UpgradeGrid[{boxes - 2}].ModificationBox.PanelButton", "click OperationWindow.CraftingSubScreen.UpgradeButton");
        Assert.Equal((GameData.upgradeHitChanceBonus, GameData.upgradeHitDamageBonus), (weapon.hitChanceBonus, weapon.hitDamageBonus));
        Assert.Equal((50, 100, 200, 100), (hideout.inventoryPlastic, hideout.inventoryLeather, hideout.inventoryCloth, hideout.inventorySteel));
        Assert.Equal(boxes - 2, screen.UpgradeGrid.transform.childCount);

        Run($"click OperationWindow.CraftingSubScreen.UpgradeGrid[{boxes - 3}].ModificationBox.PanelButton");
        Assert.Same(armor, screen.SelectedUpgrade);
        Assert.Contains("(not available)", Run("click OperationWindow.CraftingSubScreen.UpgradeButton"));
        Assert.False(armor.isUpgraded);
        Assert.Equal(50, hideout.inventoryPlastic);
        Assert.Empty(Frame.exceptions);
    }

    // With the citadel taken, the chips and enough captured places, the leader declares governorship.
    [Fact]
    public void GovernorshipIsDeclared()
    {
        Lists.CitadelList[0].isCaptured = true;
        for (int i = 0; i < GameData.locationsRequiredForGovernorship; i++)
            Lists.MainLocationList.Add(new GameObject("Town").AddComponent<Location>());
        Lists.MainLocationList.ForEach(l => l.isCaptured = true);
        Raiders.PlayerOperation.chips = GameData.chipsRequiredForGovernorship + 1000;

        Run("click OperationWindow.JournalButton");
        Assert.True(OperationWindow.instance.GovernorshipButton.gameObject.activeSelf);
        Assert.True(OperationWindow.instance.GovernorshipButton.interactable);
        Run("click OperationWindow.GovernorshipButton");
        Assert.True(Raiders.PlayerOperation.isGovernor);
        Assert.Equal(1000, Raiders.PlayerOperation.chips);
        GameText.newGovernmentalAuthority = null; // the texts as on the game's first run
        GameText.English();
        Run("call OperationWindow.ShowJournal");
        Assert.Contains("the New Governmental Authority will stay", OperationWindow.instance.JournalSubScreen.ThoughtsLabel.text);
        Assert.Empty(Frame.exceptions);
    }

    // The captured places: the hideout and a captured settlement, which can be surrendered.
    [Fact]
    public void CapturedPlacesAndSurrender()
    {
        Location town = new GameObject("Town").AddComponent<Location>();
        town.locationName = "Dustbowl";
        town.locationType = Location.LocationType.village;
        town.isCaptured = true;
        Lists.MainLocationList.Add(town);

        string output = Run("click OperationWindow.CapturedButton");
        Assert.Contains("PropertyGrid/UI-ManageCaptured/Name: Sunhorn Retreat", output);
        Assert.Contains("PropertyGrid/UI-ManageCaptured/Name: Dustbowl", output);

        bool attacked = false;
        ProceedBox.instance.YesButton.onClick.AddListener(() => attacked = true); // an earlier box's yes, as an attack leaves it
        Run("click OperationWindow.CapturedSubScreen.PropertyGrid[1].ManageCaptured.AbandonButton");
        Run("click ProceedBox.YesButton");
        Assert.False(town.isCaptured);
        Assert.False(attacked);
        Assert.Empty(Frame.exceptions);
    }

    // The map's action buttons: the party's tabs are off without a party, all are off while a map window is open.
    [Fact]
    public void TheActionButtonsFollowWhatThereIs()
    {
        Lists.PlayerPartyList.Clear();
        OperationWindow.instance.ShowAllButtons();
        Assert.False(OperationWindow.instance.PartyButton.interactable);
        Assert.False(OperationWindow.instance.FormationButton.interactable);
        Assert.True(OperationWindow.instance.LawsButton.interactable);

        OperationWindow.instance.HideAllButtons();
        Assert.False(OperationWindow.instance.LawsButton.interactable);

        OperationWindow.instance.CloseForRetireScreen();
        Assert.False(OperationWindow.instance.gameObject.activeSelf);
        Assert.False(UIStatus.operationWindowOpen);
    }
}
