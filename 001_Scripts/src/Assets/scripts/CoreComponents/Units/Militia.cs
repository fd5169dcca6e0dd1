/*
 * Builds an irregular militia unit with militia stats, an upfront cost and fear-type starting
 * morale, then auto equipment, a class, actions and a militia bio, with auto-levelling on.
 */
using UnityEngine;

[System.Serializable]
public class Militia: Unit
{
    public Militia()
    {
        AssignAge();
        AssignSex();
        AssignUnitNumber();
        AssignName();
        AssignHead();
        GenerateStats((int)UnitTypes.Militia);
        AssignUpfrontCost();
        unitRank = (int)UnitRank.Unranked;
        morale = GameData.startingMorale;
        moraleType = (int)IconType.Fear;

        isIrregular = true;

        AutoEquipUnit();
        AutoChooseClass();
        PopulateActions();

        ChooseBio((int)BioGenres.Militia);

        autoLevel = true;
    }
}
