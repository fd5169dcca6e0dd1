/*
 * Builds a renegade from militia stats, using the regulator equipment routine and the pilot bio
 * genre. Its level is raised by the alertness boost amount, and it auto-levels.
 */
using UnityEngine;

[System.Serializable]
public class Renegade : Unit
{
    public Renegade()
    {
        AssignAge();
        AssignSex();
        AssignUnitNumber();
        AssignName();
        AssignHead();
        GenerateStats((int)UnitTypes.Militia);
        unitRank = (int)UnitRank.Unranked;
        morale = GameData.startingMorale;
        moraleType = (int)IconType.Fear;

        AutoEquipRegulator();
        AutoChooseClass();
        PopulateActions();

        ChooseBio((int)BioGenres.Pilot);

        BoostUnitLevel(Raiders.WastelandVigilance.GetBoostAmount());

        autoLevel = true;
    }
}
