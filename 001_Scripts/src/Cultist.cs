/*
 * Builds a cultist from militia stats with cultist equipment and bio. Its level is raised by the
 * alertness tracker's boost amount, and auto-levelling is on.
 */
using UnityEngine;

[System.Serializable]
public class Cultist : Unit
{
    public Cultist()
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
        AutoEquipCultist();
        AutoChooseClass();
        PopulateActions();

        ChooseBio((int)BioGenres.Cultist);

        BoostUnitLevel(Raiders.WastelandVigilance.GetBoostAmount());

        autoLevel = true;
    }
}
