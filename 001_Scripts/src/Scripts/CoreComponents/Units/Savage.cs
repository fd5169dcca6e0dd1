/*
 * Builds a male tribal unit with a tribal portrait and savage stats. Non-recruits get a random
 * level boost, and a fallback name is used when naming leaves the name null or empty.
 * GenerateTribalWarrior overwrites the name and combat stats with fixed values.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Savage : Unit // Tribal
{
    public Savage(bool _recruit)
    {
        AssignAge();
        isMale = true;
        isTribal = true;
        AssignUnitNumber();
        AssignName();
        AssignTribalHead();
        GenerateStats((int)UnitTypes.Savage);
        AssignUpfrontCost();
        unitRank = (int)UnitRank.Unranked;
        morale = GameData.startingMorale;
        moraleType = (int)IconType.Fear;
        AutoEquipUnit();
        AutoChooseClass();
        PopulateActions();

        ChooseBio();

        autoLevel = true;

        if (!_recruit)
        {
            // Integer Random.Range excludes its maximum, so the boost is 10 to 14.
            BoostUnitLevel(UnityEngine.Random.Range(10, 15));
        }

        if (string.IsNullOrEmpty(unitName))
        {
            unitName = "Stone Eater";
        }
    }

    public void AssignTribalHead()
    {
        // The integer range excludes the array length, so the index always falls on an existing
        // portrait.
        portraitNumber = UnityEngine.Random.Range(0, GameSprites.instance.TribalPortraits.Length);
    }

    public void GenerateTribalWarrior()
    {
        unitName = "Kills Again";
        stamina = 9;
        hitPoints = 80;
        hitChance = 60;
        criticalChance = 30;
        hitDamage = 40;
        criticalDamage = 20;
        initiative = 90;
        armorPoints = 3;
        // Sets the first equipped weapon's owner to the new name so it matches the renamed unit.
        WeaponEquipped[0].ownerName = unitName;
    }
}
