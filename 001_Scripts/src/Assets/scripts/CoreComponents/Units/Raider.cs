/*
 * Builds a raider whose equipment and levelling depend on ownership. Player-owned raiders follow
 * the global settings, while others get standard auto equipment and always auto-level. Morale
 * starts at a fixed 650 with the fear type.
 */
using UnityEngine;
using System;


[System.Serializable]
public class Raider : Unit
{
    public Raider(bool _humanOwned, bool _recruit)
    {
        isPlayerOwned = _humanOwned;

        AssignAge();
        AssignSex();
        AssignUnitNumber();
        AssignName();
        AssignHead();
        GenerateStats((int)UnitTypes.Raider);
        AssignUpfrontCost();
        unitRank = (int)UnitRank.Unranked;
        morale = 650;
        moraleType = (int)IconType.Fear;

        ChooseBio();

        if (isPlayerOwned)
        {
            // auto equip
            if (Raiders.MiscGameData.equipOnStart && !_recruit)
            {
                AutoEquipRaiderStart();
            }
            else
            {
                AutoEquipWeaponOnly();
            }
        }
        else
        {
            AutoEquipUnit();
        }

        PopulateActions();

        if(!isPlayerOwned)
        {
            autoLevel = true;
        }
        else
        {
            autoLevel = Raiders.MiscGameData.autoLevelAll;
        }
        
    }

}
