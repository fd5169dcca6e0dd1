using System;

/// <summary>
/// A captured specialist (cartographer, porter, scout, ...), as Tradesman and Hostage are.
/// </summary>
[Serializable]
public class Specialist
{
    const string Pending = "Items, conditions and specialists: Armor, Helmet, Accessory, Specialist, Injury, Disease, Sickness, PermanentInjury";

    public int specialistType;
    public int portraitNumber;

    public Specialist(int _type)
    {
        throw new NotImplementedException(Pending);
    }

    public string GetName()
    {
        throw new NotImplementedException(Pending);
    }

    public string GetDescription()
    {
        throw new NotImplementedException(Pending);
    }
}
