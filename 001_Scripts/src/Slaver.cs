/*
 * Builds a slaver with slaver stats, starting morale, auto equipment, actions and a slaver bio;
 * unlike most units here it sets no morale type or class.
 */
using UnityEngine;

[System.Serializable]
public class Slaver : Unit
{
    public Slaver()
    {
        AssignAge();
        AssignSex();
        AssignUnitNumber();
        AssignName();
        AssignHead();
        GenerateStats((int)UnitTypes.Slaver);
        unitRank = (int)UnitRank.Unranked;
        morale = GameData.startingMorale;
        AutoEquipUnit();
        PopulateActions();

        ChooseBio((int)BioGenres.Slaver);

        autoLevel = true;
    }

}
