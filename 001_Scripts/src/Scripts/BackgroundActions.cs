/*
 * Runs the world simulation's scheduled updates, as a static class with no instances, through two
 * entry points: HourEndActions and DayEndActions. Each is a fixed sequence of small private steps.
 * Most steps walk the shared collections in Lists, such as settlements, tribes, parties, player
 * units and the player's bases, and change state held on those objects or in static holders like
 * PlayerOperation, MiscGameData, GameData and WastelandVigilance. Later steps depend on what
 * earlier ones did, so the order of calls inside each entry point matters. The two public bool
 * fields are set to true here as flags and are never cleared inside this class.
 */
using static Raiders;
using System;
using UnityEngine;

[System.Serializable]
public static class BackgroundActions
{
    /// <summary>
    /// Set to true by RollForDuel when a duel roll succeeds and the player's leader is added to
    /// PlayerDuelist; nothing in this class resets it.
    /// </summary>
    public static bool leadershipDuel;
    /// <summary>
    /// Set to true by SettlementUprising when a captured location's uprising roll succeeds,
    /// alongside EventsWindow.instance.SelectedLocation; nothing in this class resets it.
    /// </summary>
    public static bool settlementUprising;

    /// <summary>
    /// Hourly pass. Sickness and injury durations are counted down before RollSickness runs, so a
    /// new sickness rolled this hour is not shortened in the same hour. RaiderRunAway refreshes the
    /// unit list before the later loops over Lists.PlayerUnits. AutoSave comes last, so an
    /// automatic save holds the state after every other hourly step.
    /// </summary>
    public static void HourEndActions()
    {
        CheckIfNewFoodOrWater();
        CountdownDeris();
        CountdownDetonatedTraps();
        CountdownPartyPause();
        AdjustTemperature();
        FreeBuildFortifications();
        CountdownBuildTime();
        SortEnemyParties();
        RollForDuel();
        RaiderRunAway();
        
        CountdownAggression();
        CountdownAtrocity();
        CountdownCombatDelay();

        GenerateNewRecruitsLocations();
        GenerateNewRecruitsBase();

        SettlementCraftingOutput();

        ReduceDayRetreatedForEnemyUnits();

        CountdownSicknessDuration();
        CountdownInjuryDuration();
        RollSickness();

        ReplenishSettlementCaravans();

        GenerateTileDust();

        PrisonerEscape();

        TriggerRandomEvent();
        AutoSave();
    }

    /// <summary>
    /// Daily pass. It first clears MiscGameData's one-day flags so that the day's steps can set
    /// them again, then adds a break to the news journal. The UpdateAll* steps drop destroyed
    /// entries from their lists, so every later step in this pass sees the pruned lists. Each
    /// consumption step runs before its matching check: drink water, then check dehydration; eat,
    /// then check starvation. The morale steps that read isThirsty, isHungry and isDrunk come after
    /// that, so they act on the flags set in the same pass.
    /// </summary>
    public static void DayEndActions()
    {
        Raiders.MiscGameData.raiderRanAway = false;
        Raiders.MiscGameData.raiderDiedArena = false;
        Raiders.MiscGameData.manpowerEscaped = false;
        Raiders.MiscGameData.prisonerEscaped = false;
        Raiders.MiscGameData.newLeader = false;
        Raiders.MiscGameData.dailyEventTriggered = false;
        News.AddBreak();
        AddRazedLootDaily();
        RestockGarrisons();
        UpdateRazed();        
        UpdateAllIndustry();
        UpdateAllSettlements();
        UpdateAllTribes();
        UpdateAllSlavers();
        UpdateAllArmsDealers();
        GenerateHostiles();
        GenerateHostilesFromCitadel();        
        TradesmenDeliverBonuses();
        RemoveHungerDehydrationFromGarrison();
        PartyDrinkWater();
        CheckIfPartyDehydrated();
        PartyEatFood();
        CheckIfPartyStarving();
        PartyDrinkBeer();
        ReduceMoraleNoFood();
        ReduceMoraleNoWater();
        IncreaseMoraleDrunk();
        GainMoraleAccessories();
        GainMoraleBrothel();
        GainMoraleMounted();
        GainMoraleGarrison();
        CraftingBuildingOutput();
        AdjustMoralePaid();
        ReportMoraleGainFromProfitSharing();
        DeductGraft();
        AdjustHostageRansoms();
        CheckBlackmarketCaravan();
        GatherResourcesAccessory();
        ProfitThroughExtortion();        
        CamelsDying();
        ManpowerDying();
        FightingPitXPBonus();
        RollForDisease();
        SettlementUprising();
        ReportProfitShare();
        ReportDailyEarningsToOrganization();        
        CountdownArenas();
        ExpeditionCountdown();
        DeployExpeditionaryParties();
        ReduceHideoutCompromiseChance();
        RaiderKilledSparring();
        RefreshSLocationTradesmen();
        ManpowerEscape();
        BaseDiscovery();
        IncreaseDaysAsLeader();
        UnitTracker.instance.PopulateUnitsExternally();
    }    

    /// <summary>
    /// Saves only when GameTime.instance.counter equals 24 and the auto-save option is on. Because
    /// this is called every hour, that means at most one quick save to the "auto" slot per time the
    /// counter reaches 24.
    /// </summary>
    public static void AutoSave()
    {
        if (GameTime.instance.counter == 24 && MiscGameData.enableAutoSave)
        {
            StartScreen.instance.saveLoad.QuickSave("auto");
        }
    }

    /// <summary>
    /// Lets each uncaptured settlement, industry and citadel add fortifications on its own every
    /// hour. Captured locations are skipped.
    /// </summary>
    static void FreeBuildFortifications()
    {
        foreach(Settlement settlement in Lists.SettlementList)
        {
            if(settlement.isCaptured == false)
            {
                settlement.AutoBuildFortifications();
            }
        }

        foreach(Industry industry in Lists.IndustryList)
        {
            if (industry.isCaptured == false)
            {
                industry.AutoBuildFortifications();
            }
        }

        foreach (Citadel spawnLocation in Lists.CitadelList)
        {
            if (spawnLocation.isCaptured == false)
            {
                spawnLocation.AutoBuildFortifications();
            }
        }
    }

    /// <summary>
    /// Advances build timers each hour. Player hideouts count down fortification work first, then
    /// settlements, industries and citadels count down theirs. A separate final loop advances the
    /// hideouts' building construction.
    /// </summary>
    static void CountdownBuildTime()
    {
        foreach(RaiderHideout raiderHideout in Lists.PlayerBaseList)
        {
            raiderHideout.CountdownFortificationConstruction();
        }

        foreach (Settlement location in Lists.SettlementList)
        {
            location.CountdownFortificationBuilding();
        }

        foreach (Industry location in Lists.IndustryList)
        {
            location.CountdownFortificationBuilding();
        }

        foreach (Citadel location in Lists.CitadelList)
        {
            location.CountdownFortificationBuilding();
        }

        foreach (RaiderHideout raiderHideout in Lists.PlayerBaseList)
        {
            raiderHideout.CountdownBuildingConstruction();
        }
    }

    /// <summary>
    /// Sets the arena flag back to true once a day, so the arena is open again however it was used
    /// the day before.
    /// </summary>
    static void CountdownArenas()
    {
        PlayerOperation.arenaFightAvailable = true;
    }

    static void SortEnemyParties()
    {
        Lists.SortEnemyUnitsList();
    }

    /// <summary>
    /// Both duelist lists are emptied every hour before anything else, so a roll from an earlier
    /// hour never carries over. Nothing happens with one unit or fewer. Otherwise Random.Range(0,
    /// 50) with an exclusive upper bound gives a 1 in 50 chance per hour. On success every
    /// non-leader with morale at or below 400 becomes a challenger in EnemyDuelist. If there is at
    /// least one challenger, the first leader found goes into PlayerDuelist and leadershipDuel is
    /// set.
    /// </summary>
    static void RollForDuel()
    {
        Lists.PlayerDuelist.Clear();
        Lists.EnemyDuelist.Clear();

        bool duelRoll = false;

        if (Lists.PlayerUnits.Count <= 1)
            return;

        if (UnityEngine.Random.Range(0, 50) == 0)
        {
            duelRoll = true;
        }

        if (duelRoll == false)
            return;

        foreach (Unit unit in Lists.PlayerUnits)
        {
            if (unit.isPlayerLeader == false && unit.morale <= 400)
            {
                Lists.EnemyDuelist.Add(unit);
            }
        }

        // No low-morale challenger means no duel, even on a successful roll.
        if (Lists.EnemyDuelist.Count == 0)
            return;

        foreach (Unit unit in Lists.PlayerUnits)
        {
            if (unit.isPlayerLeader == true)
            {
                if (Lists.EnemyDuelist[0] != unit)
                {
                    leadershipDuel = true;
                    Lists.PlayerDuelist.Add(unit);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Only units of rank 0 with morale at or below 300 roll to run away. Walking the list from the
    /// end keeps the remaining indices valid should RollRunAway remove the current unit.
    /// Lists.RefreshUnitsList then brings the unit list up to date for the steps that follow.
    /// </summary>
    static void RaiderRunAway()
    {
        for (int i = Lists.PlayerUnits.Count - 1; i >= 0; i--)
        {
            if (Lists.PlayerUnits[i].morale <= 300 && Lists.PlayerUnits[i].unitRank == 0)
            {
                Lists.PlayerUnits[i].RollRunAway();
            }
        }

        Lists.RefreshUnitsList();
    }

    static void AdjustTemperature()
    {
        Temperature.AdjustTemperature();
    }

    /// <summary>
    /// Lowers each settlement's, industry's, tribe's, slaver camp's and citadel's
    /// aggressionCountdown by one per hour. The counter stops at zero and never goes negative.
    /// </summary>
    static void CountdownAggression()
    {
        foreach (Settlement settlement in Lists.SettlementList)
        {
            if (settlement.aggressionCountdown > 0)
            {
                settlement.aggressionCountdown--;
            }
        }

        foreach (Industry industry in Lists.IndustryList)
        {
            if (industry.aggressionCountdown > 0)
            {
                industry.aggressionCountdown--;
            }
        }

        foreach (Tribe tribe in Lists.TribeList)
        {
            if (tribe.aggressionCountdown > 0)
            {
                tribe.aggressionCountdown--;
            }
        }

        foreach (Slavers slavers in Lists.SlaversList)
        {
            if (slavers.aggressionCountdown > 0)
            {
                slavers.aggressionCountdown--;
            }
        }

        foreach (Citadel citadel in Lists.CitadelList)
        {
            if (citadel.aggressionCountdown > 0)
            {
                citadel.aggressionCountdown--;
            }
        }
    }

    /// <summary>
    /// Counts down atrocityCountdown for every main location. The cleanup runs only on the hour the
    /// counter goes from 1 to 0: the debris sprite is replaced and the Tile's destruction sprite is
    /// hidden. Counters already at zero are skipped, so the cleanup cannot repeat.
    /// </summary>
    static void CountdownAtrocity()
    {
        foreach (Location location in Lists.MainLocationList)
        {
            if (location.atrocityCountdown > 0)
            {
                location.atrocityCountdown--;

                if (location.atrocityCountdown <= 0)
                {
                    location.ReplaceDebrisSprite();

                    location.GetComponent<Tile>().DestructionSprite.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Walks the debris list backwards so that a debris object clearing itself from the list during
    /// CountdownToClear does not shift the entries still to be visited.
    /// </summary>
    static void CountdownDeris()
    {
        for (int i = Lists.DebrisList.Count - 1; i >= 0; i--)
        {
            Lists.DebrisList[i].CountdownToClear();
        }
    }

    /// <summary>
    /// Only traps that have detonated count down toward clearing. Backward iteration keeps the
    /// indices valid if a trap removes itself.
    /// </summary>
    static void CountdownDetonatedTraps()
    {
        for (int i = Lists.TrapList.Count - 1; i >= 0; i--)
        {
            if (Lists.TrapList[i].trapDetonated == true)
            {
                Lists.TrapList[i].CountdownToClear();
            }
        }
    }

    /// <summary>
    /// Advances the pause timer on the Pathing component of every moving NPC party: enemy raiders,
    /// caravans, refugees, regulators and mercenaries. Each list is walked backwards in case a
    /// party leaves its list during the call.
    /// </summary>
    static void CountdownPartyPause()
    {
        for (int i = Lists.EnemyRaiderPartyList.Count - 1; i >= 0; i--)
        {
            Lists.EnemyRaiderPartyList[i].GetComponent<Pathing>().PauseCountdown();
        }

        for (int i = Lists.CaravanList.Count - 1; i >= 0; i--)
        {
            Lists.CaravanList[i].GetComponent<Pathing>().PauseCountdown();
        }

        for (int i = Lists.RefugeeList.Count - 1; i >= 0; i--)
        {
            Lists.RefugeeList[i].GetComponent<Pathing>().PauseCountdown();
        }

        for (int i = Lists.RegulatorPartyList.Count - 1; i >= 0; i--)
        {
            Lists.RegulatorPartyList[i].GetComponent<Pathing>().PauseCountdown();
        }

        for (int i = Lists.MercenaryPartyList.Count - 1; i >= 0; i--)
        {
            Lists.MercenaryPartyList[i].GetComponent<Pathing>().PauseCountdown();
        }
    }

    /// <summary>
    /// Only the first player party, when there is one, has its combat delay counted down.
    /// </summary>
    static void CountdownCombatDelay()
    {
        if (Lists.PlayerPartyList.Count == 0)
        {
            return;
        }

        Lists.PlayerPartyList[0].CountdownCombatDelay();
    }

    static void RollSickness()
    {
        foreach (Unit unit in Lists.PlayerUnits)
        {
            unit.RollForSickness();
        }
    }

    /// <summary>
    /// Regulator parties count their retreat in hours. Destroyed parties and parties already at
    /// zero are skipped, so isRetreating is cleared only on the hour the counter reaches zero. For
    /// example, a value of 2 becomes 1 this hour, then 0 the next hour, and that is when
    /// isRetreating becomes false.
    /// </summary>
    static void ReduceDayRetreatedForEnemyUnits()
    {
        foreach(NPCParty npcParty in Lists.RegulatorPartyList)
        {
            if (npcParty.isDestroyed == true)
                continue;

            if (npcParty.hoursToRemainRetreated == 0)
                continue;

            npcParty.hoursToRemainRetreated--;

            if (npcParty.hoursToRemainRetreated == 0)
            {
                npcParty.isRetreating = false;
            }
        }
    }

    /// <summary>
    /// Settlements and tribes receive the recruit count reduced by PlayerOperation.law6Penalty,
    /// while citadels always get the full GameData.raidersAvailableToRecruit. For example, with 5
    /// available and a penalty of 2, each settlement and tribe generates for 3 and each citadel for
    /// 5.
    /// </summary>
    static void GenerateNewRecruitsLocations()
    {
        foreach (Settlement spawnLocation in Lists.SettlementList)
        {
            spawnLocation.GenerateRecruits(GameData.raidersAvailableToRecruit - PlayerOperation.law6Penalty);
        }

        foreach (Tribe spawnLocation in Lists.TribeList)
        {
            spawnLocation.GenerateRecruits(GameData.raidersAvailableToRecruit - PlayerOperation.law6Penalty);
        }

        foreach (Citadel spawnLocation in Lists.CitadelList)
        {            
            spawnLocation.GenerateRecruits(GameData.raidersAvailableToRecruit);
        }
    }

    /// <summary>
    /// Only player hideouts that have a tavern building generate recruits.
    /// </summary>
    static void GenerateNewRecruitsBase()
    {
        foreach (RaiderHideout raiderHideout in Lists.PlayerBaseList)
        {
            if (raiderHideout.hasTavernBuilding == true)
            {
                raiderHideout.GenerateRecruits();
            }
        }
    }

    /// <summary>
    /// When the player is not governor, only settlements that are neither destroyed nor captured
    /// replenish caravans. As governor, captured settlements replenish too; only destroyed ones are
    /// skipped.
    /// </summary>
    static void ReplenishSettlementCaravans()
    {
        foreach(Settlement location in Lists.SettlementList)
        {
            if (PlayerOperation.isGovernor == false)
            {
                if (location.isDestroyed == false && location.isCaptured == false)
                {
                    location.ReplenishCaravans();
                }
            }
            else
            {
                if (location.isDestroyed == false)
                {
                    location.ReplenishCaravans();
                }
            }
        }
    }

    /// <summary>
    /// Runs only while a player party exists and the first one is not destroyed.
    /// </summary>
    static void CheckIfNewFoodOrWater()
    {
        if (Lists.PlayerPartyList.Count == 0)
            return;

        if (Lists.PlayerPartyList[0].isDestroyed == true)
            return;

        Lists.PlayerPartyList[0].CheckNewFoodOrWater();
    }

    /// <summary>
    /// At most one random event per day: once MiscGameData.dailyEventTriggered is set, the roll is
    /// skipped until DayEndActions clears the flag. Otherwise each hour has a 1 in 100 chance,
    /// since Random.Range(0, 100) returns 0 to 99.
    /// </summary>
    static void TriggerRandomEvent()
    {
        if (MiscGameData.dailyEventTriggered == true)
            return;

        int rand = 100;

        if (UnityEngine.Random.Range(0, rand) == 0)
        {
            EventMonitor.instance.RandomEvents();
        }
    }

    static void PrisonerEscape()
    {
        // The 1 in 300 roll is made before the citadel list is checked. Only the first citadel is
        // considered, and it must be uncaptured, not destroyed and holding at least one prisoner.
        int rand = UnityEngine.Random.Range(0, 300);

        if (Lists.CitadelList.Count == 0)
            return;

        if (rand == 0 && Lists.CitadelList[0].isCaptured == false && Lists.CitadelList[0].isDestroyed == false && Lists.CitadelList[0].PrisonersAttached.Count != 0)
        {
            Lists.CitadelList[0].PrisonerEscape();
        }
    }

    /// <summary>
    /// Skipped when the end-game event is off or the player is governor. The counter goes down by
    /// one per day and stops at zero. From the day it reaches zero, expeditionStarted is set to
    /// true again every day.
    /// </summary>
    static void ExpeditionCountdown()
    {
        if (MiscGameData.noEndGameEvent == true || PlayerOperation.isGovernor == true)
            return;

        if (WastelandVigilance.countdownUntilArrival != 0)
        {
            WastelandVigilance.countdownUntilArrival--;
        }

        if (WastelandVigilance.countdownUntilArrival == 0)
        {
            WastelandVigilance.expeditionStarted = true;
        }
    }

    /// <summary>
    /// Runs after ExpeditionCountdown in the daily pass, so parties can deploy on the same day the
    /// countdown reaches zero. Unlike the countdown, it does not check governor mode.
    /// </summary>
    static void DeployExpeditionaryParties()
    {
        if (MiscGameData.noEndGameEvent == true)
            return;

        if (WastelandVigilance.expeditionStarted == true)
        {
            WastelandVigilance.DeployExpeditionaryParties();
        }
    }

    /// <summary>
    /// For each captured main location, the uprising chance is raised first and then compared
    /// against a roll of 0 to 100. Law 4 blocks every uprising. On success, manpower / 2 units
    /// (integer division, so 7 manpower gives 3) are generated into the location's
    /// UprisingVillagers, and the location is handed to the events window. The early return allows
    /// at most one uprising per day, and locations later in the list do not get their chance raised
    /// on that day.
    /// </summary>
    static void SettlementUprising()
    {
        foreach (Location location in Lists.MainLocationList)
        {
            if (location.isCaptured == true)
            {
                location.IncreaseChanceOfUprising();
                int rand = UnityEngine.Random.Range(0, 101);

                if (rand < location.chanceOfUprising && PlayerOperation.CheckLawAdopted(4) == false)
                {
                    settlementUprising = true;

                    int unitsGenerated = location.manpower / 2;
                    for (int i = 0; i < unitsGenerated; i++)
                    {
                        GenerateAsset.instance.GenerateMilitaryUnit(6, location.UprisingVillagers, false);
                    }
                    
                    EventsWindow.instance.SelectedLocation = location;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Each player hideout produces its crafting buildings' output once per day.
    /// </summary>
    static void CraftingBuildingOutput()
    {
        foreach(RaiderHideout raiderHideout in Lists.PlayerBaseList)
        {
            raiderHideout.CraftingBuildingOutput();
        }
    }

    /// <summary>
    /// Looks through the first player base's buildings for buildingType 22. Each such building with
    /// non-zero output grants that output as experience to every player unit, wherever the unit is.
    /// </summary>
    static void FightingPitXPBonus()
    {
        foreach (Building building in Lists.PlayerBaseList[0].BuildingsConstructed)
        {
            if (building.buildingType == 22)
            {
                if (building.buildingOutput != 0)
                {
                    foreach (Unit unit in Lists.PlayerUnits)
                    {
                        unit.AddExperiencePoints(building.buildingOutput);
                    }
                }
            }
        }
    }

    /// <summary>
    /// SettlementList holds settlements, so the cast to Settlement is needed only because the loop
    /// variable is typed as Location.
    /// </summary>
    static void SettlementCraftingOutput()
    {
        foreach (Location location in Lists.SettlementList)
        {
            ((Settlement)location).SettlementCrafting();
        }
    }

    static void DeductGraft()
    {
        PlayerOperation.CalculateDailyGraft();
    }

    /// <summary>
    /// Destroyed main locations of type 0 or 1 advance their rebuild countdown. Destroyed enemy
    /// raider hideouts rebuild only while the player is governor.
    /// </summary>
    static void UpdateRazed()
    {
        foreach (Location location in Lists.MainLocationList)
        {
            if (location.isDestroyed == true)
            {
                if (location.locationType == 0 || location.locationType == 1)
                {
                    location.RebuildCountdown();
                }
            }
        }

        foreach(RaiderHideout raiderHideout in Lists.EnemyRaiderBaseList)
        {
            if (PlayerOperation.isGovernor == true)
            {
                if (raiderHideout.isDestroyed == true)
                {
                    raiderHideout.RebuildCountdown();
                }
            }
        }
    }

    /// <summary>
    /// Every industry updates daily production and then consumables and manpower, and after that
    /// adds captured resources. The order matters if the captured share depends on the freshly
    /// updated production.
    /// </summary>
    static void UpdateAllIndustry()
    {
        foreach (Industry industry in Lists.IndustryList)
        {
            industry.UpdateIndustryProducePerDay();
            industry.UpdateIndustryConsumablesAndManpower();
            industry.AddCapturedResources();
        }
    }

    /// <summary>
    /// Destroyed settlements are removed only after the loop, because removing items from a List
    /// while a foreach walks it throws InvalidOperationException. The same pattern is used for
    /// tribes, slavers and arms dealers below.
    /// </summary>
    static void UpdateAllSettlements()
    {
        foreach (Settlement settlement in Lists.SettlementList)
        {
            settlement.UpdateSettlement();
            settlement.AddCapturedResources();
            settlement.AddEquipmentForSale();
        }

        Lists.SettlementList.RemoveAll(item => item.isDestroyed == true);
    }

    static void UpdateAllTribes()
    {
        foreach (Tribe location in Lists.TribeList)
        {
            location.UpdateTribe();
        }

        Lists.TribeList.RemoveAll(item => item.isDestroyed == true);
    }

    static void UpdateAllSlavers()
    {
        foreach (Slavers location in Lists.SlaversList)
        {
            location.UpdateSlavers();
        }

        Lists.SlaversList.RemoveAll(item => item.isDestroyed == true);
    }

    static void UpdateAllArmsDealers()
    {
        foreach (ArmsDealer location in Lists.ArmsDealerList)
        {
            location.UpdateArmsDealer();
        }

        Lists.ArmsDealerList.RemoveAll(item => item.isDestroyed == true);
    }

    /// <summary>
    /// Nothing spawns while a save is loading. A regulator party can spawn only while the regulator
    /// count is below WastelandVigilance.GetMaximumRegulators() and at least one settlement exists.
    /// The spawn chance is 1 in GameData.chanceOfRegulatorPartySpawning. One settlement is then
    /// picked at random; if it is captured, nothing spawns and there is no second pick. Every
    /// non-destroyed enemy raider base then generates a party, whatever the regulator count.
    /// </summary>
    static void GenerateHostiles()
    {
        if (GameData.isLoading == true)
            return;

        Debug.Log(Lists.RegulatorPartyList.Count + "/" + WastelandVigilance.GetMaximumRegulators());
        if (Lists.RegulatorPartyList.Count < WastelandVigilance.GetMaximumRegulators())
        {
            if (Lists.SettlementList.Count <= 0)
                return;

            if (UnityEngine.Random.Range(0, GameData.chanceOfRegulatorPartySpawning) == 0)
            {
                int rand = UnityEngine.Random.Range(0, Lists.SettlementList.Count);
                if (Lists.SettlementList[rand].isCaptured == false)
                {
                    GenerateAsset.instance.GenerateRegulatorParty(Lists.SettlementList[rand]);
                    News.AddSpyNews(11, 0, Lists.SettlementList[rand].locationName);
                }
            }
        }

        foreach (RaiderHideout raiderHideout in Lists.EnemyRaiderBaseList)
        {
            if (raiderHideout.isDestroyed == false)
            {
                raiderHideout.GenerateNewRaiderParty();
            }
        }
    }

    /// <summary>
    /// The regulator cap is checked once before the loop, so every uncaptured citadel generates a
    /// regulator party and a spy-news entry in the same pass, even if the first spawn reaches the
    /// cap.
    /// </summary>
    static void GenerateHostilesFromCitadel()
    {
        if (Lists.RegulatorPartyList.Count < WastelandVigilance.GetMaximumRegulators())
        {
            if (GameData.isLoading == false)
            {
                foreach (Citadel location in Lists.CitadelList)
                {
                    if (location.isCaptured == false)
                    {
                        location.GenerateRegulatorParty();
                        News.AddSpyNews(11, 0, location.locationName);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unpaid units get AdjustMorale(0, 0) unless law 8 is adopted. A second loop then clears
    /// beenPaid on every unit, so each day starts unpaid. This step runs after the consumption and
    /// morale steps in the daily pass.
    /// </summary>
    static void AdjustMoralePaid()
    {
        foreach (Unit unit in Lists.PlayerUnits)
        {
            if (unit.beenPaid == false && PlayerOperation.CheckLawAdopted(8) == false)
            {
                unit.AdjustMorale(0, 0);
            }
        }

        foreach (Unit unit in Lists.PlayerUnits)
        {
            unit.beenPaid = false;
        }

    }

    /// <summary>
    /// Units outside a party have their hunger and thirst flags cleared before the daily
    /// consumption steps. Only party members carry these flags into the morale penalties.
    /// </summary>
    static void RemoveHungerDehydrationFromGarrison()
    {
        foreach (Unit unit in Lists.PlayerUnits)
        {
            if (unit.isInParty == false)
            {
                unit.isHungry = false;
                unit.isThirsty = false;
            }
        }
    }

    static void PartyDrinkWater()
    {
        foreach (Party playerParty in Lists.PlayerPartyList)
        {
            playerParty.ReduceWater();
        }
    }

    static void CheckIfPartyDehydrated()
    {
        foreach (Party playerParty in Lists.PlayerPartyList)
        {
            playerParty.CheckIfDehydrated();
        }
    }

    /// <summary>
    /// Reads only the first player party's members, so thirst set on anyone else does not reach
    /// this step.
    /// </summary>
    static void ReduceMoraleNoWater()
    {
        if (Lists.PlayerPartyList.Count <= 0)
        {
            return;
        }

        foreach (Unit unit in Lists.PlayerPartyList[0].UnitsAttached)
        {
            if (unit.isThirsty == true)
            {
                unit.AdjustMorale(6, 0);
            }
        }
    }

    static void PartyEatFood()
    {
        foreach (Party playerParty in Lists.PlayerPartyList)
        {
            playerParty.ReduceMeat();
        }
    }

    /// <summary>
    /// Like the thirst step, only units attached to the first player party are checked for hunger.
    /// </summary>
    static void ReduceMoraleNoFood()
    {
        if (Lists.PlayerPartyList.Count <= 0)
        {
            return;
        }

        foreach (Unit unit in Lists.PlayerPartyList[0].UnitsAttached)
        {
            if (unit.isHungry == true)
            {
                unit.AdjustMorale(1, 0);
            }
        }
    }

    static void CheckIfPartyStarving()
    {
        foreach (Party playerParty in Lists.PlayerPartyList)
        {
            playerParty.CheckIfStarving();
        }
    }

    static void PartyDrinkBeer()
    {
        foreach (Party playerParty in Lists.PlayerPartyList)
        {
            playerParty.ReduceBeer();
        }
    }

    /// <summary>
    /// Runs after PartyDrinkBeer, so isDrunk reflects that day's beer consumption.
    /// </summary>
    static void IncreaseMoraleDrunk()
    {
        if (Lists.PlayerPartyList.Count <= 0)
        {
            return;
        }

        foreach (Unit unit in Lists.PlayerPartyList[0].UnitsAttached)
        {
            if (unit.isDrunk == true)
            {
                unit.AdjustMorale(20, 0);
            }
        }
    }

    /// <summary>
    /// The camping lantern and the toothbrush are checked separately, so a unit with both receives
    /// both morale bonuses.
    /// </summary>
    static void GainMoraleAccessories()
    {
        foreach (Unit unit in Lists.PlayerUnits)
        {
            if (unit.hasCampingLantern == true)
            {
                unit.AdjustMorale(60, GameData.campingLanternBonus);
            }

            if (unit.hasToothbrush == true)
            {
                unit.AdjustMorale(61, GameData.toothBrushBonus);
            }
        }
    }

    /// <summary>
    /// Looks for buildingType 16 on the first player base. When it has non-zero output,
    /// MiscGameData.brothelActive is set and every player unit gains morale scaled by that output.
    /// The flag is never cleared here.
    /// </summary>
    static void GainMoraleBrothel()
    {
        foreach (Building building in Lists.PlayerBaseList[0].BuildingsConstructed)
        {
            if (building.buildingType == 16)
            {
                if (building.buildingOutput != 0)
                {
                    MiscGameData.brothelActive = true;
                    foreach (Unit unit in Lists.PlayerUnits)
                    {
                        unit.AdjustMorale(51, building.buildingOutput);
                    }
                }
            }
        }
    }

    static void GainMoraleMounted()
    {
        foreach (Unit unit in Lists.PlayerUnits)
        {
            if (unit.isMounted == true)
            {
                unit.AdjustMorale(22, 0);
            }
        }
    }

    /// <summary>
    /// Every unit that is not in a party, meaning it is in garrison, gets the AdjustMorale(26, 0)
    /// change.
    /// </summary>
    static void GainMoraleGarrison()
    {
        foreach (Unit unit in Lists.PlayerUnits)
        {
            if (unit.isInParty == false)
            {
                unit.AdjustMorale(26, 0);
            }
        }
    }

    /// <summary>
    /// Fixed locations below their unit cap gain at most one unit per day, so a garrison several
    /// units short refills over several days. Settlements and industries use
    /// WastelandVigilance.unitQuality; citadels, tribes and slavers pass fixed values. Tribes and
    /// slavers are not filtered by capture state. Caravans and regulator parties instead receive
    /// their whole shortfall at once.
    /// </summary>
    static void RestockGarrisons()
    {
        foreach (Settlement location in Lists.SettlementList)
        {
            if (location.isCaptured == false)
            {
                if (location.UnitsAttached.Count < WastelandVigilance.unitMaximumSettlement)
                {
                    location.GenerateUnit(WastelandVigilance.unitQuality);
                }
            }
        }

        foreach (Industry industry in Lists.IndustryList)
        {
            if (industry.isCaptured == false)
            {
                if (industry.UnitsAttached.Count < WastelandVigilance.unitMaximumIndustry)
                {
                    industry.GenerateUnit(WastelandVigilance.unitQuality);
                }
            }
        }

        foreach (Citadel location in Lists.CitadelList)
        {
            if (location.isCaptured == false)
            {
                if (location.UnitsAttached.Count < WastelandVigilance.unitMaximumCitadel)
                {
                    location.GenerateUnit(3);
                }
            }
        }

        foreach (Tribe tribe in Lists.TribeList)
        {
            if (tribe.UnitsAttached.Count < WastelandVigilance.unitMaximumTribe)
            {
                tribe.GenerateUnit(5);
            }
        }

        foreach (Slavers slavers in Lists.SlaversList)
        {
            if (slavers.UnitsAttached.Count < WastelandVigilance.unitMaximumSlavers)
            {
                slavers.GenerateUnit(7);
            }
        }

        foreach (NPCParty caravan in Lists.CaravanList)
        {
            // The shortfall is the cap minus current members. For example, a cap of 8 with 5
            // members asks for 3 new units.
            int maximumCaravanMembers = WastelandVigilance.unitMaximumCaravan - caravan.UnitsAttached.Count;
            caravan.GenerateUnits(maximumCaravanMembers, WastelandVigilance.unitQuality);
        }

        foreach (RegulatorParty regulatorGroup in Lists.RegulatorPartyList)
        {
            int maximumRegulatorMembers = WastelandVigilance.unitMaximumRegulator - regulatorGroup.UnitsAttached.Count;
            regulatorGroup.GenerateUnits(maximumRegulatorMembers, 3);
        }
    }

    static void TradesmenDeliverBonuses()
    {
        PlayerOperation.TradesmenBonusesEachDay();
    }

    static void RollForDisease()
    {
        foreach (Unit unit in Lists.PlayerUnits)
        {
            unit.RollForDisease();
        }
    }

    static void CountdownSicknessDuration()
    {
        foreach (Unit unit in Lists.PlayerUnits)
        {
            unit.CountdownSicknessDuration();
        }
    }

    static void CountdownInjuryDuration()
    {
        foreach (Unit unit in Lists.PlayerUnits)
        {
            unit.CountdownInjuryDuration();
        }
    }

    /// <summary>
    /// Each hostage's ransom drifts by Random.Range(-500, 500), which is -500 to 499 because the
    /// int upper bound is exclusive, and is then clamped to 200 to 20000. For example, 400 with a
    /// drift of -450 gives -50, which is clamped up to 200. Each new amount is written to the
    /// journal.
    /// </summary>
    static void AdjustHostageRansoms()
    {
        foreach (Hostage hostage in PlayerOperation.HostagesCollected)
        {
            hostage.hostageRansomAmount += UnityEngine.Random.Range(-500, 500);
            hostage.hostageRansomAmount = Mathf.Clamp(hostage.hostageRansomAmount, 200, 20000);
            News.AddOtherJournal(15, hostage.GetName(), hostage.GetHostageRansomAmount());
        }
    }

    /// <summary>
    /// The chip supply is rolled only on day 1, between blackMarketChipsMin inclusive and
    /// blackMarketChipsMax exclusive. The market is open on days 1 to 5 inclusive and closed on
    /// every other day.
    /// </summary>
    static void CheckBlackmarketCaravan()
    {
        if (GameTime.instance.day == 1)
        {
            PlayerOperation.blackMarketChipsAvailable = UnityEngine.Random.Range(GameData.blackMarketChipsMin, GameData.blackMarketChipsMax);
        }

        if (GameTime.instance.day >= 1 && GameTime.instance.day <= 5)
        {
            PlayerOperation.blackMarketAvailable = true;
        }
        else
        {
            PlayerOperation.blackMarketAvailable = false;
        }
    }

    /// <summary>
    /// The three accessory flags are cleared and then rebuilt from the first accessory slot of each
    /// unit only. Each bonus is applied once per day, however many units carry the item.
    /// </summary>
    static void GatherResourcesAccessory()
    {
        PlayerOperation.hasMetalDetectorAccessory = false;
        PlayerOperation.hasWoodSawAccessory = false;
        PlayerOperation.hasWaterPurifier = false;

        foreach (Unit unit in Lists.PlayerUnits)
        {
            if (unit.AccessoryEquipped.Count != 0)
            {
                if (unit.AccessoryEquipped[0].itemNumber == 5502)
                {
                    PlayerOperation.hasMetalDetectorAccessory = true;
                }

                if (unit.AccessoryEquipped[0].itemNumber == 5503)
                {
                    PlayerOperation.hasWoodSawAccessory = true;
                }

                if (unit.AccessoryEquipped[0].itemNumber == 5500)
                {
                    PlayerOperation.hasWaterPurifier = true;
                }
            }
        }

        if (PlayerOperation.hasMetalDetectorAccessory == true)
        {
            Lists.PlayerBaseList[0].inventoryScrap += GameData.metalDetectorBonus;
            // Scrap is clamped to the resource capacity, but scrapScavenged still grows by the
            // full bonus even when the clamp discarded part of it. The wood and water branches
            // follow the same pattern.
            Lists.PlayerBaseList[0].inventoryScrap = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryScrap, 0, PlayerOperation.CalculateResourceCapacity());
            PlayerOperation.scrapScavenged += GameData.metalDetectorBonus;
        }

        if (PlayerOperation.hasWoodSawAccessory == true)
        {
            Lists.PlayerBaseList[0].inventoryWood += GameData.woodSawBonus;
            Lists.PlayerBaseList[0].inventoryWood = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryWood, 0, PlayerOperation.CalculateResourceCapacity());
            PlayerOperation.woodScavenged += GameData.woodSawBonus;
        }

        if (PlayerOperation.hasWaterPurifier == true)
        {
            // The water bonus needs a player party, because it goes into the first party's
            // inventory and is capped by that party's consumable capacity.
            if (Lists.PlayerPartyList.Count != 0)
            {
                Lists.PlayerPartyList[0].inventoryWater += GameData.waterBonus;
                Lists.PlayerPartyList[0].inventoryWater = Mathf.Clamp(Lists.PlayerPartyList[0].inventoryWater, 0, Lists.PlayerPartyList[0].GetConsumableCapacity());
                PlayerOperation.waterScavenged += GameData.waterBonus;
            }
        }
    }

    /// <summary>
    /// Lowers the first player base's compromise chance by one per day and stops at zero. It runs
    /// before BaseDiscovery in the daily pass, so the discovery roll uses the lowered value.
    /// </summary>
    static void ReduceHideoutCompromiseChance()
    {
        if (Lists.PlayerBaseList[0].chanceOfCompromise > 0)
        {
            Lists.PlayerBaseList[0].chanceOfCompromise--;
        }
    }

    /// <summary>
    /// Runs only while law 7 is adopted. The roll of 0 to 100 succeeds when it is at or below
    /// GameData.lp7, a chance of (lp7 + 1) in 101. One random unit is then picked; if that unit is
    /// the player leader, nobody dies that day and there is no second pick.
    /// </summary>
    static void RaiderKilledSparring()
    {
        if (PlayerOperation.CheckLawAdopted(7) == false)
        {
            return;
        }

        if (UnityEngine.Random.Range(0, 101) <= GameData.lp7)
        {
            int rand = UnityEngine.Random.Range(0, Lists.PlayerUnits.Count);

            if (Lists.PlayerUnits[rand].isPlayerLeader == false)
            {
                Lists.PlayerUnits[rand].UnitKill(4);
                News.AddOtherJournal(54);
                GameSounds.instance.PlayOther(4);
                MiscGameData.raiderDiedArena = true;
            }
        }
    }

    /// <summary>
    /// With law 9 adopted, every entry in SettlementList, captured or not, pays law9Bonus into
    /// chips and taxesCollected and adds one transaction entry. For example, 4 settlements with a
    /// bonus of 50 add 200 chips.
    /// </summary>
    static void ProfitThroughExtortion()
    {
        if (PlayerOperation.CheckLawAdopted(9) == false)
        {
            return;
        }

        foreach (Settlement location in Lists.SettlementList)
        {
            PlayerOperation.AdjustChips(PlayerOperation.law9Bonus);
            PlayerOperation.taxesCollected += PlayerOperation.law9Bonus;
            News.AddTransactions(5, PlayerOperation.law9Bonus, location.locationName);
        }        
    }

    /// <summary>
    /// Reports the day's accumulated profit share only when it is positive, then always resets it
    /// to zero so the next day starts fresh. ReportDailyEarningsToOrganization does the same for
    /// the organization amount.
    /// </summary>
    static void ReportProfitShare()
    {
        if (PlayerOperation.reportAmountProfitShare > 0)
        {
            News.AddTransactions(100, PlayerOperation.reportAmountProfitShare);
        }

        PlayerOperation.reportAmountProfitShare = 0;
    }

    static void ReportDailyEarningsToOrganization()
    {
        if (PlayerOperation.reportAmountToOrganization > 0)
        {
            News.AddTransactions(101, PlayerOperation.reportAmountToOrganization);
        }

        PlayerOperation.reportAmountToOrganization = 0;
    }   

    /// <summary>
    /// Runs only under law 10. A roll of 0 to 2 picks the outcome: 0 removes a camel from the first
    /// player party if it has one, 1 removes one from the first base if it has one, and 2 does
    /// nothing. Each outcome has a 1 in 3 chance.
    /// </summary>
    static void CamelsDying()
    {
        if (PlayerOperation.CheckLawAdopted(10) == false)
        {
            return;
        }

        int rand = UnityEngine.Random.Range(0, 3);

        if (rand == 0)
        {
            if (Lists.PlayerPartyList.Count > 0 && Lists.PlayerPartyList[0].inventoryCamels != 0)
            {
                Lists.PlayerPartyList[0].inventoryCamels--;
                News.AddOtherJournal(37);
            }
        }

        if (rand == 1)
        {
            if (Lists.PlayerBaseList[0].inventoryCamels != 0)
            {
                Lists.PlayerBaseList[0].inventoryCamels--;
                News.AddOtherJournal(37);
            }
        }
    }

    /// <summary>
    /// Runs only under law 15. There is a 1 in 101 chance per day, since the upper bound of
    /// Random.Range(0, 101) is exclusive, that the first base loses one manpower, as long as it has
    /// any.
    /// </summary>
    static void ManpowerDying()
    {
        if (PlayerOperation.CheckLawAdopted(15) == false)
        {
            return;
        }

        if (UnityEngine.Random.Range(0, 101) == 0)
        {
            if (Lists.PlayerBaseList[0].manpower != 0)
            {
                Lists.PlayerBaseList[0].manpower--;
                News.AddOtherJournal(36);
            }
        }
    }

    /// <summary>
    /// Destroyed main locations of type 0 or 1 yield loot each day until their daysRazed reaches
    /// GameData.razedDayLimit. This runs before UpdateRazed in the daily pass.
    /// </summary>
    static void AddRazedLootDaily()
    {
        foreach (Location location in Lists.MainLocationList)
        {
            if (location.isDestroyed == true)
            {
                if (location.locationType == 0 || location.locationType == 1)
                {
                    if (location.daysRazed < GameData.razedDayLimit)
                    {
                        location.AddLootFromRazing();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Journals each unit's non-zero morale gain from earnings, then resets the earnings and the
    /// gain on every unit, including those that had nothing to report.
    /// </summary>
    static void ReportMoraleGainFromProfitSharing()
    {
        foreach (Unit unit in Lists.PlayerUnits)
        {
            if (unit.dailyMoraleGainFromEarnings != 0)
            {
                News.AddMoraleJournal(21, unit.unitName, unit.dailyMoraleGainFromEarnings);
            }

            unit.dailyEarnings = 0;
            unit.dailyMoraleGainFromEarnings = 0;
        }
    }

    /// <summary>
    /// Uncaptured settlements and non-destroyed slaver camps each generate a tradesman every day.
    /// </summary>
    public static void RefreshSLocationTradesmen()
    {
        foreach (Location location in Lists.SettlementList)
        {
            if (location.isCaptured == false)
            {
                location.GenerateTradesman();
            }
        }

        foreach (Location location in Lists.SlaversList)
        {
            if(location.isDestroyed == false)
            {
                location.GenerateTradesman();
            }            
        }
    }

    /// <summary>
    /// Having any building of buildingType 0 in the first base prevents escapes entirely. Otherwise
    /// there is a 1 in 5 daily chance that the first building with assigned manpower loses one
    /// worker. CalculateInputOuput then recomputes that building's figures, and both escape flags
    /// are set. The return limits this to one worker per day.
    /// </summary>
    public static void ManpowerEscape()
    {
        foreach (Building building in Lists.PlayerBaseList[0].BuildingsConstructed)
        {
            if (building.buildingType == 0)
            {
                return;
            }
        }

        if(UnityEngine.Random.Range(0, 5) == 0)
        {
            foreach (Building structure in Lists.PlayerBaseList[0].BuildingsConstructed)
            {
                if (structure.manpowerAssigned > 0)
                {
                    structure.manpowerAssigned--;
                    structure.CalculateInputOuput();
                    MiscGameData.manpowerEscaped = true;
                    MiscGameData.workerEscaped = true;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Skipped when law 6 is adopted, when the compromise chance is 8 or lower, or when the hideout
    /// is already discovered. Otherwise DecreaseChanceOfDiscovery runs first and the lowered chance
    /// is compared with a roll of 0 to 99. For example, a chance of 20 matches rolls 0 to 20, which
    /// is 21 of the 100 values.
    /// </summary>
    static void BaseDiscovery()
    {
        if (PlayerOperation.CheckLawAdopted(6) == true)
        {
            return;
        }

        RaiderHideout baseLocation = Lists.PlayerBaseList[0];

        if(baseLocation.chanceOfCompromise <= 8)
        {
            return;
        }

        if (baseLocation.hideoutLocationDiscovered == true)
        {
            return;
        }

        baseLocation.DecreaseChanceOfDiscovery();

        int rand = UnityEngine.Random.Range(0, 100);

        if (baseLocation.chanceOfCompromise >= rand)
        {
            baseLocation.hideoutLocationDiscovered = true;
            MiscGameData.hideoutDiscoveredCount += 1;
        }
    }

    /// <summary>
    /// Only the first unit marked as player leader gains a day. The return stops the loop there.
    /// </summary>
    static void IncreaseDaysAsLeader()
    {
        foreach (Unit unit in Lists.PlayerUnits)
        {
            if(unit.isPlayerLeader == true)
            {
                unit.daysAsLeader += 1;
                return;
            }
        }
    }

    /// <summary>
    /// Plays 0 to 19 dust animations each hour on random tiles. The x and y indices are drawn from
    /// 0 to gridWidth - 4 and 0 to gridHeight - 4, so the last three columns and rows are never
    /// chosen.
    /// </summary>
    static void GenerateTileDust()
    {
        int duststorms = UnityEngine.Random.Range(0, 20);

        for (int i = 0; i < duststorms; i++)
        {
            int randX = UnityEngine.Random.Range(0, WorldMapHex.gridWidth - 3);
            int randY = UnityEngine.Random.Range(0, WorldMapHex.gridHeight - 3);
            
            WorldMapHex.instance.TileGrid[randX, randY].PlayTileDustAnimation();
                
        }
    }
}
