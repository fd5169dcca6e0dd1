/*
 * Turns a permanent-injury number into a display name and a penalty text.
 * InitializePermenantInjury stores the number, then switches over 0-25, the same values
 * Injury.CreateInjury assigns as permanentInjuryType, each of which some injury produces. Each
 * text joins a GameData penalty value with a GameText stat label. The variant follows the stat:
 * plain for hit points, hit chance and critical chance, b for initiative, c for hit damage.
 */
using System;

/// <summary>
/// A permanent injury: a penalty for good (Unit.DeductPermanentInjuryPenalty reads it by number).
/// </summary>
[Serializable]
public class PermanentInjury
{
    public int permanentInjuryNumber;
    public string permanentInjuryName;
    public string permanentInjuryPenaltyDescription;

    // The number is the permanentInjuryType of the injury that left it
    public void InitializePermenantInjury(int _number)
    {
        // Stored before the switch, so even a number that matches no case is kept.
        permanentInjuryNumber = _number;

        // There is no default: a number outside 0-25 leaves the name and the text unchanged.
        switch (permanentInjuryNumber)
        {
            case 0:
                permanentInjuryName = GameText.permanentInjury0;
                // Initiative always takes permanentInjuryPenaltyb (cases 0, 12, 15, 16, 23).
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenaltyb + ") " + GameText.initiative;
                break;
            case 1:
                permanentInjuryName = GameText.permanentInjury1;
                // The plain permanentInjuryPenalty is shared by hit points, hit chance and
                // critical chance, so changing it changes all three.
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenalty + ") " + GameText.hitPoints;
                break;
            case 2:
                permanentInjuryName = GameText.permanentInjury2;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenalty + ") " + GameText.criticalChance;
                break;
            case 3:
                permanentInjuryName = GameText.permanentInjury3;
                // Hit damage always takes permanentInjuryPenaltyc (cases 3, 6, 11, 17, 24).
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenaltyc + ") " + GameText.hitDamage;
                break;
            case 4:
                permanentInjuryName = GameText.permanentInjury4;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenalty + ") " + GameText.hitPoints;
                break;
            case 5:
                permanentInjuryName = GameText.permanentInjury5;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenalty + ") " + GameText.hitChance;
                break;
            case 6:
                permanentInjuryName = GameText.permanentInjury6;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenaltyc + ") " + GameText.hitDamage;
                break;
            case 7:
                permanentInjuryName = GameText.permanentInjury7;
                // Three injuries lead here: Injury cases 7, 25 and 31.
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenalty + ") " + GameText.hitPoints;
                break;
            case 8:
                // Cases 8 to 25 use GameText members with the permanetInjury prefix; cases 0 to 7
                // use the permanentInjury prefix.
                permanentInjuryName = GameText.permanetInjury8;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenalty + ") " + GameText.hitPoints;
                break;
            case 9:
                permanentInjuryName = GameText.permanetInjury9;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenalty + ") " + GameText.criticalChance;
                break;
            case 10:
                permanentInjuryName = GameText.permanetInjury10;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenalty + ") " + GameText.hitChance;
                break;
            case 11:
                permanentInjuryName = GameText.permanetInjury11;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenaltyc + ") " + GameText.hitDamage;
                break;
            case 12:
                permanentInjuryName = GameText.permanetInjury12;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenaltyb + ") " + GameText.initiative;
                break;
            case 13:
                permanentInjuryName = GameText.permanetInjury13;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenalty + ") " + GameText.hitPoints;
                break;
            case 14:
                permanentInjuryName = GameText.permanetInjury14;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenalty + ") " + GameText.hitChance;
                break;
            case 15:
                permanentInjuryName = GameText.permanetInjury15;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenaltyb + ") " + GameText.initiative;
                break;
            case 16:
                permanentInjuryName = GameText.permanetInjury16;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenaltyb + ") " + GameText.initiative;
                break;
            case 17:
                permanentInjuryName = GameText.permanetInjury17;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenaltyc + ") " + GameText.hitDamage;
                break;
            case 18:
                permanentInjuryName = GameText.permanetInjury18;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenalty + ") " + GameText.hitPoints;
                break;
            case 19:
                permanentInjuryName = GameText.permanetInjury19;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenalty + ") " + GameText.criticalChance;
                break;
            case 20:
                permanentInjuryName = GameText.permanetInjury20;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenalty + ") " + GameText.hitPoints;
                break;
            case 21:
                permanentInjuryName = GameText.permanetInjury21;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenalty + ") " + GameText.hitChance;
                break;
            case 22:
                permanentInjuryName = GameText.permanetInjury22;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenalty + ") " + GameText.criticalChance;
                break;
            case 23:
                permanentInjuryName = GameText.permanetInjury23;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenaltyb + ") " + GameText.initiative;
                break;
            case 24:
                permanentInjuryName = GameText.permanetInjury24;
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenaltyc + ") " + GameText.hitDamage;
                break;
            case 25:
                permanentInjuryName = GameText.permanetInjury25;
                // Reached only from Injury case 35, the last heavy projectile wound.
                permanentInjuryPenaltyDescription = "(-" + GameData.permanentInjuryPenalty + ") " + GameText.hitPoints;
                break;
        }
    }
}
