/*
 * Sets up a leader unit in one of four ways. The player's own leader copies the chosen name, sex
 * and portrait, joins the player unit list and travels with the party. The other three generate a
 * leader for other sides: a general one, a soldier one and a regulator one, which differ in bio
 * genre, level boost and equipment routine. Every path sets Captain rank, leader starting morale
 * with the loyalty morale type, and populates actions.
 */
using UnityEngine;

[System.Serializable]
public class Leader : Unit
{
    // create the player leader
    public void InitializeLeaderHuman()
    {
        // The player leader calls MatchStats rather than GenerateStats, unlike the three generated
        // variants below.
        MatchStats();
        unitRank = (int)UnitRank.Captain;
        isPlayerLeader = true;
        wasPlayerLeader = true;
        morale = GameData.startingLeaderMorale;
        moraleType = (int)IconType.Loyalty;
        PopulateActions();
        level = 1;
        AssignSex(Raiders.PlayerOperation.OrganizationPlayerCharacter.playerMale);
        unitName = Raiders.PlayerOperation.OrganizationPlayerCharacter.playerName;
        // Registers the leader among player units; the location and party flag set next mark it as
        // travelling with the party.
        Lists.PlayerUnits.Add(this);
        location = GameText.party;
        isInParty = true;
        // Auto-levelling follows the global setting here, while every generated leader sets it to
        // true.
        autoLevel = Raiders.MiscGameData.autoLevelAll;

        portraitNumber = Raiders.PlayerOperation.OrganizationPlayerCharacter.playerPortraitNumber;

        // auto equip
        if(Raiders.MiscGameData.equipOnStart)
        {
            AutoEquipRaiderStart();
        }
        else
        {
            AutoEquipWeaponOnly();
        }
    }

    public void InitializeLeader()
    {
        GenerateStats((int)UnitTypes.Leader);
        unitRank = (int)UnitRank.Captain;
        morale = GameData.startingLeaderMorale;
        moraleType = (int)IconType.Loyalty;
        PopulateActions();
        AssignAge();
        AssignSex();
        AssignUnitNumber();
        AssignName();
        AssignHead();
        AutoChooseClass();

        // The boost amount comes from the alertness tracker, so generated leaders are levelled by
        // its current value.
        BoostUnitLevel(Raiders.WastelandVigilance.GetBoostAmount());

        autoLevel = true;

        AutoEquipUnit();
    }

    // Soldier
    public void InitializeLeaderSoldier()
    {
        GenerateStats((int)UnitTypes.Leader);
        unitRank = (int)UnitRank.Captain;
        morale = GameData.startingLeaderMorale;
        moraleType = (int)IconType.Loyalty;
        PopulateActions();
        AssignAge();
        AssignSex();
        // The soldier flags are set before the name and head are assigned and the soldier bio is
        // chosen.
        isSoldier = true;
        isSoldierLeader = true;
        AssignUnitNumber();
        AssignName();
        AssignHead();

        ChooseBio((int)BioGenres.Soldier);

        AutoChooseClass();

        autoLevel = true;

        // Soldier leaders get a fixed boost of 25 instead of the alertness-based amount.
        BoostUnitLevel(25);

        AutoEquipSoldier();
    }

    // Regulator
    public void InitializeLeaderRegulator()
    {
        GenerateStats((int)UnitTypes.Leader);
        unitRank = (int)UnitRank.Captain;
        morale = GameData.startingLeaderMorale;
        moraleType = (int)IconType.Loyalty;
        PopulateActions();
        AssignAge();
        AssignSex();
        AssignUnitNumber();
        AssignName();
        AssignHead();

        ChooseBio((int)BioGenres.Regulator);

        AutoChooseClass();
        autoLevel = true;

        BoostUnitLevel(Raiders.WastelandVigilance.GetBoostAmount());

        AutoEquipRegulator();
    }

}
