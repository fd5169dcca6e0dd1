using System;
using UnityEngine;
using Xunit;

// ProduceUtility: the weights, prices, fear and stores of produce that the markets, demands and loot rest on.
public class ProduceTests : IDisposable
{
    readonly Party party;

    public ProduceTests()
    {
        GameText.English();
        // The scene is built only once, for the first test, and later tests reuse its sprites.
        if (GameSprites.instance == null) Scene.Build();
        World.Clear();
        party = World.PlayerParty(1);
    }

    public void Dispose() => World.Clear();

    // One more unit fits while the weight stays within the party's capacity; livestock goes by the livestock capacity.
    [Fact]
    public void WhatThePartyCanCarry()
    {
        int capacity = party.GetWeightCapacity();
        // At capacity minus one cotton unit, produce 0 still fits and produce 1 does not; produce
        // 42 is refused just below capacity.
        Assert.True(ProduceUtility.WeightCheck(capacity - GameData.cottonWeight, 0, party));
        Assert.False(ProduceUtility.WeightCheck(capacity - GameData.cottonWeight, 1, party));
        Assert.False(ProduceUtility.WeightCheck(capacity - 1, 42, party));

        // With the livestock hold full, produce 7 is refused even at zero weight. Produce 8 is
        // accepted even at full weight capacity.
        party.inventoryCattle = party.GetLivestockCapacity();
        Assert.False(ProduceUtility.WeightCheck(0, 7, party));
        Assert.True(ProduceUtility.WeightCheck(capacity, 8, party));
    }

    // The organisation pays the full price, a location the sell price; an empty hold has nothing to sell.
    [Fact]
    public void WhoCanPay()
    {
        Settlement town = World.Location<Settlement>(Vector3.zero, 1, GameText.town1);
        // The chips equal the steel cost, which sits between the two amounts asked about, so one
        // passes and one fails.
        Raiders.PlayerOperation.chips = GameData.steelCost;
        Assert.True(ProduceUtility.PartyCanAffordCheck(42, party));
        Assert.False(ProduceUtility.PartyCanAffordCheck(70, party));

        // The same threshold at the location's sell price: the steel cost divided by the sell
        // divider.
        town.inventoryChips = GameData.steelCost / GameData.produceSellDivider;
        Assert.True(ProduceUtility.LocationCanAfford(42, town));
        Assert.False(ProduceUtility.LocationCanAfford(70, town));

        // The check returns true while the party holds none of produce 3 and false once it holds
        // one unit.
        Assert.True(ProduceUtility.PartyCheckInventoryNotEmpty(3, party));
        party.inventorySaltpeter = 1;
        Assert.False(ProduceUtility.PartyCheckInventoryNotEmpty(3, party));
    }

    // The transfers move no more than the source holds, each into the store of the same produce, and keep the ledger.
    [Fact]
    public void TransfersMoveWhatIsThereAndKeepTheLedger()
    {
        Industry ranch = World.Location<Industry>(Vector3.zero, 0, GameText.cattleRanch);
        ranch.IndustryType(7);
        ranch.produceStored = 2;
        // Five are asked for and the ranch holds two, so only two move and the looted count rises
        // by those two.
        ProduceUtility.AddProduceFromIndustryLoot(ranch, party, 5);
        Assert.Equal((0, 2, 2), (ranch.produceStored, party.inventoryCattle, Raiders.PlayerOperation.cattleLooted));

        ProduceUtility.AddProduceToIndustrySell(ranch, party, 1);
        Assert.Equal((1, 1), (ranch.produceStored, party.inventoryCattle));

        ranch.inventoryRubber = 1;
        // The ranch holds one rubber, so one unit moves and one is counted as demanded.
        ProduceUtility.AddProduceFromLocationDemand(ranch, party, 44, 3);
        Assert.Equal((0, 1, 1), (ranch.inventoryRubber, party.inventoryRubber, Raiders.PlayerOperation.rubberDemanded));

        // A produce index past the known kinds throws instead of returning a cost.
        Assert.Throws<ArgumentOutOfRangeException>(() => ProduceUtility.ProduceCost(9));
    }

    // A caravan loads an industry's produce (paying for it) and delivers each kind to the settlement as the same kind.
    [Fact]
    public void ACaravansCargoReachesTheSettlementAsTheSameProduce()
    {
        Industry scavengers = World.Location<Industry>(Vector3.zero, 0, GameText.woodScavengers);
        scavengers.IndustryType(1);
        scavengers.produceStored = 3;
        Settlement town = World.Location<Settlement>(Vector3.zero, 1, GameText.town1);
        int wood = town.inventoryWood;
        NPCParty caravan = World.Caravan(new Vector3(500, 500, 0));
        // 1000 chips is enough to pay for all three wood.
        caravan.inventoryChips = 1000;

        caravan.LoadSupplies(scavengers);
        Assert.Equal((0, 3, 3), (scavengers.produceStored, caravan.inventoryWood, caravan.partyTotalProduceInventory));
        Assert.Equal(1000 - 3 * GameData.woodCost, caravan.inventoryChips);

        // The camels are set by hand so the test can check they arrive as camels, not as barley.
        caravan.inventoryCamels = 2;
        caravan.UnloadSupplies(town);
        Assert.Equal((wood + 3, 0, 2), (town.inventoryWood, town.inventoryBarley, town.inventoryCamels));
        Assert.Empty(Frame.exceptions);
    }
}
