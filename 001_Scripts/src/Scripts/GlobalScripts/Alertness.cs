/*
 * Tracks how alert the wasteland is to the player and turns that alertness into enemy strength.
 * AdjustVigilance adds to a vigilance score, and AdjustVigilanceLevel steps the score up through
 * infamy levels 0 to 5. Each new level runs VigilanceLevelMobilization, which rewrites the
 * per-faction unit caps, mounting, quality and fortification, then levels up and re-equips units
 * in settlements, industries and caravans. The same score sets budgets for expeditionary parties,
 * siege machines and WMDs; DeployExpeditionaryParties spends the party budget and EndExpedition
 * zeroes all three. Several steps go through the shared Raiders.WastelandVigilance instance rather
 * than this object, and a governor player gains no vigilance.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Linq;
using System;

[System.Serializable]
public class Alertness
{



    /// <summary>
    /// Per-faction unit caps start at the GameData base counts, and VigilanceLevelMobilization
    /// rewrites all nine whenever a new infamy level is reached.
    /// </summary>
    public int unitMaximumIndustry = GameData.industryUnits;
    public int unitMaximumSettlement = GameData.settlementUnits;
    public int unitMaximumCitadel = GameData.citadelUnits;
    public int unitMaximumSlavers = GameData.slaverUnits;
    public int unitMaximumTribe = GameData.tribeUnits;
    public int unitMaximumArmsDealer = GameData.armsDealerUnits;
    public int unitMaximumCaravan = GameData.caravanUnits;
    public int unitMaximumRegulator = GameData.regulatorUnits;
    public int unitMaximumRaider = GameData.raiderUnits;
    /// <summary>
    /// AdjustVigilance keeps this raw score between 0 and GameData.vigilanceLevelFive. infamyLevel
    /// is the 0 to 5 step derived from it, and AdjustVigilanceLevel only ever raises it.
    /// </summary>
    public int vigilance;
    public int infamyLevel;
    public string vigilanceLabel;
    public int unitQuality;
    public int locationFortificationAmount;
    public bool enemyMounted;
    public int countdownUntilArrival;

    // Expeditionary Party Notes
    public int expeditionaryPartiesAllowed = 2;
    /// <summary>
    /// Copy of the party budget, taken before DeployExpeditionaryParties decrements
    /// expeditionaryPartiesAllowed, so the full figure stays readable after deployment.
    /// </summary>
    public int expeditionaryPartiesAllowedReporting;
    public int expeditionaryPartiesKilledReporting;
    public int expeditionarySiegeMachinesAllowed;
    public int expeditionaryWMDAllowed;
    /// <summary>
    /// Once true, AdjustExpeditionaryForces returns early and the budgets no longer follow
    /// vigilance.
    /// </summary>
    public bool expeditionStarted;
    public bool expeditionDefeated;

    /// <summary>
    /// Resets the level and its label, mounting, quality and fortification. Vigilance, the unit
    /// caps and the expedition budgets are left untouched. Fortification is set to 0 here, while
    /// the level-0 mobilization case sets it to 1.
    /// </summary>
    public void InitializeStats()
    {
        infamyLevel = 0;
        vigilanceLabel = GameText.vigilanceOne;
        enemyMounted = false;
        unitQuality = 0;
        locationFortificationAmount = 0;
    }

    public void AdjustVigilance(int _amount)
    {
        // A governor gains nothing, so the score, the level and the expedition budgets all stay as
        // they are.
        if (Raiders.PlayerOperation.isGovernor)
        {
            return;
        }

        // Subtracts the subterfuge discount from ReduceVigilance on the shared instance. For
        // example, a 200-point gain with a 20-point discount leaves 180.
        _amount -= Raiders.WastelandVigilance.ReduceVigilance(_amount);

        // Holding treasure number 6 removes a further quarter, rounded down by integer division:
        // 180 becomes 180 - 45 = 135, and 7 becomes 7 - 1 = 6.
        if (Lists.TreasureRoom.Any(Treasure => Treasure.treasureNumber == 6))
        {
            _amount -= _amount / 4;
        }

        // Records the discounted amount before the clamp, so it can differ from the actual change
        // when the score is already near 0 or the cap.
        Combat.infamyGained = _amount;
        vigilance += _amount;
        // A negative amount can lower the score, but the clamp floors it at 0, and infamyLevel is
        // not lowered with it.
        vigilance = Mathf.Clamp(vigilance, 0, GameData.vigilanceLevelFive);
        // The level, header and expedition updates run after the clamp, so all three see the final
        // score.
        Raiders.WastelandVigilance.AdjustVigilanceLevel();
        HeaderPanel.instance.UpdateStats();
        AdjustExpeditionaryForces();

        if (vigilance >= GameData.vigilanceLevelFive)
        {
            SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_3");
        }
    }

    /// <summary>
    /// Each check advances only from the level just below it, and the checks run in order. One
    /// large gain can therefore climb several levels in a single call and mobilize once for each.
    /// If the thresholds ascend, a score past the level-three threshold at level 0 goes 1, 2, 3 and
    /// mobilizes three times.
    /// </summary>
    public void AdjustVigilanceLevel()
    {
        if (vigilance >= GameData.vigilanceLevelOne && infamyLevel == 0)
        {
            infamyLevel = 1;
            VigilanceLevelMobilization();
        }

        if (vigilance >= GameData.vigilanceLevelTwo && infamyLevel == 1)
        {
            infamyLevel = 2;
            VigilanceLevelMobilization();
        }

        if (vigilance >= GameData.vigilanceLevelThree && infamyLevel == 2)
        {
            infamyLevel = 3;
            VigilanceLevelMobilization();
        }

        if (vigilance >= GameData.vigilanceLevelFour && infamyLevel == 3)
        {
            infamyLevel = 4;
            VigilanceLevelMobilization();
        }

        if (vigilance >= GameData.vigilanceLevelFive && infamyLevel == 4)
        {
            infamyLevel = 5;
            VigilanceLevelMobilization();
        }
    }

    /// <summary>
    /// Applies the fixed profile for the current infamyLevel. Caps are set as base plus an offset,
    /// then mounting, quality and fortification, then unit boosts and re-equipping, and finally
    /// news item 18.
    /// </summary>
    void VigilanceLevelMobilization()
    {
        switch (infamyLevel)
        {
            // Restores every base cap and fortification 1 without boosting or re-equipping any
            // unit.
            case 0: // RESET
                unitMaximumIndustry = GameData.industryUnits;
                unitMaximumSettlement = GameData.settlementUnits;
                unitMaximumCitadel = GameData.citadelUnits;
                unitMaximumSlavers = GameData.slaverUnits;
                unitMaximumTribe = GameData.tribeUnits;
                unitMaximumArmsDealer = GameData.armsDealerUnits;
                unitMaximumCaravan = GameData.caravanUnits;
                unitMaximumRegulator = GameData.regulatorUnits;
                unitMaximumRaider = GameData.raiderUnits;

                enemyMounted = false;
                unitQuality = 0;
                locationFortificationAmount = 1;

                News.AddNews(18, 0, null, null);
                break;
            // Level 1 boosts levels and re-arms caravans only; garrisons are first re-equipped at
            // level 2.
            case 1:

                unitMaximumIndustry = GameData.industryUnits + 2;
                unitMaximumSettlement = GameData.settlementUnits + 5;
                unitMaximumCitadel = GameData.citadelUnits;
                unitMaximumSlavers = GameData.slaverUnits;
                unitMaximumTribe = GameData.tribeUnits;
                unitMaximumArmsDealer = GameData.armsDealerUnits;
                unitMaximumCaravan = GameData.caravanUnits + 3;
                unitMaximumRegulator = GameData.regulatorUnits;
                unitMaximumRaider = GameData.raiderUnits;

                enemyMounted = false;
                unitQuality = 0;
                locationFortificationAmount = 3;

                BoostWastelandLevels();
                UpdateCaravanEquipment();
                News.AddNews(18, 0, null, null);
                break;
            case 2:
                unitMaximumIndustry = GameData.industryUnits + 4;
                unitMaximumSettlement = GameData.settlementUnits + 10;
                unitMaximumCitadel = GameData.citadelUnits;
                unitMaximumSlavers = GameData.slaverUnits;
                unitMaximumTribe = GameData.tribeUnits;
                unitMaximumArmsDealer = GameData.armsDealerUnits;
                unitMaximumCaravan = GameData.caravanUnits + 4;
                unitMaximumRegulator = GameData.regulatorUnits;
                unitMaximumRaider = GameData.raiderUnits;

                enemyMounted = true;
                unitQuality = 0;
                locationFortificationAmount = 4;

                BoostWastelandLevels();
                UpdateGarrisonEquipment();
                UpdateCaravanEquipment();
                News.AddNews(18, 0, null, null);
                break;
            case 3:
                unitMaximumIndustry = GameData.industryUnits + 6;
                unitMaximumSettlement = GameData.settlementUnits + 15;
                unitMaximumCitadel = GameData.citadelUnits;
                unitMaximumSlavers = GameData.slaverUnits;
                unitMaximumTribe = GameData.tribeUnits;
                unitMaximumArmsDealer = GameData.armsDealerUnits;
                unitMaximumCaravan = GameData.caravanUnits + 5;
                unitMaximumRegulator = GameData.regulatorUnits + 2;
                unitMaximumRaider = GameData.raiderUnits;

                enemyMounted = true;
                unitQuality = 1;
                locationFortificationAmount = 5;

                BoostWastelandLevels();
                UpdateGarrisonEquipment();
                UpdateCaravanEquipment();
                News.AddNews(18, 0, null, null);
                break;
            // From level 4 the industry and settlement caps fall back to base, while the caravan
            // and regulator caps keep rising.
            case 4:
                unitMaximumIndustry = GameData.industryUnits;
                unitMaximumSettlement = GameData.settlementUnits;
                unitMaximumCitadel = GameData.citadelUnits;
                unitMaximumSlavers = GameData.slaverUnits;
                unitMaximumTribe = GameData.tribeUnits;
                unitMaximumArmsDealer = GameData.armsDealerUnits;
                unitMaximumCaravan = GameData.caravanUnits + 6;
                unitMaximumRegulator = GameData.regulatorUnits + 3;
                unitMaximumRaider = GameData.raiderUnits;

                enemyMounted = true;
                unitQuality = 1;
                locationFortificationAmount = 6;

                BoostWastelandLevels();
                UpdateGarrisonEquipment();
                UpdateCaravanEquipment();
                News.AddNews(18, 0, null, null);
                break;
            case 5:
                unitMaximumIndustry = GameData.industryUnits;
                unitMaximumSettlement = GameData.settlementUnits;
                unitMaximumCitadel = GameData.citadelUnits;
                unitMaximumSlavers = GameData.slaverUnits;
                unitMaximumTribe = GameData.tribeUnits;
                unitMaximumArmsDealer = GameData.armsDealerUnits;
                unitMaximumCaravan = GameData.caravanUnits + 7;
                unitMaximumRegulator = GameData.regulatorUnits + 4;
                unitMaximumRaider = GameData.raiderUnits;

                enemyMounted = true;
                unitQuality = 1;
                locationFortificationAmount = 7;

                BoostWastelandLevels();
                UpdateGarrisonEquipment();
                UpdateCaravanEquipment();
                News.AddNews(18, 0, null, null);
                break;
        }
    }

    /// <summary>
    /// The denominator is the threshold of the next level. At level 5 there is no next level, so
    /// only the score is shown. The "n0" format gives group separators and no decimals.
    /// </summary>
    public string GetVigilanceTooltip()
    {
        string tooltipString = "";
        int nextLevel = GameData.vigilanceLevelOne;
        if (infamyLevel == 1) { nextLevel = GameData.vigilanceLevelTwo; }
        if (infamyLevel == 2) { nextLevel = GameData.vigilanceLevelThree; }
        if (infamyLevel == 3) { nextLevel = GameData.vigilanceLevelFour; }
        if (infamyLevel == 4) { nextLevel = GameData.vigilanceLevelFive; }
        if (infamyLevel == 5) { nextLevel = GameData.vigilanceLevelFive; }
        if (infamyLevel < 5)
        {
            tooltipString = GameText.wastelandVigilance + " (" + vigilance.ToString("n0") + "/" + nextLevel.ToString("n0") + "): " + GameText.tt2;
        }
        else
        {
            tooltipString = GameText.wastelandVigilance + " (" + vigilance.ToString("n0") + "): " + GameText.tt2;
        }
        return tooltipString;
    }

    public string GetVigilanceLabel()
    {
        string vigilanceString = "";
        switch (infamyLevel)
        {
            case 0:
                vigilanceString = GameText.vigilanceOne;
                break;
            case 1:
                vigilanceString = GameText.vigilanceTwo;
                break;
            case 2:
                vigilanceString = GameText.vigilanceThree;
                break;
            case 3:
                vigilanceString = GameText.vigilanceFour;
                break;
            case 4:
                vigilanceString = GameText.vigilanceFive;
                break;
            case 5:
                vigilanceString = GameText.vigilanceSix;
                break;
        }
        // Governor status overrides whatever label the level chose.
        if (Raiders.PlayerOperation.isGovernor)
        {
            vigilanceString = GameText.conquered;
        }
        return vigilanceString;
    }

    /// <summary>
    /// Regulator allowance for levels 0 to 5 is 0, 1, 1, 2, 2, 3, forced to 0 for a governor. It is
    /// computed separately from unitMaximumRegulator.
    /// </summary>
    public int GetMaximumRegulators()
    {
        int maximumRegulators = 0;
        if (infamyLevel == 1) { maximumRegulators = 1; }
        if (infamyLevel == 2) { maximumRegulators = 1; }
        if (infamyLevel == 3) { maximumRegulators = 2; }
        if (infamyLevel == 4) { maximumRegulators = 2; }
        if (infamyLevel == 5) { maximumRegulators = 3; }           
        if (Raiders.PlayerOperation.isGovernor)
        {
            maximumRegulators = 0;
        }
        return maximumRegulators;
    }

    /// <summary>
    /// Recomputes the expedition budgets from the score, unless end-game events are off or the
    /// expedition has begun.
    /// </summary>
    void AdjustExpeditionaryForces()
    {
        if (Raiders.MiscGameData.noEndGameEvent) { return; }
        if (expeditionStarted) { return; }

        // Thresholds are multiples of 1750. Odd multiples raise the party budget (3 at 1750, up to
        // 12 at 33250), multiples 2, 6, 10, 14, 18 raise siege machines, and multiples of 4 raise
        // WMDs. For example, a score of 6000 passes 1750, 3500 and 5250, giving 4 parties, 1 siege
        // machine and 0 WMDs. Values are assigned, not added, so below 1750 nothing changes.
        int multiplier = 1750;
        if (vigilance >= multiplier)
        {
            expeditionaryPartiesAllowed = 3;
        }
        if (vigilance >= multiplier * 2)
        {
            expeditionarySiegeMachinesAllowed = 1;
        }
        if (vigilance >= multiplier * 3)
        {
            expeditionaryPartiesAllowed = 4;
        }
        if (vigilance >= multiplier * 4)
        {
            expeditionaryWMDAllowed = 1;
        }
        if (vigilance >= multiplier * 5)
        {
            expeditionaryPartiesAllowed = 5;
        }
        if (vigilance >= multiplier * 6)
        {
            expeditionarySiegeMachinesAllowed = 2;
        }
        if (vigilance >= multiplier * 7)
        {
            expeditionaryPartiesAllowed = 6;
        }
        if (vigilance >= multiplier * 8)
        {
            expeditionaryWMDAllowed = 2;
        }
        if (vigilance >= multiplier * 9)
        {
            expeditionaryPartiesAllowed = 7;
        }
        if (vigilance >= multiplier * 10)
        {
            expeditionarySiegeMachinesAllowed = 3;
        }
        if (vigilance >= multiplier * 11)
        {
            expeditionaryPartiesAllowed = 8;
        }
        if (vigilance >= multiplier * 12)
        {
            expeditionaryWMDAllowed = 3;
        }
        if (vigilance >= multiplier * 13)
        {
            expeditionaryPartiesAllowed = 9;
        }
        if (vigilance >= multiplier * 14)
        {
            expeditionarySiegeMachinesAllowed = 4;
        }
        if (vigilance >= multiplier * 15)
        {
            expeditionaryPartiesAllowed = 10;
        }
        if (vigilance >= multiplier * 16)
        {
            expeditionaryWMDAllowed = 4;
        }
        if (vigilance >= multiplier * 17)
        {
            expeditionaryPartiesAllowed = 11;
        }
        if (vigilance >= multiplier * 18)
        {
            expeditionarySiegeMachinesAllowed = 5;
        }
        if (vigilance >= multiplier * 19)
        {
            expeditionaryPartiesAllowed = 12;
        }
        if (vigilance >= multiplier * 20)
        {
            expeditionaryWMDAllowed = 5;
        }

        // Snapshot taken here, since deployment will later spend expeditionaryPartiesAllowed.
        expeditionaryPartiesAllowedReporting = expeditionaryPartiesAllowed;
    }

    /// <summary>
    /// Only garrisons of settlements and industries that are neither captured nor destroyed are
    /// re-equipped.
    /// </summary>
    public void UpdateGarrisonEquipment()
    {
        foreach (Location Location in Lists.SettlementList)
        {
            if (!Location.isCaptured && !Location.isDestroyed)
            {
                EquipUnits(Location.UnitsAttached);
            }
        }

        foreach (Location Location in Lists.IndustryList)
        {
            if (!Location.isCaptured && !Location.isDestroyed)
            {
                EquipUnits(Location.UnitsAttached);
            }
        }
    }

    /// <summary>
    /// Caravans are re-equipped with no status filter.
    /// </summary>
    public void UpdateCaravanEquipment()
    {
        foreach (Caravan Caravan in Lists.CaravanList)
        {
            EquipUnits(Caravan.UnitsAttached);
        }
    }

    /// <summary>
    /// Re-equips a share of the unarmored units in the list, sized by infamy level. The share is
    /// the unit count divided by 6, 5, 4, 3 or 2 for levels 1 to 5, and at level 0 nothing changes.
    /// </summary>
    void EquipUnits(List<Unit> _list)
    {
        int equipmentBonus = 0;

        // Integer division rounds down: 12 units at level 3 give 3 re-equips, and 5 units at level
        // 1 give 0.
        if (infamyLevel == 1)
        {
            equipmentBonus = _list.Count / 6;
        }

        if (infamyLevel == 2)
        {
            equipmentBonus = _list.Count / 5;
        }

        if (infamyLevel == 3)
        {
            equipmentBonus = _list.Count / 4;
        }

        if (infamyLevel == 4)
        {
            equipmentBonus = _list.Count / 3;
        }

        if (infamyLevel == 5)
        {
            equipmentBonus = _list.Count / 2;
        }

        foreach (Unit Unit in _list)
        {
            // Units already wearing armor are skipped and do not use up the share.
            if (Unit.ArmorEquipped.Count != 0)
            {
                continue;
            }

            if (Unit.ArmorEquipped.Count == 0 && equipmentBonus != 0)
            {
                // All slots are emptied and the irregular flag cleared before AutoEquipUnit, so it
                // starts from a bare unit. Once the share reaches 0, the remaining unarmored units
                // are left as they are.
                Unit.WeaponEquipped.Clear();
                Unit.ArmorEquipped.Clear();
                Unit.AccessoryEquipped.Clear();
                Unit.HelmetEquipped.Clear();
                Unit.ShieldEquipped.Clear();
                Unit.isIrregular = false;
                Unit.AutoEquipUnit();
                equipmentBonus -= 1;
            }
        }
    }

    /// <summary>
    /// Previews the cost with the same two discounts AdjustVigilance applies, without changing any
    /// state. The two must stay in step.
    /// </summary>
    public int GetVigilanceCost(int _amount)
    {
        _amount -= Raiders.WastelandVigilance.ReduceVigilance(_amount);

        if (Lists.TreasureRoom.Any(Treasure => Treasure.treasureNumber == 6))
        {
            _amount -= _amount / 4;
        }

        return _amount;
    }

    public int ReduceVigilance(int _amount)
    {
        // Discount percentage is subterfugeLevel times GameData.leadership5. Multiplying before
        // dividing keeps precision: if that product were 10, an amount of 200 gives 200 * 10 / 100
        // = 20. The result is logged before it is returned.
        int finalAmount = (_amount * (Raiders.PlayerOperation.OrganizationPlayerCharacter.subterfugeLevel * GameData.leadership5)) / 100;
        Debug.Log(finalAmount);
        return finalAmount;
    }

    /// <summary>
    /// Boosts units in every settlement and industry that is not captured, destroyed ones included.
    /// Units in all caravans are boosted too.
    /// </summary>
    void BoostWastelandLevels()
    {
        foreach (Location Location in Lists.SettlementList)
        {
            if (!Location.isCaptured)
            {
                BoostUnits(Location.UnitsAttached);
            }
        }
        foreach (Location Location in Lists.IndustryList)
        {
            if (!Location.isCaptured)
            {
                BoostUnits(Location.UnitsAttached);
            }

        }
        foreach (Party Caravan in Lists.CaravanList)
        {
            BoostUnits(Caravan.UnitsAttached);
        }
    }

    /// <summary>
    /// The level is read from the shared Raiders.WastelandVigilance, while GetBoostAmount reads
    /// this object's infamyLevel. When both are the same object, Random.Range with an exclusive
    /// maximum gives boosts of 0 to 9, 5 to 14, 10 to 19, 15 to 19 and 20 to 24 for levels 1 to 5.
    /// Level 0 boosts nothing.
    /// </summary>
    public void BoostUnits(List<Unit> _list)
    {
        if (Raiders.WastelandVigilance.infamyLevel == 1)
        {
            foreach (Unit Unit in _list)
            {
                Unit.BoostUnitLevel(UnityEngine.Random.Range(0, GetBoostAmount()));
            }
        }
        if (Raiders.WastelandVigilance.infamyLevel == 2)
        {
            foreach (Unit Unit in _list)
            {
                Unit.BoostUnitLevel(UnityEngine.Random.Range(5, GetBoostAmount()));
            }
        }
        if (Raiders.WastelandVigilance.infamyLevel == 3)
        {
            foreach (Unit Unit in _list)
            {
                Unit.BoostUnitLevel(UnityEngine.Random.Range(10, GetBoostAmount()));
            }
        }
        if (Raiders.WastelandVigilance.infamyLevel == 4)
        {
            foreach (Unit Unit in _list)
            {
                Unit.BoostUnitLevel(UnityEngine.Random.Range(15, GetBoostAmount()));
            }
        }
        if (Raiders.WastelandVigilance.infamyLevel == 5)
        {
            foreach (Unit Unit in _list)
            {
                Unit.BoostUnitLevel(UnityEngine.Random.Range(20, GetBoostAmount()));
            }
        }

    }

    /// <summary>
    /// Upper bound for BoostUnits rolls. It is exclusive, and the same value of 20 at levels 3 and
    /// 4 narrows the level-4 range.
    /// </summary>
    public int GetBoostAmount()
    {
        int _boostAmount = 0;

        switch (infamyLevel)
        {
            case 0:
                _boostAmount = 5;
                break;
            case 1:
                _boostAmount = 10;
                break;
            case 2:
                _boostAmount = 15;
                break;
            case 3:
                _boostAmount = 20;
                break;
            case 4:
                _boostAmount = 20;
                break;
            case 5:
                _boostAmount = 25;
                break;
        }

        return _boostAmount;
    }

    // Expeditionary Forces

    public void DeployExpeditionaryParties()
    {
        // Nothing is deployed once the budget is spent or zeroed by EndExpedition.
        if (expeditionaryPartiesAllowed <= 0) { return; }
        Debug.Log("ALLOWED: " + expeditionaryPartiesAllowed);
        // Rolls 2 to 4 parties, since the maximum is exclusive, then caps the roll at the
        // remaining budget. With 3 left and a roll of 4, three parties are generated and the
        // budget reaches 0.
        int expeditionaryParties = UnityEngine.Random.Range(2, 5);
        if (expeditionaryParties > expeditionaryPartiesAllowed)
        {
            expeditionaryParties = expeditionaryPartiesAllowed;
        }

        for (int i = 0; i < expeditionaryParties; i++)
        {
            // Each generated party spends one from the budget, so repeated calls draw it down
            // until deployment stops.
            GenerateAsset.instance.GenerateExpeditionaryParty();
            expeditionaryPartiesAllowed -= 1;
        }

    }

    /// <summary>
    /// Marks the expedition defeated, drops the tracked parties and zeroes every budget, including
    /// the reporting copy, so DeployExpeditionaryParties returns early afterwards. It then grants
    /// the achievement.
    /// </summary>
    public void EndExpedition()
    {
        expeditionDefeated = true;
        Lists.ExpeditionaryPartyList.Clear();
        expeditionaryPartiesAllowedReporting = 0;
        expeditionaryPartiesAllowed = 0;
        expeditionaryWMDAllowed = 0;
        expeditionarySiegeMachinesAllowed = 0;
        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_18");
    }



}
