/*
 * Rolls a combat injury and describes it. InitializeInjury picks light or heavy and one of six
 * wounds inside the weapon type's block of twelve, and sets the duration from the same light/heavy
 * roll. It then calls CreateInjury, which reads injuryNumber and fills the name, the penalty text
 * and the permanentInjuryType to hand on. The computed number must be in place before CreateInjury
 * runs; the two steps only work in that order.
 */
using System;

/// <summary>
/// An injury taken in combat: a penalty for a number of hours (Unit.DeductInjuryPenalty reads it by number).
/// </summary>
[Serializable]
public class Injury
{
    /// <summary>
    /// For weapon types 0-2 this lies in 0-35, the exact range CreateInjury has cases for.
    /// </summary>
    public int injuryNumber;
    public string injuryName;
    /// <summary>
    /// Set from injuryLengthShort on a light roll and from injuryLengthLong on a heavy one.
    /// </summary>
    public int injuryDuration;
    public string injuryPenaltyDescription;
    public int permanentInjuryType; // the PermanentInjury number this injury may leave (Unit.RollForPermanentInjury)

    // The attacker's weapon type (Weapon.weaponType: 0 blunt, 1 edged, 2 projectile) picks the kind of wound:
    // 0-11 blunt, 12-23 edged, 24-35 projectile; in each the first six are light, the next six heavy.
    public void InitializeInjury(int _weaponType)
    {
        // The int overload of Random.Range excludes its upper bound, so this gives 0 or 1 with
        // equal odds; 1 selects the heavy half of the block.
        int _heavy = UnityEngine.Random.Range(0, 2);
        // Example: a projectile weapon (2), a heavy roll (1) and a wound roll of 4 give 2*12 + 1*6
        // + 4 = 34. A weapon type outside 0-2 gives a number that no case in CreateInjury matches.
        injuryNumber = (_weaponType * 12) + (_heavy * 6) + UnityEngine.Random.Range(0, 6);

        // The duration follows the same roll that chose the block half, so wounds 6-11, 18-23 and
        // 30-35 always last injuryLengthLong.
        if (_heavy == 0)
        {
            injuryDuration = GameData.injuryLengthShort;
        }
        else
        {
            injuryDuration = GameData.injuryLengthLong;
        }

        // Has to come after injuryNumber is computed, because every field it sets is chosen by
        // that number.
        CreateInjury();
    }

    /// <summary>
    /// Private and called only from InitializeInjury. A number outside 0-35 matches no case and
    /// leaves the name, the text and permanentInjuryType as they were.
    /// </summary>
    void CreateInjury()
    {
        switch (injuryNumber)
        {
//Blunt, light//
            case 0:
                injuryName = GameText.bluntLightInjury0;
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenalty + ") " + GameText.hitChance;
                // permanentInjuryType values are PermanentInjury numbers in 0-25, and several
                // wounds share one: 4 is produced by cases 4, 10 and 34.
                permanentInjuryType = 3;
                break;
            case 1:
                injuryName = GameText.bluntLightInjury1;
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenalty + ") " + GameText.criticalDamage;
                permanentInjuryType = 5;
                break;
            case 2:
                injuryName = GameText.bluntLightInjury2;
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenalty + ") " + GameText.criticalChance;
                permanentInjuryType = 1;
                break;
            case 3:
                injuryName = GameText.bluntLightInjury3;
                // Hit damage penalties always take the c variant, small or large (cases 3, 6, 15,
                // 27, 30).
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenaltyc + ") " + GameText.hitDamage;
                permanentInjuryType = 15;
                break;
            case 4:
                injuryName = GameText.bluntLightInjury4;
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenalty + ") " + GameText.hitPoints;
                permanentInjuryType = 4;
                break;
            case 5:
                injuryName = GameText.bluntLightInjury5;
                // Initiative penalties take the b variants: large b here and in 11 and 18, small b
                // in 12 and 24.
                injuryPenaltyDescription = "(-" + GameData.largeInjuryPenaltyb + ") " + GameText.initiative;
                permanentInjuryType = 2;
                break;
//Blunt, heavy//
            case 6:
                injuryName = GameText.bluntHeavyInjury0;
                injuryPenaltyDescription = "(-" + GameData.largeInjuryPenaltyc + ") " + GameText.hitDamage;
                permanentInjuryType = 6;
                break;
            case 7:
                injuryName = GameText.bluntHeavyInjury1;
                injuryPenaltyDescription = "(-" + GameData.largeInjuryPenalty + ") " + GameText.criticalChance;
                permanentInjuryType = 7;
                break;
            case 8:
                injuryName = GameText.bluntHeavyInjury2;
                injuryPenaltyDescription = "(-" + GameData.largeInjuryPenalty + ") " + GameText.hitChance;
                permanentInjuryType = 1;
                break;
            case 9:
                injuryName = GameText.bluntHeavyInjury3;
                // Among heavy wounds, cases 9, 21 and 33 take the small hit point penalty, while
                // 10, 22 and 34 take the large one.
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenalty + ") " + GameText.hitPoints;
                // Leads to PermanentInjury 0, an initiative penalty there.
                permanentInjuryType = 0;
                break;
            case 10:
                injuryName = GameText.bluntHeavyInjury4;
                injuryPenaltyDescription = "(-" + GameData.largeInjuryPenalty + ") " + GameText.hitPoints;
                permanentInjuryType = 4;
                break;
            case 11:
                injuryName = GameText.bluntHeavyInjury5;
                injuryPenaltyDescription = "(-" + GameData.largeInjuryPenaltyb + ") " + GameText.initiative;
                permanentInjuryType = 2;
                break;
//Edged, light//
            case 12:
                // The edged block starts at 1 * 12 = 12; its light wounds are 12-17.
                injuryName = GameText.edgedLightInjury0;
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenaltyb + ") " + GameText.initiative;
                permanentInjuryType = 11;
                break;
            case 13:
                injuryName = GameText.edgedLightInjury1;
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenalty + ") " + GameText.criticalDamage;
                permanentInjuryType = 8;
                break;
            case 14:
                injuryName = GameText.edgedLightInjury2;
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenalty + ") " + GameText.criticalChance;
                permanentInjuryType = 14;
                break;
            case 15:
                injuryName = GameText.edgedLightInjury3;
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenaltyc + ") " + GameText.hitDamage;
                // Cases 15 and 29 both lead to permanent injury 24.
                permanentInjuryType = 24;
                break;
            case 16:
                injuryName = GameText.edgedLightInjury4;
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenalty + ") " + GameText.hitPoints;
                permanentInjuryType = 13;
                break;
            case 17:
                injuryName = GameText.edgedLightInjury5;
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenalty + ") " + GameText.hitChance;
                permanentInjuryType = 10;
                break;
//Edged, heavy//
            case 18:
                // Heavy edged wounds start at 1*12 + 6 = 18 and run to 23.
                injuryName = GameText.edgedHeavyInjury0;
                injuryPenaltyDescription = "(-" + GameData.largeInjuryPenaltyb + ") " + GameText.initiative;
                permanentInjuryType = 12;
                break;
            case 19:
                injuryName = GameText.edgedHeavyInjury1;
                injuryPenaltyDescription = "(-" + GameData.largeInjuryPenalty + ") " + GameText.hitChance;
                permanentInjuryType = 18;
                break;
            case 20:
                injuryName = GameText.edgedHeavyInjury2;
                injuryPenaltyDescription = "(-" + GameData.largeInjuryPenalty + ") " + GameText.criticalChance;
                // Edged cases 14 and 20 both lead to permanent injury 14.
                permanentInjuryType = 14;
                break;
            case 21:
                injuryName = GameText.edgedHeavyInjury3;
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenalty + ") " + GameText.hitPoints;
                permanentInjuryType = 9;
                break;
            case 22:
                injuryName = GameText.edgedHeavyInjury4;
                injuryPenaltyDescription = "(-" + GameData.largeInjuryPenalty + ") " + GameText.hitPoints;
                permanentInjuryType = 20;
                break;
            case 23:
                injuryName = GameText.edgedHeavyInjury5;
                injuryPenaltyDescription = "(-" + GameData.largeInjuryPenalty + ") " + GameText.criticalDamage;
                permanentInjuryType = 17;
                break;
//Projectile, light//
            case 24:
                // The projectile block starts at 2 * 12 = 24, and its names come from the arrow
                // text members.
                injuryName = GameText.arrowLightInjury0;
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenaltyb + ") " + GameText.initiative;
                permanentInjuryType = 19;
                break;
            case 25:
                injuryName = GameText.arrowLightInjury1;
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenalty + ") " + GameText.criticalChance;
                permanentInjuryType = 7;
                break;
            case 26:
                injuryName = GameText.arrowLightInjury2;
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenalty + ") " + GameText.hitChance;
                permanentInjuryType = 21;
                break;
            case 27:
                injuryName = GameText.arrowLightInjury3;
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenaltyc + ") " + GameText.hitDamage;
                permanentInjuryType = 23;
                break;
            case 28:
                injuryName = GameText.arrowLightInjury4;
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenalty + ") " + GameText.criticalDamage;
                permanentInjuryType = 8;
                break;
            case 29:
                injuryName = GameText.arrowLightInjury5;
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenalty + ") " + GameText.hitPoints;
                permanentInjuryType = 24;
                break;
//Projectile, heavy//
            case 30:
                // Heavy projectile wounds run from 2*12 + 6 = 30 to 35.
                injuryName = GameText.arrowHeavyInjury0;
                injuryPenaltyDescription = "(-" + GameData.largeInjuryPenaltyc + ") " + GameText.hitDamage;
                permanentInjuryType = 16;
                break;
            case 31:
                injuryName = GameText.arrowHeavyInjury1;
                injuryPenaltyDescription = "(-" + GameData.largeInjuryPenalty + ") " + GameText.criticalChance;
                permanentInjuryType = 7;
                break;
            case 32:
                injuryName = GameText.arrowHeavyInjury2;
                injuryPenaltyDescription = "(-" + GameData.largeInjuryPenalty + ") " + GameText.hitChance;
                permanentInjuryType = 21;
                break;
            case 33:
                injuryName = GameText.arrowHeavyInjury3;
                injuryPenaltyDescription = "(-" + GameData.smallInjuryPenalty + ") " + GameText.hitPoints;
                permanentInjuryType = 22;
                break;
            case 34:
                injuryName = GameText.arrowHeavyInjury4;
                injuryPenaltyDescription = "(-" + GameData.largeInjuryPenalty + ") " + GameText.hitPoints;
                permanentInjuryType = 4;
                break;
            case 35:
                injuryName = GameText.arrowHeavyInjury5;
                injuryPenaltyDescription = "(-" + GameData.largeInjuryPenalty + ") " + GameText.criticalDamage;
                // 25 is the highest permanentInjuryType produced, and this case is the only one
                // that produces it.
                permanentInjuryType = 25;
                break;
        }
    }
}
