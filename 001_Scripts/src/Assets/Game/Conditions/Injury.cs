using System;

/// <summary>
/// An injury taken in combat: a penalty for a number of hours.
/// </summary>
[Serializable]
public class Injury
{
    const string Pending = "Items, conditions and specialists: Armor, Helmet, Accessory, Specialist, Injury, Disease, Sickness, PermanentInjury";

    public int injuryNumber;
    public string injuryName;
    public int injuryDuration;
    public string injuryPenaltyDescription;
    public int permanentInjuryType;

    public void InitializeInjury(int _number)
    {
        throw new NotImplementedException(Pending);
    }
}
