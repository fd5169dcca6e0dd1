/*
 * Builds a soldier flagged as such before its identity is assigned, with leader starting morale of
 * the loyalty type, soldier equipment, class, actions and soldier bio. UpgradeEquipment runs last,
 * after auto-equip and class choice.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Soldier : Unit
{
    public Soldier()
    {
        isSoldier = true;
        AssignAge();
        AssignSex();
        AssignUnitNumber();
        AssignName();
        AssignHead();
        GenerateStats((int)UnitTypes.Soldier);
        unitRank = (int)UnitRank.Unranked;
        morale = GameData.startingLeaderMorale;
        moraleType = (int)IconType.Loyalty;

        // auto equip
        AutoEquipSoldier();

        AutoChooseClass();

        PopulateActions();

        ChooseBio((int)BioGenres.Soldier);

        autoLevel = true;

        UpgradeEquipment();
    }

}
