/*
 * Builds a guard with guard stats, an upfront cost, fear-type starting morale, standard auto
 * equipment and a class; it reuses the militia bio genre and auto-levels.
 */
using UnityEngine;

[System.Serializable]
public class Guard : Unit
{
    public Guard()
    {
        AssignAge();
        AssignSex();
        AssignUnitNumber();
        AssignName();
        AssignHead();
        GenerateStats((int)UnitTypes.Guard);
        AssignUpfrontCost();
        unitRank = (int)UnitRank.Unranked;
        morale = GameData.startingMorale;
        moraleType = (int)IconType.Fear;
        AutoEquipUnit();
        AutoChooseClass();
        PopulateActions();

        ChooseBio((int)BioGenres.Militia);

        autoLevel = true;
    }

}
