/*
 * Holds the game's shared state as static lists of units, parties, bases, locations, tiles,
 * recipes, log strings and flags, plus methods that prune, rebuild and sort them. RefreshUnitsList
 * removes departed units from the player's first party, the player's first base and each location
 * in MainLocationList. It then rebuilds PlayerUnits from the party, the base and captured
 * locations, and marks those units player owned. RefreshEnemyUnitsList then strips killed and
 * player-owned units from enemy parties and the first enemy base. ResetLists clears lists in place
 * instead of replacing them, so references held elsewhere see the emptied lists.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

#endregion

[Serializable]
public class Lists {
    /// <summary>
    /// RefreshUnitsList rebuilds this list from scratch, and SortPlayerUnitsList replaces it with a
    /// new instance. Code should read it through this field rather than keep an older reference.
    /// </summary>
    public static List<Unit> PlayerUnits = new List<Unit>();

    public static List<Unit> PlayerRaiderMorgue = new List<Unit>();

    public static List<Unit> HumanShields = new List<Unit>();

    public static List<Unit> PartyFormationUnits = new List<Unit>();

    public static List<Party> MainPartyList = new List<Party>();

    public static List<Party> PartyDistanceList = new List<Party>();

    /// <summary>
    /// The refresh methods here read only element 0; when the list is empty, every party step is
    /// skipped.
    /// </summary>
    public static List<Party> PlayerPartyList = new List<Party>();

    public static List<Party> EnemyRaiderPartyList = new List<Party>();

    public static List<Party> CaravanList = new List<Party>();

    public static List<Party> RefugeeList = new List<Party>();

    public static List<Party> MercenaryPartyList = new List<Party>();

    public static List<Party> RegulatorPartyList = new List<Party>();

    public static List<Party> ExpeditionaryPartyList = new List<Party>();

    /// <summary>
    /// As with the party list, only element 0 is read, and an empty list skips every base step.
    /// </summary>
    public static List<RaiderHideout> PlayerBaseList = new List<RaiderHideout>();

    public static List<RaiderHideout> EnemyRaiderBaseList = new List<RaiderHideout>();

    public static List<Location> SettlementList = new List<Location>();

    public static List<Location> IndustryList = new List<Location>();

    public static List<Location> CitadelList = new List<Location>();

    public static List<Location> TribeList = new List<Location>();

    public static List<Location> ArmsDealerList = new List<Location>();

    public static List<Location> SlaversList = new List<Location>();

    /// <summary>
    /// RefreshUnitsList prunes every entry, and entries with isCaptured add their units to
    /// PlayerUnits.
    /// </summary>
    public static List<Location> MainLocationList = new List<Location>();

    public static List<Location> OwnedLocationsList = new List<Location>();

    public static List<Tile> SpecialTilesForQuests = new List<Tile>();

    public static List<Tile> SpecialTileSideBar = new List<Tile>();

    public static List<Tile> TilesList = new List<Tile>();

    public static List<Debris> DebrisList = new List<Debris>();

    public static List<Recipe> HelmetRecipes = new List<Recipe>();

    public static List<Recipe> ArmorRecipes = new List<Recipe>();

    public static List<Recipe> ShieldRecipes = new List<Recipe>();

    public static List<Recipe> WeaponRecipes = new List<Recipe>();

    public static List<Recipe> SiegeMachineRecipes = new List<Recipe>();

    /// <summary>
    /// CullJournalLists caps All, News, Journal and Spy at 1000 entries each.
    /// </summary>
    public static List<string> All = new List<string>();

    public static List<string> News = new List<string>();

    public static List<string> Journal = new List<string>();

    public static List<string> Spy = new List<string>();

    public static List<string> Transactions = new List<string>();

    public static List<Organization> RaiderOrganizations = new List<Organization>();

    public static List<Treasure> TreasureRoom = new List<Treasure>();

    public static List<Law> AdoptedLaws = new List<Law>();

    public static List<TileInfoLabels> TileInfoLabelList = new List<TileInfoLabels>();

    public static List<int> TutorialsViewed = new List<int>();

    public static List<int> EventsShown = new List<int>();

    public static List<Unit> PlayerDuelist = new List<Unit>();

    public static List<Unit> EnemyDuelist = new List<Unit>();

    public static List<Trap> TrapList = new List<Trap>();

    /// <summary>
    /// All removal passes run before the rebuild, so PlayerUnits never gathers kicked-out, killed,
    /// prisoner or fleeing units from the party, the base or the locations. Garrisoned units are
    /// dropped from the party, and units in a party are dropped from the base and the locations, so
    /// a unit flagged for one holder is removed from the others.
    /// </summary>
    public static void RefreshUnitsList() {
        if (PlayerPartyList.Count != 0) {
            PlayerPartyList[0].UnitsAttached.RemoveAll(item => item.wasKickedOut);
        }

        if (PlayerBaseList.Count != 0) {
            PlayerBaseList[0].UnitsAttached.RemoveAll(item => item.wasKickedOut);
        }

        if (PlayerPartyList.Count != 0) {
            PlayerPartyList[0].UnitsAttached.RemoveAll(item => item.wasKilled);
        }

        if (PlayerBaseList.Count != 0) {
            PlayerBaseList[0].UnitsAttached.RemoveAll(item => item.wasKilled);
        }

        if (PlayerPartyList.Count != 0) {
            PlayerPartyList[0].UnitsAttached.RemoveAll(item => item.isPrisoner);
        }

        if (PlayerBaseList.Count != 0) {
            PlayerBaseList[0].UnitsAttached.RemoveAll(item => item.isPrisoner);
        }

        if (PlayerPartyList.Count != 0) {
            PlayerPartyList[0].UnitsAttached.RemoveAll(item => item.isRunningAway);
        }

        if (PlayerBaseList.Count != 0) {
            PlayerBaseList[0].UnitsAttached.RemoveAll(item => item.isRunningAway);
        }

        if (PlayerPartyList.Count != 0) {
            PlayerPartyList[0].UnitsAttached.RemoveAll(item => item.isInGarrison);
        }

        if (PlayerBaseList.Count != 0) {
            PlayerBaseList[0].UnitsAttached.RemoveAll(item => item.isInParty);
        }

        // Locations drop units that have joined a party, so those units are not gathered a second
        // time from a captured location.
        foreach (Location c in MainLocationList) {
            c.UnitsAttached.RemoveAll(item => item.isInParty);
        }

        foreach (Location c in MainLocationList) {
            c.UnitsAttached.RemoveAll(item => item.wasKilled);
        }

        foreach (Location c in MainLocationList) {
            c.UnitsAttached.RemoveAll(item => item.wasKickedOut);
        }
        foreach (Location c in MainLocationList) {
            c.UnitsAttached.RemoveAll(item => item.isPrisoner);
        }

        foreach (Location c in MainLocationList) {
            c.UnitsAttached.RemoveAll(item => item.isRunningAway);
        }
        // Clearing and re-adding keeps the same list instance. The order is party units, then base
        // units, then units of captured locations in MainLocationList order.
        PlayerUnits.Clear();
        if (PlayerPartyList.Count != 0) {
            foreach (Unit item in PlayerPartyList[0].UnitsAttached) {
                PlayerUnits.Add(item);
            }
        }

        if (PlayerBaseList.Count != 0) {
            foreach (Unit item in PlayerBaseList[0].UnitsAttached) {
                PlayerUnits.Add(item);
            }
        }

        foreach (Location c in MainLocationList.Where(c => c.isCaptured)) {
            foreach (Unit item in c.UnitsAttached) {
                PlayerUnits.Add(item);
            }
        }

        // This runs once PlayerUnits is rebuilt; the isPlayerOwned flags below are set only after
        // it returns.
        UnitTracker.instance.PopulateUnitsExternally();
        if (PlayerPartyList.Count != 0) {
            PlayerPartyList[0].CheckAllPartyMounted();
        }

        // This flag is what lets RefreshEnemyUnitsList strip these units from enemy parties and
        // the enemy base.
        foreach (Unit item in PlayerUnits) {
            item.isPlayerOwned = true;
        }
    }

    /// <summary>
    /// Drops killed units and units flagged isPlayerOwned from regulator, raider and mercenary
    /// parties and from the first enemy base; caravan, refugee and expeditionary parties are not
    /// touched. Calling it after RefreshUnitsList means units just gathered into PlayerUnits
    /// already carry the flag.
    /// </summary>
    public static void RefreshEnemyUnitsList() {
        foreach (Party c in RegulatorPartyList) {
            c.UnitsAttached.RemoveAll(item => item.wasKilled);
        }

        foreach (Party c in EnemyRaiderPartyList) {
            c.UnitsAttached.RemoveAll(item => item.wasKilled);
        }

        foreach (Party c in MercenaryPartyList) {
            c.UnitsAttached.RemoveAll(item => item.wasKilled);
        }

        foreach (Party c in RegulatorPartyList) {
            c.UnitsAttached.RemoveAll(item => item.isPlayerOwned);
        }

        foreach (Party c in EnemyRaiderPartyList) {
            c.UnitsAttached.RemoveAll(item => item.isPlayerOwned);
        }

        foreach (Party c in MercenaryPartyList) {
            c.UnitsAttached.RemoveAll(item => item.isPlayerOwned);
        }

        // Only the first enemy base is pruned, and an empty list skips both steps.
        if (EnemyRaiderBaseList.Count >= 1) {
            EnemyRaiderBaseList[0].UnitsAttached.RemoveAll(item => item.isPlayerOwned);
        }

        if (EnemyRaiderBaseList.Count >= 1) {
            EnemyRaiderBaseList[0].UnitsAttached.RemoveAll(item => item.wasKilled);
        }
    }

    /// <summary>
    /// Items whose isEquipped flag is true when this runs leave the organisation's stock lists, so
    /// those lists end up holding only unequipped gear.
    /// </summary>
    public static void RefreshEquipmentList() {
        Raiders.PlayerOperation.OrganizationWeapons.RemoveAll(item => item.isEquipped);
        Raiders.PlayerOperation.OrganizationArmor.RemoveAll(item => item.isEquipped);
        Raiders.PlayerOperation.OrganizationShields.RemoveAll(item => item.isEquipped);
        Raiders.PlayerOperation.OrganizationHelmets.RemoveAll(item => item.isEquipped);
        Raiders.PlayerOperation.OrganizationAccessories.RemoveAll(item => item.isEquipped);
    }

    public static void RefreshPartyLists() {
        // Removes entries that compare equal to null and keeps the rest in their order.
        EnemyRaiderPartyList.RemoveAll(x => x == null);
    }

    /// <summary>
    /// Every entry of CaravanList must be a Caravan and every entry of RegulatorPartyList a
    /// RegulatorParty, or the cast throws InvalidCastException. Units are ordered by unitRank,
    /// highest first. List.Sort is unstable, so units of equal rank may swap places.
    /// </summary>
    public static void SortEnemyUnitsList() {
        foreach (Party item in CaravanList) {
            var m = (Caravan)item;
            m.UnitsAttached.Sort((x, y) => y.unitRank.CompareTo(x.unitRank));
        }

        foreach (Party item in RegulatorPartyList) {
            var m = (RegulatorParty) item;
            m.UnitsAttached.Sort((x, y) => y.unitRank.CompareTo(x.unitRank));
        }
    }

    public static void SortRecipesLists() {
        // The lambda parameters are named in swapped order, but each comparison is first to
        // second, so each list ends up ascending by recipeNumber. For example, 3, 1, 2 becomes 1,
        // 2, 3.
        HelmetRecipes.Sort((y, x) => y.recipeNumber.CompareTo(x.recipeNumber));
        ArmorRecipes.Sort((y, x) => y.recipeNumber.CompareTo(x.recipeNumber));
        ShieldRecipes.Sort((y, x) => y.recipeNumber.CompareTo(x.recipeNumber));
        WeaponRecipes.Sort((y, x) => y.recipeNumber.CompareTo(x.recipeNumber));
    }

    /// <summary>
    /// Units in a party get locationNumber 0 and all others get 1, so within one rank party members
    /// come first; ranks run highest first. Example: ranks 2 (base), 5 (party), 2 (party) become 5
    /// (party), 2 (party), 2 (base). ToList assigns a new list, so references to the old
    /// PlayerUnits keep the old order.
    /// </summary>
    public static void SortPlayerUnitsList() {
        foreach (Unit item in PlayerUnits) {
            if (item.isInParty) {
                item.locationNumber = 0;
            } else {
                item.locationNumber = 1;
            }
        }

        PlayerUnits = PlayerUnits.OrderByDescending(c => c.unitRank).ThenBy(n => n.locationNumber).ToList();
    }

    /// <summary>
    /// Removes from the end until a log holds at most 1000 entries, so the first 1000 are kept. For
    /// example, a log of 1003 loses its last three entries.
    /// </summary>
    public static void CullJournalLists() {
        var cullValue = 1000;
        while (All.Count > cullValue) {
            All.RemoveAt(All.Count - 1);
        }

        while (News.Count > cullValue) {
            News.RemoveAt(News.Count - 1);
        }

        while (Journal.Count > cullValue) {
            Journal.RemoveAt(Journal.Count - 1);
        }

        while (Spy.Count > cullValue) {
            Spy.RemoveAt(Spy.Count - 1);
        }
    }

    /// <summary>
    /// Clears each named list in place, so objects holding a reference see an empty list rather
    /// than stale data.
    /// </summary>
    public static void ResetLists() {
        PlayerUnits.Clear();
        PlayerRaiderMorgue.Clear();
        HumanShields.Clear();
        MainPartyList.Clear();
        PartyDistanceList.Clear();
        PlayerPartyList.Clear();
        EnemyRaiderPartyList.Clear();
        CaravanList.Clear();
        RefugeeList.Clear();
        MercenaryPartyList.Clear();
        RegulatorPartyList.Clear();
        ExpeditionaryPartyList.Clear();
        PlayerBaseList.Clear();
        EnemyRaiderBaseList.Clear();
        SettlementList.Clear();
        IndustryList.Clear();
        CitadelList.Clear();
        TribeList.Clear();
        ArmsDealerList.Clear();
        SlaversList.Clear();
        MainLocationList.Clear();
        OwnedLocationsList.Clear();
        SpecialTilesForQuests.Clear();
        SpecialTileSideBar.Clear();
        TilesList.Clear();
        DebrisList.Clear();
        HelmetRecipes.Clear();
        ArmorRecipes.Clear();
        ShieldRecipes.Clear();
        WeaponRecipes.Clear();
        SiegeMachineRecipes.Clear();
        All.Clear();
        News.Clear();
        Journal.Clear();
        Spy.Clear();
        Transactions.Clear();
        RaiderOrganizations.Clear();
        TreasureRoom.Clear();
        AdoptedLaws.Clear();
        TileInfoLabelList.Clear();
        TutorialsViewed.Clear();
        EventsShown.Clear();
        PlayerDuelist.Clear();
        EnemyDuelist.Clear();
        TrapList.Clear();
    }
}
