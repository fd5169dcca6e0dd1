/*
 * Makes a random sickness as soon as the object is constructed. The constructor rolls a number and
 * sets the name, duration and penalty text for it in one switch, so a new Sickness needs no
 * further setup call. Durations come from three GameData lengths and penalties from two GameData
 * values.
 */
using System;

/// <summary>
/// A sickness: a penalty for a number of hours (Unit.DeductSickPenalty reads it by number).
/// </summary>
[Serializable]
public class Sickness
{
    public int sicknessNumber;
    public string sicknessName;
    public int sicknessDuration;
    public string sicknessPenaltyDescription;

    // Unit.ApplySickness: a new sickness is one of the six that Unit.DeductSickPenalty knows
    public Sickness()
    {
        // The int overload of Random.Range excludes 6, so each of 0-5 has one chance in six, and
        // every value has a case.
        sicknessNumber = UnityEngine.Random.Range(0, 6);

        switch (sicknessNumber)
        {
            case 0:
                sicknessName = GameText.sickness0;
                // Short duration for 0 and 2, medium for 1 and 5, long for 3 and 4.
                sicknessDuration = GameData.sicknessLengthShort;
                sicknessPenaltyDescription = "(-" + GameData.sicknessPenaltyb + ") " + GameText.initiative;
                break;
            case 1:
                sicknessName = GameText.sickness1;
                sicknessDuration = GameData.sicknessLengthMedium;
                sicknessPenaltyDescription = "(-" + GameData.sicknessPenalty + ") " + GameText.hitPoints;
                break;
            case 2:
                sicknessName = GameText.sickness2;
                sicknessDuration = GameData.sicknessLengthShort;
                sicknessPenaltyDescription = "(-" + GameData.sicknessPenalty + ") " + GameText.hitChance;
                break;
            case 3:
                sicknessName = GameText.sickness3;
                sicknessDuration = GameData.sicknessLengthLong;
                sicknessPenaltyDescription = "(-" + GameData.sicknessPenalty + ") " + GameText.criticalChance;
                break;
            case 4:
                sicknessName = GameText.sickness4;
                sicknessDuration = GameData.sicknessLengthLong;
                sicknessPenaltyDescription = "(-" + GameData.sicknessPenalty + ") " + GameText.hitPoints;
                break;
            case 5:
                sicknessName = GameText.sickness5;
                sicknessDuration = GameData.sicknessLengthMedium;
                // Case 5 applies the b penalty to hit damage and case 0 applies it to initiative;
                // the other four use the plain sicknessPenalty.
                sicknessPenaltyDescription = "(-" + GameData.sicknessPenaltyb + ") " + GameText.hitDamage;
                break;
        }
    }
}
