/*
 * Maps each produce id to its cost, fear, weight and display name, and moves stock between
 * parties, locations and the player organisation's ledger. PartyStock, LocationStock and Ledger
 * return references to the matching fields, so Move can subtract from one store and add to the
 * other in place, and the transfer methods add the count that actually moved to a ledger column.
 * The check methods answer the trade and butcher buttons without changing anything. Most lookups
 * throw ArgumentOutOfRangeException for an id they lack, but ProduceWeight returns 0.
 */
using System;

// Produce (an int id): its names, costs, fear and weights, and its trade between parties and locations.
// The ids: 0-8 the produce of the industries (Industry.IndustryType: cotton, wood, barley, saltpeter, garbage, hide,
// scrap, cattle, camels), 40-44 the products (plastic, leather, steel, cloth, rubber), 50-53 the consumables (water,
// beer, meat, ammo), 60 slaves, 70-73 napalm, mustard gas, the tactical nuke and the siege machine.
public static class ProduceUtility
{
    // Can the party carry one more of this produce? The weight is the party's current weight (GetInventoryWeight);
    // livestock is counted against the party's livestock capacity instead.
    public static bool WeightCheck(int _weight, int _produceType, Party _party)
    {
        // Cattle and camels ignore _weight and are checked by head count against the livestock
        // capacity. With a capacity of 5, four cattle pass and five do not.
        switch (_produceType)
        {
            case 7:
                return _party.inventoryCattle < _party.GetLivestockCapacity();
            case 8:
                return _party.inventoryCamels < _party.GetLivestockCapacity();
        }
        // Every other id adds the weight of one unit. ProduceWeight gives 0 for consumables,
        // slaves and ids 70 to 73, so those pass whenever the current weight is within capacity.
        // If steel weighed 3 and the capacity were 20, a weight of 17 passes (20 <= 20) and 18
        // fails.
        return _weight + ProduceWeight(_produceType) <= _party.GetWeightCapacity();
    }

    // Can the organisation pay for one?
    public static bool PartyCanAffordCheck(int _produceType, Party _party)
    {
        // Compares the organisation's chips with the full cost of one unit. ProduceCost throws for
        // an id it lacks.
        return Raiders.PlayerOperation.chips >= ProduceCost(_produceType);
    }

    // Can the location pay for one the party sells (at the sell price)?
    public static bool LocationCanAfford(int _produceType, Location _location)
    {
        // The sell price is the cost divided by produceSellDivider with integer division. A cost
        // of 25 and a divider of 2 would need at least 12 chips in the location.
        return _location.inventoryChips >= ProduceCost(_produceType) / GameData.produceSellDivider;
    }

    // True when the party has none of it (the callers hide the sell buttons then, and sell while it is false)
    public static bool PartyCheckInventoryNotEmpty(int _produceType, Party _party)
    {
        // The check is <= 0, so a negative stock also counts as none.
        return PartyInventory(_produceType, _party) <= 0;
    }

    // A captive can be butchered when there is one and room for the meat
    public static bool CheckCanButcher(Party _party)
    {
        // Both conditions must hold. Captives with meat already at the consumable capacity still
        // give false.
        return _party.captives > 0 && _party.inventoryMeat < _party.GetConsumableCapacity();
    }

    public static int PartyInventory(int _produceType, Party _party)
    {
        // Returns the value read through PartyStock's reference, so it throws for ids 70 to 73,
        // which no party field holds.
        return PartyStock(_party, _produceType);
    }

    public static int ProduceCost(int _produceType)
    {
        switch (_produceType)
        {
            case 0: return GameData.cottonCost;
            case 1: return GameData.woodCost;
            case 2: return GameData.barleyCost;
            case 3: return GameData.saltpeterCost;
            case 4: return GameData.garbageCost;
            case 5: return GameData.hideCost;
            case 6: return GameData.scrapCost;
            case 7: return GameData.cattleCost;
            case 8: return GameData.camelCost;
            case 40: return GameData.plasticCost;
            case 41: return GameData.leatherCost;
            case 42: return GameData.steelCost;
            case 43: return GameData.clothCost;
            case 44: return GameData.rubberCost;
            case 50: return GameData.waterCost;
            case 51: return GameData.beerCost;
            case 52: return GameData.meatCost;
            case 53: return GameData.ammoCost;
            case 60: return GameData.slaveCost;
            case 70: return GameData.napalmCost;
            case 71: return GameData.gasCost;
            case 72: return GameData.nukeCost;
            case 73: return GameData.siegeMachineCost;
        }
        // Ids 70 to 73 have costs here, unlike in ProduceFear, so any id outside the listed cases
        // throws.
        throw new ArgumentOutOfRangeException(nameof(_produceType), _produceType, "No such produce");
    }

    public static int ProduceFear(int _produceType)
    {
        switch (_produceType)
        {
            case 0: return GameData.fearCotton;
            case 1: return GameData.fearWood;
            case 2: return GameData.fearBarley;
            case 3: return GameData.fearSaltpeter;
            case 4: return GameData.fearGarbage;
            case 5: return GameData.fearHide;
            case 6: return GameData.fearScrap;
            case 7: return GameData.fearCattle;
            case 8: return GameData.fearCamels;
            case 40: return GameData.fearPlastic;
            case 41: return GameData.fearLeather;
            case 42: return GameData.fearSteel;
            case 43: return GameData.fearCloth;
            case 44: return GameData.fearRubber;
            case 50: return GameData.fearWater;
            case 51: return GameData.fearBeer;
            case 52: return GameData.fearMeat;
            case 53: return GameData.fearAmmo;
            case 60: return GameData.fearCaptives;
        }
        // ProduceFear has no case for 70 to 73, so asking the fear of napalm, gas, a nuke or the
        // siege machine throws.
        throw new ArgumentOutOfRangeException(nameof(_produceType), _produceType, "No such produce");
    }

    public static string ProduceName(int _produceType)
    {
        switch (_produceType)
        {
            case 0: return GameText.cotton;
            case 1: return GameText.wood;
            case 2: return GameText.barley;
            case 3: return GameText.saltpeter;
            case 4: return GameText.garbage;
            case 5: return GameText.hide;
            case 6: return GameText.scrap;
            case 7: return GameText.cattle;
            case 8: return GameText.camels;
            case 40: return GameText.plastic;
            case 41: return GameText.leather;
            case 42: return GameText.steel;
            case 43: return GameText.cloth;
            case 44: return GameText.rubber;
            case 50: return GameText.water;
            case 51: return GameText.beer;
            case 52: return GameText.meat;
            case 53: return GameText.ammo;
            case 60: return GameText.slaves;
            case 70: return GameText.napalm;
            case 71: return GameText.mustardGas;
            case 72: return GameText.tacticalNuke;
            case 73: return GameText.siegeMachine;
        }
        // Ids missing from this switch throw rather than return an empty name.
        throw new ArgumentOutOfRangeException(nameof(_produceType), _produceType, "No such produce");
    }

    // Demanded from a location's stores (paid for with fear by the caller)
    public static void AddProduceFromLocationDemand(Location _location, Party _party, int _produceType, int _amount)
    {
        // Move clamps to what the location holds, so the ledger gets the moved count, not the
        // requested one. For id 60 the location's manpower becomes the party's captives.
        int amount = Move(ref LocationStock(_location, _produceType), ref PartyStock(_party, _produceType), _amount);
        if (_produceType == 60)
            return; // the ledger keeps no column for slaves
        // The slave check above must come first, because Ledger throws for id 60.
        ref int demanded = ref Ledger(_produceType, 1);
        demanded += amount;
    }

    // Taken from a defeated location (or hideout) in the loot window
    public static void AddProduceFromLoot(Location _location, Party _party, int _produceType, int _amount)
    {
        // Moves stock the same way as a demand but books it in the looted column (0) instead of
        // the demanded one.
        int amount = Move(ref LocationStock(_location, _produceType), ref PartyStock(_party, _produceType), _amount);
        if (_produceType == 60)
            return; // the ledger keeps no column for slaves
        ref int looted = ref Ledger(_produceType, 0);
        looted += amount;
    }

    public static void AddProduceFromIndustryDemand(Location _location, Party _party, int _amount)
    {
        // An industry keeps one store, produceStored, of its own produceType, so the produce id
        // comes from the location and is not passed in.
        int amount = Move(ref _location.produceStored, ref PartyStock(_party, _location.produceType), _amount);
        // The move happens before the ledger lookup, so a produceType the ledger lacks throws
        // after the stock has already changed.
        ref int demanded = ref Ledger(_location.produceType, 1);
        demanded += amount;
    }

    public static void AddProduceFromIndustryLoot(Location _location, Party _party, int _amount)
    {
        // Moves from produceStored the same way as the industry demand above, but books the count
        // in the looted column.
        int amount = Move(ref _location.produceStored, ref PartyStock(_party, _location.produceType), _amount);
        ref int looted = ref Ledger(_location.produceType, 0);
        looted += amount;
    }

    // Bought at an industry's market (the market moves the chips)
    public static void AddProduceFromIndustryPurchase(Location _location, Party _party, int _amount)
    {
        int amount = Move(ref _location.produceStored, ref PartyStock(_party, _location.produceType), _amount);
        // Column 2 is the bought column. Chips are not touched here.
        ref int bought = ref Ledger(_location.produceType, 2);
        bought += amount;
    }

    // Sold at an industry's market (the market moves the chips)
    public static void AddProduceToIndustrySell(Location _location, Party _party, int _amount)
    {
        // Moves in the opposite direction, clamped to the party's stock, and records nothing in
        // the ledger.
        Move(ref PartyStock(_party, _location.produceType), ref _location.produceStored, _amount);
    }

    public static void AddProduceFromPartyDemand(NPCParty _enemyParty, Party _party, int _amount)
    {
        // Moves the other party's stock of its one produceType to the player's party, clamped to
        // what it holds.
        int amount = Move(ref PartyStock(_enemyParty, _enemyParty.produceType), ref PartyStock(_party, _enemyParty.produceType), _amount);
        // GetTotalInventory is called after the move, so whatever it computes sees the reduced
        // stock.
        _enemyParty.GetTotalInventory();
        ref int demanded = ref Ledger(_enemyParty.produceType, 1);
        demanded += amount;
    }

    public static void AddProduceFromPartyLoot(NPCParty _enemyParty, Party _party, int _amount)
    {
        // Moves stock the same way as the demand, but books it as looted. GetTotalInventory again
        // runs after the move.
        int amount = Move(ref PartyStock(_enemyParty, _enemyParty.produceType), ref PartyStock(_party, _enemyParty.produceType), _amount);
        _enemyParty.GetTotalInventory();
        ref int looted = ref Ledger(_enemyParty.produceType, 0);
        looted += amount;
    }

    // A caravan loads an industry's produce
    public static void AddProduceFromLocation(Location _location, NPCParty _party, int _amount)
    {
        // No ledger entry is made, because neither party belongs to the organisation's trade.
        Move(ref _location.produceStored, ref PartyStock(_party, _location.produceType), _amount);
        _party.GetTotalInventory();
    }

    // A caravan delivers its cargo to a settlement (the caravan empties its own hold)
    public static void AddProduceToLocation(Location _location, NPCParty _party, int _produceType, int _amount)
    {
        // Nothing is taken from the party here, and _amount is added without clamping. An amount
        // of 0 leaves the stock as it is.
        LocationStock(_location, _produceType) += _amount;
    }

    // Moves up to the amount from one store to the other; returns how many moved
    static int Move(ref int _from, ref int _to, int _amount)
    {
        // The amount is clamped between 0 and the source. Asking for 10 from 4 moves 4, asking for
        // -3 moves 0, and a source below zero also gives 0, so stock never flows backwards.
        int amount = Math.Max(0, Math.Min(_amount, _from));
        _from -= amount;
        _to += amount;
        return amount;
    }

    /// <summary>
    /// Only ids 0 to 6 and 40 to 44 have a weight. Cattle and camels are caught earlier in
    /// WeightCheck, and every other id weighs 0.
    /// </summary>
    static int ProduceWeight(int _produceType)
    {
        switch (_produceType)
        {
            case 0: return GameData.cottonWeight;
            case 1: return GameData.woodWeight;
            case 2: return GameData.barleyWeight;
            case 3: return GameData.saltpeterWeight;
            case 4: return GameData.garbageWeight;
            case 5: return GameData.hideWeight;
            case 6: return GameData.scrapWeight;
            case 40: return GameData.plasticWeight;
            case 41: return GameData.leatherWeight;
            case 42: return GameData.steelWeight;
            case 43: return GameData.clothWeight;
            case 44: return GameData.rubberWeight;
        }
        return 0;
    }

    /// <summary>
    /// Returns a reference, not a copy, so callers such as Move and the += of a ledger change the
    /// party's field itself. Id 60 is the captives count, and ids 70 to 73 have no party field.
    /// </summary>
    static ref int PartyStock(Party _party, int _produceType)
    {
        switch (_produceType)
        {
            case 0: return ref _party.inventoryCotton;
            case 1: return ref _party.inventoryWood;
            case 2: return ref _party.inventoryBarley;
            case 3: return ref _party.inventorySaltpeter;
            case 4: return ref _party.inventoryGarbage;
            case 5: return ref _party.inventoryHide;
            case 6: return ref _party.inventoryScrap;
            case 7: return ref _party.inventoryCattle;
            case 8: return ref _party.inventoryCamels;
            case 40: return ref _party.inventoryPlastic;
            case 41: return ref _party.inventoryLeather;
            case 42: return ref _party.inventorySteel;
            case 43: return ref _party.inventoryCloth;
            case 44: return ref _party.inventoryRubber;
            case 50: return ref _party.inventoryWater;
            case 51: return ref _party.inventoryBeer;
            case 52: return ref _party.inventoryMeat;
            case 53: return ref _party.inventoryAmmo;
            case 60: return ref _party.captives;
        }
        throw new ArgumentOutOfRangeException(nameof(_produceType), _produceType, "A party holds no such produce");
    }

    /// <summary>
    /// Id 60 is the location's manpower. Ids 70 to 72 have fields here, but 73, the siege machine,
    /// does not and throws.
    /// </summary>
    static ref int LocationStock(Location _location, int _produceType)
    {
        switch (_produceType)
        {
            case 0: return ref _location.inventoryCotton;
            case 1: return ref _location.inventoryWood;
            case 2: return ref _location.inventoryBarley;
            case 3: return ref _location.inventorySaltpeter;
            case 4: return ref _location.inventoryGarbage;
            case 5: return ref _location.inventoryHide;
            case 6: return ref _location.inventoryScrap;
            case 7: return ref _location.inventoryCattle;
            case 8: return ref _location.inventoryCamels;
            case 40: return ref _location.inventoryPlastic;
            case 41: return ref _location.inventoryLeather;
            case 42: return ref _location.inventorySteel;
            case 43: return ref _location.inventoryCloth;
            case 44: return ref _location.inventoryRubber;
            case 50: return ref _location.inventoryWater;
            case 51: return ref _location.inventoryBeer;
            case 52: return ref _location.inventoryMeat;
            case 53: return ref _location.inventoryAmmo;
            case 60: return ref _location.manpower;
            case 70: return ref _location.inventoryNapalm;
            case 71: return ref _location.inventoryGas;
            case 72: return ref _location.inventoryNukes;
        }
        throw new ArgumentOutOfRangeException(nameof(_produceType), _produceType, "A location holds no such produce");
    }

    // The organisation's ledger of a produce: 0 looted, 1 demanded, 2 bought
    static ref int Ledger(int _produceType, int _column)
    {
        // The ledger belongs to the player organisation held by Raiders.PlayerOperation, whichever
        // party did the trading.
        PlayerOrganization o = Raiders.PlayerOperation;
        // Only ids 0 to 8, 40 to 44 and 50 to 53 have ledger fields. Slaves and ids 70 to 73
        // throw, which is why the location methods return before reaching here for id 60.
        switch (_produceType)
        {
            // The nested ref conditional picks one field. Column 0 is looted and column 1 is
            // demanded, and any other column, 2 or otherwise, falls through to bought. Column 5
            // for cotton gives cottonBought.
            case 0: return ref _column == 0 ? ref o.cottonLooted : ref _column == 1 ? ref o.cottonDemanded : ref o.cottonBought;
            case 1: return ref _column == 0 ? ref o.woodLooted : ref _column == 1 ? ref o.woodDemanded : ref o.woodBought;
            case 2: return ref _column == 0 ? ref o.barleyLooted : ref _column == 1 ? ref o.barleyDemanded : ref o.barleyBought;
            case 3: return ref _column == 0 ? ref o.saltpeterLooted : ref _column == 1 ? ref o.saltpeterDemanded : ref o.saltpeterBought;
            case 4: return ref _column == 0 ? ref o.garbageLooted : ref _column == 1 ? ref o.garbageDemanded : ref o.garbageBought;
            case 5: return ref _column == 0 ? ref o.hideLooted : ref _column == 1 ? ref o.hideDemanded : ref o.hideBought;
            case 6: return ref _column == 0 ? ref o.scrapLooted : ref _column == 1 ? ref o.scrapDemanded : ref o.scrapBought;
            case 7: return ref _column == 0 ? ref o.cattleLooted : ref _column == 1 ? ref o.cattleDemanded : ref o.cattleBought;
            case 8: return ref _column == 0 ? ref o.camelsLooted : ref _column == 1 ? ref o.camelsDemanded : ref o.camelsBought;
            case 40: return ref _column == 0 ? ref o.plasticLooted : ref _column == 1 ? ref o.plasticDemanded : ref o.plasticBought;
            case 41: return ref _column == 0 ? ref o.leatherLooted : ref _column == 1 ? ref o.leatherDemanded : ref o.leatherBought;
            case 42: return ref _column == 0 ? ref o.steelLooted : ref _column == 1 ? ref o.steelDemanded : ref o.steelBought;
            case 43: return ref _column == 0 ? ref o.clothLooted : ref _column == 1 ? ref o.clothDemanded : ref o.clothBought;
            case 44: return ref _column == 0 ? ref o.rubberLooted : ref _column == 1 ? ref o.rubberDemanded : ref o.rubberBought;
            case 50: return ref _column == 0 ? ref o.waterLooted : ref _column == 1 ? ref o.waterDemanded : ref o.waterBought;
            case 51: return ref _column == 0 ? ref o.beerLooted : ref _column == 1 ? ref o.beerDemanded : ref o.beerBought;
            case 52: return ref _column == 0 ? ref o.meatLooted : ref _column == 1 ? ref o.meatDemanded : ref o.meatBought;
            case 53: return ref _column == 0 ? ref o.ammoLooted : ref _column == 1 ? ref o.ammoDemanded : ref o.ammoBought;
        }
        throw new ArgumentOutOfRangeException(nameof(_produceType), _produceType, "The ledger keeps no such produce");
    }
}
