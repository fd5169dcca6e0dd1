/*
 * Tests of the location screen that drive it by scripted "click" paths through Run and then check
 * what the clicks changed. Each test places a location at Away through World.Location and opens
 * LocationScreen.instance on it, mostly with the fixture's party. The assertions then look at the
 * party, the location, the static Raiders.PlayerOperation state and the Lists such as Transactions
 * and News. Refused actions are detected by the "(not available)" text that Said reads back from
 * the fixture's output. Most tests finish by asserting that Frame.exceptions stayed empty, so any
 * exception raised during a click fails the test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Visiting locations: the location screen and the market, demands, attack and loot, recruits, equipment and fight pit.
public class LocationTests : WorldFixture
{
    /// <summary>
    /// Every location and the hostile band in these tests are placed at this one point.
    /// </summary>
    static readonly Vector3 Away = new Vector3(500, 500, 0);

    public LocationTests() : base(7) { }

    /// <summary>
    /// The output text is read whole, so a count of "(not available)" in it covers every refusal
    /// made so far in the test.
    /// </summary>
    string Said() => output.ToString();

    // A settlement's market sells and buys, and refuses what the party cannot carry or the organisation cannot pay.
    [Fact]
    public void TradingInASettlementsMarket()
    {
        Settlement town = World.Location<Settlement>(Away, 1, GameText.town1);
        LocationScreen.instance.Open(town, party);
        // Opening a fresh settlement shows the greeting for code 1.
        Assert.Equal(MessageOutput.GetLocationGreetingDialogue(1), LocationScreen.instance.MessageSection.MessageLabel.text);

        Raiders.PlayerOperation.chips = 1000;
        party.inventorySteel = 2;
        Run("click LocationScreen.TradeButton", "click LocationScreen.MarketSubScreen.AvailableItems[1].ButtonTwo");
        // Buying one water moves exactly waterCost out of the 1000 chips and one water from the
        // town to the party, so the town held 50 water before the purchase.
        Assert.Equal((1000 - GameData.waterCost, 1, 49), (Raiders.PlayerOperation.chips, party.inventoryWater, town.inventoryWater));

        Run("click LocationScreen.MarketSubScreen.SellButton", "click LocationScreen.MarketSubScreen.AvailableItems[6].ButtonTwo");
        Assert.Equal((1, 21), (party.inventorySteel, town.inventorySteel));
        // The town paid steelCost divided by produceSellDivider for the steel, with integer
        // division, on top of its 5000 chips and the water money it took earlier.
        Assert.Equal(5000 + GameData.waterCost - GameData.steelCost / GameData.produceSellDivider, town.inventoryChips);

        // Fills the party to its weight limit with scrap, so any further purchase has no room to
        // be carried.
        party.inventoryScrap = party.GetWeightCapacity() / GameData.scrapWeight;
        // Gives exactly steelCost so the steel purchase is affordable and can only fail for
        // weight.
        Raiders.PlayerOperation.chips = GameData.steelCost;
        Run("click LocationScreen.MarketSubScreen.BuyButton", "click LocationScreen.MarketSubScreen.AvailableItems[6].ButtonTwo");
        // One chip short of the water price, so this purchase fails for money rather than weight.
        Raiders.PlayerOperation.chips = GameData.waterCost - 1;
        Run("click LocationScreen.MarketSubScreen.SellButton", "click LocationScreen.MarketSubScreen.BuyButton",
            "click LocationScreen.MarketSubScreen.AvailableItems[1].ButtonTwo");
        // Splitting on the marker gives one piece more than the number of markers, so subtracting
        // one counts the refusals: one for weight and one for money.
        Assert.Equal(2, Said().Split("(not available)").Length - 1);
        // Both refusals left the inventory as it was after the earlier trades.
        Assert.Equal((1, 1), (party.inventorySteel, party.inventoryWater));

        Run("click LocationScreen.BackButton");
        Assert.False(LocationScreen.instance.MarketSubScreen.gameObject.activeSelf);
        // The ledger entry for the water purchase is expected once the player leaves the market.
        Assert.Contains(Lists.Transactions, t => t.Contains("Bought " + GameText.water + " for " + GameData.waterCost));
        Assert.Empty(Frame.exceptions);
    }

    // Buying all of an industry's produce stops at what the party can carry; selling it all back enters what the
    // industry paid, once, in the ledger.
    [Fact]
    public void BuyingAllOfAnIndustrysProduceStopsAtWhatThePartyCarries()
    {
        Industry scavengers = World.Location<Industry>(Away, 0, GameText.scrapScavengers);
        scavengers.IndustryType(6);
        // 200 units of produce is more scrap than the party can carry, so the purchase is capped
        // by weight.
        scavengers.produceStored = 200;
        // Chips are set high enough that money never limits this purchase.
        Raiders.PlayerOperation.chips = 100000;
        LocationScreen.instance.Open(scavengers, party);

        Run("click LocationScreen.TradeButton", "click LocationScreen.MarketSubScreen.AvailableItems[9].ButtonThree");

        // The party ends up holding exactly as much scrap as its weight capacity allows, using
        // integer division by the scrap weight.
        Assert.Equal(party.GetWeightCapacity() / GameData.scrapWeight, party.inventoryScrap);
        // The industry's stock falls by exactly the quantity the party took.
        Assert.Equal(200 - party.inventoryScrap, scavengers.produceStored);
        Assert.Equal(party.inventoryScrap, Raiders.PlayerOperation.scrapBought);

        // The industry's chips are recorded before the sale, so the difference afterwards is what
        // it paid.
        int chips = scavengers.inventoryChips;
        Run("click LocationScreen.MarketSubScreen.SellButton", "click LocationScreen.MarketSubScreen.AvailableItems[9].ButtonThree", "click LocationScreen.BackButton");
        Assert.Equal(0, party.inventoryScrap);
        // goodsSold matches the amount paid exactly, which shows the sale was counted once and not
        // once per unit.
        Assert.Equal(chips - scavengers.inventoryChips, Raiders.PlayerOperation.goodsSold);
        Assert.Contains(Lists.Transactions, t => t.EndsWith("Sold " + scavengers.produceName + " for " + Raiders.PlayerOperation.goodsSold));
        Assert.Empty(Frame.exceptions);
    }

    // An industry hands over its produce, its meat and its chips for the fear each costs; leaving the demands enters
    // the extortion.
    [Fact]
    public void DemandingTributeFromAnIndustry()
    {
        Industry growers = World.Location<Industry>(Away, 0, GameText.cottonGrowers);
        growers.IndustryType(0);
        growers.produceStored = 30;
        Raiders.PlayerOperation.fear = 50;
        LocationScreen.instance.Open(growers, party);

        // Three demands are made, one each for produce, meat and chips, before going back, and the
        // extortion is entered on going back.
        Run("click LocationScreen.DemandButton", "click LocationScreen.DemandSubScreen.AvailableItems[11].ButtonTwo",
            "click LocationScreen.DemandSubScreen.AvailableItems[3].ButtonTwo", "click LocationScreen.DemandSubScreen.AvailableItems[0].ButtonTwo",
            "click LocationScreen.BackButton");

        Assert.Equal((29, 1, 1), (growers.produceStored, party.inventoryCotton, Raiders.PlayerOperation.cottonDemanded));
        Assert.Equal((1, 1), (party.inventoryMeat, Raiders.PlayerOperation.meatDemanded));
        // Fear falls by the sum of the three separate costs, one cost per item demanded.
        Assert.Equal(50 - GameData.fearCotton - GameData.fearMeat - GameData.fearChips, Raiders.PlayerOperation.fear);
        // Exactly one chip moves from the industry's 5000 to the organisation.
        Assert.Equal((1, 4999), (Raiders.PlayerOperation.chips, growers.inventoryChips));
        Assert.Contains(Lists.Transactions, t => t.Contains("Extorted 1 from " + GameText.cottonGrowers));
        Assert.False(LocationScreen.instance.DemandSubScreen.gameObject.activeSelf);
        Assert.Empty(Frame.exceptions);
    }

    // An undefended settlement falls to the attack; its loot window leads to the decision (under the Merciful Occupiers
    // law, leave or capture but no raze): captured, it is the organisation's and the screen greets its new owner.
    [Fact]
    public void AttackingLootingAndCapturingASettlement()
    {
        Lists.AdoptedLaws.Add(new Law { lawNumber = 4 });
        Settlement town = World.Location<Settlement>(Away, 1, GameText.town2, 0);
        LocationScreen.instance.Open(town, party);

        // The attack needs a yes in ProceedBox before combat starts.
        Run("click LocationScreen.AttackButton", "click ProceedBox.YesButton");
        // The location screen closes once combat begins.
        Assert.False(LocationScreen.instance.gameObject.activeSelf);
        Assert.Equal((1, town, party), (Combat.combatType, Combat.SelectedLocation, Combat.SelectedPlayerParty));
        LootWindow loot = LocationScreen.instance.LootWindow;
        Assert.True(loot.gameObject.activeSelf);
        Assert.Equal(GameText.town2, loot.NameLabel.text);
        // Three presses of Next step through the loot window to its decision section.
        Run("click LootWindow.NextButton", "click LootWindow.NextButton", "click LootWindow.NextButton");
        Assert.True(loot.SectionFour.activeSelf);
        // The first decision box stays usable, while the second is the one disabled under the
        // adopted law.
        Assert.Equal((true, false), (loot.DecisionBoxes[0].DecideButton.interactable, loot.DecisionBoxes[1].DecideButton.interactable));
        // The third decision box captures the town.
        Run("click LootWindow.DecisionBoxes[2].DecideButton");

        Assert.True(town.isCaptured);
        Assert.Equal(1, Raiders.PlayerOperation.capturedLocations);
        Assert.False(loot.gameObject.activeSelf);
        // A captured town is greeted with code 201 and no longer offers trade.
        Assert.Equal(MessageOutput.GetLocationGreetingDialogue(201), LocationScreen.instance.MessageSection.MessageLabel.text);
        Assert.False(LocationScreen.instance.TradeButton.gameObject.activeSelf);
        Assert.Empty(Frame.exceptions);
    }

    // A defector from the beaten garrison joins the party from the loot window as one of the party.
    [Fact]
    public void ADefectorJoinsTheParty()
    {
        Settlement town = World.Location<Settlement>(Away, 1, GameText.town2, 0);
        LocationScreen.instance.Open(town, party);
        Run("click LocationScreen.AttackButton", "click ProceedBox.YesButton");
        Unit defector = new Raider(false, false);
        // The defector is added after the attack, so it appears when the loot window builds its
        // units grid.
        Combat.DefectorList.Add(defector);

        // Two presses of Next reach the units grid, and that row's second button takes the
        // defector on.
        Run("click LootWindow.NextButton", "click LootWindow.NextButton", "click LootWindow.UnitsGrid[0].IconTextTwoColumnsButtons.ButtonTwo");
        Assert.Contains(defector, party.UnitsAttached);
        Assert.True(defector.isInParty);
        Assert.Empty(Frame.exceptions);
    }

    // The citadel taken: its prisoners, highest level first, each with a button to free them.
    [Fact]
    public void TheCitadelsPrisonersAreOfferedAfterItsFall()
    {
        Citadel citadel = World.Location<Citadel>(Away, 6, GameText.theCitadel, 0);
        // The lower-level raider is taken prisoner first, so the order asserted below comes from
        // sorting by level and not from the order they arrived.
        Unit low = new Raider(true, true) { level = 1 }, high = new Raider(true, true) { level = 3 };
        low.UnitTakenPrisoner(citadel);
        high.UnitTakenPrisoner(citadel);
        LocationScreen.instance.Open(citadel, party);

        Run("click LocationScreen.AttackButton", "click ProceedBox.YesButton", "click LootWindow.NextButton", "click LootWindow.NextButton");
        LootWindow loot = LocationScreen.instance.LootWindow;
        Assert.True(loot.SectionThree.activeSelf);
        // The higher-level prisoner is listed first, even though it was taken second.
        Assert.Equal(new[] { high, low }, citadel.PrisonersAttached);
        // The grid holds one entry per prisoner.
        Assert.Equal(2, loot.UnitsGrid.transform.childCount);
        Assert.Empty(Frame.exceptions);
    }

    // A band holding napalm and mustard gas is offered the atrocity; the gas thins the garrison, and the atrocity is
    // refused while its ruin lingers; the attack then opens with the lingering gas hurting the band. Without one, no offer.
    [Fact]
    public void CommittingAnAtrocityAndAttackingThroughItsLingeringGas()
    {
        Industry growers = World.Location<Industry>(Away, 0, GameText.cottonGrowers, 10);
        // Gives the location and its tile a sprite for the atrocity to work on.
        growers.LocationSprite = growers.gameObject.AddComponent<SpriteRenderer>();
        growers.GetComponent<Tile>().DestructionSprite = growers.LocationSprite;
        LocationScreen.instance.Open(growers, party);
        // Holding neither napalm nor gas, the band is not offered the atrocity at all.
        Assert.False(LocationScreen.instance.AtrocityButton.gameObject.activeSelf);

        Raiders.PlayerOperation.inventoryNapalm = Raiders.PlayerOperation.inventoryMustardGas = 1;
        // The screen is opened again so that it rechecks the stock of napalm and gas.
        LocationScreen.instance.Open(growers, party);
        // The second grid entry uses the gas; the atrocity button is then clicked again, while the
        // ruin lingers, so that it is refused.
        Run("click LocationScreen.AtrocityButton", "click LocationScreen.AtrocityGrid[1].AtrocityBox.DeployButton", "click LocationScreen.AtrocityButton");
        // Only the gas was used up; the napalm stays in stock.
        Assert.Equal((1, 0), (Raiders.PlayerOperation.inventoryNapalm, Raiders.PlayerOperation.inventoryMustardGas));
        Assert.InRange(growers.UnitsAttached.Count, 5, 6);
        Assert.Equal((GameData.atrocityCountdown, AtrocityType.MustardGas), (growers.atrocityCountdown, growers.atrocityType));
        // Vigilance starts from zero here, so after one atrocity it equals exactly
        // infamyFromAtrocity.
        Assert.Equal(GameData.infamyFromAtrocity, Raiders.WastelandVigilance.vigilance);
        Assert.True(Raiders.PlayerOperation.fear > 0 && Raiders.MiscGameData.atrocityCommitted && Raiders.PlayerOperation.atrocitiesCommitted == 1);
        Assert.Contains(Lists.News, n => n.Contains("Atrocity!"));
        // The last output is the refusal of the second atrocity.
        Assert.EndsWith("(not available)" + Environment.NewLine, Said());

        Run("click LocationScreen.AttackButton", "click ProceedBox.YesButton");
        Assert.Contains(GameText.wmdExposure, CombatUI.instance.InjuryBox.ContentLabel.text);
        // Each raider's stored hit points lose a quarter to the gas, using integer division: 30
        // hit points become 30 - 7 = 23.
        Assert.All(party.UnitsAttached, u => Assert.Equal(u.GetHitPoints() - u.GetHitPoints() / 4, u.storedHitPoints));
        Assert.Empty(Frame.exceptions);
    }

    // A raider for hire joins the party for the upfront cost; with the party full nobody can be hired.
    [Fact]
    public void RecruitingARaider()
    {
        Settlement town = World.Location<Settlement>(Away, 1, GameText.town3);
        var recruit = new Raider(true, true);
        town.UnitsAvailableForRecruitment.Add(recruit);
        // Exactly the upfront cost, so hiring leaves the organisation with 0 chips.
        Raiders.PlayerOperation.chips = recruit.upfrontCost;
        LocationScreen.instance.Open(town, party);

        Run("click LocationScreen.RecruitButton", "click LocationScreen.RecruitGrid[0].RecruitBox.RecruitButton");

        Assert.Contains(recruit, party.UnitsAttached);
        Assert.Contains(recruit, Lists.PlayerUnits);
        Assert.True(recruit.isInParty);
        Assert.Empty(town.UnitsAvailableForRecruitment);
        Assert.Equal(0, Raiders.PlayerOperation.chips);
        Assert.Contains(Lists.Transactions, t => t.Contains("Hired " + recruit.unitName));

        // One more raider fills the party.
        party.UnitsAttached.Add(new Raider(true, true));
        town.UnitsAvailableForRecruitment.Add(new Raider(true, true));
        // Chips are plentiful, so the second refusal can only be because the party is full.
        Raiders.PlayerOperation.chips = 100000;
        Run("click LocationScreen.RecruitButton", "click LocationScreen.RecruitGrid[0].RecruitBox.RecruitButton");
        Assert.Contains("(not available)", Said());
        // The refused recruit stays on the town's list.
        Assert.Single(town.UnitsAvailableForRecruitment);
        Assert.Empty(Frame.exceptions);
    }

    // The arms dealer's gear is bought into the organisation's stores and sold back for a quarter.
    [Fact]
    public void BuyingEquipmentFromTheArmsDealer()
    {
        ArmsDealer dealer = World.Location<ArmsDealer>(Away, 8, GameText.armsDealer);
        dealer.AddEquipmentForSale();
        Weapon weapon = dealer.WeaponsForSale[0];
        // Exactly the weapon's price, so buying it leaves 0 chips.
        Raiders.PlayerOperation.chips = weapon.itemCost;
        LocationScreen.instance.Open(dealer, party);

        Run("click LocationScreen.EquipmentButton", "click LocationScreen.EquipmentGrid[0].MarketEquipmentPanel.BuyButton");
        Assert.Contains(weapon, Raiders.PlayerOperation.OrganizationWeapons);
        Assert.DoesNotContain(weapon, dealer.WeaponsForSale);
        Assert.Equal(0, Raiders.PlayerOperation.chips);

        Run("click LocationScreen.SellEquipmentButton", "click LocationScreen.EquipmentGrid[0].MarketEquipmentPanel.SellButton");
        Assert.Contains(weapon, dealer.WeaponsForSale);
        // The dealer pays back the cost divided by equipmentSellDivider; for a cost of 1000 and a
        // divider of 4 its chips go from 5000 + 1000 to 5750.
        Assert.Equal(5000 + weapon.itemCost - weapon.itemCost / GameData.equipmentSellDivider, dealer.inventoryChips);
        Assert.Empty(Frame.exceptions);
    }

    // The fight pit takes a bet in thousands and sends the chosen raider to the pit's fight.
    [Fact]
    public void BettingOnTheSettlementsFightPit()
    {
        Settlement town = World.Location<Settlement>(Away, 1, GameText.town4);
        Raiders.PlayerOperation.chips = 1500;
        LocationScreen.instance.Open(town, party);

        Run("click LocationScreen.ArenaButton", "click LocationScreen.ArenaSubScreen.BetOne.ButtonTwo");
        // The first bet button stakes 1000 of the 1500 chips, leaving 500.
        Assert.Equal((1000, 500), (Raiders.PlayerOperation.playerBet, Raiders.PlayerOperation.chips));

        Run("click LocationScreen.ArenaSubScreen.FightButton");
        Assert.False(LocationScreen.instance.gameObject.activeSelf);
        // Starting the fight closes the screen and leaves the bet in place.
        Assert.Equal(1000, Raiders.PlayerOperation.playerBet);
        Assert.Empty(Frame.exceptions);
    }
    // What a location offers depends on its kind; at the wasteland's highest vigilance a settlement shuts its gates.
    [Fact]
    public void WhatALocationOffers()
    {
        Industry growers = World.Location<Industry>(Away, 0, GameText.cottonGrowers);
        LocationScreen.instance.Open(growers, party);
        LocationScreen screen = LocationScreen.instance;
        Assert.Equal((true, true, true), (screen.TradeButton.gameObject.activeSelf, screen.DemandButton.gameObject.activeSelf, screen.AttackButton.gameObject.activeSelf));
        // An industry offers no recruits, no equipment and no arena.
        Assert.Equal((false, false, false), (screen.RecruitButton.gameObject.activeSelf, screen.EquipmentButton.gameObject.activeSelf, screen.ArenaButton.gameObject.activeSelf));

        Settlement town = World.Location<Settlement>(Away, 1, GameText.town5);
        // Infamy level 5 makes the settlement shut its gates, which is greeted with code 402.
        Raiders.WastelandVigilance.infamyLevel = 5;
        LocationScreen.instance.Open(town, party);
        Assert.Equal(MessageOutput.GetLocationGreetingDialogue(402), screen.MessageSection.MessageLabel.text);
        Assert.Equal((false, false, false, false), (screen.TradeButton.interactable, screen.RecruitButton.interactable, screen.EquipmentButton.interactable, screen.ArenaButton.interactable));
        // With the gates shut, demanding and attacking are still allowed.
        Assert.True(screen.DemandButton.interactable && screen.AttackButton.interactable);
    }

    // Captured locations are looked at from afar one after the other; a captured one attacked is defended by its
    // garrison, which the combat screen then takes over.
    [Fact]
    public void CapturedLocationsSeenFromAfarAndDefended()
    {
        Settlement town = World.Location<Settlement>(Away, 1, GameText.town6);
        Industry growers = World.Location<Industry>(Away, 0, GameText.cottonGrowers);
        town.isCaptured = growers.isCaptured = true;
        // BuildOwnedList collects the captured locations before the screen is opened without a
        // party, from afar.
        LocationScreen.instance.BuildOwnedList();
        LocationScreen.instance.Open(town);
        Assert.False(LocationScreen.instance.TradeButton.gameObject.activeSelf);
        // Next moves from the town to the captured industry.
        Run("click LocationScreen.NextButton");
        Assert.Equal(GameText.cottonGrowers, LocationScreen.instance.NameLabel.text);

        NPCParty regulators = World.HostileRaiders(Away);
        LocationScreen.instance.OpenDefenseCombat(growers, regulators);
        Assert.True(LocationScreen.instance.DefenseSubScreen.gameObject.activeSelf);
        // With both Back and Close hidden, the player can only defend the location.
        Assert.False(LocationScreen.instance.BackButton.gameObject.activeSelf || LocationScreen.instance.CloseButton.gameObject.activeSelf);
        Run("click LocationScreen.DefenseSubScreen.DefendButton");
        // Defending closes the screen and hands the fight to combat.
        Assert.False(LocationScreen.instance.gameObject.activeSelf);
        Assert.Empty(Frame.exceptions);
    }
}
