/*
 * Gives non-player parties their shared behavior on top of Party. LoadSupplies buys an industry's
 * produce unit by unit for chips, and UnloadSupplies sells every stocked kind to a settlement and
 * restocks consumables, with GenerateCaptive rerolling capture candidates along the way.
 * SetHostileType picks what a hostile party seeks, and the attack methods settle fights through
 * SimulatedCombat.instance, spawning debris for the loser before destroying it. Bribe and fear
 * prices grow with MiscGameData counters, while WastelandVigilance supplies the infamy level for
 * boosts and the allowances that cap siege and WMD strikes.
 */
using System;
using System.Collections.Generic;
using static Raiders;
using TMPro;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// This class handles parties that are not the player. Mercenaries, caravans
/// and expeditionary parties.
/// </summary>
public class NPCParty : Party
{
    /// <summary>
    /// Raiders is the default; Base and Captured are separate 1-in-3 rolls, and Captured is rolled
    /// second so it overrides Base. Example with the hideout found and standing, captured locations
    /// present and no DestinationTarget: Captured 1/3, Base 2/3 × 1/3 = 2/9, Raiders 4/9. The
    /// closing switch leaves exactly one isSeeking flag true.
    /// </summary>
    public void SetHostileType()
    {
        hostileType = HostileType.Raiders;

        var loadLocationList = new List<Location>();
        loadLocationList.Clear();

        foreach (var location in Lists.MainLocationList)
            if (location.isCaptured)
                loadLocationList.Add(location);

        // Index 0 is read directly, so PlayerBaseList needs at least one entry; Random.Range(0, 3)
        // yields 0, 1 or 2.
        if (Lists.PlayerBaseList[0].hideoutLocationDiscovered &&
            !Lists.PlayerBaseList[0].isDestroyed && Random.Range(0, 3) == 0)
            hostileType = HostileType.Base;

        // Rolls only when no destination is set and a captured location exists, and on success
        // targets one captured location chosen uniformly.
        if (ThisPartyPathing.DestinationTarget == null && loadLocationList.Count != 0 && Random.Range(0, 3) == 0)
        {
            hostileType = HostileType.Captured;
            var randomCapture = Random.Range(0, loadLocationList.Count);
            ThisPartyPathing.SelectLocationToTarget(loadLocationList[randomCapture]);
        }

        switch (hostileType)
        {
            case HostileType.Raiders:
                isSeekingRaiders = true;
                isSeekingBase = false;
                isSeekingCapturedLocation = false;
                break;
            case HostileType.Base:
                isSeekingRaiders = false;
                isSeekingBase = true;
                isSeekingCapturedLocation = false;
                break;
            case HostileType.Captured:
                isSeekingRaiders = false;
                isSeekingBase = false;
                isSeekingCapturedLocation = true;
                break;
        }
    }
    /// <summary>
    /// Cost rises linearly with bribes already issued and is divided by the player character's
    /// negotiation level plus leadership0, truncating. Example: baseline 100, increment 50, two
    /// bribes, divisor 4: (100 + 100) / 4 = 50.
    /// </summary>
    public int GetBribeAmount()
    {
        var result = GameData.bribePartyBaseline;
        if (MiscGameData.bribesIssued != 0) result += GameData.bribePartyIncrement * MiscGameData.bribesIssued;
        result /= PlayerOperation.OrganizationPlayerCharacter.negotiationLevel + GameData.leadership0;
        return result;
    }

    /// <summary>
    /// Cost rises linearly with threats already issued and is clamped between the baseline and
    /// 1000. Example: baseline 100, increment 200, five threats: 1100, clamped to 1000.
    /// </summary>
    public int GetFearAmount()
    {
        var result = GameData.fearThreatenBaseline;
        if (MiscGameData.threatsIssued != 0) result += GameData.fearThreatIncrement * MiscGameData.threatsIssued;
        result = Mathf.Clamp(result, GameData.fearThreatenBaseline, 1000);
        return result;
    }

    /// <summary>
    /// Picks one of three capture kinds with equal chance. Only the chosen generator clears its own
    /// list, so the other two lists keep whatever earlier calls left in them.
    /// </summary>
    public void GenerateCaptive()
    {
        var generate = Random.Range(0, 3);

        switch (generate)
        {
            case 0:
                GenerateSpecialist();
                break;
            case 1:
                GenerateTradesman();
                break;
            case 2:
                GenerateHostage();
                break;
        }
    }

    public void GenerateTradesman()
    {
        TradesmenToBeCaptured.Clear();
        var loadTradesman = new Tradesman();
        // loadDuplicate stays true only while no caravan's first pending tradesman shares this
        // tradesmanNumber; only index 0 of each list is compared. The Clear above means this
        // party's own old entry cannot match, and if either check below fails the list stays
        // empty.
        var loadDuplicate = true;

        foreach (var caravan in Lists.CaravanList)
            if (caravan.TradesmenToBeCaptured.Count != 0)
                if (caravan.TradesmenToBeCaptured[0].tradesmanNumber ==
                    loadTradesman.tradesmanNumber)
                {
                    loadDuplicate = false;
                    break;
                }

        if (!PlayerOperation.CheckIfPlayerHasTradesman(loadTradesman) && loadDuplicate)
            TradesmenToBeCaptured.Add(loadTradesman);
    }

    public void GenerateHostage()
    {
        HostageToBeCaptured.Clear();
        // A 1-in-hostageSpawnRate chance, e.g. 1 in 5 for a rate of 5; on a miss the list stays
        // empty.
        if (Random.Range(0, GameData.hostageSpawnRate) == 0) HostageToBeCaptured.Add(new Hostage());
    }

    public void GenerateSpecialist()
    {
        SpecialistsToBeCaptured.Clear();
        // The type argument is 0 to 3, since the int overload of Random.Range excludes 4.
        var loadSpecialist = new Specialist(Random.Range(0, 4));
        var loadDuplicate = true;
        foreach (var Caravan in Lists.CaravanList)
            if (Caravan.SpecialistsToBeCaptured.Count != 0)
                if (Caravan.SpecialistsToBeCaptured[0]
                        .specialistType == loadSpecialist.specialistType)
                {
                    loadDuplicate = false;
                    break;
                }

        var hasSpecialist = false;

        if (Lists.PlayerPartyList.Count != 0)
        foreach (var Specialist in Lists.PlayerPartyList[0].SpecialistsCaptured)
            if (Specialist.specialistType == loadSpecialist.specialistType)
                hasSpecialist = true;
        if (!hasSpecialist && loadDuplicate) SpecialistsToBeCaptured.Add(loadSpecialist);
    }

    /// <summary>
    /// Each unit rolls its own boost in the band for the current infamy: 1 gives 0–4 levels, 2
    /// gives 5–9, 3 gives 10–14, 4 gives 15–19, 5 gives 20–24, as int Random.Range excludes the
    /// top. Any other infamyLevel leaves levels as they are.
    /// </summary>
    public void BoostHostilesLevels()
    {
        if (WastelandVigilance.infamyLevel == 1)
            foreach (var unit in UnitsAttached)
                unit.BoostUnitLevel(Random.Range(0, 5));

        if (WastelandVigilance.infamyLevel == 2)
            foreach (var unit in UnitsAttached)
                unit.BoostUnitLevel(Random.Range(5, 10));

        if (WastelandVigilance.infamyLevel == 3)
            foreach (var unit in UnitsAttached)
                unit.BoostUnitLevel(Random.Range(10, 15));

        if (WastelandVigilance.infamyLevel == 4)
            foreach (var unit in UnitsAttached)
                unit.BoostUnitLevel(Random.Range(15, 20));

        if (WastelandVigilance.infamyLevel == 5)
            foreach (var unit in UnitsAttached)
                unit.BoostUnitLevel(Random.Range(20, 25));
    }

    /// <summary>
    /// This party is the attacker. A win takes the enemy's water, beer and meat and grants every
    /// own unit experienceRaiders; a loss adjusts vigilance and grants experience to the enemy's
    /// units. Either way, debris is spawned for the beaten party before DestroyParty is called on
    /// it.
    /// </summary>
    public void AttackNonHumanRaiders(Party _enemyParty)
    {
        SimulatedCombat.instance.SetUpSimulatedCombat(this, _enemyParty);

        if (SimulatedCombat.instance.attackersWon)
        {
            LootWater(_enemyParty.inventoryWater);
            LootBeer(_enemyParty.inventoryBeer);
            LootMeat(_enemyParty.inventoryMeat);
            foreach (var unit in UnitsAttached) unit.AddExperiencePoints(GameData.experienceRaiders);
            News.AddNews(NewsType.RaiderWon, 0, _enemyParty.partyName);
            GenerateAsset.instance.GeneratePartyDebris(_enemyParty);
            _enemyParty.DestroyParty();
        }
        else
        {
            WastelandVigilance.AdjustVigilance(GameData.infamyFromPartyAttack / GameData.infamyFromEnemyAttacksDivider);
            foreach (var unit in _enemyParty.UnitsAttached) unit.AddExperiencePoints(GameData.experienceMercenary);
            News.AddNews(NewsType.RaiderLost, 0, _enemyParty.partyName);
            GenerateAsset.instance.GeneratePartyDebris(this);
            DestroyParty();
        }
    }

    public void AttackCaravan(Party _caravan)
    {
        SimulatedCombat.instance.SetUpSimulatedCombat(this, _caravan);
        // Unlike AttackNonHumanRaiders, which adjusts vigilance only on a loss, this runs before
        // attackersWon is read, so every caravan attack changes it.
        WastelandVigilance.AdjustVigilance(GameData.infamyFromPartyAttack / GameData.infamyFromEnemyAttacksDivider);

        if (SimulatedCombat.instance.attackersWon)
        {
            AdjustNPCChips(_caravan.inventoryChips);
            LootWater(_caravan.inventoryWater);
            LootBeer(_caravan.inventoryBeer);
            LootMeat(_caravan.inventoryMeat);
            captives += 2;

            foreach (var unit in UnitsAttached) unit.AddExperiencePoints(GameData.experienceCaravan);

            News.AddNews(NewsType.BanditAttack, 0, _caravan.partyName);
            GenerateAsset.instance.GeneratePartyDebris(_caravan);
            _caravan.DestroyParty();
            OpenSpeechBubble(1);
        }
        else
        {
            foreach (var unit in _caravan.UnitsAttached) unit.AddExperiencePoints(GameData.experienceRaiders);
            News.AddNews(NewsType.BanditLost, 0);
            GenerateAsset.instance.GeneratePartyDebris(this);
            DestroyParty();
        }
    }

    /// <summary>
    /// Copies the industry's produce type, name and unit weight, then buys one unit per pass: each
    /// pass moves a unit, rerolls capture candidates, and shifts produceCost chips from this party
    /// to the industry. Buying stops when the next unit would not fit, stock runs out, or chips are
    /// gone.
    /// </summary>
    public void LoadSupplies(Location _industry)
    {
        produceType = _industry.produceType;
        partyProduceName = ProduceUtility.ProduceName(_industry.produceType);
        weightPerProduceUnit = _industry.weightPerProduceUnit;
        News.AddSpyNews(NewsType.Load, 0, partyProduceName, _industry.locationName);
        // The strict < leaves out a unit that would exactly reach capacity: weight 90, unit weight
        // 5 and capacity 95 give 95 < 95, which is false, so loading stops.
        while (GetInventoryWeight() + _industry.weightPerProduceUnit < GetWeightCapacity() &&
               _industry.produceStored != 0)
        {
            // Checked before each purchase, so the last unit is bought even when fewer chips than
            // produceCost remain.
            if (inventoryChips <= 0) break;

            ProduceUtility.AddProduceFromLocation(_industry, this, 1);
            GenerateCaptive();
            AdjustNPCChips(-_industry.produceCost);
            _industry.AdjustChips(_industry.produceCost);
        }
    }

    /// <summary>
    /// Sells every nonzero stock of nine produce kinds: for each, this party receives count × its
    /// GameData cost, the settlement is charged the same, the produce moves and the counter is
    /// zeroed. Example: 10 wood at woodCost 3 moves 30 chips from the settlement to this party.
    /// </summary>
    public void UnloadSupplies(Location _settlement)
    {
        if (inventoryCotton != 0)
        {
            News.AddSpyNews(NewsType.Unload, inventoryCotton, GameText.cotton, _settlement.locationName);
            AdjustNPCChips(inventoryCotton * GameData.cottonCost);
            _settlement.AdjustChips(-inventoryCotton * GameData.cottonCost);
            // Each block passes its own kind index, cotton 0 through camels 8 in the order of
            // these blocks.
            ProduceUtility.AddProduceToLocation(_settlement, this, 0, inventoryCotton);
            inventoryCotton = 0;
        }

        if (inventoryWood != 0)
        {
            News.AddSpyNews(NewsType.Unload, inventoryWood, GameText.wood, _settlement.locationName);
            AdjustNPCChips(inventoryWood * GameData.woodCost);
            _settlement.AdjustChips(-inventoryWood * GameData.woodCost);
            ProduceUtility.AddProduceToLocation(_settlement, this, 1, inventoryWood);
            inventoryWood = 0;
        }

        if (inventoryBarley != 0)
        {
            News.AddSpyNews(NewsType.Unload, inventoryBarley, GameText.barley, _settlement.locationName);
            AdjustNPCChips(inventoryBarley * GameData.barleyCost);
            _settlement.AdjustChips(-inventoryBarley * GameData.barleyCost);
            ProduceUtility.AddProduceToLocation(_settlement, this, 2, inventoryBarley);
            inventoryBarley = 0;
        }

        if (inventorySaltpeter != 0)
        {
            News.AddSpyNews(NewsType.Unload, inventorySaltpeter, GameText.saltpeter, _settlement.locationName);
            AdjustNPCChips(inventorySaltpeter * GameData.saltpeterCost);
            _settlement.AdjustChips(-inventorySaltpeter * GameData.saltpeterCost);
            ProduceUtility.AddProduceToLocation(_settlement, this, 3, inventorySaltpeter);
            inventorySaltpeter = 0;
        }

        if (inventoryGarbage != 0)
        {
            News.AddSpyNews(NewsType.Unload, inventoryGarbage, GameText.garbage, _settlement.locationName);
            AdjustNPCChips(inventoryGarbage * GameData.garbageCost);
            _settlement.AdjustChips(-inventoryGarbage * GameData.garbageCost);
            ProduceUtility.AddProduceToLocation(_settlement, this, 4, inventoryGarbage);
            inventoryGarbage = 0;
        }

        if (inventoryHide != 0)
        {
            News.AddSpyNews(NewsType.Unload, inventoryHide, GameText.hide, _settlement.locationName);
            AdjustNPCChips(inventoryHide * GameData.hideCost);
            _settlement.AdjustChips(-inventoryHide * GameData.hideCost);
            ProduceUtility.AddProduceToLocation(_settlement, this, 5, inventoryHide);
            inventoryHide = 0;
        }

        if (inventoryScrap != 0)
        {
            News.AddSpyNews(NewsType.Unload, inventoryScrap, GameText.scrap, _settlement.locationName);
            AdjustNPCChips(inventoryScrap * GameData.scrapCost);
            _settlement.AdjustChips(-inventoryScrap * GameData.scrapCost);
            ProduceUtility.AddProduceToLocation(_settlement, this, 6, inventoryScrap);
            inventoryScrap = 0;
        }

        if (inventoryCattle != 0)
        {
            News.AddSpyNews(NewsType.Unload, inventoryCattle, GameText.cattle, _settlement.locationName);
            AdjustNPCChips(inventoryCattle * GameData.cattleCost);
            _settlement.AdjustChips(-inventoryCattle * GameData.cattleCost);
            ProduceUtility.AddProduceToLocation(_settlement, this, 7, inventoryCattle);
            inventoryCattle = 0;
        }

        if (inventoryCamels != 0)
        {
            News.AddSpyNews(NewsType.Unload, inventoryCamels, GameText.camels, _settlement.locationName);
            AdjustNPCChips(inventoryCamels * GameData.camelCost);
            _settlement.AdjustChips(-inventoryCamels * GameData.camelCost);
            ProduceUtility.AddProduceToLocation(_settlement, this, 8, inventoryCamels);
            inventoryCamels = 0;
        }

        GetInventoryWeight();
        GetTotalInventory();
        // After selling, capture candidates are rerolled, a purse at or below zero is topped up
        // with 1000 chips, and water, meat and beer are replenished.
        GenerateCaptive();
        if (inventoryChips <= 0) AdjustNPCChips(1000);
        ReplenishWater();
        ReplenishMeat();
        ReplenishBeer();
    }

    /// <summary>
    /// Sets captives, replacing any earlier count, to a quarter of the location's manpower and
    /// removes them from it. Math.Round rounds halves to even, so manpower 10 gives 2.5 → 2 and
    /// manpower 14 gives 3.5 → 4. Then captives / 2 units are generated, so 4 captives yield 2.
    /// </summary>
    public void LoadRefugees(Location _location)
    {
        var percentMoveCitizens = 0.25;
        captives = (int) Math.Round(_location.manpower * percentMoveCitizens);
        _location.AdjustManpower(-captives);
        GenerateUnits(captives / 2, 6);
    }

    public void UnloadRefugees(Location _location)
    {
        _location.AdjustManpower(captives);
    }

    /// <summary>
    /// Needs one or more built fortifications and a siege-machine allowance left. It tears down 2
    /// or 3 built ones in list order (int Random.Range excludes 4), fewer if fewer are built,
    /// checking the count after each entry, and spends one allowance per use.
    /// </summary>
    public void UseSiegeMachine(Location _location)
    {
        if (_location.CheckHowManyFortificationsBuilt() >= 1 &&
            WastelandVigilance.expeditionarySiegeMachinesAllowed >= 1)
        {
            GameSounds.instance.PlayOther(6);
            var destroy = Random.Range(
                2, 4);
            var count = 0;

            foreach (var fortification in _location.FortificationsAvailable)
            {
                if (fortification.fortificationIsBuilt)
                {
                    fortification.fortificationIsBuilt = false;
                    count++;
                }

                if (count >= destroy) break;
            }

            WastelandVigilance.expeditionarySiegeMachinesAllowed--;
            News.AddOtherJournal(OtherNews.SiegeMachine, null);
        }
    }

    public void UseWeaponOfMassDestruction(Location _location)
    {
        // Needs two or more attached units and a WMD allowance left; then it starts the atrocity
        // countdown, depletes the garrison, marks the atrocity as napalm, updates the tile and
        // debris, reports it and spends one allowance.
        if (_location.UnitsAttached.Count >= 2 && WastelandVigilance.expeditionaryWMDAllowed >= 1)
        {
            GameSounds.instance.PlayOther(10);
            _location.atrocityCountdown = GameData.atrocityCountdown;
            _location.DepleteGarrison(20, 30, 0);
            _location.atrocityType = AtrocityType.Napalm;
            _location.ActivateDestructionTile();
            _location.AssignDebrisSprite();
            News.AddNews(NewsType.Napalm, 0, GameText.napalm);
            News.AddOtherJournal(OtherNews.WMD, GameText.napalm);
            WastelandVigilance.expeditionaryWMDAllowed--;
        }
    }

    /// <summary>
    /// Returns at once while the player is governor; otherwise only a caravan-type party whose
    /// destination target is captured is destroyed.
    /// </summary>
    public void DestroyCaravanIfIndustryIsCaptured(bool _prexisting)
    {
        if (PlayerOperation.isGovernor) return;

        if (partyType == PartyType.Caravan && ThisPartyPathing.DestinationTarget.isCaptured) DestroyParty();
    }
}
