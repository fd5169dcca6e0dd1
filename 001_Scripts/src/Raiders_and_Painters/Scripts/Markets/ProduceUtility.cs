using System;

// Produce (an int id): its names, costs and weights, and its trade between parties and locations.
public static class ProduceUtility
{
    const string Pending = "Encounters and locations: PartyWindow, LocationScreen, EventsWindow, ProduceUtility";

    public static bool WeightCheck(int _weight, int _produceType, Party _party)
    {
        throw new NotImplementedException(Pending);
    }

    public static bool PartyCanAffordCheck(int _produceType, Party _party)
    {
        throw new NotImplementedException(Pending);
    }

    public static bool LocationCanAfford(int _produceType, Location _location)
    {
        throw new NotImplementedException(Pending);
    }

    public static bool PartyCheckInventoryNotEmpty(int _produceType, Party _party)
    {
        throw new NotImplementedException(Pending);
    }

    public static bool CheckCanButcher(Party _party)
    {
        throw new NotImplementedException(Pending);
    }

    public static int PartyInventory(int _produceType, Party _party)
    {
        throw new NotImplementedException(Pending);
    }

    public static int ProduceCost(int _produceType)
    {
        throw new NotImplementedException(Pending);
    }

    public static int ProduceFear(int _produceType)
    {
        throw new NotImplementedException(Pending);
    }

    public static string ProduceName(int _produceType)
    {
        throw new NotImplementedException(Pending);
    }

    public static void AddProduceFromLocationDemand(Location _location, Party _party, int _produceType, int _amount)
    {
        throw new NotImplementedException(Pending);
    }

    public static void AddProduceFromLoot(Location _location, Party _party, int _produceType, int _amount)
    {
        throw new NotImplementedException(Pending);
    }

    public static void AddProduceFromIndustryDemand(Location _location, Party _party, int _amount)
    {
        throw new NotImplementedException(Pending);
    }

    public static void AddProduceFromIndustryLoot(Location _location, Party _party, int _amount)
    {
        throw new NotImplementedException(Pending);
    }

    public static void AddProduceFromIndustryPurchase(Location _location, Party _party, int _amount)
    {
        throw new NotImplementedException(Pending);
    }

    public static void AddProduceToIndustrySell(Location _location, Party _party, int _amount)
    {
        throw new NotImplementedException(Pending);
    }

    public static void AddProduceFromPartyDemand(NPCParty _enemyParty, Party _party, int _amount)
    {
        throw new NotImplementedException(Pending);
    }

    public static void AddProduceFromPartyLoot(NPCParty _enemyParty, Party _party, int _amount)
    {
        throw new NotImplementedException(Pending);
    }

    public static void AddProduceFromLocation(Location _location, NPCParty _party, int _amount)
    {
        throw new NotImplementedException(Pending);
    }

    public static void AddProduceToLocation(Location _location, NPCParty _party, int _produceType, int _amount)
    {
        throw new NotImplementedException(Pending);
    }
}
