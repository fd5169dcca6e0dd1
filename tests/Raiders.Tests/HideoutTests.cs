using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The hideout window (BanditBaseWindow) and its screens, run through the scene the host builds, the way a player
// clicks them. Where a job reaches another part of the game (the clock, the map's spawner, the yes/no box,
// ProduceUtility, combat) the test checks what happened up to there and what follows.
public class HideoutTests : IDisposable
{

    readonly RaiderHideout hideout;
    readonly Party party;

    public HideoutTests()
    {
        Organisation.Start();
        hideout = Organisation.Hideout();
        party = Organisation.Party(3);
    }

    public void Dispose() => Organisation.End();

    static string Run(params string[] lines) => Organisation.Run(lines);

    /// <summary>
    /// Returns the regular button of the BuildingBox at child index in the grid.
    /// </summary>
    static Button BoxButton(GridLayoutGroup grid, int index) => grid.transform.GetChild(index).GetComponent<BuildingBox>().ButtonRegular;

    // A party reaching a hideout of nobody's claims it: it becomes the player's hideout, its garrison the player's
    // raiders, and the window shows its overview.
    [Fact]
    public void EnteringAHideoutOfNobodysClaimsIt()
    {
        // Emptied, so that the claimed hideout must land at index 0.
        Lists.PlayerBaseList.Clear();
        RaiderHideout empty = new GameObject("Ruin").AddComponent<RaiderHideout>();
        empty.InitializeLocation();
        int unitsBefore = Lists.PlayerUnits.Count;

        BanditBaseWindow.instance.Open(empty, party, null, true, false);
        // One frame lets the window lay out before its labels are read.
        string output = Run("frames 1");

        Assert.True(empty.isPlayerBase);
        Assert.Same(empty, Lists.PlayerBaseList[0]);
        Assert.All(empty.UnitsAttached, u => Assert.True(u.isPlayerOwned && u.isInGarrison));
        // Every garrison unit joins the player's units.
        Assert.Equal(unitsBefore + empty.UnitsAttached.Count, Lists.PlayerUnits.Count);
        Assert.Contains("BanditBaseWindow/NameLabel: Sunhorn Retreat", output);
        Assert.Contains("[shown] BanditBaseWindow/BaseMainSubScreen", output);
        Assert.True(UIStatus.mapWindowOpen);
    }

    // Each visit (not each click on the overview's tab) raises the chance of the hideout being found; leaking it
    // asks first, then marks it discovered.
    [Fact]
    public void TheOverviewReportsTheHideoutAndLeaksItsLocation()
    {
        BanditBaseWindow.instance.Open(hideout, party, null, false, false);
        string output = Run("frames 1");
        // The first visit raises the chance to 1%.
        Assert.Contains("BaseDiscoveryLabel/LabelTwo: 1%", output);
        Assert.Contains("UI-IconText/Label: Room in garrison for more raiders (2)", output);
        // Switching tabs and back to the overview leaves the chance at 1.
        Run("click BanditBaseWindow.GarrisonButton", "click BanditBaseWindow.MainButton");
        Assert.Equal(1, hideout.chanceOfCompromise);

        Run("click BanditBaseWindow.BaseMainSubScreen.RevealButton");
        // The leak waits for the yes in the proceed box.
        Run("click ProceedBox.YesButton");
        Assert.True(hideout.hideoutLocationDiscovered);
        Assert.False(BanditBaseWindow.instance.BaseMainSubScreen.RevealButton.gameObject.activeSelf);
        Assert.Empty(Frame.exceptions);
    }

    // A building takes the hideout's wood and scrap, shows its countdown, and is standing once the hours have passed.
    [Fact]
    public void AStructureIsBuiltAfterItsBuildTime()
    {
        BanditBaseWindow.instance.Open(hideout, party, null, false, false);
        string output = Run("click BanditBaseWindow.BuildButton", "click BanditBaseWindow.BaseBuildSubScreen.BuildingGrid[0].BuildingBox.ButtonRegular");

        Building pen = hideout.BuildingsAvailableForConstruction[0];
        // The holding pen costs 100 wood and 80 scrap: wood goes from 200 to 100, scrap from 80 to
        // 0.
        Assert.Equal((200 - 100, 80 - 80), (hideout.inventoryWood, hideout.inventoryScrap));
        Assert.Equal(60, pen.buildTimeHoursCountdown);
        Assert.True(hideout.buildingIsBeingBuilt);
        Assert.Contains("ResourceItems0/Label: Holding Pen (60)", output);
        // The next box's button is hidden while the pen is under construction.
        Assert.False(BoxButton(BanditBaseWindow.instance.BaseBuildSubScreen.BuildingGrid, 1).gameObject.activeSelf);

        // One countdown call per hour, sixty in all.
        for (int hour = 0; hour < 60; hour++) hideout.CountdownBuildingConstruction();
        Assert.True(pen.buildingIsBuilt && hideout.hasHoldingPen);
        Assert.False(hideout.buildingIsBeingBuilt);
    }

    // A fortification costs its wood and stands after its hours; the trap takes saltpeter and can be set once.
    [Fact]
    public void FortifyingAndSettingATrap()
    {
        // The trap uses up all 300 saltpeter, as the later check for 0 shows.
        hideout.inventorySaltpeter = 300;
        BanditBaseWindow.instance.Open(hideout, party, null, false, false);
        Run("click BanditBaseWindow.FortifyButton", "click BanditBaseWindow.BaseFortifySubScreen.FortificationGrid[2].BuildingBox.ButtonRegular");

        Fortification pikes = hideout.FortificationsAvailable[2];
        // The pikes cost 100 of the 200 wood.
        Assert.Equal(100, hideout.inventoryWood);
        Assert.True(pikes.fortificationBuildTimeHoursCountdown > 0 && hideout.fortificationIsBeingBuilt);
        while (pikes.fortificationBuildTimeHoursCountdown > 0) hideout.CountdownFortificationConstruction();
        Assert.True(pikes.fortificationIsBuilt);
        // A built fortification adds fortification units.
        Assert.True(hideout.GetFortificationUnitsAmount() > 0);

        Run("click BanditBaseWindow.BaseFortifySubScreen.TrapButton");
        Assert.True(hideout.isTrapped);
        Assert.Equal(0, hideout.inventorySaltpeter);
        // Once set, the trap button stays disabled.
        Assert.False(BanditBaseWindow.instance.BaseFortifySubScreen.TrapButton.interactable);
        Assert.Empty(Frame.exceptions);
    }

    // Raiders go from the party to the garrison and back; with no party left, a new one is raised at the hideout.
    [Fact]
    public void RaidersMoveBetweenPartyAndHideoutAndANewPartyIsRaised()
    {
        Unit raider = party.UnitsAttached[1];
        BanditBaseWindow.instance.Open(hideout, party, null, false, false);
        // Moves the raider in party slot 1.
        Run("click BanditBaseWindow.GarrisonButton", "click BanditBaseWindow.BaseGarrisonSubScreen.PartyUnitsGrid[1].UnitLineItem.UnitButton");
        Assert.Contains(raider, hideout.UnitsAttached);
        Assert.DoesNotContain(raider, party.UnitsAttached);
        Assert.True(raider.isInGarrison && raider.location == GameText.hideout);

        // The raider's garrison slot is looked up rather than assumed.
        Run("call BanditBaseWindow.OpenGarrison", $"click BanditBaseWindow.BaseGarrisonSubScreen.BaseUnitsGrid[{hideout.UnitsAttached.IndexOf(raider)}].UnitLineItem.UnitButton");
        Assert.Contains(raider, party.UnitsAttached);
        Assert.DoesNotContain(raider, hideout.UnitsAttached);

        // the party is gone: the hideout is seen from afar, and a party can be raised
        Lists.PlayerPartyList.Clear();
        Run("click BanditBaseWindow.CloseButton");
        TimePanel.instance.timePaused = true;
        BanditBaseWindow.instance.Open(hideout, null, null, false, true);
        string output = Run("click BanditBaseWindow.GarrisonButton");
        Assert.Contains("NoneLabelTwo: Party Not At Hideout", output);
        Assert.True(BanditBaseWindow.instance.BaseGarrisonSubScreen.PartyButton.interactable);
        Run("click BanditBaseWindow.BaseGarrisonSubScreen.PartyButton");
        Assert.Single(Lists.PlayerPartyList);
        Assert.False(BanditBaseWindow.instance.rightClicked);
        Assert.Empty(Frame.exceptions);
    }

    // Captives become the hideout's manpower, workers staff a building, and a captive is butchered for meat.
    [Fact]
    public void BuildingsAreStaffedAndCaptivesButchered()
    {
        // Two clicks move two captives: manpower becomes 2 and one captive remains.
        party.captives = 3;
        Building brewery = hideout.BuildingsAvailableForConstruction[4];
        // Marked as built directly, so that it can take workers at once.
        brewery.buildingIsBuilt = true;
        hideout.BuildingsConstructed.Add(brewery);
        hideout.inventoryBarley = 100;
        BanditBaseWindow.instance.Open(hideout, party, null, false, false);
        Run("click BanditBaseWindow.ManpowerButton", "click BanditBaseWindow.BaseManpowerSubScreen.AddManpowerButton",
            "click BanditBaseWindow.BaseManpowerSubScreen.AddManpowerButton");
        Assert.Equal((2, 1), (hideout.manpower, party.captives));

        string output = Run("click BanditBaseWindow.BaseManpowerSubScreen.BuildingsGrid[0].CraftingBuildingBox.ManPowerLine.ButtonTwo");
        Assert.Equal((1, 1), (hideout.manpower, brewery.manpowerAssigned));
        // One worker out of the building's five places.
        Assert.Contains("ManPowerLine/LabelTwo: 1/5", output);

        Run("click BanditBaseWindow.BaseManpowerSubScreen.BaseButcherButton");
        Assert.Equal(0, hideout.manpower);
        // The stores held no meat, so they now hold exactly one captive's worth.
        Assert.Equal(GameData.butcherPersonMeatAmount, hideout.inventoryMeat);
        Assert.Empty(Frame.exceptions);
    }

    // A captive butchered with the meat stores just short of full adds all its meat: nothing is lost or made up.
    [Fact]
    public void ButcheringNearlyFullStoresAddsTheMeat()
    {
        party.captives = 1;
        // One below the point where adding the meat would pass capacity: with a capacity of 500
        // and 20 meat per captive, the stores start at 479 and end at 499.
        int meat = Raiders.PlayerOperation.CalculateResourceCapacity() - GameData.butcherPersonMeatAmount - 1;
        hideout.inventoryMeat = meat;
        BanditBaseWindow.instance.Open(hideout, party, null, false, false);
        Run("click BanditBaseWindow.ManpowerButton", "click BanditBaseWindow.BaseManpowerSubScreen.PartyButcherButton");
        Assert.Equal((0, meat + GameData.butcherPersonMeatAmount), (party.captives, hideout.inventoryMeat));
        Assert.Empty(Frame.exceptions);
    }

    // Consumables and resources move one at a time between the party and the hideout's stores.
    [Fact]
    public void ResourcesMoveBetweenPartyAndHideout()
    {
        party.inventoryWater = 10;
        BanditBaseWindow.instance.Open(hideout, party, null, false, false);
        // Party consumable 0 is water and organisation consumable 3 is ammo. One unit of each
        // changes side.
        Run("click BanditBaseWindow.ResourcesButton", "click BanditBaseWindow.BaseResourcesSubScreen.PartyConsumables[0].SmallButton",
            "click BanditBaseWindow.BaseResourcesSubScreen.OrganizationConsumables[3].SmallButton");
        Assert.Equal((9, 1), (party.inventoryWater, hideout.inventoryWater));
        Assert.Equal((1, 39), (party.inventoryAmmo, hideout.inventoryAmmo));

        // Organisation resource 3 is wood, moved from 200 to 199.
        Run("click BanditBaseWindow.BaseResourcesSubScreen.OrganizationResources[3].SmallButton");
        Assert.Equal((1, 199), (party.inventoryWood, hideout.inventoryWood));
        Assert.Empty(Frame.exceptions);
    }

    // With a fight pit, two of the player's raiders are picked for the arena, and the fight starts from there.
    [Fact]
    public void TheHideoutArenaPitsTwoRaiders()
    {
        hideout.hasFightPitBuilding = true;
        Raiders.PlayerOperation.arenaFightAvailable = true;
        BanditBaseWindow.instance.Open(hideout, party, null, false, false);
        Run("click BanditBaseWindow.GarrisonButton");
        string output = Run("click BanditBaseWindow.BaseGarrisonSubScreen.ArenaButton", "click BanditBaseWindow.ArenaSubScreen.NextOpposingButton");
        Assert.Contains("[shown] BanditBaseWindow/ArenaSubScreen", output);
        // After one click on NextOpposing, the opponent is PlayerUnits[2].
        Assert.Contains("ArenaSubScreen/RaiderOneLabel: " + Lists.PlayerUnits[0].unitName, output);
        Assert.Contains("ArenaSubScreen/RaiderTwoLabel: " + Lists.PlayerUnits[2].unitName, output);
        // The garrison tab is locked while the arena is open.
        Assert.False(BanditBaseWindow.instance.GarrisonButton.interactable);

        TimePanel.instance.timePaused = false;
        Run("click BanditBaseWindow.ArenaSubScreen.FightButton");
        Assert.False(BanditBaseWindow.instance.gameObject.activeSelf);
        Assert.Empty(Frame.exceptions);
    }

    // At an enemy's hideout the garrison is fought; an empty one is destroyed instead.
    [Fact]
    public void AnEnemyHideoutIsAttackedOrDestroyedWhenEmpty()
    {
        RaiderHideout enemy = new GameObject("Enemy").AddComponent<RaiderHideout>();
        enemy.LocationSprite = enemy.gameObject.AddComponent<SpriteRenderer>();
        enemy.locationName = "The Eels";
        enemy.UnitsAttached.Add(new Raider(false, false));
        // Listed, so that destroying it can be seen removing it.
        Lists.EnemyRaiderBaseList.Add(enemy);

        BanditBaseWindow.instance.Open(enemy, party, null, true, false);
        string output = Run("frames 1");
        Assert.Contains("BaseCombatSubScreen/PlayerUnits: Attackers:", output);
        Assert.True(BanditBaseWindow.instance.BaseCombatSubScreen.AttackButton.gameObject.activeSelf);
        Assert.False(BanditBaseWindow.instance.BaseCombatSubScreen.DestroyButton.gameObject.activeSelf);
        // An enemy's hideout shows no garrison tab.
        Assert.False(BanditBaseWindow.instance.GarrisonButton.gameObject.activeSelf);
        Assert.False(enemy.isPlayerBase);
        Run("click BanditBaseWindow.BaseCombatSubScreen.AttackButton");
        Assert.Empty(Frame.exceptions);

        // With the garrison emptied, destroying replaces attacking.
        enemy.UnitsAttached.Clear();
        BanditBaseWindow.instance.Open(enemy, party, null, true, false);
        Assert.True(BanditBaseWindow.instance.BaseCombatSubScreen.DestroyButton.gameObject.activeSelf);
        Assert.False(BanditBaseWindow.instance.BaseCombatSubScreen.AttackButton.gameObject.activeSelf);
        Run("click BanditBaseWindow.BaseCombatSubScreen.DestroyButton");
        Assert.True(enemy.isDestroyed);
        Assert.DoesNotContain(enemy, Lists.EnemyRaiderBaseList);
        Assert.Empty(Frame.exceptions);
    }

    // An enemy party raiding the hideout meets its garrison: no leaving, only the defence.
    [Fact]
    public void TheHideoutIsDefended()
    {
        NPCParty raiders = new GameObject("Raiders").AddComponent<NPCParty>();
        raiders.partyType = 3;
        raiders.UnitsAttached.Add(new Raider(false, false));

        BanditBaseWindow.instance.Open(hideout, null, raiders, false, false);
        string output = Run("frames 1");
        Assert.Contains("BaseCombatSubScreen/PlayerUnits: Garrison:", output);
        Assert.True(BanditBaseWindow.instance.BaseCombatSubScreen.DefendButton.gameObject.activeSelf);
        // Both close buttons are unavailable, so the defence is the only way forward.
        Assert.False(BanditBaseWindow.instance.CloseButton.gameObject.activeSelf);
        Assert.False(BanditBaseWindow.instance.BaseCombatSubScreen.CloseButton.interactable);

        TimePanel.instance.timePaused = false;
        Run("click BanditBaseWindow.BaseCombatSubScreen.DefendButton");
        Assert.False(BanditBaseWindow.instance.gameObject.activeSelf);
        Assert.Equal(10, global::Combat.combatType);
        Assert.True(CombatUI.instance.gameObject.activeSelf);
        Assert.Empty(Frame.exceptions);
    }
}
