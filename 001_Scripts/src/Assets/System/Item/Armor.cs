using System;

/// <summary>
/// Body armor: light, medium, heavy and soldier armor.
/// </summary>
[Serializable]
public class Armor : Item
{
    const string Pending = "Items, conditions and specialists: Armor, Helmet, Accessory, Specialist, Injury, Disease, Sickness, PermanentInjury";

    public void InitializeItem(int _category, int _number, bool isCrafted)
    {
        throw new NotImplementedException(Pending);
    }
}
