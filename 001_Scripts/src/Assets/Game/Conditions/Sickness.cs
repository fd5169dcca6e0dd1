using System;

/// <summary>
/// A sickness: a penalty for a number of hours.
/// </summary>
[Serializable]
public class Sickness
{
    public int sicknessNumber;
    public string sicknessName;
    public int sicknessDuration;
    public string sicknessPenaltyDescription;
}
