/*
 * Holds the state of a raider hideout, which is either the player's base or an enemy base, on top
 * of the shared Location data. InitializeLocation seeds a new hideout with a garrison, six
 * fortification slots, twenty-six building slots and starting wood and scrap. After that, the
 * countdown methods advance construction one step per call, CraftingBuildingOutput runs crafting
 * in finished buildings, and GenerateRecruits refreshes the recruit pool. A finished building
 * stays in BuildingsAvailableForConstruction and is also added to BuildingsConstructed.
 * SaveHideout flattens the flags, the compromise chance and the attack countdown into a
 * '|'-separated string, and LoadHideout reads them back by position.
 */
using System.Collections.Generic;
using UnityEngine;

public class RaiderHideout : Location
{
    /// <summary>
    /// Filled with every constructible building by GenerateBuildings; entries are not removed when
    /// they finish, so construction state is read from each building's countdown.
    /// </summary>
    [HideInInspector]
    public List<Building> BuildingsAvailableForConstruction = new List<Building>();

    /// <summary>
    /// Cleared by CountdownBuildingConstruction when any building countdown reaches zero; saved as
    /// the first field of the save string.
    /// </summary>
    [HideInInspector]
    public bool buildingIsBeingBuilt;
    [HideInInspector]
    public bool hasHoldingPen = false;
    /// <summary>
    /// From here to hasWaterWorks, each flag is stored in the save string; see SaveHideout for the
    /// field order, which differs from the declaration order.
    /// </summary>
    [HideInInspector]
    public bool hasWeaponsmithBuilding = false;
    [HideInInspector]
    public bool hasSiegeFactory = false;
    [HideInInspector]
    public bool hasMetalPressBuilding = false;
    [HideInInspector]
    public bool hasBarracksBuilding = false;
    [HideInInspector]
    public bool hasCounterfeitBuilding = false;
    [HideInInspector]
    public bool hasArmorsmithBuilding = false;
    [HideInInspector]
    public bool hasGamblingDenBuilding = false;
    [HideInInspector]
    public bool hasFightPitBuilding = false;
    [HideInInspector]
    public bool hasBrothelBuilding = false;
    [HideInInspector]
    public bool hasTavernBuilding = false;
    [HideInInspector]
    public bool hasHospitalBuilding = false;
    [HideInInspector]
    public bool hasSaltShackBuilding = false;
    [HideInInspector]
    public bool hasWaterWorks = false;
    /// <summary>
    /// Selects player-side behavior: a garrison of five instead of ten, units also registered in
    /// Lists.PlayerUnits, no RaiderOrganization, and sprite index 0 instead of 1.
    /// </summary>
    [HideInInspector]
    public bool isPlayerBase = false;
    /// <summary>
    /// Kept within 0..100 by IncreaseChanceOfDiscovery and DecreaseChanceOfDiscovery.
    /// </summary>
    [HideInInspector]
    public int chanceOfCompromise = 0;
    /// <summary>
    /// Set by RevealBaseLocation; while false, CheckIfGarrisonEvent can report an event.
    /// </summary>
    [HideInInspector]
    public bool hideoutLocationDiscovered = false;
    /// <summary>
    /// Round-tripped through the save string as its last field.
    /// </summary>
    [HideInInspector]
    public int countdownToNextBaseAttack = 0;

    [HideInInspector]
    public List<Tradesman> TradesmenAttached = new List<Tradesman>();
    [HideInInspector]
    public List<Building> BuildingsConstructed = new List<Building>();
    [HideInInspector]
    public List<Building> BuildingsNews = new List<Building>();
    [HideInInspector]
    public List<Fortification> FortificationNews = new List<Fortification>();
    [HideInInspector]
    public List<string> ResourceNews = new List<string>();
    [HideInInspector]
    public List<string> AmmoNews = new List<string>();
    /// <summary>
    /// GenerateRecruits appends a message here each time it replaces the recruit pool.
    /// </summary>
    [HideInInspector]
    public List<string> RecruitNews = new List<string>();
    [HideInInspector]
    public List<string> BuildingNews = new List<string>();

    /// <summary>
    /// isPlayerBase must be set before this call, because GenerateGarrisonOnStart reads it to
    /// choose garrison size and ownership.
    /// </summary>
    public void InitializeLocation()
    {
        locationType = 10;
        inventoryAmmo = 40;
        GenerateGarrisonOnStart();
        GenerateFortifications();
        GenerateBuildings();
        PopulateResources();
        // Integer Random.Range excludes its maximum, so the roll runs from blackMarketChipsMin up
        // to blackMarketChipsMax - 1.
        Raiders.PlayerOperation.blackMarketChipsAvailable = Random.Range(GameData.blackMarketChipsMin, GameData.blackMarketChipsMax);
        DetermineRazeAmounts();
    }

    public void GenerateRaiderBaseName()
    {
        locationName = "Sunhorn Retreat";
    }

    public void GenerateEnemyRaiderBaseName()
    {
        // An already-named base is left alone, so repeated calls keep the first name.
        if (locationName != "")
            return;

        // Integer Random.Range excludes the upper bound, so 0..50 can index each of the 51 names.
        int temp = Random.Range(0, 51);

        string[] RaiderBaseNames = new string[51]
        {
            "The Untamed", "The Plunderers", "The Dog Brothers", "The Abandoned", "The Damned", "The Whores", "The Whisperers",
            "The Hunted Skunks", "The Forsaken", "The Hell Spawn", "The Goddamned", "The Scorpions", "The Abominable",
            "The Lost Ones", "The Tormented", "The White Ashes", "The Babylonians",
            "The Desolate", "The Fallen", "The Whore Mongers", "The Shit", "The Despised", "The Endowed", "The Victims",
            "The Widdowmakers", "The Wolverines", "The Hunted", "The Roamers", "The Hellspawn", "The Tunnel Snakes",
            "The Killers", "The Contemptibles", "The Black Ears", "The Painted Dogs", "The Eels", "The Milk Snakes",
            "The Roosters", "The Humpty Jackson Gang", "The Plug Uglies", "The Assholes", "The Trouser Cobras",
            "The Discarded", "The Yellow Camels", "The Wretched", "The Harvesters", "The Bone Rats", "The Mud Spiders",
            "The Maggots", "The Rage", "The Scourge", "The Shameful"
        };

        this.locationName = RaiderBaseNames[temp];
    }

    public void GenerateRaiderOrganization()
    {
        // The player's base adds no entry to Lists.RaiderOrganizations.
        if (!isPlayerBase)
        {
            RaiderOrganization ThisOrg = new RaiderOrganization();
            Lists.RaiderOrganizations.Add(ThisOrg);
        }
    }

    public void GenerateGarrisonOnStart()
    {
        // The player base starts with 5 raiders; an enemy base starts with 10.
        int temp = 5;

        if (!isPlayerBase)
        {
            temp = 10;
        }

        for (int i = 0; i < temp; i++)
        {
            Raider ThisUnit = new Raider(isPlayerBase, false);
            UnitsAttached.Add(ThisUnit);
            ThisUnit.location = GameText.hideout;
            ThisUnit.isInParty = false;

            // Player units are tracked in two places: this hideout's UnitsAttached and the global
            // Lists.PlayerUnits.
            if (isPlayerBase)
            {
                Lists.PlayerUnits.Add(ThisUnit);
            }
        }
    }

    public void GenerateFortifications()
    {
        // Six slots, indexes 0 to 5, one Fortification each; each index is passed to
        // InitializeFortification.
        for (int i = 0; i < 6; i++)
        {
            Fortification fort = new Fortification();
            fort.InitializeFortification(i, true);
            FortificationsAvailable.Add(fort);
        }        
    }

    public void GenerateBuildings()
    {
        // Twenty-six slots, indexes 0 to 25, one Building each, initialized by its index.
        for (int i = 0; i < 26; i++)
        {
            Building building = new Building();
            building.InitializeBuilding(i);
            BuildingsAvailableForConstruction.Add(building);
        }
    }

    public void PopulateResources()
    {
        inventoryWood = 200;
        inventoryScrap = 80;
    }

    /// <summary>
    /// Adds 1 to the compromise chance, or 2 when law 9 is adopted, and does nothing while law 6 is
    /// adopted. For example, at 99 with law 9 adopted, the sum 101 clamps to 100.
    /// </summary>
    public void IncreaseChanceOfDiscovery()
    {
        if(!Raiders.PlayerOperation.CheckLawAdopted(6))
        {
            if (!Raiders.PlayerOperation.CheckLawAdopted(9))
            {
                chanceOfCompromise++;
            }
            else
            {
                chanceOfCompromise += 2;
            }
            chanceOfCompromise = Mathf.Clamp(chanceOfCompromise, 0, 100);
        }
    }

    public void DecreaseChanceOfDiscovery()
    {
        // For example, a chance of 3 drops to -2 and then clamps to 0.
        chanceOfCompromise -= 5;
        chanceOfCompromise = Mathf.Clamp(chanceOfCompromise, 0, 100);
    }

    public bool CheckIfGarrisonEvent()
    {
        bool discovery = false;

        // A destroyed hideout reports false. An intact one reports true when it has at least three
        // attached units and has not been discovered.
        if(!isDestroyed)
        {
            if ((UnitsAttached.Count >= 3) && (hideoutLocationDiscovered == false))
            {
                discovery = true;
            }
        }
        return discovery;
    }

    /// <summary>
    /// Each call decrements every running fortification countdown by one. When a countdown reaches
    /// zero, the fortification is completed and the two fortification totals are recalculated with
    /// it in place.
    /// </summary>
    public void CountdownFortificationConstruction()
    {
        if (!isDestroyed)
        {
            foreach (Fortification fort in FortificationsAvailable)
            {
                // Countdowns at zero or below are treated as idle and skipped, so a finished
                // fortification is not completed again.
                if (fort.fortificationBuildTimeHoursCountdown > 0)
                {
                    fort.fortificationBuildTimeHoursCountdown--;
                    if (fort.fortificationBuildTimeHoursCountdown <= 0)
                    {
                        // The shared in-progress flag is cleared as soon as any countdown
                        // finishes.
                        fortificationIsBeingBuilt = false;
                        fort.CompleteFortification();
                        GetFortificationUnitsAmount();
                        GetFortificationsUnitDamage();

                    }
                }
            }
        }
    }

    public void CountdownBuildingConstruction()
    {
        if (!isDestroyed)
        {
            foreach (Building build in BuildingsAvailableForConstruction)
            {
                // A non-zero countdown marks a building under construction; a finished one rests
                // at zero and is skipped on later calls.
                if (build.buildTimeHoursCountdown != 0)
                {
                    build.buildTimeHoursCountdown--;

                    // On reaching zero, the building is marked built, CompleteBuilding receives
                    // this hideout, and the building is appended to BuildingsConstructed. For
                    // example, a countdown of 1 finishes on the next call.
                    if (build.buildTimeHoursCountdown <= 0)
                    {
                        buildingIsBeingBuilt = false;
                        build.buildingIsBuilt = true;
                        build.CompleteBuilding(this);
                        BuildingsConstructed.Add(build);
                        // Once twenty or more buildings are constructed, the achievement call
                        // repeats on every later completion.
                        if (BuildingsConstructed.Count >= 20)
                        {
                            SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_8");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns "Name (hours)" for a building with a non-zero countdown, or an empty string if there
    /// is none. If several qualify, the last in list order wins; for example, a countdown of 12
    /// gives "Name (12)".
    /// </summary>
    public string CheckWhichBuildingConstructing()
    {
        string name = "";
        foreach (Building build in BuildingsAvailableForConstruction)
        {
            if (build.buildTimeHoursCountdown != 0)
            {
                name = build.GetName() + " " + "(" + build.buildTimeHoursCountdown.ToString() + ")";
            }
        }

        return name;
    }

    /// <summary>
    /// Runs BuildingDailyCraft on each constructed building that passes CheckBuildingCanCraft; a
    /// destroyed hideout crafts nothing.
    /// </summary>
    public void CraftingBuildingOutput()
    {
        if(!isDestroyed)
        {
            foreach (Building build in BuildingsConstructed)
            {
                if (build.CheckBuildingCanCraft())
                {
                    build.BuildingDailyCraft();
                }
            }
        }
    }

    public void GenerateRecruits()
    {
        if(!isDestroyed)
        {
            // Each call lowers the countdown by one; at zero or below, the recruit pool is
            // replaced rather than extended.
            newRecruitCountdown--;
            if (newRecruitCountdown <= 0)
            {
                UnitsAvailableForRecruitment.Clear();

                int temp = 0;

                // The bonus is read from the player's first base, not from this hideout: it is the
                // buildingOutput of a constructed building of type 3, taking the last such
                // building if there are several.
                foreach (Building build in Lists.PlayerBaseList[0].BuildingsConstructed)
                {
                    if (build.buildingType == 3)
                    {
                        temp = build.buildingOutput;
                    }
                }

                // Creates 1 + bonus recruits; for example, a buildingOutput of 2 yields three new
                // Raiders.
                for (int i = 0; i < 1 + temp; i++)
                {
                    UnitsAvailableForRecruitment.Add(new Raider(true, true));
                }
                // The countdown restarts from GameData.recruitCountdown, and a news line is
                // queued.
                newRecruitCountdown = GameData.recruitCountdown;
                RecruitNews.Add(GameText.newRecruitsInTheWateringHole);
            }
        }
    }

    /// <summary>
    /// Marks the hideout discovered, which stops CheckIfGarrisonEvent from reporting, and raises
    /// the global discovery count. It then closes the proceed box and fills the discovery view of
    /// the base window.
    /// </summary>
    public void RevealBaseLocation()
    {
        GameSounds.instance.PlayOther(11);

        Raiders.MiscGameData.leakedBase = true;
        hideoutLocationDiscovered = true;
        Raiders.MiscGameData.hideoutDiscoveredCount++;


        UIStatus.proceedBoxOpen = false;
        ProceedBox.instance.gameObject.SetActive(false);
        BanditBaseWindow.instance.BaseMainSubScreen.PopulateBaseDiscovery();
    }

    public void DestroyRaiderBase()
    {
        News.AddNews(10, 0, this.locationName, null);
        News.AddOtherJournal(14, this.locationName, 0);

        // raiderBaseDestroyed is recorded only when the player is not governor.
        if (!Raiders.PlayerOperation.isGovernor)
        {
            Raiders.MiscGameData.raiderBaseDestroyed = true;
        }
        // The first enemy raider party, if one exists, turns hostile to the player.
        if (Lists.EnemyRaiderPartyList.Count != 0)
        {
            Lists.EnemyRaiderPartyList[0].isAngryAtPlayer = true;
        }
        isDestroyed = true;
        // isDestroyed is set on the line above so that this base is itself removed, along with any
        // other destroyed enemy base.
        Lists.EnemyRaiderBaseList.RemoveAll(item => item.isDestroyed == true);
        AssignSpriteHideoutDestroyed();
    }

    /// <summary>
    /// Plays a sound, posts the same news and journal entries as DestroyRaiderBase, marks the base
    /// destroyed, and zeroes its stored resources and constructed-building list. This method does
    /// not remove the base from any list.
    /// </summary>
    public void RaiderBaseDefenseLost()
    {
        GameSounds.instance.PlayOther(12);

        News.AddNews(10, 0, this.locationName, null);
        News.AddOtherJournal(14, this.locationName, 0);

        this.isDestroyed = true;
        inventoryAmmo = 0;
        inventoryBarley = 0;
        inventoryBeer = 0;
        inventoryCamels = 0;
        inventoryCattle = 0;
        inventoryCloth = 0;
        inventoryCotton = 0;
        inventoryGarbage = 0;
        inventoryHide = 0;
        inventoryLeather = 0;
        inventoryPlastic = 0;
        inventoryRubber = 0;
        inventorySaltpeter = 0;
        inventoryScrap = 0;
        inventorySteel = 0;
        inventoryWood = 0;
        BuildingsConstructed.Clear();
        hasWeaponsmithBuilding = false;
        hasSiegeFactory = false;
        hasMetalPressBuilding = false;
        hasCounterfeitBuilding = false;
        hasArmorsmithBuilding = false;
        hasGamblingDenBuilding = false;
        hasFightPitBuilding = false;
        hasBrothelBuilding = false;
        hasTavernBuilding = false;
        hasHospitalBuilding = false;
        hasSaltShackBuilding = false;
        hasWaterWorks = false;
        AssignSpriteHideoutDestroyed();
    }
       
    public void GenerateEnemyConsumables()
    {
        // Integer ranges exclude their maximum, so ammo lands in 20..99 and beer in 100..199.
        inventoryAmmo = Random.Range(20, 100);
        inventoryBeer = Random.Range(100, 200);
        inventoryMeat = Random.Range(100, 200);
        inventoryWater = Random.Range(100, 200);
        inventoryLeather = Random.Range(20, 100);
        inventorySteel = Random.Range(100, 200);
        inventoryCloth = Random.Range(100, 200);
        inventoryPlastic = Random.Range(100, 200);
    }

    public void GenerateNewRaiderParty()
    {
        // Spawns an enemy party only when none exists and no save is loading.
        if (Lists.EnemyRaiderPartyList.Count == 0 && !GameData.isLoading)
        {
            GenerateAsset.instance.GenerateEnemyRaiderParty(LocationVector, this);
            // Under governor play, every unit in every enemy party is mounted first.
            if(Raiders.PlayerOperation.isGovernor)
            {
                foreach(Party mem in Lists.EnemyRaiderPartyList)
                {
                    foreach(Unit omem in mem.UnitsAttached)
                    {
                        omem.isMounted = true;
                    }
                    // Called after the party's units are mounted, so it sees their final state.
                    mem.CheckAllPartyMounted();
                }
            }

            if (Raiders.PlayerOperation.isGovernor)
            {
                foreach (Party party in Lists.EnemyRaiderPartyList)
                {
                    foreach (Unit unit in party.UnitsAttached)
                    {
                        // Still under governor play, each enemy unit's level is raised by the
                        // current WastelandVigilance boost amount.
                        unit.BoostUnitLevel(Raiders.WastelandVigilance.GetBoostAmount());
                    }
                }
            }
        }
    }

    public void AssignSpriteHideoutDestroyed()
    {
        // Debris sprite 0 is for the player base and 1 for enemy bases; AssignSpriteHideout uses
        // the same indexing for intact sprites.
        if (isPlayerBase)
        {
            LocationSprite.sprite = TileSpritesHexArray.instance.HideoutDebrisSprites[0];
        }
        else
        {
            LocationSprite.sprite = TileSpritesHexArray.instance.HideoutDebrisSprites[1];
        }
    }

    public void AssignSpriteHideout()
    {
        if (isDestroyed)
        {
            if (isPlayerBase)
            {
                LocationSprite.sprite = TileSpritesHexArray.instance.HideoutDebrisSprites[0];
            }
            else
            {
                LocationSprite.sprite = TileSpritesHexArray.instance.HideoutDebrisSprites[1];
            }
        }
        else
        {
            if (isPlayerBase)
            {
                LocationSprite.sprite = TileSpritesHexArray.instance.HideoutSprites[0];
            }
            else
            {
                LocationSprite.sprite = TileSpritesHexArray.instance.HideoutSprites[1];
            }
        }
    }

    public string SaveHideout()
    {
        // Eighteen fields joined by '|' in a fixed order that LoadHideout reads by position;
        // bool.ToString gives "True" or "False". A new field must be added at the same position in
        // both methods.
        string tempString =
            this.buildingIsBeingBuilt.ToString() + "|" +
            this.hasWeaponsmithBuilding.ToString() + "|" +
            this.hasSiegeFactory.ToString() + "|" +
            this.hasMetalPressBuilding.ToString() + "|" +
            this.hasCounterfeitBuilding.ToString() + "|" +
            this.hasArmorsmithBuilding.ToString() + "|" +
            this.hasGamblingDenBuilding.ToString() + "|" +
            this.hasFightPitBuilding.ToString() + "|" +
            this.hasBrothelBuilding.ToString() + "|" +
            this.hasTavernBuilding.ToString() + "|" +
            this.hasHospitalBuilding.ToString() + "|" +
            this.hasSaltShackBuilding.ToString() + "|" +
            this.hasWaterWorks.ToString() + "|" +
            this.hasBarracksBuilding.ToString() + "|" +
            this.isPlayerBase.ToString() + "|" +
            this.chanceOfCompromise.ToString() + "|" +
            this.hideoutLocationDiscovered.ToString() + "|" +
            this.countdownToNextBaseAttack.ToString();

        return tempString;
    }

    public void LoadHideout(string _string)
    {
        // A boolean loads as true only when its field is exactly "True". int.Parse throws on
        // non-numeric text, and a string with fewer than eighteen fields throws an index error.
        string[] array = _string.Split('|');
        this.buildingIsBeingBuilt = array[0] == "True";
        this.hasWeaponsmithBuilding = array[1] == "True";
        this.hasSiegeFactory = array[2] == "True";
        this.hasMetalPressBuilding = array[3] == "True";
        this.hasCounterfeitBuilding = array[4] == "True";
        this.hasArmorsmithBuilding = array[5] == "True";
        this.hasGamblingDenBuilding = array[6] == "True";
        this.hasFightPitBuilding = array[7] == "True";
        this.hasBrothelBuilding = array[8] == "True";
        this.hasTavernBuilding = array[9] == "True";
        this.hasHospitalBuilding = array[10] == "True";
        this.hasSaltShackBuilding = array[11] == "True";
        this.hasWaterWorks = array[12] == "True";
        this.hasBarracksBuilding = array[13] == "True";
        this.isPlayerBase = array[14] == "True";
        this.chanceOfCompromise = int.Parse(array[15]);
        this.hideoutLocationDiscovered = array[16] == "True";
        this.countdownToNextBaseAttack = int.Parse(array[17]);
    }
}
