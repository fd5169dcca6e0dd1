/*
 * Builds a mercenary with mercenary stats, an upfront cost, fear-type starting morale, auto
 * equipment, a class, actions and a mercenary bio, with auto-levelling on.
 */
using UnityEngine;

[System.Serializable]
public class Mercenary : Unit
{
    public Mercenary()
    {
        AssignAge();
        AssignSex();
        AssignUnitNumber();
        AssignName();
        AssignHead();
        GenerateStats((int)UnitTypes.Mercenary);
        AssignUpfrontCost();
        unitRank = (int)UnitRank.Unranked;
        morale = GameData.startingMorale;
        moraleType = (int)IconType.Fear;
        AutoEquipUnit();
        AutoChooseClass();
        PopulateActions();

        ChooseBio((int)BioGenres.Mercenary);

        autoLevel = true;
    }

}
