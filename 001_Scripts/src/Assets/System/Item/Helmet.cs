using System;

/// <summary>
/// Head gear: light, medium, heavy and very heavy helmets.
/// </summary>
[Serializable]
public class Helmet : Item
{
    const string Pending = "Items, conditions and specialists: Armor, Helmet, Accessory, Specialist, Injury, Disease, Sickness, PermanentInjury";

    public void InitializeItem(int _category, int _number, bool isCrafted)
    {
        throw new NotImplementedException(Pending);
    }
}
