using System;

/// <summary>
/// A disease: a penalty until it is cured.
/// </summary>
[Serializable]
public class Disease
{
    const string Pending = "Items, conditions and specialists: Armor, Helmet, Accessory, Specialist, Injury, Disease, Sickness, PermanentInjury";

    public int diseaseNumber;
    public string diseaseName;
    public string diseasePenaltyDescription;

    public void InitializeDisease(int _number)
    {
        throw new NotImplementedException(Pending);
    }
}
