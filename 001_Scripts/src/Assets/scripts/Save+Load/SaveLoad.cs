/*
 * Saves the whole world state into a keyed savegame file under the persistent data folder and
 * rebuilds the world from that file. Save writes each value under a string key. Each repeated
 * object gets a numbered key such as "CaravanPartyStats-3", and each group has a count key telling
 * the loader how many indices to read. A second small "Details-" file holds the leader's portrait,
 * name, sex, tribal flag and the in-game date. Loading runs as a coroutine in a fixed order: reset
 * and regenerate the map from the saved seed, overlay tiles and locations, then global game data,
 * then parties rebuilt by name lookup. F5 and F9 trigger the quick variants, which show a status
 * slide and wait one second before starting.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using SavegamePro;

public class SaveLoad : MonoBehaviour
{
	/// <summary>
	/// Its cycle integer is written under "Cycle2DDN" and restored as the last map step before the
	/// game clock.
	/// </summary>
	public Cycle2DDN cycle;
	public FoW.FogOfWarTeam fog;
	/// <summary>
	/// Scratch buffer for fog team 0, sized 128 * 128 = 16384 bytes, refilled on every save and
	/// load.
	/// </summary>
	public byte[] fogValues;

	/// <summary>
	/// Holds the game clock text produced by GameTime.SaveString, which LoadMap passes back to
	/// GameTime.LoadString.
	/// </summary>
	public string gameTime;

	/// <summary>
	/// Source of the seed, road and location strings that let LoadMap regenerate the same map
	/// layout before saved details are laid over it.
	/// </summary>
	public WorldMapHex map;
	/// <summary>
	/// Driven through Open, the two Change calls and StartNewGame during LoadMap to rebuild a fresh
	/// world from the restored seed.
	/// </summary>
	public GameSetupScreen GameSetupWindow;

	public Transform position;
	public Transform parent;

    public List<Tile> sideBar = new List<Tile>();

    //Displayed Values
    public int player;
    /// <summary>
    /// These counts, together with player above, are set by Save from the live lists and by
    /// LoadParties from the file. Each party loop in LoadParties runs exactly that many times.
    /// </summary>
    public int enemy;
    public int caravan;
    public int refugee;
    public int mercenary;
    public int regulator;
    public int expeditionary;
    /// <summary>
    /// Set only when loading, from "LocationsCount", and used as the bound of the location loop.
    /// </summary>
    public int locations;
    public int debris;
    public int trap;

    /// <summary>
    /// Each flag is raised at the start of its load step and lowered at the end, and LoadOrder
    /// waits on all three. Because the steps run synchronously, each flag is already false by the
    /// time LoadOrder checks it.
    /// </summary>
    bool loadingMap;
    bool loadingParties;
    bool loadingGame;

    /// <summary>
    /// The file currently being written or read. Save and LoadOrder both replace it, and LoadMap,
    /// LoadGame and LoadParties read from whatever LoadOrder last assigned, so they must only run
    /// after LoadOrder has set it.
    /// </summary>
    SavegamePro.Savegame savegame;
    /// <summary>
    /// Set by Save and Load as "SaveGame-" plus the slot. LoadOrder reads it later, so Load must
    /// set it before the coroutine starts.
    /// </summary>
    string saveName;

    /// <summary>
    /// Polls once per frame. Quick save and quick load are both ignored while the map window, the
    /// utility window or the proceed box is open; other windows do not block them.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.F5) 
            && !UIStatus.mapWindowOpen && !UIStatus.utilityWindowOpen && !UIStatus.proceedBoxOpen)
        {
             // Uses the fixed slot "quick", so every quick save overwrites the same
             // "SaveGame-quick" and "Details-quick" files.
             QuickSave("quick");
        }

        if(Input.GetKeyDown(KeyCode.F9)
            && !UIStatus.mapWindowOpen && !UIStatus.utilityWindowOpen && !UIStatus.proceedBoxOpen)
        {
             QuickLoad("quick");
        }
    }
    
    /// <summary>
    /// Scans every player unit and keeps the portrait number of the last one flagged as leader. It
    /// returns 0 if none is flagged, or if the list is empty.
    /// </summary>
    public int ReturnPortraitNumber()
    {
        int spriteHolder = 0;
        foreach (Unit unit in Lists.PlayerUnits)
        {
            if(unit.isPlayerLeader)
            {
                spriteHolder = unit.portraitNumber;
            }
        }
        return spriteHolder;
    }

    /// <summary>
    /// Same scan as ReturnPortraitNumber: the last leader found wins, and it returns "" if no unit
    /// is the leader.
    /// </summary>
    public string ReturnPortraitName()
    {
        string a = "";
        foreach (Unit unit in Lists.PlayerUnits)
        {
            if(unit.isPlayerLeader)
            {
                a = unit.unitName;
            }
        }
        return a;
    }

    /// <summary>
    /// Returns the last leader's isMale value, or false if no unit is the leader, which is
    /// indistinguishable from a female leader.
    /// </summary>
    public bool ReturnSex()
    {
        bool a = false;
        foreach (Unit unit in Lists.PlayerUnits)
        {
            if(unit.isPlayerLeader)
            {
                a = unit.isMale;
            }
        }
        return a;
    }

    /// <summary>
    /// Returns the last leader's isTribal value, or false if no unit is the leader.
    /// </summary>
    public bool ReturnTribal()
    {
        bool a = false;
        foreach (Unit unit in Lists.PlayerUnits)
        {
            if(unit.isPlayerLeader)
            {
                a = unit.isTribal;
            }
        }
        return a;
    }

    /// <summary>
    /// Writes the main file and the details file in one synchronous pass. It pauses first so no
    /// game state changes mid-write, and it resumes only when no blocking window is open. Every key
    /// written here must match a key read by LoadMap, LoadGame or LoadParties, with the same type.
    /// </summary>
    public void Save(string slot)
    {
        // PauseGame checks timePaused first, so a quick save that already paused does not pause a
        // second time.
        PauseGame();

        // For example, slot "2" gives "SaveGame-2". Load builds the same name, so slot strings
        // must match exactly between saving and loading.
        saveName = "SaveGame-" + slot;

        // Both files share this directory. LoadOrder rebuilds the same path to check that the main
        // file exists before reading it.
        string saveDirectory =  Application.persistentDataPath + "/SavedGames";
        SavegameSettings ss = new SavegameSettings(saveName, saveDirectory);
        savegame = new Savegame(ss);

        // The leader summary and the date go into their own file, so they can be read without
        // opening the main save.
        Savegame tempGame = new Savegame(new SavegameSettings("Details-" + slot, saveDirectory));
        tempGame.Save("SaveSex",            ReturnSex());
        tempGame.Save("SaveTribal",         ReturnTribal());
        tempGame.Save("SaveSprite",         ReturnPortraitNumber());
        tempGame.Save("SaveName",           ReturnPortraitName());

        // The date string is the month label, a space, the day, a comma and the year; for example
        // day 4 of year 12 gives "<label> 4, 12".
        Debug.Log("SaveDate " + GameTime.instance.GetMonthLabel() + " " + GameTime.instance.day + ", " + GameTime.instance.year);

        tempGame.Save("SaveDate",           GameTime.instance.GetMonthLabel() + " " + GameTime.instance.day + ", " + GameTime.instance.year);
        // The key "WorldInfamy" stores Raiders.WastelandVigilance, and LoadGame reads the same key
        // back as an Alertness value.
        savegame.Save("PlayerOperation",    Raiders.PlayerOperation);
        savegame.Save("WorldInfamy",        Raiders.WastelandVigilance);
        savegame.Save("MiscGameData",       Raiders.MiscGameData);
        // These unit lists are stored whole, as are the recipe and log lists later on, rather than
        // field by field.
        savegame.Save("PlayerUnits",        Lists.PlayerUnits);
        savegame.Save("PlayerRaiderMorgue", Lists.PlayerRaiderMorgue);
        savegame.Save("HumanShields",       Lists.HumanShields);
        savegame.Save("PlayerDuelist",      Lists.PlayerDuelist);
        savegame.Save("EnemyDuelist",       Lists.EnemyDuelist);
        
        // The counts are written before the numbered entries because the loader has no other way
        // to know how many indices to read per group.
        player = Lists.PlayerPartyList.Count;
        enemy = Lists.EnemyRaiderPartyList.Count;
        caravan = Lists.CaravanList.Count;
        refugee = Lists.RefugeeList.Count;
        mercenary = Lists.MercenaryPartyList.Count;
        regulator = Lists.RegulatorPartyList.Count;
        expeditionary = Lists.ExpeditionaryPartyList.Count;
        savegame.Save("PlayerPartyCount",           player);
        savegame.Save("EnemyRaiderPartyCount",      enemy);
        savegame.Save("CaravanCount",               caravan);
        savegame.Save("RefugeeCount",               refugee);
        savegame.Save("MercenaryCount",             mercenary);
        savegame.Save("RegulatorCount",             regulator);
        savegame.Save("ExpeditionaryCount",         expeditionary);
        
        //Save the Player Party
        for(int i = 0; i < Lists.PlayerPartyList.Count; i++)
        {
            // The index i is part of every key, so entry i of each key group must describe the
            // same party. LoadParties rebuilds parties in the same index order.
            savegame.Save("PlayerPartyStats-"               + i, Lists.PlayerPartyList[i].Save());
            savegame.Save("PlayerPartyPosition-"            + i, Lists.PlayerPartyList[i].gameObject.transform.position);
            // A party without a parent stores the literal text "null". LoadParties only looks the
            // parent up for index 0.
            savegame.Save("PlayerPartyParent-"              + i, Lists.PlayerPartyList[i].gameObject.transform.parent != null ? Lists.PlayerPartyList[i].gameObject.transform.parent.gameObject.name : "null");
            savegame.Save("PlayerPartyMovement-"            + i, Lists.PlayerPartyList[i].gameObject.GetComponent<PartyMovement>().Save());
            savegame.Save("PlayerPartyUnits-"               + i, Lists.PlayerPartyList[i].UnitsAttached);
            savegame.Save("PlayerPartySiege-"               + i, Lists.PlayerPartyList[i].SiegeMachinesAttached);
            savegame.Save("PlayerPartySpecialistTarget-"    + i, Lists.PlayerPartyList[i].SpecialistsToBeCaptured);
            savegame.Save("PlayerPartyTradesman-"           + i, Lists.PlayerPartyList[i].TradesmenToBeCaptured);
            savegame.Save("PlayerPartyHostage-"             + i, Lists.PlayerPartyList[i].HostageToBeCaptured);
            savegame.Save("PlayerPartySpecialistCaptured-"  + i, Lists.PlayerPartyList[i].SpecialistsCaptured);
            // The fog-of-war reveal radius is per party and is restored directly onto the
            // FogOfWarUnit after loading.
            savegame.Save("PlayerPartyFoWRadius-"           + i, Lists.PlayerPartyList[i].gameObject.GetComponent<FoW.FogOfWarUnit>().circleRadius);
        }
        
        for(int i = 0; i < Lists.EnemyRaiderPartyList.Count; i++)
        {
            savegame.Save("RaiderPartyStats-"               + i, Lists.EnemyRaiderPartyList[i].Save());
            savegame.Save("RaiderPartyPosition-"            + i, Lists.EnemyRaiderPartyList[i].gameObject.transform.position);
            // Only the hideout's GameObject name is stored. LoadParties finds the hideout again
            // with GameObject.Find, so hideout names must match between the regenerated scene and
            // the save.
            savegame.Save("RaiderPartyHideout-"             + i, Lists.EnemyRaiderPartyList[i].gameObject.GetComponent<Pathing>().HomeTarget.gameObject.name);
            savegame.Save("RaiderPartyUnits-"               + i, Lists.EnemyRaiderPartyList[i].UnitsAttached);
            savegame.Save("RaiderPartySiege-"               + i, Lists.EnemyRaiderPartyList[i].SiegeMachinesAttached);
            savegame.Save("RaiderPartySpecialistTarget-"    + i, Lists.EnemyRaiderPartyList[i].SpecialistsToBeCaptured);
            savegame.Save("RaiderPartyTradesman-"           + i, Lists.EnemyRaiderPartyList[i].TradesmenToBeCaptured);
            savegame.Save("RaiderPartyHostage-"             + i, Lists.EnemyRaiderPartyList[i].HostageToBeCaptured);
            savegame.Save("RaiderPartySpecialistCaptured-"  + i, Lists.EnemyRaiderPartyList[i].SpecialistsCaptured);
            savegame.Save("RaiderPartyPathing-"             + i, Lists.EnemyRaiderPartyList[i].gameObject.GetComponent<Pathing>().Save());
        }
        
        for(int i = 0; i < Lists.CaravanList.Count; i++)
        {
            // A caravan's home is a Settlement or something else. Exactly one of the two keys gets
            // the home's name and the other gets "null"; for example, a caravan based at a
            // non-settlement stores Settlement "null" and Citadel "<home name>".
            GameObject homeTarget = Lists.CaravanList[i].gameObject.GetComponent<Pathing>().HomeTarget.gameObject;
            if (homeTarget.GetComponent<Settlement>() != null)
            {
                savegame.Save("CaravanPartySettlement-" + i, homeTarget.name);
                savegame.Save("CaravanPartyCitadel-" + i, "null");
            }
            else
            {
                savegame.Save("CaravanPartySettlement-" + i, "null");
                savegame.Save("CaravanPartyCitadel-" + i, homeTarget.name);
            }
            // The generation type is stored separately because GenerateCaravan needs it before the
            // stats string is applied.
            savegame.Save("CaravanPartyType-"               + i, Lists.CaravanList[i].gameObject.GetComponent<Caravan>().generateCaravanType);
            savegame.Save("CaravanPartyStats-"              + i, Lists.CaravanList[i].Save());
            savegame.Save("CaravanPartyPosition-"           + i, Lists.CaravanList[i].gameObject.transform.position);
            savegame.Save("CaravanPartyParent-"             + i, Lists.CaravanList[i].gameObject.transform.parent.gameObject.name);
            savegame.Save("CaravanPartyUnits-"              + i, Lists.CaravanList[i].UnitsAttached);
            savegame.Save("CaravanPartySiege-"              + i, Lists.CaravanList[i].SiegeMachinesAttached);
            savegame.Save("CaravanPartySpecialistTarget-"   + i, Lists.CaravanList[i].SpecialistsToBeCaptured);
            savegame.Save("CaravanPartyTradesman-"          + i, Lists.CaravanList[i].TradesmenToBeCaptured);
            savegame.Save("CaravanPartyHostage-"            + i, Lists.CaravanList[i].HostageToBeCaptured);
            savegame.Save("CaravanPartySpecialistCaptured-" + i, Lists.CaravanList[i].SpecialistsCaptured);
            savegame.Save("CaravanPartyPathing-"            + i, Lists.CaravanList[i].gameObject.GetComponent<Pathing>().Save());
        }
        
        for(int i = 0; i < Lists.RefugeeList.Count; i++)
        {
            // Refugees, mercenaries and regulators store only their home's name. The loader
            // regenerates each party at that Location before applying its stats.
            GameObject whereFrom = Lists.RefugeeList[i].gameObject.GetComponent<Pathing>().HomeTarget.gameObject;
            savegame.Save("RefugeePartyLocation-"           + i, whereFrom.name);
            savegame.Save("RefugeePartyStats-"              + i, Lists.RefugeeList[i].Save());
            savegame.Save("RefugeePartyPosition-"           + i, Lists.RefugeeList[i].gameObject.transform.position);
            savegame.Save("RefugeePartyUnits-"              + i, Lists.RefugeeList[i].UnitsAttached);
            savegame.Save("RefugeePartySiege-"              + i, Lists.RefugeeList[i].SiegeMachinesAttached);
            savegame.Save("RefugeePartySpecialistTarget-"   + i, Lists.RefugeeList[i].SpecialistsToBeCaptured);
            savegame.Save("RefugeePartyTradesman-"          + i, Lists.RefugeeList[i].TradesmenToBeCaptured);
            savegame.Save("RefugeePartyHostage-"            + i, Lists.RefugeeList[i].HostageToBeCaptured);
            savegame.Save("RefugeePartySpecialistCaptured-" + i, Lists.RefugeeList[i].SpecialistsCaptured);
            savegame.Save("RefugeePartyPathing-"            + i, Lists.RefugeeList[i].gameObject.GetComponent<Pathing>().Save());
        }
        
        for(int i = 0; i < Lists.MercenaryPartyList.Count; i++)
        {
            GameObject whereFrom = Lists.MercenaryPartyList[i].gameObject.GetComponent<Pathing>().HomeTarget.gameObject;
            savegame.Save("MercenaryPartyLocation-"         + i, whereFrom.name);
            savegame.Save("MercenaryPartyStats-"            + i, Lists.MercenaryPartyList[i].Save());
            savegame.Save("MercenaryPartyPosition-"         + i, Lists.MercenaryPartyList[i].gameObject.transform.position);
            savegame.Save("MercenaryPartyUnits-"            + i, Lists.MercenaryPartyList[i].UnitsAttached);
            savegame.Save("MercenaryPartySiege-"            + i, Lists.MercenaryPartyList[i].SiegeMachinesAttached);
            savegame.Save("MercenaryPartySpecialistTarget-" + i, Lists.MercenaryPartyList[i].SpecialistsToBeCaptured);
            savegame.Save("MercenaryPartyTradesman-"        + i, Lists.MercenaryPartyList[i].TradesmenToBeCaptured);
            savegame.Save("MercenaryPartyHostage-"          + i, Lists.MercenaryPartyList[i].HostageToBeCaptured);
            savegame.Save("MercenaryPartySpecialistCaptured-" + i, Lists.MercenaryPartyList[i].SpecialistsCaptured);
            savegame.Save("MercenaryPartyPathing-"          + i, Lists.MercenaryPartyList[i].gameObject.GetComponent<Pathing>().Save());
        }
        
        for(int i = 0; i < Lists.RegulatorPartyList.Count; i++)
        {
            GameObject whereFrom = Lists.RegulatorPartyList[i].gameObject.GetComponent<Pathing>().HomeTarget.gameObject;
            savegame.Save("RegulatorPartyLocation-"         + i, whereFrom.name);
            savegame.Save("RegulatorPartyStats-"            + i, Lists.RegulatorPartyList[i].Save());
            savegame.Save("RegulatorPartyPosition-"         + i, Lists.RegulatorPartyList[i].gameObject.transform.position);
            savegame.Save("RegulatorPartyUnits-"            + i, Lists.RegulatorPartyList[i].UnitsAttached);
            savegame.Save("RegulatorPartySiege-"            + i, Lists.RegulatorPartyList[i].SiegeMachinesAttached);
            savegame.Save("RegulatorPartySpecialistTarget-" + i, Lists.RegulatorPartyList[i].SpecialistsToBeCaptured);
            savegame.Save("RegulatorPartyTradesman-"        + i, Lists.RegulatorPartyList[i].TradesmenToBeCaptured);
            savegame.Save("RegulatorPartyHostage-"          + i, Lists.RegulatorPartyList[i].HostageToBeCaptured);
            savegame.Save("RegulatorPartySpecialistCaptured-" + i, Lists.RegulatorPartyList[i].SpecialistsCaptured);
            savegame.Save("RegulatorPartyPathing-"          + i, Lists.RegulatorPartyList[i].gameObject.GetComponent<Pathing>().Save());
        }

        // Expeditionary parties have no home or location key; they are regenerated without
        // arguments and then repositioned.
        for(int i = 0; i < Lists.ExpeditionaryPartyList.Count; i++)
        {
            savegame.Save("ExpeditionaryPartyStats-"        + i, Lists.ExpeditionaryPartyList[i].Save());
            savegame.Save("ExpeditionaryPartyPosition-"     + i, Lists.ExpeditionaryPartyList[i].gameObject.transform.position);
            savegame.Save("ExpeditionaryPartyUnits-"        + i, Lists.ExpeditionaryPartyList[i].UnitsAttached);
            savegame.Save("ExpeditionaryPartySiege-"        + i, Lists.ExpeditionaryPartyList[i].SiegeMachinesAttached);
            savegame.Save("ExpeditionaryPartySpecialistTarget-" + i, Lists.ExpeditionaryPartyList[i].SpecialistsToBeCaptured);
            savegame.Save("ExpeditionaryPartyTradesman-"    + i, Lists.ExpeditionaryPartyList[i].TradesmenToBeCaptured);
            savegame.Save("ExpeditionaryPartyHostage-"      + i, Lists.ExpeditionaryPartyList[i].HostageToBeCaptured);
            savegame.Save("ExpeditionaryPartySpecialistCaptured-" + i, Lists.ExpeditionaryPartyList[i].SpecialistsCaptured);
            savegame.Save("ExpeditionaryPartyPathing-"      + i, Lists.ExpeditionaryPartyList[i].gameObject.GetComponent<Pathing>().Save());
        }
        
        //Save Locations
        savegame.Save("LocationsCount",     Lists.MainLocationList.Count);
        // Locations are stored by index in MainLocationList. Loading writes into the list rebuilt
        // from the seed, so the regenerated list must keep the same order and hold at least this
        // many entries.
        for(int i = 0; i < Lists.MainLocationList.Count; i++)
        {
            savegame.Save("LocationStats-"              + i, Lists.MainLocationList[i].Save());
            savegame.Save("LocationUnitsAttached-"      + i, Lists.MainLocationList[i].UnitsAttached);   
            savegame.Save("LocationUnitsAvailable-"     + i, Lists.MainLocationList[i].UnitsAvailableForRecruitment);   
            savegame.Save("LocationPrisoners-"          + i, Lists.MainLocationList[i].PrisonersAttached);
            savegame.Save("LocationVillagers-"          + i, Lists.MainLocationList[i].UprisingVillagers);
            savegame.Save("LocationSpecialists-"        + i, Lists.MainLocationList[i].SpecialistsToBeCaptured);
            savegame.Save("LocationTradesmen-"          + i, Lists.MainLocationList[i].TradesmenToBeCaptured);
            savegame.Save("LocationHostages-"           + i, Lists.MainLocationList[i].HostageToBeCaptured);
            savegame.Save("LocationWeapons-"            + i, Lists.MainLocationList[i].WeaponsForSale);                                                    
            savegame.Save("LocationArmor-"              + i, Lists.MainLocationList[i].ArmorForSale);                                                    
            savegame.Save("LocationHelmets-"            + i, Lists.MainLocationList[i].HelmetsForSale);                                                   
            savegame.Save("LocationShields-"            + i, Lists.MainLocationList[i].ShieldsForSale);   
            savegame.Save("LocationSiegeMachines-"      + i, Lists.MainLocationList[i].SiegeMachineForSale);    
            savegame.Save("LocationForification-"       + i, Lists.MainLocationList[i].FortificationsAvailable); 

            //Save Raider Hideout like locations
            RaiderHideout hideout = Lists.MainLocationList[i].gameObject.GetComponent<RaiderHideout>();
            // Hideout data shares the location's index, so LoadMap can find it by checking the
            // same regenerated location for a RaiderHideout component.
            if(hideout != null)
            {
                savegame.Save("HideoutStats-"               + i, hideout.SaveHideout());
                savegame.Save("HideoutAvailableBuildings-"  + i, hideout.BuildingsAvailableForConstruction);
                savegame.Save("HideoutTradesmen-"           + i, hideout.TradesmenAttached);
                savegame.Save("HideoutConstructedBuildings-" + i, hideout.BuildingsConstructed);
                savegame.Save("HideoutBuildingsNews-"       + i, hideout.BuildingsNews);
                savegame.Save("HideoutFortificationNews-"   + i, hideout.FortificationNews);
            }
        }

        //Save Debris
        debris = Lists.DebrisList.Count;
        // Debris is not tied to any saved scene object. It is recreated from position, sprite,
        // party name and countdown alone.
        savegame.Save("DebrisCount",                debris);

        for(int i = 0; i < Lists.DebrisList.Count; i++)
        {
            Vector3 pos = Lists.DebrisList[i].gameObject.transform.position;
            // The position is flattened to "x|y|z"; for example (1.5, -2, 0) becomes "1.5|-2|0".
            // The float-to-text conversion here and float.Parse in LoadMap both follow the current
            // culture, so the text must be read back under the same culture it was written with.
            string posString = pos.x + "|" + pos.y + "|" + pos.z;
            savegame.Save("DebrisCountdown-"    + i, Lists.DebrisList[i].debrisCountdown);
            savegame.Save("DebrisPartyName-"    + i, Lists.DebrisList[i].partyName);
            savegame.Save("DebrisSprite-"       + i, Lists.DebrisList[i].spriteNum);
            savegame.Save("DebrisPosition-"     + i, posString);
        }

        //Save Traps
        trap = Lists.TrapList.Count;
        // The trap count is written before the entries, in the same way as the debris count.
        savegame.Save("TrapCount",                trap);

        for(int i = 0; i < Lists.TrapList.Count; i++)
        {
            Vector3 pos = Lists.TrapList[i].gameObject.transform.position;
            // Uses the same "x|y|z" position format as debris, split on '|' when loading.
            string posString = pos.x + "|" + pos.y + "|" + pos.z;
            savegame.Save("TrapName-"       + i, Lists.TrapList[i].trapName);
            savegame.Save("TrapDestroyed-"  + i, Lists.TrapList[i].trapDestroyed);
            savegame.Save("TrapDetonated-"  + i, Lists.TrapList[i].trapDetonated);
            savegame.Save("TrapType-"       + i, Lists.TrapList[i].trapType);
            savegame.Save("TrapCountdown-"  + i, Lists.TrapList[i].trapCountdown);
            savegame.Save("TrapPosition-"   + i, posString);
        }

        //Save Map Objects
        List<string> tilesList = new List<string>();
		// Each tile serializes itself to one string, and the list order matches Lists.TilesList.
		// LoadMap applies string i to tile i, so the map regenerated from the seed must list its
		// tiles in the same order.
		foreach(Tile tile in Lists.TilesList)
		{
            string tileString = tile.Save();
            tilesList.Add(tileString);
		}
        savegame.Save("Tiles", tilesList);

        //General Lists
        savegame.Save("HelmetRecipes", Lists.HelmetRecipes);
        // These lists are restored whole in LoadGame under the same keys.
        savegame.Save("ArmorRecipes", Lists.ArmorRecipes);
        savegame.Save("ShieldRecipes", Lists.ShieldRecipes);
        savegame.Save("WeaponRecipes", Lists.WeaponRecipes);
        savegame.Save("SiegeMachineRecipes", Lists.SiegeMachineRecipes);
        savegame.Save("All",    Lists.All);
        savegame.Save("News",   Lists.News);
        savegame.Save("Journal",    Lists.Journal);
        savegame.Save("Spy",        Lists.Spy);
        savegame.Save("Transactions",   Lists.Transactions);
        savegame.Save("RaiderOrganizations",    Lists.RaiderOrganizations);
        savegame.Save("TreasureRoom",           Lists.TreasureRoom);
        savegame.Save("AdoptedLaws",            Lists.AdoptedLaws);

        //General Values
        savegame.Save("TemperatureDegrees", Temperature.temperatureDegrees);
        // These static flags and lists are global state with no owner object. LoadGame writes them
        // back directly.
        savegame.Save("LeadershipDuel", BackgroundActions.leadershipDuel);
        savegame.Save("SettlementUprising", BackgroundActions.settlementUprising);
        savegame.Save("TileInfoLabelList", Lists.TileInfoLabelList);
        savegame.Save("TutorialsViewed", Lists.TutorialsViewed);
        savegame.Save("EventsShown", Lists.EventsShown);

        //General List that needs manual reassignment
        List<Vector2> tileSidebarVector = new List<Vector2>();
        // Sidebar tiles are saved as grid coordinates instead of object references, because the
        // tiles are recreated on load. The loop compares each sidebar tile against every grid
        // cell, so the cost is count × width × height.
        for(int i = 0; i < Lists.SpecialTileSideBar.Count; i++)
        {
            for(int j = 0; j < WorldMapHex.gridHeight; j++)
            {
                for(int k = 0; k < WorldMapHex.gridWidth; k++)
                {
                    // A match at column k=3 and row j=5 stores Vector2(3, 5). LoadGame reads it
                    // back as TileGrid[3, 5], with x as the first index. A tile listed twice in
                    // the sidebar is stored twice.
                    if(Lists.SpecialTileSideBar[i].gameObject == WorldMapHex.instance.TileGrid[k,j].gameObject)
                    {
                        tileSidebarVector.Add(new Vector2(k, j));
                    }
                }
                    
            }
        }
        savegame.Save("SpecialTilesSideBar", tileSidebarVector);

        //Save Map generated from Seed
        savegame.Save("Seed", map.sharableSeed);
        // The seed and these two coordinate strings are the inputs from which LoadMap regenerates
        // the same base map.
        savegame.Save("RoadCoords", map.roadString);
        savegame.Save("LocationCoords", map.locationString);

        //Save Fog and Time
        fogValues = new byte[128 * 128];
        // GetTotalFogValues fills the preallocated 16384-byte buffer by reference for fog team 0.
        FoW.FogOfWarTeam.GetTeam(0).GetTotalFogValues(ref fogValues);
        savegame.Save("fog", fogValues);

        savegame.Save("Cycle2DDN", cycle.cycle);

        // The clock is kept as the text produced by SaveString and restored verbatim through
        // LoadString.
        gameTime = GameTime.instance.SaveString();
        savegame.Save("GameTime", gameTime);

        //Write File to Disk
        savegame.WriteToDisk();
        // Nothing reaches disk until these calls; every Save call before this point only fills the
        // in-memory savegame objects.
        tempGame.WriteToDisk();

        // Hides the status slide that QuickSave showed with ActivateStatusSlide(0).
        ScreenController.instance.DeactivateStatusSlide();

        // If a blocking window is still open, the game stays paused after saving.
        if (!UIStatus.mapWindowOpen && !UIStatus.operationWindowOpen &&
		!UIStatus.proceedBoxOpen && !UIStatus.utilityWindowOpen)
            UnpauseGame();
    }
    
    /// <summary>
    /// Only records the file name. All the work happens in the LoadOrder coroutine, so callers get
    /// control back before anything is loaded.
    /// </summary>
    public void Load(string slot)
    {
        saveName = "SaveGame-" + slot;

        // Runs on this MonoBehaviour, so disabling or destroying this object stops a load part way
        // through.
        StartCoroutine(LoadOrder());
    }

    /// <summary>
    /// Rebuilds the world in dependency order. The map and locations come first because the sidebar
    /// lookup and the party lookups by name need them. The short waits between stages give one or
    /// more frames for other components to settle.
    /// </summary>
    private IEnumerator LoadOrder()
    {
        // GameData.isLoading stays true for the whole sequence and is cleared on both exits: the
        // missing-file return and the normal end.
        GameData.isLoading = true;

        // The pause comes before the file check, so even the missing-file path pauses and then
        // conditionally unpauses.
        PauseGame();
        string saveDirectory =  Application.persistentDataPath + "/SavedGames";
        SavegameSettings ss = new SavegameSettings(saveName, saveDirectory);
        savegame = new Savegame(ss);

        // A missing file leaves the current game untouched, because GameReset only runs later
        // inside LoadMap.
        if(!File.Exists(ss.FullFilePath))
        {
            //Do not attempt to load the game if the save file doesn't exist.

            GameData.isLoading = false;

            if (!UIStatus.mapWindowOpen && !UIStatus.operationWindowOpen &&
		    !UIStatus.proceedBoxOpen && !UIStatus.utilityWindowOpen)
                UnpauseGame();

            yield break;
        }

        // LoadMap calls GameReset, which sets GameData.isMainMenu to true. It stays true until the
        // very end of this coroutine.
        LoadMap();

        // This loop yields only while loadingMap is still raised.
        while (loadingMap)
        {
            yield return null;
        }

        // Refreshes tile sprites, destruction tiles and hideout sprites after the saved tile and
        // location states have been applied.
        UpdateTiles();
        yield return new WaitForSeconds(.2f);

        // Must come after LoadMap, because the sidebar coordinates index into the TileGrid that
        // the regenerated map builds.
        LoadGame();

        while (loadingGame)
        {
            yield return null;
        }

        yield return new WaitForSeconds(.2f);

        // Runs last because parties are placed relative to locations, hideouts and parents found
        // by name in the restored scene.
        LoadParties();

        while (loadingParties)
        {
            yield return null;
        }
        
        // Mounted sprites depend on the party state restored in LoadParties, so this refresh has
        // to follow it.
        UpdatePartyMounted();

        ScreenController.instance.DeactivateStatusSlide();
        // ScreensAfterLoad runs only after every load stage has completed.
        ScreenController.instance.ScreensAfterLoad();

       	yield return new WaitForSeconds(.2f);

        // The same window check as in Save: the game resumes only when no blocking window is open.
        if (!UIStatus.mapWindowOpen && !UIStatus.operationWindowOpen &&
		!UIStatus.proceedBoxOpen && !UIStatus.utilityWindowOpen)
            UnpauseGame();
        
        // isMainMenu is cleared last, reversing the true set by GameReset at the start of LoadMap.
        GameData.isLoading = false;
        GameData.isMainMenu = false;
    }
    
    /// <summary>
    /// Resets the world, regenerates the base map from the saved seed through the setup window,
    /// then overlays the saved tiles and locations. After that it recreates debris and traps, and
    /// restores fog, the day cycle and the clock.
    /// </summary>
    private void LoadMap()
    {
        loadingMap = true;

        // GameReset runs before the seed is restored so the reset cannot overwrite the seed
        // strings assigned just below.
        GameReset();
        
        //These functions are tied together so the game can generate the same map on the second go-around 
        map.sharableSeed = savegame.Load<string>("Seed");
        // The seed and coordinate strings must be set before StartNewGame, which regenerates the
        // map from them.
        map.roadString = savegame.Load<string>("RoadCoords");
        map.locationString = savegame.Load<string>("LocationCoords");
        // GameText.English is called before the setup window runs StartNewGame.
        GameText.English();

        // The setup window is opened and driven through philosophy, origin and new game in this
        // order to regenerate the world the same way as a fresh start.
        GameSetupWindow.Open();
        GameSetupWindow.gameObject.SetActive(true);
        GameSetupWindow.ChangePhilosophy();
        GameSetupWindow.ChangeOrigin();
        GameSetupWindow.StartNewGame();

        List<string> tilesList = new List<string>();
        // The saved strings are applied by index. A regenerated TilesList longer than the saved
        // list makes tilesList[i] throw, while a shorter one leaves the extra saved strings
        // unused.
        tilesList = savegame.Load<List<string>>("Tiles");
        for(int i = 0; i < Lists.TilesList.Count; i++)
        {
            Lists.TilesList[i].Load(tilesList[i]);
        }
        
        //Load Locations
        locations = savegame.Load<int>("LocationsCount");
        // Writes the saved data onto the regenerated locations by index. This relies on
        // MainLocationList coming back in the same order it had at save time.
        for(int i = 0; i < locations; i++)
        {
            string location = savegame.Load<string>("LocationStats-" + i);

            // The stats string is applied first, and then each list is replaced by the saved copy.
            Lists.MainLocationList[i].Load(location);
            Lists.MainLocationList[i].UnitsAttached = savegame.Load<List<Unit>>("LocationUnitsAttached-" + i);
            Lists.MainLocationList[i].UnitsAvailableForRecruitment = savegame.Load<List<Unit>>("LocationUnitsAvailable-" + i);
            Lists.MainLocationList[i].PrisonersAttached = savegame.Load<List<Unit>>("LocationPrisoners-" + i);
            Lists.MainLocationList[i].UprisingVillagers = savegame.Load<List<Unit>>("LocationVillagers-" + i);
            Lists.MainLocationList[i].SpecialistsToBeCaptured = savegame.Load<List<Specialist>>("LocationSpecialists-" + i);
            Lists.MainLocationList[i].TradesmenToBeCaptured = savegame.Load<List<Tradesman>>("LocationTradesmen-" + i);
            Lists.MainLocationList[i].HostageToBeCaptured = savegame.Load<List<Hostage>>("LocationHostages-" + i);
            Lists.MainLocationList[i].WeaponsForSale = savegame.Load<List<Weapon>>("LocationWeapons-" + i);
            Lists.MainLocationList[i].ArmorForSale = savegame.Load<List<Armor>>("LocationArmor-" + i);
            Lists.MainLocationList[i].HelmetsForSale = savegame.Load<List<Helmet>>("LocationHelmets-" + i);
            Lists.MainLocationList[i].ShieldsForSale = savegame.Load<List<Shield>>("LocationShields-" + i);
            Lists.MainLocationList[i].SiegeMachineForSale = savegame.Load<List<SiegeMachine>>("LocationSiegeMachines-" + i);
            Lists.MainLocationList[i].FortificationsAvailable = savegame.Load<List<Fortification>>("LocationForification-" + i);

            // Only locations that carry a RaiderHideout component read the hideout keys, matching
            // the condition Save used when writing them.
            RaiderHideout hideout = Lists.MainLocationList[i].gameObject.GetComponent<RaiderHideout>();
            if(hideout != null)
            {
                string hideoutString = savegame.Load<string>("HideoutStats-" + i);
                hideout.LoadHideout(hideoutString);
                hideout.BuildingsAvailableForConstruction = savegame.Load<List<Building>>("HideoutAvailableBuildings-" + i);
                hideout.TradesmenAttached = savegame.Load<List<Tradesman>>("HideoutTradesmen-" + i);
                hideout.BuildingsConstructed = savegame.Load<List<Building>>("HideoutConstructedBuildings-" + i);
                // hasHoldingPen is not stored. It is derived here: it is true if any constructed
                // building has the HoldingPen type, and false for an empty list.
                hideout.hasHoldingPen = hideout.BuildingsConstructed.Exists(item => item.buildingType == (int)Building.BuildingType.HoldingPen);
                hideout.BuildingsNews = savegame.Load<List<Building>>("HideoutBuildingsNews-" + i);
                hideout.FortificationNews = savegame.Load<List<Fortification>>("HideoutFortificationNews-" + i);
            }
        }
        
        
        //Load Debris
        debris = savegame.Load<int>("DebrisCount");

        // Each piece of debris is recreated by GenerateAsset from its saved fields.
        for(int i = 0; i < debris; i++)
        {
            var posString = savegame.Load<string>("DebrisPosition-" + i);
            // Splitting "1.5|-2|0" on '|' gives three parts, parsed in x, y, z order.
            string[] pos = posString.Split('|');
            Vector3 position = new Vector3(float.Parse(pos[0]), float.Parse(pos[1]), float.Parse(pos[2]));
            var partyName = savegame.Load<string>("DebrisPartyName-" + i);
            var sprite = savegame.Load<int>("DebrisSprite-" + i);
            var countdown = savegame.Load<int>("DebrisCountdown-" + i);
            GenerateAsset.instance.LoadPartyDebris(position, sprite, partyName, countdown);
        }

        //Load Traps
        trap = savegame.Load<int>("TrapCount");

        // Traps are rebuilt the same way as debris, from the parsed position and their stored
        // fields.
        for(int i = 0; i < trap; i++)
        {
            var posString = savegame.Load<string>("TrapPosition-" + i);
            string[] pos = posString.Split('|');
            Vector3 position = new Vector3(float.Parse(pos[0]), float.Parse(pos[1]), float.Parse(pos[2]));
            var trapName = savegame.Load<string>("TrapName-" + i);
            var trapType = savegame.Load<int>("TrapType-" + i);
            var trapCountdown = savegame.Load<int>("TrapCountdown-" + i);
            var trapDetonated = savegame.Load<bool>("TrapDetonated-" + i);
            var trapDestroyed = savegame.Load<bool>("TrapDestroyed-" + i);
            // The argument order here puts destroyed before detonated, which is not the order the
            // keys were read in.
            GenerateAsset.instance.LoadTrap(position, trapName, trapType, trapCountdown, trapDestroyed, trapDetonated);
        }

        // The buffer must be allocated before the by-reference load fills it.
        fogValues = new byte[128 * 128];

        // The loaded bytes are passed to fog team 0 through SetTotalFogValues.
        savegame.Load<byte[]>("fog", ref fogValues);
        FoW.FogOfWarTeam.GetTeam(0).SetTotalFogValues(fogValues);

        cycle.cycle = savegame.Load<int>("Cycle2DDN");

        gameTime = savegame.Load<string>("GameTime");
        // The clock is restored last in the map stage, after everything that GameReset and
        // StartNewGame may have changed.
        GameTime.instance.LoadString(gameTime);

        // Clearing this flag lets LoadOrder continue to UpdateTiles.
        loadingMap = false;
    }

    /// <summary>
    /// Restores the global game state: the organization data, the sidebar tiles, every unit list,
    /// the recipes, the log lists and the static flags. Each assignment replaces the list object
    /// rather than merging into it.
    /// </summary>
    private void LoadGame()
    {
        loadingGame = true;
        
        // Reads the three top-level data objects saved under the same keys in Save.
        Raiders.PlayerOperation = savegame.Load<PlayerOrganization>("PlayerOperation");
        Raiders.WastelandVigilance = savegame.Load<Alertness>("WorldInfamy");
        Raiders.MiscGameData = savegame.Load<MiscData>("MiscGameData");
        
        //Retarget Tiles on the Sidebar
        List<Vector2> tileSidebarVector = new List<Vector2>();
        tileSidebarVector = savegame.Load<List<Vector2>>("SpecialTilesSideBar");
        // The sidebar entries are appended to Lists.SpecialTileSideBar, not assigned.
        for(int i = 0; i < tileSidebarVector.Count; i++)
        {
             // The x and y floats are cast back to grid indices; for example (3, 5) becomes
             // TileGrid[3, 5].
             Lists.SpecialTileSideBar.Add(WorldMapHex.instance.TileGrid[(int)tileSidebarVector[i].x,(int)tileSidebarVector[i].y]);
        }
       
        //General Lists
        Lists.PlayerUnits = savegame.Load<List<Unit>>("PlayerUnits");
        // Replaces the live lists wholesale with the saved copies, under the keys Save used.
        Lists.PlayerRaiderMorgue = savegame.Load<List<Unit>>("PlayerRaiderMorgue");
        Lists.HumanShields = savegame.Load<List<Unit>>("HumanShields");
        Lists.PlayerDuelist = savegame.Load<List<Unit>>("PlayerDuelist");
        Lists.EnemyDuelist = savegame.Load<List<Unit>>("EnemyDuelist");

        Lists.HelmetRecipes = savegame.Load<List<Recipe>>("HelmetRecipes");
        Lists.ArmorRecipes = savegame.Load<List<Recipe>>("ArmorRecipes");
        Lists.ShieldRecipes = savegame.Load<List<Recipe>>("ShieldRecipes");
        Lists.WeaponRecipes = savegame.Load<List<Recipe>>("WeaponRecipes");
        Lists.SiegeMachineRecipes = savegame.Load<List<Recipe>>("SiegeMachineRecipes");
        Lists.All = savegame.Load<List<string>>("All");
        Lists.News = savegame.Load<List<string>>("News");
        Lists.Journal = savegame.Load<List<string>>("Journal");
        Lists.Spy = savegame.Load<List<string>>("Spy");
        Lists.Transactions = savegame.Load<List<string>>("Transactions");
        Lists.RaiderOrganizations = savegame.Load<List<Organization>>("RaiderOrganizations");
        Lists.TreasureRoom = savegame.Load<List<Treasure>>("TreasureRoom");
        Lists.AdoptedLaws = savegame.Load<List<Law>>("AdoptedLaws");
        
        //General Values
        Temperature.temperatureDegrees = savegame.Load<int>("TemperatureDegrees");
        // These values are written straight into static fields of other classes.
        BackgroundActions.leadershipDuel = savegame.Load<bool>("LeadershipDuel");
        BackgroundActions.settlementUprising = savegame.Load<bool>("SettlementUprising");
        Lists.TutorialsViewed = savegame.Load<List<int>>("TutorialsViewed");
        Lists.EventsShown = savegame.Load<List<int>>("EventsShown");

        // Clearing this flag lets LoadOrder go on to the party stage.
        loadingGame = false;
    }
    
    /// <summary>
    /// Regenerates each party type through GenerateAsset, then reaches the new party at
    /// Lists.&lt;type&gt;List[i] right after generating it. This relies on each generated party
    /// landing at index i of its list. Saved stats, cargo lists and movement or pathing state are
    /// then applied on top.
    /// </summary>
    private void LoadParties()
    {
        loadingParties = true;
        
        //Load Parties
        player = savegame.Load<int>("PlayerPartyCount");
        // The counts bound each party loop below. A count of zero skips that party type entirely.
        enemy = savegame.Load<int>("EnemyRaiderPartyCount");
        caravan = savegame.Load<int>("CaravanCount");
        refugee = savegame.Load<int>("RefugeeCount");
        mercenary = savegame.Load<int>("MercenaryCount");
        regulator = savegame.Load<int>("RegulatorCount");
        expeditionary = savegame.Load<int>("ExpeditionaryCount");
        
        // Player parties are restored with their position, parent, stats, lists, movement state
        // and fog radius.
        for(int i = 0; i < player; i++)
        {
            string playerStats = savegame.Load<string>("PlayerPartyStats-" + i);
            Vector3 playerPos = savegame.Load<Vector3>("PlayerPartyPosition-" + i);
            string playerParent = savegame.Load<string>("PlayerPartyParent-" + i);
            string playerMovement = savegame.Load<string>("PlayerPartyMovement-" + i);
            
                
            // Only the first player party is attached to a parent, found with GameObject.Find
            // using the saved parent name. Later player parties are generated without a parent.
            if(i == 0)//makes a parent
                GenerateAsset.instance.GenerateRaiderParty(playerPos, GameObject.Find(playerParent).transform);
            else //no parent
                GenerateAsset.instance.GenerateRaiderParty(playerPos);
            // Load(stats) runs after generation so that saved values replace the fresh party's
            // defaults.
            Lists.PlayerPartyList[i].Load(playerStats);
            Lists.PlayerPartyList[i].UnitsAttached = savegame.Load<List<Unit>>("PlayerPartyUnits-" + i);
            Lists.PlayerPartyList[i].SiegeMachinesAttached = savegame.Load<List<SiegeMachine>>("PlayerPartySiege-" + i);
            Lists.PlayerPartyList[i].SpecialistsToBeCaptured = savegame.Load<List<Specialist>>("PlayerPartySpecialistTarget-" + i);
            Lists.PlayerPartyList[i].TradesmenToBeCaptured = savegame.Load<List<Tradesman>>("PlayerPartyTradesman-" + i);
            Lists.PlayerPartyList[i].HostageToBeCaptured = savegame.Load<List<Hostage>>("PlayerPartyHostage-" + i);
            Lists.PlayerPartyList[i].SpecialistsCaptured = savegame.Load<List<Specialist>>("PlayerPartySpecialistCaptured-" + i);
            // The movement state is loaded after the cargo lists, and the fog radius is restored
            // directly on the unit.
            Lists.PlayerPartyList[i].gameObject.GetComponent<PartyMovement>().Load(playerMovement);
            Lists.PlayerPartyList[i].gameObject.GetComponent<FoW.FogOfWarUnit>().circleRadius = savegame.Load<float>("PlayerPartyFoWRadius-" + i);
        }
        
        
        // Caravans load before raiders here, unlike the save order. Each type has its own list and
        // keys, so the order between types only decides which objects exist first.
        for(int i = 0; i < caravan; i++)
        {            
            string caravanStats        = savegame.Load<string>("CaravanPartyStats-" + i);
            Vector3 caravanPos         = savegame.Load<Vector3>("CaravanPartyPosition-" + i);
            string caravanFrom    = savegame.Load<string>("CaravanPartySettlement-" + i);
            // A "null" text means no settlement home. Any other text is looked up by name and must
            // name an object in the scene.
            Settlement caravanHome = caravanFrom == "null" ? null : GameObject.Find(caravanFrom).GetComponent<Settlement>();
            string caravanCitadel = savegame.Load<string>("CaravanPartyCitadel-" + i);
            Citadel caravanTarget = caravanCitadel == "null" ? null : GameObject.Find(caravanCitadel).GetComponent<Citadel>();
            int caravanType            = savegame.Load<int>("CaravanPartyType-" + i);
            string caravanParent  = savegame.Load<string>("CaravanPartyParent-" + i);
            string caravanPathing = savegame.Load<string>("CaravanPartyPathing-" + i);

            // The home settlement, the type and the parent found by name are all required before
            // the caravan exists. The position is set afterwards.
            GenerateAsset.instance.GenerateCaravan(caravanHome, caravanType, GameObject.Find(caravanParent).transform);
            // The position is set after generation, so whatever position GenerateCaravan chose is
            // replaced by the saved one.
            Lists.CaravanList[i].transform.position = caravanPos;
            Lists.CaravanList[i].Load(caravanStats);
            Lists.CaravanList[i].UnitsAttached = savegame.Load<List<Unit>>("CaravanPartyUnits-" + i);
            Lists.CaravanList[i].SiegeMachinesAttached = savegame.Load<List<SiegeMachine>>("CaravanPartySiege-" + i);
            Lists.CaravanList[i].SpecialistsToBeCaptured = savegame.Load<List<Specialist>>("CaravanPartySpecialistTarget-" + i);
            Lists.CaravanList[i].TradesmenToBeCaptured = savegame.Load<List<Tradesman>>("CaravanPartyTradesman-" + i);
            Lists.CaravanList[i].HostageToBeCaptured = savegame.Load<List<Hostage>>("CaravanPartyHostage-" + i);
            Lists.CaravanList[i].SpecialistsCaptured = savegame.Load<List<Specialist>>("CaravanPartySpecialistCaptured-" + i);
            Lists.CaravanList[i].gameObject.GetComponent<Pathing>().Load(caravanPathing);
            // The object name is rebuilt from the home restored by Pathing.Load, the party name
            // and the produce type. Names matter, because other saved references are resolved with
            // GameObject.Find.
            Lists.CaravanList[i].gameObject.name = "Caravan-" + Lists.CaravanList[i].gameObject.GetComponent<Pathing>().HomeTarget.name + "-" + Lists.CaravanList[i].partyName + "-" + Lists.CaravanList[i].produceType;
        }

        // Refugees are regenerated at their saved Location, which is found by name, then moved to
        // the saved position.
        for(int i = 0; i < refugee; i++)
        {            
            string refugeeStats         = savegame.Load<string>("RefugeePartyStats-" + i);
            Vector3 refugeePos          = savegame.Load<Vector3>("RefugeePartyPosition-" + i);
            string refugeePathing       = savegame.Load<string>("RefugeePartyPathing-" + i);
            var refugeeLocation         = savegame.Load<string>("RefugeePartyLocation-" + i);

            // The saved location name must match an existing object that has a Location component.
            GenerateAsset.instance.GenerateRefugees(GameObject.Find(refugeeLocation).GetComponent<Location>());
            Lists.RefugeeList[i].transform.position = refugeePos;
            Lists.RefugeeList[i].Load(refugeeStats);
            Lists.RefugeeList[i].UnitsAttached = savegame.Load<List<Unit>>("RefugeePartyUnits-" + i);
            Lists.RefugeeList[i].SiegeMachinesAttached = savegame.Load<List<SiegeMachine>>("RefugeePartySiege-" + i);
            Lists.RefugeeList[i].SpecialistsToBeCaptured = savegame.Load<List<Specialist>>("RefugeePartySpecialistTarget-" + i);
            Lists.RefugeeList[i].TradesmenToBeCaptured = savegame.Load<List<Tradesman>>("RefugeePartyTradesman-" + i);
            Lists.RefugeeList[i].HostageToBeCaptured = savegame.Load<List<Hostage>>("RefugeePartyHostage-" + i);
            Lists.RefugeeList[i].SpecialistsCaptured = savegame.Load<List<Specialist>>("RefugeePartySpecialistCaptured-" + i);
            Lists.RefugeeList[i].gameObject.GetComponent<Pathing>().Load(refugeePathing);
            // The name is rebuilt from the pathing home and party name after Pathing.Load has
            // restored HomeTarget.
            Lists.RefugeeList[i].gameObject.name = "Refugees-" + Lists.RefugeeList[i].gameObject.GetComponent<Pathing>().HomeTarget.name + "-" + Lists.RefugeeList[i].partyName;
        }

        // Enemy raiders are generated at the saved position and tied to their hideout, which is
        // found by name.
        for(int i = 0; i < enemy; i++)
        {
            string raiderStats = savegame.Load<string>("RaiderPartyStats-" + i);
            Vector3 raiderPos = savegame.Load<Vector3>("RaiderPartyPosition-" + i);
            string raiderHideout = savegame.Load<string>("RaiderPartyHideout-" + i);
            string raiderPathing = savegame.Load<string>("RaiderPartyPathing-" + i);

            // The position goes to the generator and is then assigned again on the next line.
            GenerateAsset.instance.GenerateEnemyRaiderParty(raiderPos, GameObject.Find(raiderHideout).GetComponent<RaiderHideout>());
            Lists.EnemyRaiderPartyList[i].transform.position = raiderPos;
            Lists.EnemyRaiderPartyList[i].Load(raiderStats);
            Lists.EnemyRaiderPartyList[i].UnitsAttached = savegame.Load<List<Unit>>("RaiderPartyUnits-" + i);
            Lists.EnemyRaiderPartyList[i].SiegeMachinesAttached = savegame.Load<List<SiegeMachine>>("RaiderPartySiege-" + i);
            Lists.EnemyRaiderPartyList[i].SpecialistsToBeCaptured = savegame.Load<List<Specialist>>("RaiderPartySpecialistTarget-" + i);
            Lists.EnemyRaiderPartyList[i].TradesmenToBeCaptured = savegame.Load<List<Tradesman>>("RaiderPartyTradesman-" + i);
            Lists.EnemyRaiderPartyList[i].HostageToBeCaptured = savegame.Load<List<Hostage>>("RaiderPartyHostage-" + i);
            Lists.EnemyRaiderPartyList[i].SpecialistsCaptured = savegame.Load<List<Specialist>>("RaiderPartySpecialistCaptured-" + i);
            Lists.EnemyRaiderPartyList[i].gameObject.GetComponent<Pathing>().Load(raiderPathing);
            Lists.EnemyRaiderPartyList[i].gameObject.name = "EnemyRaiderParty-" + Lists.EnemyRaiderPartyList[i].gameObject.GetComponent<Pathing>().HomeTarget.name + "-" + Lists.EnemyRaiderPartyList[i].partyName;
        }

        // Mercenaries follow the same pattern as refugees: generated at a Location found by name,
        // then overwritten with the saved data.
        for(int i = 0; i < mercenary; i++)
        {
            string mercStats = savegame.Load<string>("MercenaryPartyStats-" + i);
            Vector3 mercPos = savegame.Load<Vector3>("MercenaryPartyPosition-" + i);
            string mercPathing = savegame.Load<string>("MercenaryPartyPathing-" + i);
            var mercLocation = savegame.Load<string>("MercenaryPartyLocation-" + i);

            // The saved location name has to resolve to an object with a Location component before
            // the party can exist.
            GenerateAsset.instance.GenerateMercenaryParty(GameObject.Find(mercLocation).GetComponent<Location>());
            Lists.MercenaryPartyList[i].transform.position = mercPos;
            Lists.MercenaryPartyList[i].Load(mercStats);
            Lists.MercenaryPartyList[i].UnitsAttached = savegame.Load<List<Unit>>("MercenaryPartyUnits-" + i);
            Lists.MercenaryPartyList[i].SiegeMachinesAttached = savegame.Load<List<SiegeMachine>>("MercenaryPartySiege-" + i);
            Lists.MercenaryPartyList[i].SpecialistsToBeCaptured = savegame.Load<List<Specialist>>("MercenaryPartySpecialistTarget-" + i);
            Lists.MercenaryPartyList[i].TradesmenToBeCaptured = savegame.Load<List<Tradesman>>("MercenaryPartyTradesman-" + i);
            Lists.MercenaryPartyList[i].HostageToBeCaptured = savegame.Load<List<Hostage>>("MercenaryPartyHostage-" + i);
            Lists.MercenaryPartyList[i].SpecialistsCaptured = savegame.Load<List<Specialist>>("MercenaryPartySpecialistCaptured-" + i);
            Lists.MercenaryPartyList[i].gameObject.GetComponent<Pathing>().Load(mercPathing);
            Lists.MercenaryPartyList[i].gameObject.name = "MercenaryParty-" + Lists.MercenaryPartyList[i].gameObject.GetComponent<Pathing>().HomeTarget.name + "-" + Lists.MercenaryPartyList[i].partyName;
        }

        // Regulators use the same location-based regeneration as mercenaries.
        for(int i = 0; i < regulator; i++)
        {
            string regStats = savegame.Load<string>("RegulatorPartyStats-" + i);
            Vector3 regPos = savegame.Load<Vector3>("RegulatorPartyPosition-" + i);
            string regPathing = savegame.Load<string>("RegulatorPartyPathing-" + i);
            var regLocation = savegame.Load<string>("RegulatorPartyLocation-" + i);

            GenerateAsset.instance.GenerateRegulatorParty(GameObject.Find(regLocation).GetComponent<Location>());
            Lists.RegulatorPartyList[i].transform.position = regPos;
            Lists.RegulatorPartyList[i].Load(regStats);
            Lists.RegulatorPartyList[i].UnitsAttached = savegame.Load<List<Unit>>("RegulatorPartyUnits-" + i);
            Lists.RegulatorPartyList[i].SiegeMachinesAttached = savegame.Load<List<SiegeMachine>>("RegulatorPartySiege-" + i);
            Lists.RegulatorPartyList[i].SpecialistsToBeCaptured = savegame.Load<List<Specialist>>("RegulatorPartySpecialistTarget-" + i);
            Lists.RegulatorPartyList[i].TradesmenToBeCaptured = savegame.Load<List<Tradesman>>("RegulatorPartyTradesman-" + i);
            Lists.RegulatorPartyList[i].HostageToBeCaptured = savegame.Load<List<Hostage>>("RegulatorPartyHostage-" + i);
            Lists.RegulatorPartyList[i].SpecialistsCaptured = savegame.Load<List<Specialist>>("RegulatorPartySpecialistCaptured-" + i);
            Lists.RegulatorPartyList[i].gameObject.GetComponent<Pathing>().Load(regPathing);
            Lists.RegulatorPartyList[i].gameObject.name = "RegulatorParty-" + Lists.RegulatorPartyList[i].gameObject.GetComponent<Pathing>().HomeTarget.name + "-" + Lists.RegulatorPartyList[i].partyName;
        }

        // Expeditionary parties have no home key, so GenerateExpeditionaryParty takes no
        // arguments.
        for(int i = 0; i < expeditionary; i++)
        {
            string expStats = savegame.Load<string>("ExpeditionaryPartyStats-" + i);
            Vector3 expPos = savegame.Load<Vector3>("ExpeditionaryPartyPosition-" + i);
            string expPathing = savegame.Load<string>("ExpeditionaryPartyPathing-" + i);

            GenerateAsset.instance.GenerateExpeditionaryParty();
            Lists.ExpeditionaryPartyList[i].transform.position = expPos;
            Lists.ExpeditionaryPartyList[i].Load(expStats);
            Lists.ExpeditionaryPartyList[i].UnitsAttached = savegame.Load<List<Unit>>("ExpeditionaryPartyUnits-" + i);
            Lists.ExpeditionaryPartyList[i].SiegeMachinesAttached = savegame.Load<List<SiegeMachine>>("ExpeditionaryPartySiege-" + i);
            Lists.ExpeditionaryPartyList[i].SpecialistsToBeCaptured = savegame.Load<List<Specialist>>("ExpeditionaryPartySpecialistTarget-" + i);
            Lists.ExpeditionaryPartyList[i].TradesmenToBeCaptured = savegame.Load<List<Tradesman>>("ExpeditionaryPartyTradesman-" + i);
            Lists.ExpeditionaryPartyList[i].HostageToBeCaptured = savegame.Load<List<Hostage>>("ExpeditionaryPartyHostage-" + i);
            Lists.ExpeditionaryPartyList[i].SpecialistsCaptured = savegame.Load<List<Specialist>>("ExpeditionaryPartySpecialistCaptured-" + i);
            Lists.ExpeditionaryPartyList[i].gameObject.GetComponent<Pathing>().Load(expPathing);
            // The name uses only the party name, without a home, matching how the save stores no
            // location for this type.
            Lists.ExpeditionaryPartyList[i].gameObject.name = "ExpeditionaryParty-" + Lists.ExpeditionaryPartyList[i].partyName;
        }
        
        // Clearing this flag lets LoadOrder apply the mounted sprites and close the loading
        // screens.
        loadingParties = false;
    }
    
    /// <summary>
    /// Pauses only when a TimePanel exists and is not already paused, so repeated calls are
    /// harmless.
    /// </summary>
    private void PauseGame()
    {
        if (TimePanel.instance != null)
        {
            if (TimePanel.instance.timePaused == false)
            {
                TimePanel.instance.PauseTime();
            }
        }
    }

    /// <summary>
    /// Refreshes the header stats and then resumes time. It does nothing when there is no TimePanel
    /// instance.
    /// </summary>
    private void UnpauseGame()
    {
        if (TimePanel.instance != null)
        {
            Other();
            TimePanel.instance.UnPauseTime();
        }
    }

    /// <summary>
    /// Asks the header panel to recompute its displayed stats just before time resumes.
    /// </summary>
    private void Other()
    {
        HeaderPanel.instance.UpdateStats();
    }

    /// <summary>
    /// Clears the running game before a load. Each singleton is reset only if its instance exists,
    /// the static lists are reset and old map tiles are destroyed.
    /// </summary>
    private void GameReset()
    {
        // LoadOrder sets this back to false once the whole load finishes.
        GameData.isMainMenu = true;

        if (Raiders.instance != null) 
        {
            Raiders.instance.GameReset();
        }
            
        if (GameTime.instance != null) 
        {
            GameTime.instance.GameReset();
        }

        if (RazingTimer.instance != null) 
        {
            RazingTimer.instance.GameReset();
        }
        
        // Resets the temperature to 32. LoadGame later overwrites it with the saved value.
        Temperature.temperatureDegrees = 32;

        UIStatus.GameReset();

        if (EventsWindow.instance != null) 
        {
            EventsWindow.instance.GameReset();
        }
        
        // Unlike the other resets here, this one is called without checking that the instance
        // exists.
        WorldMapHex.instance.GameReset();
        
        //Lists and Loders
        Lists.ResetLists();

        // The map tile container is located by its object name "MapGridHex".
        Transform child = GameObject.Find("MapGridHex").transform;

        if (child.childCount > 0) 
        {
            foreach (Transform i in child)
            {
                // Unity's Destroy takes effect at the end of the frame, so these old tiles still
                // exist while LoadMap regenerates the map in the same call.
                Destroy(i.gameObject);
            }
        }
        
    }


    //####QUICK SAVE/LOAD####//
    public void QuickSave(string slot)
    {
        // Pauses and shows status slide 0 before the one-second wait, so the player sees the save
        // in progress.
        PauseGame();
		ScreenController.instance.ActivateStatusSlide(0);

        // Save runs from the coroutine after the delay instead of immediately.
        StartCoroutine(WaitToSaveGame(slot));
    }

    /// <summary>
    /// Waits one second using Unity's scaled-time WaitForSeconds, then performs the normal Save.
    /// </summary>
    public IEnumerator WaitToSaveGame (string slot)
    {
        //wait 1 seconds
        yield return new WaitForSeconds(1.0f);

        // Hands off to Save, which hides the status slide and may unpause when it finishes.
        ContinueQuickSave(slot);
    }

    private void ContinueQuickSave(string slot)
    {
        Save(slot);
    }

    /// <summary>
    /// Goes ahead only when CheckIfSaveDirectoryEmpty returns true; otherwise the key press does
    /// nothing and the game is not paused.
    /// </summary>
    public void QuickLoad(string slot)
    {
        // No load work happens on this path.
        if(!StartScreen.instance.CheckIfSaveDirectoryEmpty())
        {
            return;
        }

        PauseGame();
        // Status slide 1 is shown here and hidden by LoadOrder once loading completes.
        ScreenController.instance.ActivateStatusSlide(1);

        StartCoroutine(WaitToLoadGame(slot));
    }

    /// <summary>
    /// Shows the start screen's loading label, waits one second, then starts the normal Load.
    /// </summary>
    public IEnumerator WaitToLoadGame (string slot)
    {
        //wait 1 seconds
        StartScreen.instance.LoadingLabel.gameObject.SetActive(true);

        // Load only records the name and starts LoadOrder, so the actual rebuild begins after this
        // wait.
        yield return new WaitForSeconds(1.0f);

        ContinueQuickLoad(slot);
    }

    private void ContinueQuickLoad(string slot)
    {
        Load(slot);
    }
    
    /// <summary>
    /// Walks every grid cell from the lower bound to the upper bound inclusive, on both axes, so a
    /// 10×8 grid visits x 0..9 and y 0..7. It then refreshes location destruction tiles and enemy
    /// hideout sprites.
    /// </summary>
    private void UpdateTiles()
    {
        Tile[,] Tiles = WorldMapHex.instance.TileGrid;
        
        // GetUpperBound returns the last valid index, so the loops below use <= to include the
        // final row and column.
        int lastX = Tiles.GetUpperBound(0);
        int lastY = Tiles.GetUpperBound(1);
        for(int x = Tiles.GetLowerBound(0); x <= lastX; x++)
        {
            for(int y = Tiles.GetLowerBound(1); y <= lastY; y++)
            {
                 Tiles[x,y].ChangeTileSprite();
            }
        }

        // Every location then gets ActivateDestructionTile, after all tile sprites have been
        // refreshed.
        foreach(Location loc in Lists.MainLocationList)
        {
            loc.ActivateDestructionTile();
        }

        // Runs over EnemyRaiderBaseList, not MainLocationList.
        foreach(RaiderHideout hideout in Lists.EnemyRaiderBaseList)
        {
            hideout.AssignSpriteHideout();
        }
    }

    /// <summary>
    /// Only mercenary and regulator parties get the mounted-sprite refresh after loading.
    /// </summary>
    private void UpdatePartyMounted()
    {
        foreach(Party party in Lists.MercenaryPartyList)
        {
            party.GetComponent<Pathing>().ChangeSpriteIfMounted();
        }

        foreach(Party regulator in Lists.RegulatorPartyList)
        {
            regulator.GetComponent<Pathing>().ChangeSpriteIfMounted();
        }
    }
}
