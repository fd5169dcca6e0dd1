/*
 * Builds a regulator with regulator stats, an upfront cost, fear-type starting morale, regulator
 * equipment, class, actions and bio, with auto-levelling on.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Regulator: Unit
{
    public Regulator()
    {
        AssignAge();
        AssignSex();
        AssignUnitNumber();
        AssignName();
        AssignHead();
        GenerateStats((int)UnitTypes.Regulator);
        AssignUpfrontCost();
        unitRank = (int)UnitRank.Unranked;
        morale = GameData.startingMorale;
        moraleType = (int)IconType.Fear;
        AutoEquipRegulator();
        AutoChooseClass();
        PopulateActions();

        ChooseBio((int)BioGenres.Regulator);

        autoLevel = true;

        // if infamy level 3 or higher, upgrade a weapon and armor
        if(Raiders.WastelandVigilance.infamyLevel >= 3)
        {
            UpgradeEquipment();
        }
    }

}
