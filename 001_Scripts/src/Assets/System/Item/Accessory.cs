using System;

/// <summary>
/// Accessories: the organisation's six non-combat slots, combat accessories and the governor's crown.
/// </summary>
[Serializable]
public class Accessory : Item
{
    const string Pending = "Items, conditions and specialists: Armor, Helmet, Accessory, Specialist, Injury, Disease, Sickness, PermanentInjury";
    public string rarityLabel;

    public void InitializeNonCombatAccessory(int _slot)
    {
        throw new NotImplementedException(Pending);
    }

    public void InitializeCombatAccessory()
    {
        throw new NotImplementedException(Pending);
    }

    public void InitializeCrown()
    {
        throw new NotImplementedException(Pending);
    }

    public string GetBonusDescription()
    {
        throw new NotImplementedException(Pending);
    }
}
