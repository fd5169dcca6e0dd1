using System;

/// <summary>
/// A permanent injury: a penalty for good.
/// </summary>
[Serializable]
public class PermanentInjury
{
    const string Pending = "Items, conditions and specialists: Armor, Helmet, Accessory, Specialist, Injury, Disease, Sickness, PermanentInjury";

    public int permanentInjuryNumber;
    public string permanentInjuryName;
    public string permanentInjuryPenaltyDescription;

    public void InitializePermenantInjury(int _number)
    {
        throw new NotImplementedException(Pending);
    }
}
