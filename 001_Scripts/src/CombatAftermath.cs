/*
 * Settles the results of a finished fight from the static Combat state: combatType, humanWon and
 * the selected location, party, raider base, tile and units. Each CombatConcluded entry point
 * matches one kind of opponent and hands over to a win routine or to CombatLost. Each win routine
 * resets the MessageOutput loot strings, then runs a fixed chain of helpers: they grant fear,
 * infamy and experience, move loot, capture special characters, reload weapons, and clear or
 * destroy the beaten side. Most helpers switch on Combat.combatType, so a given type number must
 * mean the same thing to all of them. Helpers that read an enemy unit list must run before
 * RemoveEnemyCombatants empties that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds no fields of its own. Every read and write goes to shared static state (Combat, Raiders,
/// Lists, GameData, MessageOutput, LootWindow), so Combat must be fully set up before any entry
/// point is called.
/// </summary>
public static class CombatAftermath
{
	public static void CombatConcludedVsLocation()
	{
		// Combat type 15 is the one location fight that skips the LocationAttacked call. It is
		// also the type that CombatWon and CombatLost handle through the location's own units.
		if (Combat.combatType != 15)
		{
			Combat.SelectedLocation.LocationAttacked();
		}
		if (Combat.humanWon)
		{
			// The location's unit list is the enemy list for this fight. CombatWon reads it for
			// butchered meat and empties it afterwards, except for type 15.
			CombatWon(Combat.SelectedLocation.UnitsAttached);
		}
		else
		{
			CombatLost();
		}
	}

	public static void CombatConcludedVsParty()
	{
		// The countdown is set before the outcome is checked, so it resets whether the player won
		// or lost. This line requires SelectedPlayerParty to be non-null.
		Combat.SelectedPlayerParty.combatCountdown = GameData.combatCountdown;
		if (Combat.humanWon)
		{
			CombatWon(Combat.SelectedEnemyParty.UnitsAttached);
		}
		else
		{
			CombatLost();
		}
	}

	public static void CombatConcludedVsRefugees()
	{
		// Same body as the party case: the countdown is reset first, and the enemy party's units
		// are the list passed to CombatWon.
		Combat.SelectedPlayerParty.combatCountdown = GameData.combatCountdown;
		if (Combat.humanWon)
		{
			CombatWon(Combat.SelectedEnemyParty.UnitsAttached);
		}
		else
		{
			CombatLost();
		}
	}

	public static void CombatConcludedVsRaiderBaseDefend()
	{
		// Unlike the party and tile cases, neither raider-base entry resets combatCountdown.
		// Defending passes the attacking party's units, and attacking passes the base's own units.
		if (Combat.humanWon)
		{
			CombatWon(Combat.SelectedEnemyParty.UnitsAttached);
		}
		else
		{
			CombatLost();
		}
	}

	public static void CombatConcludedVsRaiderBaseAttack()
	{
		if (Combat.humanWon)
		{
			CombatWon(Combat.SelectedRaiderBase.UnitsAttached);
		}
		else
		{
			CombatLost();
		}
	}

	public static void CombatConcludedVsTile()
	{
		// A tile win takes its own short route, CombatWonTile, instead of CombatWon. Loss still
		// goes through the shared CombatLost.
		Combat.SelectedPlayerParty.combatCountdown = GameData.combatCountdown;
		if (Combat.humanWon)
		{
			CombatWonTile();
		}
		else
		{
			CombatLost();
		}
	}

	public static void CombatConcludedVsUnit()
	{
		Combat.SelectedPlayerParty.combatCountdown = GameData.combatCountdown;
		if (Combat.humanWon)
		{
			// Duels have their own win and loss routines. A lost duel only reloads the party's
			// weapons, so no units are killed here.
			CombatWonDuel();
		}
		else
		{
			CombatLostDuel();
		}
	}

	public static void CombatConcludedArena()
	{
		// The win routine runs whatever humanWon says. For combat type 22, LootChips itself reads
		// humanWon to pay out or record the bet, which is where the result of that kind of fight
		// is settled.
		CombatWonArena();
	}

	public static void CombatConcludedVsUprising()
	{
		// The uprising villagers are cleared before the outcome is checked, so they are gone after
		// both a win and a loss.
		RemoveEnemyCombatants(Combat.SelectedLocation.UprisingVillagers);
		if (Combat.humanWon)
		{
			CombatWonUprising();
		}
		else
		{
			CombatLost();
		}
	}

	public static void CombatWon(List<Unit> _list)
	{
		// The loot messages are reset up front so that a step that returns early, or is not run
		// for this combat type, leaves an empty string rather than the text from the previous
		// fight. The chips message is set inside LootChips instead.
		MessageOutput.lootedWaterMessage = "";
		MessageOutput.lootedMeatMessage = "";
		MessageOutput.lootedBeerMessage = "";
		MessageOutput.lootedAmmoMessage = "";
		MessageOutput.lootedBannerMessage = "";
		MessageOutput.lootedHeadMessage = "";
		MessageOutput.lootedTreasureMessage = "";
		AddHead();
		AddTreasure();
		AddFear();
		AddInfamy();
		AddExperience();
		// The loot steps all run before RemoveEnemyCombatants further down. LootMeat counts the
		// enemy list for butchered meat, and LootEquipment strips the enemy units; if the list
		// were emptied first, both would find nothing.
		LootChips();
		LootWater();
		LootBeer();
		LootMeat(_list);
		LootAmmo();
		LootEquipment();
		LootModifications();
		LootCamels();
		ReduceRefugeePopulation();
		// Special characters are taken from the location for types 1 and 7 and from the enemy
		// party for types 2, 3 and 4. Other types capture none.
		if (Combat.combatType == 1 || Combat.combatType == 7)
		{
			AddSpecialCharactersLocation();
		}
		if (Combat.combatType == 2 || Combat.combatType == 3 || Combat.combatType == 4)
		{
			AddSpecialCharactersParty();
		}
		// Reloading comes after LootAmmo, so ammo just looted is already in stock. Types 10 and 15
		// had that ammo added to the first player base, matching ReloadWeaponsBase. Type 30 gets
		// no ammo but still reloads from the base.
		if (Combat.combatType == 10 || Combat.combatType == 15 || Combat.combatType == 30)
		{
			ReloadWeaponsBase();
		}
		else
		{
			ReloadWeaponsParty();
		}
		// For type 15 the list passed in is the defended location's own units, so it is left
		// intact.
		if (Combat.combatType != 15)
		{
			RemoveEnemyCombatants(_list);
		}
		// DestroyParty acts only on the party types it recognises, so a party of any other type
		// survives this call.
		if (Combat.combatType == 2 || Combat.combatType == 3 || Combat.combatType == 4 || Combat.combatType == 10 || Combat.combatType == 15)
		{
			DestroyParty();
		}
		// Every unit in Lists.PlayerUnits gets the morale adjustment, not just those who fought.
		// The duel and arena wins pass 24 here instead of 25.
		foreach (Unit playerUnit in Lists.PlayerUnits)
		{
			playerUnit.AdjustMorale(25, 0);
		}
		if (Combat.combatType == 2)
		{
			Raiders.MiscGameData.caravanDestroyed = true;
		}
		if (Combat.combatType == 3 && Combat.SelectedEnemyParty.partyType == 2)
		{
			Raiders.MiscGameData.regulatorPartyDefeated = true;
		}
		SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_6");
		if (Combat.combatType == 2)
		{
			SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_12");
		}
		// Razing for types 5 and 8, and capturing for type 6, happen last, after the location's
		// inventory and units have already been looted.
		if (Combat.combatType == 5)
		{
			Combat.SelectedLocation.RazeLocation();
		}
		if (Combat.combatType == 6)
		{
			Combat.SelectedLocation.CaptureLocation();
			SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_10");
		}
		if (Combat.combatType == 7)
		{
			SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_11");
		}
		if (Combat.combatType == 8)
		{
			Combat.SelectedLocation.RazeLocation();
		}
	}

	public static void CombatWonDuel()
	{
		MessageOutput.lootedWaterMessage = "";
		MessageOutput.lootedMeatMessage = "";
		MessageOutput.lootedBeerMessage = "";
		MessageOutput.lootedAmmoMessage = "";
		MessageOutput.lootedBannerMessage = "";
		MessageOutput.lootedHeadMessage = "";
		MessageOutput.lootedTreasureMessage = "";
		// Type 20 only marks the enemy party as beaten in a duel, and type 21 clears the enemy
		// unit's rank. Any other duel type skips both.
		if (Combat.combatType == 20)
		{
			Combat.SelectedEnemyParty.wasDefeatedInDuel = true;
		}
		if (Combat.combatType == 21)
		{
			Combat.SelectedEnemyUnit.ClearRank();
		}
		foreach (Unit playerUnit in Lists.PlayerUnits)
		{
			playerUnit.AdjustMorale(24, 0);
		}
		// Duel helpers read Combat.SelectedEnemyUnit and SelectedPlayerUnit for types 20 and 21,
		// rather than a unit list. No enemy list is cleared afterwards.
		AddHead();
		AddFear();
		AddExperience();
		AddDuelStats();
		LootEquipment();
		LootModifications();
		ReloadWeaponsParty();
		SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_6");
		SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_5");
	}

	public static void CombatWonArena()
	{
		MessageOutput.lootedWaterMessage = "";
		MessageOutput.lootedMeatMessage = "";
		MessageOutput.lootedBeerMessage = "";
		MessageOutput.lootedAmmoMessage = "";
		MessageOutput.lootedBannerMessage = "";
		MessageOutput.lootedHeadMessage = "";
		MessageOutput.lootedTreasureMessage = "";
		// The flag is cleared before anything else, so the arena offer is used up by this fight.
		Raiders.PlayerOperation.arenaFightAvailable = false;
		// The opponent joins the player before AddExperience runs. For type 22, AddExperience then
		// gives this unit the same full experience amount as the player's fighter.
		if (Combat.SelectedEnemyUnit != null)
		{
			Combat.SelectedEnemyUnit.isPlayerOwned = true;
		}
		foreach (Unit playerUnit in Lists.PlayerUnits)
		{
			playerUnit.AdjustMorale(24, 0);
		}
		// For type 22, LootChips settles the bet. It pays double on a win and records a loss
		// otherwise, then zeroes playerBet either way.
		LootChips();
		AddExperience();
		AddDuelStats();
		ReloadWeaponsParty();
		SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_6");
		SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_5");
	}

	public static void CombatWonUprising()
	{
		MessageOutput.lootedWaterMessage = "";
		MessageOutput.lootedMeatMessage = "";
		MessageOutput.lootedBeerMessage = "";
		MessageOutput.lootedAmmoMessage = "";
		MessageOutput.lootedBannerMessage = "";
		MessageOutput.lootedHeadMessage = "";
		MessageOutput.lootedTreasureMessage = "";
		// The uprising win gives no loot beyond experience and fear. The villagers were already
		// cleared by CombatConcludedVsUprising before this runs.
		AddFear();
		AddExperience();
		ReloadWeaponsParty();
		Combat.SelectedLocation.UprisingWon();
		SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_6");
		SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_14");
	}

	public static void CombatWonTile()
	{
		MessageOutput.lootedWaterMessage = "";
		MessageOutput.lootedMeatMessage = "";
		MessageOutput.lootedBeerMessage = "";
		MessageOutput.lootedAmmoMessage = "";
		MessageOutput.lootedBannerMessage = "";
		MessageOutput.lootedHeadMessage = "";
		MessageOutput.lootedTreasureMessage = "";
		AddFear();
		AddExperience();
		LootWater();
		// LootMeat must run before the tile's units are cleared, because the butchering bonus
		// multiplies by that list's count. Which inventory meat comes from still follows
		// Combat.combatType.
		LootMeat(Combat.SelectedCombatTile.UnitsAttached);
		RemoveEnemyCombatants(Combat.SelectedCombatTile.UnitsAttached);
		SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_6");
	}

	public static void CombatLost()
	{
		// Type 100 is the one case where the player party survives a loss; every other type with a
		// selected party has all its eligible units killed.
		if (Combat.SelectedPlayerParty != null && Combat.combatType != 100)
		{
			KillAllPlayerUnits(Combat.SelectedPlayerParty.UnitsAttached);
		}
		// A loss at a captured location (type 15) or at the player's own base (type 10) also kills
		// the defenders stationed there. The location or base callback below runs either way for
		// those types.
		if (Combat.combatType == 15 && Combat.SelectedLocation.isCaptured)
		{
			KillAllPlayerUnits(Combat.SelectedLocation.UnitsAttached);
		}
		if (Combat.combatType == 10 && Combat.SelectedRaiderBase.isPlayerBase)
		{
			KillAllPlayerUnits(Combat.SelectedRaiderBase.UnitsAttached);
		}
		if (Combat.combatType == 10)
		{
			Combat.SelectedRaiderBase.RaiderBaseDefenseLost();
		}
		if (Combat.combatType == 15)
		{
			Combat.SelectedLocation.DefenseLost(false);
		}
		if (Combat.combatType == 30)
		{
			Combat.SelectedLocation.UprisingLost();
		}
		// The winning enemy party, if any, is set to retreat regardless of combat type.
		if (Combat.SelectedEnemyParty != null)
		{
			Combat.SelectedEnemyParty.isRetreating = true;
		}
	}

	public static void CombatLostDuel()
	{
		// A lost duel keeps every unit alive and only refills ranged weapons from the party's
		// ammo.
		ReloadWeaponsParty();
	}

	private static void RemoveEnemyCombatants(List<Unit> _list)
	{
		_list.Clear();
	}

	private static void KillAllPlayerUnits(List<Unit> _list)
	{
		// The loop walks from the last index down. If UnitKill removes the unit from this list,
		// the indices still to be visited stay valid.
		for (int num = _list.Count - 1; num >= 0; num--)
		{
			Unit unit = _list[num];
			// Units that already retreated, died or were taken prisoner are skipped, so none is
			// killed twice.
			if (!unit.hasRetreated && !unit.wasKilled && !unit.isPrisoner)
			{
				unit.UnitKill(5);
			}
		}
	}

	private static void AddHead()
	{
	}

	public static void AddTreasure()
	{
		MessageOutput.lootedTreasureMessage = "";
		// Random.Range with integers excludes the upper bound, so this draws 0 to 99. Only the 10
		// values below 10 go on, a 10% chance per win, and the message stays empty otherwise.
		if (UnityEngine.Random.Range(0, 100) >= 10)
		{
			return;
		}
		if (Combat.combatType == 1 || Combat.combatType == 2 || Combat.combatType == 3 || Combat.combatType == 6 || Combat.combatType == 11)
		{
			Treasure treasure = new Treasure();
			// A fresh Treasure is built first and then dropped if the room already holds one with
			// the same treasureNumber. Each treasure number therefore appears at most once, and a
			// repeat roll yields nothing.
			if (Lists.TreasureRoom.Any((Treasure Treasure) => Treasure.treasureNumber == treasure.treasureNumber))
			{
				return;
			}
			MessageOutput.StoreLootedTreasureMessage(treasure.GetName());
			News.AddOtherJournal(38, treasure.GetName());
			Lists.TreasureRoom.Add(treasure);
			Raiders.MiscGameData.treasureDiscovered = true;
			Raiders.PlayerOperation.OrganizationPlayerCharacter.leadershipPoints++;
			SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_27");
			// The check runs after the add, so the second achievement fires on the win that brings
			// the room to 10 treasures and on every later addition.
			if (Lists.TreasureRoom.Count >= 10)
			{
				SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_28");
			}
		}
	}

	private static void AddFear()
	{
		int bonusPoints = 0;
		// Each handled type adds a GameData fear amount; types 2, 3 and 4 also add law24Bonus.
		// Types with no case here, such as 9 and 22, give no fear.
		switch (Combat.combatType)
		{
		case 0:
			bonusPoints = GameData.fearFromIndustryAttack;
			Raiders.PlayerOperation.AddFear(positive: true, bonusPoints, true);
			break;
		case 1:
			bonusPoints = GameData.fearFromSettlementAttack;
			Raiders.PlayerOperation.AddFear(positive: true, bonusPoints, true);
			break;
		case 2:
			bonusPoints = GameData.fearFromCaravanAttack + Raiders.PlayerOperation.law24Bonus;
			Raiders.PlayerOperation.AddFear(positive: true, bonusPoints, true);
			break;
		case 3:
			bonusPoints = GameData.fearFromHostilePartyAttack + Raiders.PlayerOperation.law24Bonus;
			Raiders.PlayerOperation.AddFear(positive: true, bonusPoints, true);
			break;
		case 4:
			bonusPoints = GameData.fearFromRefugeeAttack + Raiders.PlayerOperation.law24Bonus;
			Raiders.PlayerOperation.AddFear(positive: true, bonusPoints, true);
			break;
		case 5:
			bonusPoints = GameData.fearFromTribeAttack;
			Raiders.PlayerOperation.AddFear(positive: true, bonusPoints, true);
			break;
		case 6:
			bonusPoints = GameData.fearFromCitadelAttack;
			Raiders.PlayerOperation.AddFear(positive: true, bonusPoints, true);
			break;
		case 7:
			bonusPoints = GameData.fearFromSlaversAttack;
			Raiders.PlayerOperation.AddFear(positive: true, bonusPoints, true);
			break;
		case 8:
			bonusPoints = GameData.fearFromArmsDealerAttack;
			Raiders.PlayerOperation.AddFear(positive: true, bonusPoints, true);
			break;
		case 10:
			bonusPoints = GameData.fearFromLocationDefense;
			Raiders.PlayerOperation.AddFear(positive: true, bonusPoints, true);
			break;
		case 11:
			bonusPoints = GameData.fearFromLocationDefense;
			Raiders.PlayerOperation.AddFear(positive: true, bonusPoints, true);
			break;
		case 15:
			bonusPoints = GameData.fearFromLocationDefense;
			Raiders.PlayerOperation.AddFear(positive: true, bonusPoints, true);
			break;
		case 20:
			bonusPoints = GameData.fearFromDuel;
			Raiders.PlayerOperation.AddFear(positive: true, bonusPoints, true);
			break;
		case 21:
			bonusPoints = GameData.fearFromDuel;
			Raiders.PlayerOperation.AddFear(positive: true, bonusPoints, true);
			break;
		case 30:
			bonusPoints = GameData.fearFromLocationDefense;
			Raiders.PlayerOperation.AddFear(positive: true, bonusPoints, true);
			break;
		case 100:
			bonusPoints = GameData.fearFromDuel;
			Raiders.PlayerOperation.AddFear(positive: true, bonusPoints, true);
			break;
		}
	}

	private static void AddInfamy()
	{
		int infamy = 0;
		// Types 0, 1 and 6 add location infamy plus law28Penalty, and types 2 to 4 add party
		// infamy plus law24Penalty. The listed empty cases and any unlisted type leave vigilance
		// unchanged.
		switch (Combat.combatType)
		{
		case 0:
			infamy = GameData.infamyFromLocationAttack + Raiders.PlayerOperation.law28Penalty;
			Raiders.WastelandVigilance.AdjustVigilance(infamy);
			break;
		case 1:
			infamy = GameData.infamyFromLocationAttack + Raiders.PlayerOperation.law28Penalty;
			Raiders.WastelandVigilance.AdjustVigilance(infamy);
			break;
		case 2:
			infamy = GameData.infamyFromPartyAttack + Raiders.PlayerOperation.law24Penalty;
			Raiders.WastelandVigilance.AdjustVigilance(infamy);
			break;
		case 3:
			infamy = GameData.infamyFromPartyAttack + Raiders.PlayerOperation.law24Penalty;
			Raiders.WastelandVigilance.AdjustVigilance(infamy);
			break;
		case 4:
			infamy = GameData.infamyFromPartyAttack + Raiders.PlayerOperation.law24Penalty;
			Raiders.WastelandVigilance.AdjustVigilance(infamy);
			break;
		case 5:
			infamy = GameData.infamyFromLocationAttack + Raiders.PlayerOperation.law24Penalty;
			// For type 5 the amount ReduceVigilance returns is subtracted before adjusting. For
			// example, an infamy of 12 with a returned 5 adjusts vigilance by 7.
			infamy -= Raiders.WastelandVigilance.ReduceVigilance(infamy);
			Raiders.WastelandVigilance.AdjustVigilance(infamy);
			break;
		case 6:
			infamy = GameData.infamyFromLocationAttack + Raiders.PlayerOperation.law28Penalty;
			Raiders.WastelandVigilance.AdjustVigilance(infamy);
			break;
		case 9:
			break;
		case 10:
			break;
		case 11:
			break;
		case 7:
		case 8:
		case 12:
		case 13:
		case 14:
		case 15:
		case 16:
		case 17:
		case 18:
		case 19:
		case 20:
		case 21:
		case 22:
			break;
		case 23:
			break;
		case 24:
			break;
		case 25:
			break;
		case 26:
			break;
		case 27:
			break;
		case 28:
			break;
		case 29:
			break;
		case 30:
			break;
		}
	}

	private static void AddExperience()
	{
		// Player-side units get the type's base value plus law7Bonus plus motivationLevel times
		// leadership9. For example, base 40, law7Bonus 5, motivation 3 and leadership9 2 give 51.
		// In types 0 to 5 and 11 the other side's units get the base value alone.
		switch (Combat.combatType)
		{
		case 0:
		{
			foreach (Unit unit2 in Combat.SelectedLocation.UnitsAttached)
			{
				unit2.AddExperiencePoints(GameData.experienceIndustry);
			}
			foreach (Unit item2 in Combat.SelectedPlayerParty.UnitsAttached)
			{
				item2.AddExperiencePoints(GameData.experienceIndustry + Raiders.PlayerOperation.law7Bonus + Raiders.PlayerOperation.OrganizationPlayerCharacter.motivationLevel * GameData.leadership9);
			}
			break;
		}
		case 1:
		{
			foreach (Unit unit3 in Combat.SelectedLocation.UnitsAttached)
			{
				unit3.AddExperiencePoints(GameData.experienceSettlement);
			}
			foreach (Unit item3 in Combat.SelectedPlayerParty.UnitsAttached)
			{
				item3.AddExperiencePoints(GameData.experienceSettlement + Raiders.PlayerOperation.law7Bonus + Raiders.PlayerOperation.OrganizationPlayerCharacter.motivationLevel * GameData.leadership9);
			}
			break;
		}
		case 2:
		{
			foreach (Unit unit4 in Combat.SelectedEnemyParty.UnitsAttached)
			{
				unit4.AddExperiencePoints(GameData.experienceCaravan);
			}
			foreach (Unit item4 in Combat.SelectedPlayerParty.UnitsAttached)
			{
				item4.AddExperiencePoints(GameData.experienceCaravan + Raiders.PlayerOperation.law7Bonus + Raiders.PlayerOperation.OrganizationPlayerCharacter.motivationLevel * GameData.leadership9);
			}
			break;
		}
		case 3:
		{
			foreach (Unit unit5 in Combat.SelectedEnemyParty.UnitsAttached)
			{
				unit5.AddExperiencePoints(GameData.experienceMercenary);
			}
			foreach (Unit item5 in Combat.SelectedPlayerParty.UnitsAttached)
			{
				item5.AddExperiencePoints(GameData.experienceMercenary + Raiders.PlayerOperation.law7Bonus + Raiders.PlayerOperation.OrganizationPlayerCharacter.motivationLevel * GameData.leadership9);
			}
			break;
		}
		case 4:
		{
			foreach (Unit unit6 in Combat.SelectedEnemyParty.UnitsAttached)
			{
				unit6.AddExperiencePoints(GameData.experienceRefugees);
			}
			foreach (Unit item6 in Combat.SelectedPlayerParty.UnitsAttached)
			{
				item6.AddExperiencePoints(GameData.experienceRefugees + Raiders.PlayerOperation.law7Bonus + Raiders.PlayerOperation.OrganizationPlayerCharacter.motivationLevel * GameData.leadership9);
			}
			break;
		}
		case 5:
		{
			foreach (Unit unit7 in Combat.SelectedLocation.UnitsAttached)
			{
				unit7.AddExperiencePoints(GameData.experienceTribe);
			}
			foreach (Unit item7 in Combat.SelectedPlayerParty.UnitsAttached)
			{
				item7.AddExperiencePoints(GameData.experienceTribe + Raiders.PlayerOperation.law7Bonus + Raiders.PlayerOperation.OrganizationPlayerCharacter.motivationLevel * GameData.leadership9);
			}
			break;
		}
		case 6:
			foreach (Unit item8 in Combat.SelectedPlayerParty.UnitsAttached)
			{
				item8.AddExperiencePoints(GameData.experienceCitadel + Raiders.PlayerOperation.law7Bonus + Raiders.PlayerOperation.OrganizationPlayerCharacter.motivationLevel * GameData.leadership9);
			}
			break;
		case 7:
			foreach (Unit item9 in Combat.SelectedPlayerParty.UnitsAttached)
			{
				item9.AddExperiencePoints(GameData.experienceSlavers + Raiders.PlayerOperation.law7Bonus + Raiders.PlayerOperation.OrganizationPlayerCharacter.motivationLevel * GameData.leadership9);
			}
			break;
		case 8:
			foreach (Unit item10 in Combat.SelectedPlayerParty.UnitsAttached)
			{
				item10.AddExperiencePoints(GameData.experienceArmsDealer + Raiders.PlayerOperation.law7Bonus + Raiders.PlayerOperation.OrganizationPlayerCharacter.motivationLevel * GameData.leadership9);
			}
			break;
		// For types 10, 15 and 30 the units are the base's or location's own, and they get the
		// full player formula. No SelectedPlayerParty is read for these types.
		case 10:
			foreach (Unit unit8 in Combat.SelectedRaiderBase.UnitsAttached)
			{
				unit8.AddExperiencePoints(GameData.experienceLocationDefense + Raiders.PlayerOperation.law7Bonus + Raiders.PlayerOperation.OrganizationPlayerCharacter.motivationLevel * GameData.leadership9);
			}
			break;
		case 11:
		{
			foreach (Unit unit9 in Combat.SelectedRaiderBase.UnitsAttached)
			{
				unit9.AddExperiencePoints(GameData.experienceBaseAttack);
			}
			foreach (Unit item11 in Combat.SelectedPlayerParty.UnitsAttached)
			{
				item11.AddExperiencePoints(GameData.experienceRefugees + Raiders.PlayerOperation.law7Bonus + Raiders.PlayerOperation.OrganizationPlayerCharacter.motivationLevel * GameData.leadership9);
			}
			break;
		}
		case 15:
			foreach (Unit item12 in Combat.SelectedLocation.UnitsAttached)
			{
				item12.AddExperiencePoints(GameData.experienceLocationDefense + Raiders.PlayerOperation.law7Bonus + Raiders.PlayerOperation.OrganizationPlayerCharacter.motivationLevel * GameData.leadership9);
			}
			break;
		case 20:
			Combat.SelectedPlayerUnit.AddExperiencePoints(GameData.experienceDuel + Raiders.PlayerOperation.law7Bonus + Raiders.PlayerOperation.OrganizationPlayerCharacter.motivationLevel * GameData.leadership9);
			break;
		case 21:
			Combat.SelectedPlayerUnit.AddExperiencePoints(GameData.experienceDuel + Raiders.PlayerOperation.law7Bonus + Raiders.PlayerOperation.OrganizationPlayerCharacter.motivationLevel * GameData.leadership9);
			break;
		// For type 22 the enemy unit gets the same amount as the player's unit, if one is
		// selected. In the arena it has already been made player-owned by then.
		case 22:
			Combat.SelectedPlayerUnit.AddExperiencePoints(GameData.experienceDuel + Raiders.PlayerOperation.law7Bonus + Raiders.PlayerOperation.OrganizationPlayerCharacter.motivationLevel * GameData.leadership9);
			if (Combat.SelectedEnemyUnit != null)
			{
				Combat.SelectedEnemyUnit.AddExperiencePoints(GameData.experienceDuel + Raiders.PlayerOperation.law7Bonus + Raiders.PlayerOperation.OrganizationPlayerCharacter.motivationLevel * GameData.leadership9);
			}
			break;
		case 30:
			foreach (Unit locationUnit in Combat.SelectedLocation.UnitsAttached)
			{
				locationUnit.AddExperiencePoints(GameData.experienceSettlement + Raiders.PlayerOperation.law7Bonus + Raiders.PlayerOperation.OrganizationPlayerCharacter.motivationLevel * GameData.leadership9);
			}
			break;
		case 100:
			foreach (Unit item13 in Combat.SelectedPlayerParty.UnitsAttached)
			{
				item13.AddExperiencePoints(GameData.experienceAnimal + Raiders.PlayerOperation.law7Bonus + Raiders.PlayerOperation.OrganizationPlayerCharacter.motivationLevel * GameData.leadership9);
			}
			break;
		}
	}

	private static void AddSpecialCharactersParty()
	{
		// The LootWindow selections are cleared first, so the window shows only this fight's
		// captures; each stays null unless something is taken below. Only the first entry of each
		// to-be-captured list is considered.
		bool flag = false;
		LootWindow.SelectedHostage = null;
		LootWindow.SelectedSpecialist = null;
		LootWindow.SelectedTradesman = null;
		if (Combat.SelectedEnemyParty.TradesmenToBeCaptured.Count != 0)
		{
			Tradesman tradesman = Combat.SelectedEnemyParty.TradesmenToBeCaptured[0];
			// A tradesman is skipped if one with the same tradesmanNumber is already in the
			// organization. The loop runs to the end without stopping early, but only sets the
			// flag.
			foreach (Tradesman item in Raiders.PlayerOperation.TradesmenCollected)
			{
				if (item.tradesmanNumber == tradesman.tradesmanNumber)
				{
					flag = true;
				}
			}
			if (!flag)
			{
				Raiders.PlayerOperation.tradesCaptured++;
				Raiders.PlayerOperation.AddTradesmanToOrganization(tradesman);
				LootWindow.SelectedTradesman = tradesman;
				SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_1");
			}
		}
		if (Combat.SelectedEnemyParty.SpecialistsToBeCaptured.Count != 0)
		{
			Specialist specialist = Combat.SelectedEnemyParty.SpecialistsToBeCaptured[0];
			// The flag is reset so that a tradesman duplicate does not block the specialist.
			// Specialists are checked by specialistType against the player party's list, not the
			// organization's.
			flag = false;
			foreach (Specialist item2 in Combat.SelectedPlayerParty.SpecialistsCaptured)
			{
				if (item2.specialistType == specialist.specialistType)
				{
					flag = true;
				}
			}
			if (!flag)
			{
				// A captured specialist also increments tradesCaptured, the same counter used for
				// tradesmen.
				Raiders.PlayerOperation.tradesCaptured++;
				Combat.SelectedPlayerParty.AddSpecialist(specialist);
				LootWindow.SelectedSpecialist = specialist;
				SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_1");
			}
		}
		// Hostages have no duplicate check, so any non-empty list yields one hostage. The party
		// version also sets hostageTaken, which the location version does not.
		if (Combat.SelectedEnemyParty.HostageToBeCaptured.Count != 0)
		{
			Hostage hostage = Combat.SelectedEnemyParty.HostageToBeCaptured[0];
			Raiders.PlayerOperation.hostagesCaptured++;
			Combat.SelectedPlayerParty.AddHostage(hostage);
			LootWindow.SelectedHostage = hostage;
			Raiders.MiscGameData.hostageTaken = true;
			SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_0");
		}
	}

	private static void AddSpecialCharactersLocation()
	{
		// Same steps as the party version, reading the selected location's lists instead. This
		// version does not set MiscGameData.hostageTaken.
		bool flag = false;
		LootWindow.SelectedHostage = null;
		LootWindow.SelectedSpecialist = null;
		LootWindow.SelectedTradesman = null;
		if (Combat.SelectedLocation.TradesmenToBeCaptured.Count != 0)
		{
			Tradesman tradesman = Combat.SelectedLocation.TradesmenToBeCaptured[0];
			foreach (Tradesman item in Raiders.PlayerOperation.TradesmenCollected)
			{
				if (item.tradesmanNumber == tradesman.tradesmanNumber)
				{
					flag = true;
				}
			}
			if (!flag)
			{
				Raiders.PlayerOperation.tradesCaptured++;
				Raiders.PlayerOperation.AddTradesmanToOrganization(tradesman);
				LootWindow.SelectedTradesman = tradesman;
				SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_1");
			}
		}
		if (Combat.SelectedLocation.SpecialistsToBeCaptured.Count != 0)
		{
			Specialist specialist = Combat.SelectedLocation.SpecialistsToBeCaptured[0];
			flag = false;
			foreach (Specialist item2 in Combat.SelectedPlayerParty.SpecialistsCaptured)
			{
				if (item2.specialistType == specialist.specialistType)
				{
					flag = true;
				}
			}
			if (!flag)
			{
				Raiders.PlayerOperation.tradesCaptured++;
				Combat.SelectedPlayerParty.AddSpecialist(specialist);
				LootWindow.SelectedSpecialist = specialist;
				SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_1");
			}
		}
		if (Combat.SelectedLocation.HostageToBeCaptured.Count != 0)
		{
			Hostage hostage = Combat.SelectedLocation.HostageToBeCaptured[0];
			Raiders.PlayerOperation.hostagesCaptured++;
			Combat.SelectedPlayerParty.AddHostage(hostage);
			LootWindow.SelectedHostage = hostage;
			SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_0");
		}
	}

	private static void AddDuelStats()
	{
		Raiders.PlayerOperation.duelsWon++;
	}

	private static void LootChips()
	{
		int num = 0;
		// Greed adds greedLevel times leadership10 on top of the enemy's chips. For example, 300
		// chips with greed 2 and a multiplier of 50 pays 400. The bonus applies even when the
		// source holds no chips.
		int multiplier = GameData.leadership10;
		switch (Combat.combatType)
		{
		case 0:
			num = Combat.SelectedLocation.inventoryChips;
			num += Raiders.PlayerOperation.OrganizationPlayerCharacter.greedLevel * multiplier;
			Raiders.PlayerOperation.AdjustChips(num);
			Raiders.PlayerOperation.lootedVillages += num;
			// Location sources (types 0, 1 and 5 to 8) are emptied after paying out. Party sources
			// (types 2 to 4) and the raider base (type 11) keep their inventoryChips here.
			Combat.SelectedLocation.inventoryChips = 0;
			if (num != 0)
			{
				News.AddTransactions(0, num, Combat.SelectedLocation.locationName);
				News.AddOtherJournal(12, Combat.SelectedLocation.locationName, num);
			}
			break;
		case 1:
			num = Combat.SelectedLocation.inventoryChips;
			num += Raiders.PlayerOperation.OrganizationPlayerCharacter.greedLevel * multiplier;
			Raiders.PlayerOperation.AdjustChips(num);
			Raiders.PlayerOperation.lootedVillages += num;
			Combat.SelectedLocation.inventoryChips = 0;
			if (num != 0)
			{
				News.AddTransactions(0, num, Combat.SelectedLocation.locationName);
				News.AddOtherJournal(12, Combat.SelectedLocation.locationName, num);
			}
			break;
		case 2:
			num = Combat.SelectedEnemyParty.inventoryChips;
			num += Raiders.PlayerOperation.OrganizationPlayerCharacter.greedLevel * multiplier;
			Raiders.PlayerOperation.AdjustChips(num);
			Raiders.PlayerOperation.lootedCaravans += num;
			if (num != 0)
			{
				News.AddTransactions(0, num, Combat.SelectedEnemyParty.partyName);
				News.AddOtherJournal(12, Combat.SelectedEnemyParty.partyName, num);
			}
			break;
		case 3:
			num = Combat.SelectedEnemyParty.inventoryChips;
			num += Raiders.PlayerOperation.OrganizationPlayerCharacter.greedLevel * multiplier;
			Raiders.PlayerOperation.AdjustChips(num);
			Raiders.PlayerOperation.lootedCaravans += num;
			if (num != 0)
			{
				News.AddTransactions(0, num, Combat.SelectedEnemyParty.partyName);
				News.AddOtherJournal(12, Combat.SelectedEnemyParty.partyName, num);
			}
			break;
		case 4:
			num = Combat.SelectedEnemyParty.inventoryChips;
			num += Raiders.PlayerOperation.OrganizationPlayerCharacter.greedLevel * multiplier;
			Raiders.PlayerOperation.AdjustChips(num);
			Raiders.PlayerOperation.lootedCaravans += num;
			if (num != 0)
			{
				News.AddTransactions(0, num, Combat.SelectedEnemyParty.partyName);
				News.AddOtherJournal(12, Combat.SelectedEnemyParty.partyName, num);
			}
			break;
		case 5:
			num = Combat.SelectedLocation.inventoryChips;
			num += Raiders.PlayerOperation.OrganizationPlayerCharacter.greedLevel * multiplier;
			Raiders.PlayerOperation.AdjustChips(num);
			Raiders.PlayerOperation.lootedVillages += num;
			Combat.SelectedLocation.inventoryChips = 0;
			if (num != 0)
			{
				News.AddTransactions(0, num, Combat.SelectedLocation.locationName);
				News.AddOtherJournal(12, Combat.SelectedLocation.locationName, num);
			}
			break;
		case 6:
			num = Combat.SelectedLocation.inventoryChips;
			num += Raiders.PlayerOperation.OrganizationPlayerCharacter.greedLevel * multiplier;
			Raiders.PlayerOperation.AdjustChips(num);
			Raiders.PlayerOperation.lootedVillages += num;
			Combat.SelectedLocation.inventoryChips = 0;
			if (num != 0)
			{
				News.AddTransactions(0, num, Combat.SelectedLocation.locationName);
				News.AddOtherJournal(12, Combat.SelectedLocation.locationName, num);
			}
			break;
		case 7:
			num = Combat.SelectedLocation.inventoryChips;
			num += Raiders.PlayerOperation.OrganizationPlayerCharacter.greedLevel * multiplier;
			Raiders.PlayerOperation.AdjustChips(num);
			Raiders.PlayerOperation.lootedVillages += num;
			Combat.SelectedLocation.inventoryChips = 0;
			if (num != 0)
			{
				News.AddTransactions(0, num, Combat.SelectedLocation.locationName);
				News.AddOtherJournal(12, Combat.SelectedLocation.locationName, num);
			}
			break;
		case 8:
			num = Combat.SelectedLocation.inventoryChips;
			num += Raiders.PlayerOperation.OrganizationPlayerCharacter.greedLevel * multiplier;
			Raiders.PlayerOperation.AdjustChips(num);
			Raiders.PlayerOperation.lootedVillages += num;
			Combat.SelectedLocation.inventoryChips = 0;
			if (num != 0)
			{
				News.AddTransactions(0, num, Combat.SelectedLocation.locationName);
				News.AddOtherJournal(12, Combat.SelectedLocation.locationName, num);
			}
			break;
		case 11:
			num = Combat.SelectedRaiderBase.inventoryChips;
			num += Raiders.PlayerOperation.OrganizationPlayerCharacter.greedLevel * multiplier;
			Raiders.PlayerOperation.AdjustChips(num);
			Raiders.PlayerOperation.lootedVillages += num;
			if (num != 0)
			{
				News.AddTransactions(0, num, Combat.SelectedRaiderBase.locationName);
				News.AddOtherJournal(12, Combat.SelectedRaiderBase.locationName, num);
			}
			break;
		// On a win the bet pays double: a bet of 100 credits 200 through AdjustChipsFromBet. On a
		// loss only the losses tally and the journal change, and num stays 0. playerBet is zeroed
		// in both cases.
		case 22:
			if (Combat.humanWon)
			{
				num = Raiders.PlayerOperation.playerBet * 2;
				Raiders.PlayerOperation.gamblingEarnings += num;
				Raiders.PlayerOperation.AdjustChipsFromBet(num);
				if (num != 0)
				{
					News.AddTransactions(7, num, GameText.arena);
					News.AddOtherJournal(56, GameText.arena, num);
				}
			}
			if (!Combat.humanWon && Raiders.PlayerOperation.playerBet != 0)
			{
				Raiders.PlayerOperation.gamblingLosses += Raiders.PlayerOperation.playerBet;
				News.AddTransactions(8, Raiders.PlayerOperation.playerBet, GameText.arena);
				News.AddOtherJournal(57, GameText.arena, Raiders.PlayerOperation.playerBet);
			}
			Raiders.PlayerOperation.playerBet = 0;
			break;
		case 30:
			num = 0;
			break;
		}
		// specialCase lets the message formatter treat the arena payout differently from plundered
		// chips.
		bool specialCase = false;
		if (Combat.combatType == 22)
		{
			specialCase = true;
		}
		// A single haul of 10,000 chips or more sets the bigHaulTaken flag. Types not handled
		// above leave num at 0, which clears the chips message.
		if (num >= 10000)
		{
			Raiders.MiscGameData.bigHaulTaken = true;
		}
		if (num != 0)
		{
			MessageOutput.StoreLootedChipsMessage(specialCase, num);
		}
		else
		{
			MessageOutput.lootedChipsMessage = "";
		}
	}

	private static void LootWater()
	{
		// These types return before any transfer, and the message keeps the empty value set by the
		// caller.
		if (Combat.combatType == 10 || Combat.combatType == 15 || Combat.combatType == 30)
		{
			return;
		}
		int num = 0;
		switch (Combat.combatType)
		{
		case 0:
			num = Combat.SelectedLocation.inventoryWater;
			break;
		case 1:
			num = Combat.SelectedLocation.inventoryWater;
			break;
		case 2:
			num = Combat.SelectedEnemyParty.inventoryWater;
			break;
		case 3:
			num = Combat.SelectedEnemyParty.inventoryWater;
			break;
		case 4:
			num = Combat.SelectedEnemyParty.inventoryWater;
			break;
		case 5:
			num = Combat.SelectedLocation.inventoryWater;
			break;
		case 6:
			num = Combat.SelectedLocation.inventoryWater;
			break;
		case 7:
			num = Combat.SelectedLocation.inventoryWater;
			break;
		case 8:
			num = Combat.SelectedLocation.inventoryWater;
			break;
		case 11:
			num = Combat.SelectedRaiderBase.inventoryWater;
			break;
		case 30:
			num = 0;
			break;
		// Type 100 yields a flat 100 water that comes from no inventory, so the second switch has
		// no case for it and nothing is deducted.
		case 100:
			num = 100;
			break;
		}
		// The take is cut so the party ends exactly at capacity. For example, capacity 50, party
		// 40 and source 30 give num 10, and the source keeps 20. The second switch deducts only
		// this reduced amount from the source.
		if (Combat.SelectedPlayerParty.inventoryWater + num >= Combat.SelectedPlayerParty.GetConsumableCapacity())
		{
			num = Combat.SelectedPlayerParty.GetConsumableCapacity() - Combat.SelectedPlayerParty.inventoryWater;
		}
		switch (Combat.combatType)
		{
		case 0:
			Combat.SelectedLocation.inventoryWater -= num;
			break;
		case 1:
			Combat.SelectedLocation.inventoryWater -= num;
			break;
		case 2:
			Combat.SelectedEnemyParty.inventoryWater -= num;
			break;
		case 3:
			Combat.SelectedEnemyParty.inventoryWater -= num;
			break;
		case 4:
			Combat.SelectedEnemyParty.inventoryWater -= num;
			break;
		case 5:
			Combat.SelectedLocation.inventoryWater -= num;
			break;
		case 6:
			Combat.SelectedLocation.inventoryWater -= num;
			break;
		case 7:
			Combat.SelectedLocation.inventoryWater -= num;
			break;
		case 8:
			Combat.SelectedLocation.inventoryWater -= num;
			break;
		case 11:
			Combat.SelectedRaiderBase.inventoryWater -= num;
			break;
		}
		Combat.SelectedPlayerParty.inventoryWater += num;
		// The clamp keeps the party's stock within 0 and its consumable capacity after the
		// addition.
		Combat.SelectedPlayerParty.inventoryWater = Mathf.Clamp(Combat.SelectedPlayerParty.inventoryWater, 0, Combat.SelectedPlayerParty.GetConsumableCapacity());
		Raiders.PlayerOperation.waterLooted += num;
		if (num > 0)
		{
			News.AddOtherJournal(25, GameText.water, num);
		}
		if (num != 0)
		{
			MessageOutput.StoreLootedWaterMessage(num);
		}
		else
		{
			MessageOutput.lootedWaterMessage = "";
		}
	}

	private static void LootBeer()
	{
		if (Combat.combatType == 10 || Combat.combatType == 15 || Combat.combatType == 30)
		{
			return;
		}
		int num = 0;
		// Types 5 and 100 have no case here, so they yield no beer, unlike water and meat. The cap
		// and clamp then work the same way as in LootWater.
		switch (Combat.combatType)
		{
		case 0:
			num = Combat.SelectedLocation.inventoryBeer;
			break;
		case 1:
			num = Combat.SelectedLocation.inventoryBeer;
			break;
		case 2:
			num = Combat.SelectedEnemyParty.inventoryBeer;
			break;
		case 3:
			num = Combat.SelectedEnemyParty.inventoryBeer;
			break;
		case 4:
			num = Combat.SelectedEnemyParty.inventoryBeer;
			break;
		case 6:
			num = Combat.SelectedLocation.inventoryBeer;
			break;
		case 7:
			num = Combat.SelectedLocation.inventoryBeer;
			break;
		case 8:
			num = Combat.SelectedLocation.inventoryBeer;
			break;
		case 11:
			num = Combat.SelectedRaiderBase.inventoryBeer;
			break;
		case 30:
			num = 0;
			break;
		}
		if (Combat.SelectedPlayerParty.inventoryBeer + num >= Combat.SelectedPlayerParty.GetConsumableCapacity())
		{
			num = Combat.SelectedPlayerParty.GetConsumableCapacity() - Combat.SelectedPlayerParty.inventoryBeer;
		}
		switch (Combat.combatType)
		{
		case 0:
			Combat.SelectedLocation.inventoryBeer -= num;
			break;
		case 1:
			Combat.SelectedLocation.inventoryBeer -= num;
			break;
		case 2:
			Combat.SelectedEnemyParty.inventoryBeer -= num;
			break;
		case 3:
			Combat.SelectedEnemyParty.inventoryBeer -= num;
			break;
		case 4:
			Combat.SelectedEnemyParty.inventoryBeer -= num;
			break;
		case 6:
			Combat.SelectedLocation.inventoryBeer -= num;
			break;
		case 7:
			Combat.SelectedLocation.inventoryBeer -= num;
			break;
		case 8:
			Combat.SelectedLocation.inventoryBeer -= num;
			break;
		case 11:
			Combat.SelectedRaiderBase.inventoryBeer -= num;
			break;
		}
		Combat.SelectedPlayerParty.inventoryBeer += num;
		Combat.SelectedPlayerParty.inventoryBeer = Mathf.Clamp(Combat.SelectedPlayerParty.inventoryBeer, 0, Combat.SelectedPlayerParty.GetConsumableCapacity());
		Raiders.PlayerOperation.beerLooted += num;
		if (num > 0)
		{
			News.AddOtherJournal(25, GameText.beer, num);
		}
		if (num != 0)
		{
			MessageOutput.StoreLootedBeerMessage(num);
		}
		else
		{
			MessageOutput.lootedBeerMessage = "";
		}
	}

	private static void LootMeat(List<Unit> _list)
	{
		if (Combat.combatType == 10 || Combat.combatType == 15 || Combat.combatType == 30)
		{
			return;
		}
		int num = 0;
		switch (Combat.combatType)
		{
		case 0:
			num = Combat.SelectedLocation.inventoryMeat;
			break;
		case 1:
			num = Combat.SelectedLocation.inventoryMeat;
			break;
		case 2:
			num = Combat.SelectedEnemyParty.inventoryMeat;
			break;
		case 3:
			num = Combat.SelectedEnemyParty.inventoryMeat;
			break;
		case 4:
			num = Combat.SelectedEnemyParty.inventoryMeat;
			break;
		case 5:
			num = Combat.SelectedLocation.inventoryMeat;
			break;
		case 6:
			num = Combat.SelectedLocation.inventoryMeat;
			break;
		case 7:
			num = Combat.SelectedLocation.inventoryMeat;
			break;
		case 8:
			num = Combat.SelectedLocation.inventoryMeat;
			break;
		case 11:
			num = Combat.SelectedRaiderBase.inventoryMeat;
			break;
		case 30:
			num = 0;
			break;
		case 100:
			num = 200;
			break;
		}
		// With law 21 adopted the source amount is halved using integer division, so 15 becomes 7.
		// This happens before the capacity cap and before the source is charged.
		if (Raiders.PlayerOperation.CheckLawAdopted(21) && num != 0)
		{
			num /= 2;
		}
		if (Combat.SelectedPlayerParty.inventoryMeat + num >= Combat.SelectedPlayerParty.GetConsumableCapacity())
		{
			num = Combat.SelectedPlayerParty.GetConsumableCapacity() - Combat.SelectedPlayerParty.inventoryMeat;
		}
		switch (Combat.combatType)
		{
		case 0:
			Combat.SelectedLocation.inventoryMeat -= num;
			break;
		case 1:
			Combat.SelectedLocation.inventoryMeat -= num;
			break;
		case 2:
			Combat.SelectedEnemyParty.inventoryMeat -= num;
			break;
		case 3:
			Combat.SelectedEnemyParty.inventoryMeat -= num;
			break;
		case 4:
			Combat.SelectedEnemyParty.inventoryMeat -= num;
			break;
		case 5:
			Combat.SelectedLocation.inventoryMeat -= num;
			break;
		case 6:
			Combat.SelectedLocation.inventoryMeat -= num;
			break;
		case 7:
			Combat.SelectedLocation.inventoryMeat -= num;
			break;
		case 8:
			Combat.SelectedLocation.inventoryMeat -= num;
			break;
		case 11:
			Combat.SelectedRaiderBase.inventoryMeat -= num;
			break;
		}
		// Butchered meat is added after the source has been charged, so it comes from no
		// inventory. For example, 4 enemy units with butcherPersonMeatAmount 10 and law0Bonus 5
		// add 60. The clamp below may discard part of it, but meatLooted and the message count the
		// full num.
		if (Raiders.PlayerOperation.CheckLawAdopted(0))
		{
			int num2 = _list.Count * (GameData.butcherPersonMeatAmount + Raiders.PlayerOperation.law0Bonus);
			num += num2;
		}
		Combat.SelectedPlayerParty.inventoryMeat += num;
		Combat.SelectedPlayerParty.inventoryMeat = Mathf.Clamp(Combat.SelectedPlayerParty.inventoryMeat, 0, Combat.SelectedPlayerParty.GetConsumableCapacity());
		Raiders.PlayerOperation.meatLooted += num;
		if (num > 0)
		{
			News.AddOtherJournal(25, GameText.meat, num);
		}
		if (num != 0)
		{
			MessageOutput.StoreLootedMeatMessage(num);
		}
		else
		{
			MessageOutput.lootedMeatMessage = "";
		}
	}

	private static void LootAmmo()
	{
		if (Combat.combatType == 30)
		{
			return;
		}
		// Integer Random.Range excludes the maximum, so the usual find is 5 to 9 rounds. Type 8
		// always finds 500.
		int num = UnityEngine.Random.Range(5, 10);
		if (Combat.combatType == 8)
		{
			num = 500;
		}
		// For types 10 and 15 the ammo goes to the first player base, capped by the organization's
		// resource capacity. Every other type feeds the selected player party, capped by its
		// consumable capacity.
		if (Combat.combatType == 10 || Combat.combatType == 15)
		{
			if (Lists.PlayerBaseList[0].inventoryAmmo + num >= Raiders.PlayerOperation.CalculateResourceCapacity())
			{
				num = Raiders.PlayerOperation.CalculateResourceCapacity() - Lists.PlayerBaseList[0].inventoryAmmo;
			}
			Lists.PlayerBaseList[0].inventoryAmmo += num;
			Lists.PlayerBaseList[0].inventoryAmmo = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryAmmo, 0, Raiders.PlayerOperation.CalculateResourceCapacity());
		}
		else
		{
			if (Combat.SelectedPlayerParty.inventoryAmmo + num >= Combat.SelectedPlayerParty.GetConsumableCapacity())
			{
				num = Combat.SelectedPlayerParty.GetConsumableCapacity() - Combat.SelectedPlayerParty.inventoryAmmo;
			}
			Combat.SelectedPlayerParty.inventoryAmmo += num;
			Combat.SelectedPlayerParty.inventoryAmmo = Mathf.Clamp(Combat.SelectedPlayerParty.inventoryAmmo, 0, Combat.SelectedPlayerParty.GetConsumableCapacity());
		}
		Raiders.PlayerOperation.ammoLooted += num;
		if (num > 0)
		{
			News.AddOtherJournal(25, GameText.ammo, num);
		}
		// Unlike the other loot steps, the ammo message is stored even when num is 0.
		MessageOutput.StoreLootedAmmoMessage(num);
	}

	private static void LootEquipment()
	{
		// Combat.LootedEquipment is emptied before any unit is stripped. Types 4, 9, 12 to 14 and
		// 16 to 19 strip nobody, as does any type with no case.
		Combat.LootedEquipment.Clear();
		switch (Combat.combatType)
		{
		case 0:
			foreach (Unit unit in Combat.SelectedLocation.UnitsAttached)
			{
				unit.RemoveAllEquipmentForLoot();
			}
			break;
		case 1:
			foreach (Unit unit2 in Combat.SelectedLocation.UnitsAttached)
			{
				unit2.RemoveAllEquipmentForLoot();
			}
			break;
		case 2:
			foreach (Unit unit3 in Combat.SelectedEnemyParty.UnitsAttached)
			{
				unit3.RemoveAllEquipmentForLoot();
			}
			break;
		case 3:
			foreach (Unit unit4 in Combat.SelectedEnemyParty.UnitsAttached)
			{
				unit4.RemoveAllEquipmentForLoot();
			}
			break;
		case 5:
			foreach (Unit unit5 in Combat.SelectedLocation.UnitsAttached)
			{
				unit5.RemoveAllEquipmentForLoot();
			}
			break;
		case 6:
			foreach (Unit unit6 in Combat.SelectedLocation.UnitsAttached)
			{
				unit6.RemoveAllEquipmentForLoot();
			}
			break;
		case 7:
			foreach (Unit unit7 in Combat.SelectedLocation.UnitsAttached)
			{
				unit7.RemoveAllEquipmentForLoot();
			}
			break;
		case 8:
			foreach (Unit unit8 in Combat.SelectedLocation.UnitsAttached)
			{
				unit8.RemoveAllEquipmentForLoot();
			}
			break;
		case 10:
			foreach (Unit unit9 in Combat.SelectedEnemyParty.UnitsAttached)
			{
				unit9.RemoveAllEquipmentForLoot();
			}
			break;
		case 11:
			foreach (Unit unit10 in Combat.SelectedRaiderBase.UnitsAttached)
			{
				unit10.RemoveAllEquipmentForLoot();
			}
			break;
		case 15:
			foreach (Unit unit11 in Combat.SelectedEnemyParty.UnitsAttached)
			{
				unit11.RemoveAllEquipmentForLoot();
			}
			break;
		case 20:
			// Duel types strip only the single selected enemy unit, which must not be null here.
			Combat.SelectedEnemyUnit.RemoveAllEquipmentForLoot();
			break;
		case 21:
			Combat.SelectedEnemyUnit.RemoveAllEquipmentForLoot();
			break;
		case 30:
			foreach (Unit uprisingVillager in Combat.SelectedLocation.UprisingVillagers)
			{
				uprisingVillager.RemoveAllEquipmentForLoot();
			}
			break;
		case 4:
		case 9:
		case 12:
		case 13:
		case 14:
		case 16:
		case 17:
		case 18:
		case 19:
			break;
		}
	}

	public static void LootModifications()
	{
		Combat.LootedModifications.Clear();
		// A category 0 to 7 is drawn first, then an id from that category's range; integer
		// Random.Range excludes the upper bound. For example, category 4 gives 40 to 43 and
		// category 6 gives 100 to 102. Exactly one modification is created per call.
		int num = UnityEngine.Random.Range(0, 8);
		int num2 = 0;
		switch (num)
		{
		case 0:
			num2 = UnityEngine.Random.Range(0, 3);
			break;
		case 1:
			num2 = UnityEngine.Random.Range(10, 13);
			break;
		case 2:
			num2 = UnityEngine.Random.Range(20, 23);
			break;
		case 3:
			num2 = UnityEngine.Random.Range(30, 33);
			break;
		case 4:
			num2 = UnityEngine.Random.Range(40, 44);
			break;
		case 5:
			num2 = UnityEngine.Random.Range(50, 54);
			break;
		case 6:
			num2 = UnityEngine.Random.Range(100, 103);
			break;
		case 7:
			num2 = UnityEngine.Random.Range(200, 203);
			break;
		}
		Modification modification = new Modification(num2);
		Combat.LootedModifications.Add(modification);
		// Categories 0 to 5 go into the weapons pool, 6 into helmets and 7 into armor. The same
		// object is also listed in Combat.LootedModifications.
		switch (num)
		{
		case 0:
			Raiders.PlayerOperation.OrganizationWeaponsModifications.Add(modification);
			break;
		case 1:
			Raiders.PlayerOperation.OrganizationWeaponsModifications.Add(modification);
			break;
		case 2:
			Raiders.PlayerOperation.OrganizationWeaponsModifications.Add(modification);
			break;
		case 3:
			Raiders.PlayerOperation.OrganizationWeaponsModifications.Add(modification);
			break;
		case 4:
			Raiders.PlayerOperation.OrganizationWeaponsModifications.Add(modification);
			break;
		case 5:
			Raiders.PlayerOperation.OrganizationWeaponsModifications.Add(modification);
			break;
		case 6:
			Raiders.PlayerOperation.OrganizationHelmetModifications.Add(modification);
			break;
		case 7:
			Raiders.PlayerOperation.OrganizationArmorModifications.Add(modification);
			break;
		}
	}

	private static void LootCamels()
	{
		if (Combat.combatType == 10 || Combat.combatType == 15 || Combat.combatType == 30)
		{
			return;
		}
		int num = 0;
		// Only type 3 yields camels: one per four mounted enemies, using integer division. A lone
		// mounted unit counts as none, so 1 gives 0, 7 gives 1 and 8 gives 2.
		if (Combat.combatType == 3)
		{
			foreach (Unit unit in Combat.SelectedEnemyParty.UnitsAttached)
			{
				if (unit.isMounted)
				{
					num++;
				}
			}
			if (num <= 1)
			{
				num = 0;
			}
			num /= 4;
			Combat.SelectedPlayerParty.inventoryCamels += num;
			Raiders.PlayerOperation.camelsLooted += num;
		}
		// The clamp runs for every type that reaches here, even when nothing was looted.
		// camelsLooted records the amount before clamping.
		Combat.SelectedPlayerParty.inventoryCamels = Mathf.Clamp(Combat.SelectedPlayerParty.inventoryCamels, 0, Combat.SelectedPlayerParty.GetLivestockCapacity());
		if (num > 0)
		{
			News.AddOtherJournal(25, GameText.camels, num);
		}
	}

	private static void ReloadWeaponsParty()
	{
		// SelectedPlayerParty can be null on some paths, for example when CombatLostDuel calls
		// this, so the method returns without reloading.
		if (Combat.SelectedPlayerParty == null)
		{
			return;
		}
		foreach (Unit unit in Combat.SelectedPlayerParty.UnitsAttached)
		{
			if (!unit.isRanged || unit.WeaponEquipped.Count == 0)
			{
				continue;
			}
			// Only ranged units with a weapon are reloaded, and only their first weapon. Units are
			// served in list order, so a short stock favours earlier units. For example, stock 5
			// and needs of 8 then 3: the first weapon gains 5, and the second gains nothing
			// because stock is then 0.
			int num = unit.WeaponEquipped[0].GetWeaponAmmoCapacity() - unit.WeaponEquipped[0].ammo;
			if (Combat.SelectedPlayerParty.inventoryAmmo < num)
			{
				unit.WeaponEquipped[0].ammo += Combat.SelectedPlayerParty.inventoryAmmo;
				Combat.SelectedPlayerParty.inventoryAmmo = 0;
			}
			else
			{
				unit.WeaponEquipped[0].ammo = unit.WeaponEquipped[0].GetWeaponAmmoCapacity();
				Combat.SelectedPlayerParty.inventoryAmmo -= num;
			}
		}
	}

	private static void ReloadWeaponsBase()
	{
		// Works like ReloadWeaponsParty but draws on the first player base's ammo. It assumes
		// Lists.PlayerBaseList has at least one entry.
		foreach (Unit unit in Lists.PlayerBaseList[0].UnitsAttached)
		{
			if (!unit.isRanged || unit.WeaponEquipped.Count == 0)
			{
				continue;
			}
			int num = unit.WeaponEquipped[0].GetWeaponAmmoCapacity() - unit.WeaponEquipped[0].ammo;
			if (Lists.PlayerBaseList[0].inventoryAmmo < num)
			{
				unit.WeaponEquipped[0].ammo += Lists.PlayerBaseList[0].inventoryAmmo;
				Lists.PlayerBaseList[0].inventoryAmmo = 0;
			}
			else
			{
				unit.WeaponEquipped[0].ammo = unit.WeaponEquipped[0].GetWeaponAmmoCapacity();
				Lists.PlayerBaseList[0].inventoryAmmo -= num;
			}
		}
	}

	private static void ReduceRefugeePopulation()
	{
		if (Combat.combatType == 4)
		{
			// For type 4, three quarters of the captives are removed, truncated to an integer. For
			// example, 10 captives lose 7 and keep 3.
			double num = 0.75;
			int num2 = (int)((double)Combat.SelectedEnemyParty.captives * num);
			Combat.SelectedEnemyParty.captives -= num2;
		}
	}

	private static void DestroyParty()
	{
		// Each known party type gets debris, a news item and a journal entry before the party's
		// own DestroyParty runs. Types 2, 3 and 4 also bump a destroyed-party counter, while types
		// 5 and 6 do not.
		if (Combat.SelectedEnemyParty.partyType == 2)
		{
			GenerateAsset.instance.GeneratePartyDebris(Combat.SelectedEnemyParty);
			News.AddNews(0, 0, GameText.regulatorParty, null);
			News.AddOtherJournal(2, GameText.regulatorParty);
			Raiders.PlayerOperation.regulatorPartiesDestroyed++;
			Combat.SelectedEnemyParty.DestroyParty();
		}
		if (Combat.SelectedEnemyParty.partyType == 3)
		{
			GenerateAsset.instance.GeneratePartyDebris(Combat.SelectedEnemyParty);
			News.AddNews(0, 0, GameText.rivalRaiders, null);
			News.AddOtherJournal(2, GameText.rivalRaiders);
			Raiders.PlayerOperation.raiderPartiesDestroyed++;
			Combat.SelectedEnemyParty.DestroyParty();
		}
		if (Combat.SelectedEnemyParty.partyType == 4)
		{
			GenerateAsset.instance.GeneratePartyDebris(Combat.SelectedEnemyParty);
			News.AddNews(0, 0, GameText.caravan, null);
			News.AddOtherJournal(2, GameText.caravan);
			Raiders.PlayerOperation.caravansDestroyed++;
			Combat.SelectedEnemyParty.DestroyParty();
		}
		if (Combat.SelectedEnemyParty.partyType == 5)
		{
			GenerateAsset.instance.GeneratePartyDebris(Combat.SelectedEnemyParty);
			News.AddNews(0, 0, GameText.refugeeParty, null);
			News.AddOtherJournal(2, GameText.refugeeParty);
			Combat.SelectedEnemyParty.DestroyParty();
		}
		if (Combat.SelectedEnemyParty.partyType == 6)
		{
			GenerateAsset.instance.GeneratePartyDebris(Combat.SelectedEnemyParty);
			News.AddNews(0, 0, GameText.expeditionaryParty, null);
			News.AddOtherJournal(2, GameText.expeditionaryParty);
			Combat.SelectedEnemyParty.DestroyParty();
		}
	}
}
