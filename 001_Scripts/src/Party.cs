/*
 * Holds the state of one party on the map (its units, status flags, consumables and trade goods)
 * and the rules that change that state. SetUpInitialConsumables, GenerateLeaderUnit and
 * GenerateUnits fill a new party. The Reduce, CheckNewFoodOrWater, CheckIf and Replenish methods
 * run the water, meat and beer cycle: they mark units thirsty, hungry or drunk, and they kill
 * units after long shortages. Capacity and weight getters add GameData constants to fixed bases,
 * plus bonuses read from Raiders.PlayerOperation, MiscGameData and Lists, so a player party's
 * limits follow global progress. Speech bubbles are shown through the attached Pathing component
 * and closed by coroutines. DestroyParty purges the party from eight global lists and destroys its
 * GameObject, and Save and Load convert the scalar fields to one pipe-separated string and back.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Party : MonoBehaviour
{   
    [HideInInspector]
    public string partyName;

    [HideInInspector]
    public int partyType;

    [HideInInspector]
    public bool partyInViewRadius;

    [HideInInspector]
    public float speed;

    [HideInInspector]
    public bool isMoving;

    [HideInInspector]
    public float distanceFromParty;

    [HideInInspector]
    public string directionFromParty;

    /// <summary>
    /// CountdownCombatDelay lowers this by one per call until it reaches zero. Save writes it as
    /// field 7.
    /// </summary>
    public int combatCountdown;
    public bool isAngryAtPlayer;

    public bool isSeekingCapturedLocation;
    public bool isSeekingBase;
    public bool isParked;
    public bool isBlockedInLocation;
    public bool isRetreating;
    public bool isPursuing;
    public bool isPatroling;
    public bool isSeekingRaiders;
    public bool isStayingHome;

    [HideInInspector]
    public bool isPlayerParty;
    [HideInInspector]
    public bool isHostileParty;
    [HideInInspector]
    public int hostileType;

    [HideInInspector]
    public bool isDestroyed;

    [HideInInspector]
    public bool wasDefeatedInDuel;

    [HideInInspector]
    public bool partyDiscovered;

    /// <summary>
    /// CheckIfDehydrated raises this while water is at or below zero. It is reset to 0 whenever a
    /// unit drinks or ReplenishWater runs. From 2 onward, units may die of thirst.
    /// </summary>
    [HideInInspector]
    public int daysWithoutWater;
    /// <summary>
    /// CheckIfStarving raises this while meat is at or below zero, and it is reset to 0 when a unit
    /// eats. From 6 onward, units may die of hunger.
    /// </summary>
    [HideInInspector]
    public int daysWithoutFood;
    /// <summary>
    /// This is a plain count: ButcherCaptive lowers it by one and ReleaseCaptives sets it to zero.
    /// The limit is reported separately by GetCaptiveCapacity.
    /// </summary>
    [HideInInspector]
    public int captives;
    [HideInInspector]
    public int bannerSelected;

    [HideInInspector]
    public bool partyHasBeenBribed;
    [HideInInspector]
    public int hoursToRemainRetreated;
    [HideInInspector]
    public bool hasJourneyedBefore;

    [HideInInspector]
    public int caravanType;
    
    [HideInInspector]
    public List<Unit> UnitsAttached = new List<Unit>();

    [HideInInspector]
    public List<SiegeMachine> SiegeMachinesAttached = new List<SiegeMachine>();

    [HideInInspector]
    public List<Specialist> SpecialistsToBeCaptured = new List<Specialist>();
    [HideInInspector]
    public List<Tradesman> TradesmenToBeCaptured = new List<Tradesman>();
    [HideInInspector]
    public List<Hostage> HostageToBeCaptured = new List<Hostage>();

    [HideInInspector]
    public List<Specialist> SpecialistsCaptured = new List<Specialist>();


    [HideInInspector]
    public int cargoNumber;
    [HideInInspector]
    public int produceType;

    [HideInInspector]
    public string partyProduceName;
    /// <summary>
    /// GetTotalInventory recomputes this as a sum of nine goods, but Save and Load also store it
    /// directly. After Load it therefore holds the saved value until the next recompute.
    /// </summary>
    [HideInInspector]
    public int partyTotalProduceInventory;

    [HideInInspector]
    public int weightPerProduceUnit;

    /// <summary>
    /// AdjustNPCChips keeps this within 0 to 2000, while Load assigns it without a clamp.
    /// </summary>
    [HideInInspector]
    public int inventoryChips;
    /// <summary>
    /// Water, meat and beer are the consumables. Each Reduce call takes consumableAmount per unit,
    /// and the Loot methods clamp them to GetConsumableCapacity.
    /// </summary>
    [HideInInspector]
    public int inventoryWater;
    [HideInInspector]
    public int inventoryMeat;
    [HideInInspector]
    public int inventoryBeer;

    /// <summary>
    /// The trade goods below feed GetInventoryWeight and GetTotalInventory, and the two methods
    /// each sum a different subset of them.
    /// </summary>
    [HideInInspector]
    public int inventoryCotton;
    [HideInInspector]
    public int inventoryWood;
    [HideInInspector]
    public int inventoryCattle;
    [HideInInspector]
    public int inventoryCamels;
    [HideInInspector]
    public int inventoryBarley;
    [HideInInspector]
    public int inventorySaltpeter;
    [HideInInspector]
    public int inventoryGarbage;

    [HideInInspector]
    public int inventoryHide;
    [HideInInspector]
    public int inventoryScrap;
    [HideInInspector]
    public int inventoryPlastic;
    [HideInInspector]
    public int inventoryLeather;
    [HideInInspector]
    public int inventorySteel;
    /// <summary>
    /// This starts at 30 in SetUpInitialConsumables and is zeroed with the other consumables when a
    /// player party is destroyed.
    /// </summary>
    [HideInInspector]
    public int inventoryAmmo;
    [HideInInspector]
    public int inventoryCloth;
    [HideInInspector]
    public int inventoryRubber;

    /// <summary>
    /// This supplies the speech bubble used by the bubble methods and the HomeTarget read when a
    /// type 4 party is destroyed. It must be assigned before those methods run.
    /// </summary>
    public Pathing ThisPartyPathing;

    /// <summary>
    /// Unity's integer Random.Range excludes its upper bound, so water, meat and beer each start
    /// between 10 and 29.
    /// </summary>
    public void SetUpInitialConsumables()
    {
        inventoryWater = Random.Range(10, 30);
        inventoryMeat = Random.Range(10, 30);
        inventoryBeer = Random.Range(10, 30);
        inventoryAmmo = 30;
        GetConsumableCapacity();
    }

    /// <summary>
    /// GenerateAsset appends the leader to UnitsAttached. The loop then marks units player-owned,
    /// but only for a player party.
    /// </summary>
    public void GenerateLeaderUnit(int _type)
    {
        GenerateAsset.instance.GenerateLeaderUnit(_type, UnitsAttached);

        // The foreach casts every element to Leader, so a non-Leader unit already in the list
        // throws InvalidCastException. Every unit in the list is marked, not just the new leader.
        foreach (Leader LeaderOfUnit in UnitsAttached)
        {
            if (isPlayerParty)
            {
                LeaderOfUnit.isPlayerOwned = true;
            }
        }
    }

    /// <summary>
    /// This adds _amount military units of the given type to UnitsAttached. Only types 0 to 4, 6, 8
    /// and 10 have a case, so any other type, or an _amount of zero or less, adds nothing.
    /// </summary>
    public void GenerateUnits(int _amount, int _type)
    {
        switch (_type)
        {
            case 0:
                for (int i = 0; i < _amount; i++)
                {
                    GenerateAsset.instance.GenerateMilitaryUnit(0, UnitsAttached, false);
                }
                break;

            case 1:
                for (int i = 0; i < _amount; i++)
                {
                    GenerateAsset.instance.GenerateMilitaryUnit(1, UnitsAttached, false);
                }
                break;

            case 2:
                for (int i = 0; i < _amount; i++)
                {
                    GenerateAsset.instance.GenerateMilitaryUnit(2, UnitsAttached, false);
                }
                break;

            case 3:
                for (int i = 0; i < _amount; i++)
                {
                    GenerateAsset.instance.GenerateMilitaryUnit(3, UnitsAttached, false);
                }
                break;

            case 4:
                for (int i = 0; i < _amount; i++)
                {
                    GenerateAsset.instance.GenerateMilitaryUnit(4, UnitsAttached, false);
                }
                break;

            case 6:
                for (int i = 0; i < _amount; i++)
                {
                    GenerateAsset.instance.GenerateMilitaryUnit(6, UnitsAttached, false);
                }
                break;

            case 8:
                for (int i = 0; i < _amount; i++)
                {
                    GenerateAsset.instance.GenerateMilitaryUnit(8, UnitsAttached, false);
                }
                break;

            case 10:
                // Type 10 is the only case that passes isPlayerParty through to
                // GenerateMilitaryUnit; every other case passes false.
                for (int i = 0; i < _amount; i++)
                {
                    GenerateAsset.instance.GenerateMilitaryUnit(10, UnitsAttached, isPlayerParty);
                }
                break;
        }
        GetWeightCapacity();
    }

    /// <summary>
    /// This moves the first unit of the first player base into this party. SelectedPlayerParty is
    /// pointed at this party first, and TransferToParty itself receives only the unit. At least one
    /// player base holding at least one unit must exist, or the indexing throws.
    /// </summary>
    public void TransferOneUnitFromBase()
    {
        Unit _unit;
        _unit = Lists.PlayerBaseList[0].UnitsAttached[0];
        BanditBaseWindow.instance.BaseGarrisonSubScreen.SelectedPlayerParty = this;
        BanditBaseWindow.instance.BaseGarrisonSubScreen.TransferToParty(_unit);
    }

    public void ReleaseCaptives()
    {
        captives = 0;
    }

    public void ButcherCaptive()
    {
        // Vigilance rises by the butcher infamy plus a law penalty, and a journal entry follows.
        Raiders.WastelandVigilance.AdjustVigilance(GameData.infamyFromButcher + Raiders.PlayerOperation.law0Penalty);
        News.AddOtherJournal(22, null, 0);
        // The meat gained is a base amount plus a law bonus. Meat is not among the goods counted
        // by GetInventoryWeight or GetTotalInventory, so the two refresh calls below do not see
        // it.
        inventoryMeat += GameData.butcherPersonMeatAmount + Raiders.PlayerOperation.law0Bonus;
        GetInventoryWeight();
        GetTotalInventory();
        captives--;
    }

    /// <summary>
    /// A negative _amount spends chips, and the result is clamped. For example, 1990 + 50 is
    /// clamped to 2000, and 30 - 50 to 0.
    /// </summary>
    public void AdjustNPCChips(int _amount)
    {
        inventoryChips = inventoryChips + _amount;
        inventoryChips = Mathf.Clamp(inventoryChips, 0, 2000);
    }

    /// <summary>
    /// This records the specialist and sets a player-wide flag chosen by specialistType, so the
    /// effect lives in Raiders.PlayerOperation rather than on this party. Types outside 0 to 3 are
    /// only added to the list.
    /// </summary>
    public void AddSpecialist(Specialist _specialist)
    {
        SpecialistsCaptured.Add(_specialist);

        switch (_specialist.specialistType)
        {
            case 0:
                Raiders.PlayerOperation.hasCartographer = true;
                // The fog-of-war circle is refreshed right after the flag is set, so its radius
                // can pick up the cartographer bonus that GetVisibilityRange adds.
                gameObject.GetComponent<FoW.FogOfWarUnit>().UpdateCircleRadius();
                break;

            case 1:
                Raiders.PlayerOperation.hasPorter = true;
                break;

            case 2:
                Raiders.PlayerOperation.hasScout = true;
                UnitTracker.instance.UncoverAllLocations();
                break;

            case 3:
                Raiders.PlayerOperation.hasHerald = true;
                HeaderPanel.instance.UpdateStats();
                break;
        }
        return;
    }

    /// <summary>
    /// Hostages go to the player operation's global list, not to any list on this party.
    /// </summary>
    public void AddHostage(Hostage _hostage)
    {
        Raiders.PlayerOperation.HostagesCollected.Add(_hostage);
    }

    /// <summary>
    /// The result is the base range plus the cartographer bonus. The flag is global, so every party
    /// that calls this gets the bonus once the flag is set.
    /// </summary>
    public int GetVisibilityRange()
    {
        int _num = GameData.visibilityRange;

        if (Raiders.PlayerOperation.hasCartographer)
        {
            _num += GameData.visibilityBonusFromCartographer;
        }

        return _num;
    }

    /// <summary>
    /// Non-player parties always get 1000. A player party adds the porter and sled bonuses and
    /// determinationLevel times leadership2. For example, with both flags off and determination 3,
    /// the result is 1000 + 3 * leadership2.
    /// </summary>
    public int GetWeightCapacity()
    {
        int _num = 1000;

        if (isPlayerParty)
        {
            if (Raiders.PlayerOperation.hasPorter){

                _num += GameData.porterWeightBonus;
            }

            if (Raiders.MiscGameData.sledFound)
            {
                _num += GameData.sledWeightBonus;
            }

            _num += (Raiders.PlayerOperation.OrganizationPlayerCharacter.determinationLevel * GameData.leadership2);
        }
        return _num;
    }

    /// <summary>
    /// This sums twelve trade goods, each multiplied by its per-unit weight from GameData. Cattle,
    /// camels, chips and the consumables add no weight here, and an empty inventory weighs 0.
    /// </summary>
    public int GetInventoryWeight()
    {
        int _num = 0;
        _num = _num + (inventoryCotton * GameData.cottonWeight);
        _num = _num + (inventoryWood * GameData.woodWeight);
        _num = _num + (inventoryBarley * GameData.barleyWeight);
        _num = _num + (inventorySaltpeter * GameData.saltpeterWeight);
        _num = _num + (inventoryGarbage * GameData.garbageWeight);
        _num = _num + (inventoryHide * GameData.hideWeight);
        _num = _num + (inventoryScrap * GameData.scrapWeight);
        _num = _num + (inventoryPlastic * GameData.plasticWeight);
        _num = _num + (inventoryLeather * GameData.leatherWeight);
        _num = _num + (inventorySteel * GameData.steelWeight);
        _num = _num + (inventoryCloth * GameData.clothWeight);
        _num = _num + (inventoryRubber * GameData.rubberWeight);
        return _num;


    }

    /// <summary>
    /// This is a unit count, not a weight: it sums nine goods, including cattle and camels but not
    /// plastic, leather, steel, cloth or rubber. The field is zeroed first, so repeated calls do
    /// not accumulate.
    /// </summary>
    public void GetTotalInventory()
    {
        partyTotalProduceInventory = 0;
        partyTotalProduceInventory = partyTotalProduceInventory + inventoryCotton;
        partyTotalProduceInventory = partyTotalProduceInventory + inventoryWood;
        partyTotalProduceInventory = partyTotalProduceInventory + inventoryBarley;
        partyTotalProduceInventory = partyTotalProduceInventory + inventorySaltpeter;
        partyTotalProduceInventory = partyTotalProduceInventory + inventoryGarbage;
        partyTotalProduceInventory = partyTotalProduceInventory + inventoryHide;
        partyTotalProduceInventory = partyTotalProduceInventory + inventoryScrap;
        partyTotalProduceInventory = partyTotalProduceInventory + inventoryCamels;
        partyTotalProduceInventory = partyTotalProduceInventory + inventoryCattle;
    }

    /// <summary>
    /// The displayed speed is speed times 5, plus 30 once the land sail is built; without the sail
    /// it adds 20 only when every unit is mounted. A stopped party shows 0. For example, speed 4,
    /// moving, all mounted and no sail gives 20 + 20 = 40, and with the sail it gives 50 whatever
    /// the mounts.
    /// </summary>
    public float GetDisplayedSpeedPerHour()
    {
        float _speed = speed * 5;

        if (!Raiders.PlayerOperation.landSailBuilt)
        {
            // CheckAllPartyMounted may also activate a Steam achievement for a player party, and
            // it is reached only when no land sail is built.
            if (CheckAllPartyMounted())
            {
                _speed = _speed + 20f;
            }
        }
        else
        {
            _speed = _speed + 30f;
        }        

        if (isMoving == false)
        {
            _speed = 0;
        }

        return _speed;
    }

    /// <summary>
    /// Every party gets the same cap: 200 plus law5Bonus, plus treasure9 when the treasure room
    /// holds a treasure numbered 9. The three Loot methods use it as their upper clamp.
    /// </summary>
    public int GetConsumableCapacity()
    {
        int _num = 200;

        _num = _num + Raiders.PlayerOperation.law5Bonus;

        if (Lists.TreasureRoom.Any(Treasure => Treasure.treasureNumber == 9))
        {
            _num = _num + GameData.treasure9;
        }
        return _num;
    }

    /// <summary>
    /// Every party starts from unitPlayerPartyCapacity. Only a player party adds logisticsLevel and
    /// the treasure 2 bonus.
    /// </summary>
    public int GetUnitCapacity()
    {
        int _num = GameData.unitPlayerPartyCapacity;

        if (isPlayerParty)
        {
            _num = _num + Raiders.PlayerOperation.OrganizationPlayerCharacter.logisticsLevel;

            if (Lists.TreasureRoom.Any(Treasure => Treasure.treasureNumber == 2))
            {
                _num = _num + GameData.treasure2;
            }
        }

        return _num;
    }

    /// <summary>
    /// Both the captive and livestock limits are flat GameData values, the same for every party.
    /// </summary>
    public int GetCaptiveCapacity()
    {
        return GameData.captiveLimit;
    }
    public int GetLivestockCapacity()
    {
        return GameData.livestockCapacity;
    }

    /// <summary>
    /// This marks every unit thirsty, then lets each unit drink consumableAmount in list order
    /// while enough water remains. For example, with consumableAmount 2, water 5 and three units,
    /// the first two drink (5 to 3 to 1) and the third stays thirsty. The leftover 1 is then
    /// zeroed, and 4 is reported for a player party. An empty party returns before touching
    /// anything.
    /// </summary>
    public void ReduceWater()
    {
        if (UnitsAttached.Count == 0)
        {
            return;
        }

        int _amount = 0;

        foreach (Unit _unit in UnitsAttached)
        {
            _unit.isThirsty = true;
        }

        foreach (Unit _unit in UnitsAttached)
        {
            if (inventoryWater >= Raiders.MiscGameData.consumableAmount)
            {
                inventoryWater = inventoryWater - Raiders.MiscGameData.consumableAmount;
                // Any single unit drinking resets the shortage counter, even if later units go
                // without.
                daysWithoutWater = 0;
                _unit.isThirsty = false;
                _amount += Raiders.MiscGameData.consumableAmount;
            }
        }
        // A remainder smaller than one ration is set to zero, whether or not every unit drank.
        if (inventoryWater < Raiders.MiscGameData.consumableAmount)
        {
            inventoryWater = 0;
        }
        if (isPlayerParty && _amount != 0)
        {
            News.AddResourcesConsumedJournal(0, GameText.water, _amount);
        }
    }

    /// <summary>
    /// This follows the same pattern as ReduceWater, using meat, isHungry and daysWithoutFood.
    /// </summary>
    public void ReduceMeat()
    {
        if (UnitsAttached.Count == 0)
        {
            return;
        }

        int _amount = 0;

        foreach (Unit _unit in UnitsAttached)
        {
            _unit.isHungry = true;
        }

        foreach (Unit _unit in UnitsAttached)
        {
            if (inventoryMeat >= Raiders.MiscGameData.consumableAmount)
            {
                inventoryMeat = inventoryMeat - Raiders.MiscGameData.consumableAmount;
                daysWithoutFood = 0;
                _unit.isHungry = false;
                _amount += Raiders.MiscGameData.consumableAmount;
            }
        }
        if (inventoryMeat < Raiders.MiscGameData.consumableAmount)
        {
            inventoryMeat = 0;
        }
        if (isPlayerParty && _amount != 0)
        {
            News.AddResourcesConsumedJournal(0, GameText.foodStocks, _amount);
        }
    }

    /// <summary>
    /// Beer works the other way round: a unit that receives a ration ends up drunk, and one that
    /// does not stays sober.
    /// </summary>
    public void ReduceBeer()
    {
        if (UnitsAttached.Count == 0)
        {
            return;
        }

        int _amount = 0;

        // The sober reset runs over Lists.PlayerUnits rather than this party's units. It happens
        // before the law check, so no player unit stays drunk from an earlier call.
        foreach (Unit _unit in Lists.PlayerUnits)
        {
            _unit.isDrunk = false;
        }

        // While law 1 is adopted, no beer is consumed and no unit is set drunk.
        if (Raiders.PlayerOperation.CheckLawAdopted(1))
        {
            return;
        }

        foreach (Unit _unit in UnitsAttached)
        {
            if (inventoryBeer >= Raiders.MiscGameData.consumableAmount)
            {
                inventoryBeer = inventoryBeer - Raiders.MiscGameData.consumableAmount;
                _unit.isDrunk = true;
                _amount += Raiders.MiscGameData.consumableAmount;
            }
        }
        if (inventoryBeer < Raiders.MiscGameData.consumableAmount)
        {
            inventoryBeer = 0;
        }
        if (isPlayerParty && _amount != 0)
        {
            News.AddResourcesConsumedJournal(0, GameText.alcohol, _amount);
        }
    }

    /// <summary>
    /// Each Loot method adds _amount and clamps the result to 0 through GetConsumableCapacity(). A
    /// negative _amount removes stock, with a floor of 0.
    /// </summary>
    public void LootWater(int _amount)
    {
        inventoryWater = inventoryWater + _amount;
        inventoryWater = Mathf.Clamp(inventoryWater, 0, GetConsumableCapacity());
    }

    public void LootBeer(int _amount)
    {
        inventoryBeer = inventoryBeer + _amount;
        inventoryBeer = Mathf.Clamp(inventoryBeer, 0, GetConsumableCapacity());
    }

    public void LootMeat(int _amount)
    {
        inventoryMeat = inventoryMeat + _amount;
        inventoryMeat = Mathf.Clamp(inventoryMeat, 0, GetConsumableCapacity());
    }

    /// <summary>
    /// This feeds units still flagged hungry or thirsty by an earlier Reduce call, once enough
    /// stock is present. Each unit takes one ration and gets a journal entry (type 2 for food, 1
    /// for water). Unlike the Reduce methods, it logs for any party.
    /// </summary>
    public void CheckNewFoodOrWater()
    {
        foreach (Unit _unit in UnitsAttached)
        {
            if (_unit.isHungry && inventoryMeat >= Raiders.MiscGameData.consumableAmount)
            {
                Debug.Log(_unit.unitName + ": Hungry");
                inventoryMeat = inventoryMeat - Raiders.MiscGameData.consumableAmount;
                daysWithoutFood = 0;
                _unit.isHungry = false;
                News.AddResourcesConsumedJournal(2, _unit.unitName, Raiders.MiscGameData.consumableAmount);
            }
            if (_unit.isThirsty && inventoryWater >= Raiders.MiscGameData.consumableAmount)
            {
                Debug.Log(_unit.unitName + ": Thirsty");
                inventoryWater = inventoryWater - Raiders.MiscGameData.consumableAmount;
                daysWithoutWater = 0;
                _unit.isThirsty = false;
                News.AddResourcesConsumedJournal(1, _unit.unitName, Raiders.MiscGameData.consumableAmount);
            }
        }
    }

    /// <summary>
    /// Once daysWithoutWater reaches 2, each call has a one-in-three chance (Random.Range(0, 3)
    /// yields 0, 1 or 2) to kill one random unit with UnitKill(1). A player party skips the check
    /// while partyRequiresFood is set. An empty party returns first, so the random index is never
    /// drawn from an empty list.
    /// </summary>
    public void CheckIfDehydrated()
    {
        if (UnitsAttached.Count == 0)
        {
            return;
        }

        if (isPlayerParty && Raiders.MiscGameData.partyRequiresFood)
        {
            return;
        }

        // The counter grows only while water is at or below zero, and ReduceWater resets it
        // whenever a unit drinks.
        if (inventoryWater <= 0)
        {
            daysWithoutWater++;
        }

        if (daysWithoutWater >= 2)
        {
            int _dieChance = Random.Range(0, 3);

            if (_dieChance == 0)
            {
                int _num = Random.Range(0, UnitsAttached.Count);

                // If the chosen unit is the player leader and law 14 is adopted, nobody dies this
                // call; no other unit is picked instead.
                if (UnitsAttached[_num].isPlayerLeader)
                {
                    if (Raiders.PlayerOperation.CheckLawAdopted(14))
                    {
                        return;
                    }
                }
                UnitsAttached[_num].UnitKill(1);
            }
        }
    }

    /// <summary>
    /// This mirrors CheckIfDehydrated, using meat, a 6-day threshold and UnitKill(2).
    /// </summary>
    public void CheckIfStarving()
    {
        if (UnitsAttached.Count == 0)
        {
            return;
        }

        if (isPlayerParty && Raiders.MiscGameData.partyRequiresFood)
        {
            return;
        }

        if (inventoryMeat <= 0)
        {
            daysWithoutFood++;
            
        }
        if (daysWithoutFood >= 6)
        {
            int _dieChance = Random.Range(0, 3);

            if (_dieChance == 0)
            {
                int _num = Random.Range(0, UnitsAttached.Count);

                if (UnitsAttached[_num].isPlayerLeader)
                {
                    if (Raiders.PlayerOperation.CheckLawAdopted(14))
                    {
                        return;
                    }
                }

                UnitsAttached[_num].UnitKill(2);
            }
        }
    }

    /// <summary>
    /// This restocks only non-player parties, replacing the stock with 10 to 29 rather than adding
    /// to it, and it clears the thirst counter.
    /// </summary>
    public void ReplenishWater()
    {
        if (isPlayerParty == true)
        {
            return;
        }

        inventoryWater = Random.Range(10, 30);
        daysWithoutWater = 0;
    }

    /// <summary>
    /// daysWithoutFood is left unchanged here; it resets when ReduceMeat or CheckNewFoodOrWater
    /// feeds a unit.
    /// </summary>
    public void ReplenishMeat()
    {
        if (isPlayerParty == true)
        {
            return;
        }

        inventoryMeat = Random.Range(10, 30);
    }

    public void ReplenishBeer()
    {
        if (isPlayerParty == true)
        {
            return;
        }
        inventoryBeer = Random.Range(10, 30);
    }

    /// <summary>
    /// This returns true only when every unit is mounted and there is at least one unit, so an
    /// empty party never counts as mounted. For a player party, the achievement is activated on
    /// every true result.
    /// </summary>
    public bool CheckAllPartyMounted()
    {
        int _amount = 0;

        foreach (Unit _unit in UnitsAttached)
        {
            if (_unit.isMounted)
            {
                _amount += 1;
            }
        }

        if (_amount == UnitsAttached.Count && _amount != 0)
        {
            if (isPlayerParty)
            {
                SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_1");
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// This gives the same count without the all-mounted test or any side effects.
    /// </summary>
    public int CheckHowManyPartyMounted()
    {
        int _amount = 0;

        foreach (Unit _unit in UnitsAttached)
        {
            if (_unit.isMounted)
            {
                _amount += 1;
            }
        }
        return _amount;
    }

    public void CountdownCombatDelay()
    {
        if (combatCountdown != 0)
        {
            combatCountdown--;
        }
    }

    /// <summary>
    /// The guards run in order. With no bubble it returns. Outside the view radius the bubble is
    /// hidden. A bubble already showing is left alone, so it is not reformulated. Type 1 opens
    /// after a 2-second delay; every other type opens at once.
    /// </summary>
    public void OpenSpeechBubble(int _type)
    {
        if (ThisPartyPathing.PartySpeechBubble == null)
        {
            return;
        }

        if (partyInViewRadius == false)
        {
            ThisPartyPathing.PartySpeechBubble.gameObject.SetActive(false);
            return;
        }

        if (ThisPartyPathing.PartySpeechBubble.gameObject.activeSelf)
        {
            return;
        }        

        if (_type == 1)
        {
            // The view and active checks above are not repeated when DelayToOpen fires two seconds
            // later.
            StartCoroutine(DelayToOpen(_type));
        }
        else
        {
            CreateSpeechBubble(_type);
        }            
    }

    /// <summary>
    /// This activates the bubble and its canvas, fills the text according to _type, then starts a
    /// 4-second auto-close. For type 0, only party types 2, 3 and 6 formulate a pursuit blurb, but
    /// other party types still show and close the bubble. A _type outside 0 to 6 formulates
    /// nothing.
    /// </summary>
    public void CreateSpeechBubble(int _type)
    {
        ThisPartyPathing.PartySpeechBubble.gameObject.SetActive(true);
        ThisPartyPathing.PartySpeechBubble.SpeechBubbleCanvas.gameObject.SetActive(true);


        switch (_type)
        {
            case 0:
                if (partyType == 2)
                {
                    ThisPartyPathing.PartySpeechBubble.FormulateRegulatorPursuitBlurb();
                }
                if (partyType == 3)
                {
                    ThisPartyPathing.PartySpeechBubble.FormulateRaiderPursuitBlurb();
                }
                if (partyType == 6)
                {
                    ThisPartyPathing.PartySpeechBubble.FormulateExpeditionPursuitBlurb();
                }
                break;

            case 1:
                ThisPartyPathing.PartySpeechBubble.FormulateHostileRetreatBlurb();
                break;

            case 2:
                ThisPartyPathing.PartySpeechBubble.FormulateCaravanBlurb();
                break;

            case 3:
                ThisPartyPathing.PartySpeechBubble.FormulateHostileAtGatesBlurb();
                break;

            case 4:
                ThisPartyPathing.PartySpeechBubble.FormulateFellowRaidersBlurb();
                break;

            case 5:
                ThisPartyPathing.PartySpeechBubble.FormulateCaravanWonBlurb();
                break;

            case 6:
                ThisPartyPathing.PartySpeechBubble.FormulateGovernorBlurb();
                break;
        }
        // StartCoroutine with a string finds the coroutine by name, so renaming DelayToClose
        // without updating this string stops the auto-close.
        StartCoroutine("DelayToClose");
    }

    public void CloseSpeechBubble()
    {
        ThisPartyPathing.PartySpeechBubble.gameObject.SetActive(false);
    }

    IEnumerator DelayToClose()
    {
        yield return new WaitForSeconds(4.0f);
        CloseSpeechBubble();
    }

    IEnumerator DelayToOpen(int _type)
    {
        yield return new WaitForSeconds(2.0f);
        CreateSpeechBubble(_type);
    }

    void OnMouseOver()
    {
    }

    void OnMouseExit()
    {
    }

    /// <summary>
    /// The destroyed flag is set first because the RemoveAll calls below match on it. This removes
    /// this party, and any other party already flagged, from each of the eight global lists.
    /// </summary>
    public void DestroyParty()
    {
        isDestroyed = true;

        switch (partyType)
        {
            case 3:
                if (Raiders.PlayerOperation.isGovernor)
                {
                    Raiders.MiscGameData.governorRaidersDefeated = true;
                }                
                break;
            case 4:
                // A type 4 party's cargoNumber is removed from its home target's
                // ProduceBeingImported.
                ThisPartyPathing.HomeTarget.ProduceBeingImported.Remove(cargoNumber);
                break;
            case 6:
                // Every type 6 defeat is added to the reported count. The defeat flag is set only
                // when the player is not governor, the reverse of the governor check on type 3.
                Raiders.WastelandVigilance.expeditionaryPartiesKilledReporting += 1;
                if (!Raiders.PlayerOperation.isGovernor)
                {
                    Raiders.MiscGameData.expeditionaryPartyDefeated = true;
                }                
                break;
            default:
                break;
        }

        if (isPlayerParty)
        {
            inventoryAmmo = 0;
            inventoryMeat = 0;
            inventoryWater = 0;
            inventoryBeer = 0;
        }

        Lists.RegulatorPartyList.RemoveAll(item => item.isDestroyed);
        Lists.MercenaryPartyList.RemoveAll(item => item.isDestroyed);
        Lists.CaravanList.RemoveAll(item => item.isDestroyed);
        Lists.RefugeeList.RemoveAll(item => item.isDestroyed);
        Lists.EnemyRaiderPartyList.RemoveAll(item => item.isDestroyed);
        Lists.ExpeditionaryPartyList.RemoveAll(item => item.isDestroyed);
        Lists.MainPartyList.RemoveAll(item => item.isDestroyed);
        Lists.PlayerPartyList.RemoveAll(item => item.isDestroyed);
        // Unity destroys the GameObject at the end of the frame, after the list removals have
        // already taken effect.
        Destroy(gameObject);
    }



    /// <summary>
    /// This writes 56 pipe-separated fields, indices 0 to 55, in the fixed order Load reads them.
    /// Bools become "True" or "False" through ToString. partyName, directionFromParty and
    /// partyProduceName are written raw, so a '|' in any of them would shift every later field.
    /// </summary>
    public string Save()
    {
        return
        partyName + "|" +
        partyType.ToString() + "|" +
        partyInViewRadius.ToString() + "|" +
        speed.ToString() + "|" +
        isMoving.ToString() + "|" +
        distanceFromParty.ToString() + "|" +
        directionFromParty + "|" +
        combatCountdown.ToString() + "|" +
        isSeekingCapturedLocation.ToString() + "|" +
        isSeekingBase.ToString() + "|" +
        isParked.ToString() + "|" +
        isBlockedInLocation.ToString() + "|" +
        isRetreating.ToString() + "|" +
        isPursuing.ToString() + "|" +
        isPatroling.ToString() + "|" +
        isSeekingRaiders.ToString() + "|" +
        isStayingHome.ToString() + "|" +
        isPlayerParty.ToString() + "|" +
        isHostileParty.ToString() + "|" +
        hostileType.ToString() + "|" +
        isAngryAtPlayer.ToString() + "|" +
        isDestroyed.ToString() + "|" +
        wasDefeatedInDuel.ToString() + "|" +
        partyDiscovered.ToString() + "|" +
        daysWithoutWater.ToString() + "|" +
        daysWithoutFood.ToString() + "|" +
        captives.ToString() + "|" +
        bannerSelected.ToString() + "|" +
        partyHasBeenBribed.ToString() + "|" +
        hoursToRemainRetreated.ToString() + "|" +
        hasJourneyedBefore.ToString() + "|" +

        caravanType.ToString() + "|" +
        cargoNumber.ToString() + "|" +
        produceType.ToString() + "|" +
        partyProduceName + "|" +
        partyTotalProduceInventory.ToString() + "|" +
        weightPerProduceUnit.ToString() + "|" +

        inventoryChips.ToString() + "|" +
        inventoryWater.ToString() + "|" +
        inventoryMeat.ToString() + "|" +
        inventoryBeer.ToString() + "|" +

        inventoryCotton.ToString() + "|" +
        inventoryWood.ToString() + "|" +
        inventoryCattle.ToString() + "|" +
        inventoryCamels.ToString() + "|" +
        inventoryBarley.ToString() + "|" +
        inventorySaltpeter.ToString() + "|" +
        inventoryGarbage.ToString() + "|" +
        inventoryHide.ToString() + "|" +
        inventoryScrap.ToString() + "|" +
        inventoryPlastic.ToString() + "|" +
        inventoryLeather.ToString() + "|" +
        inventorySteel.ToString() + "|" +
        inventoryAmmo.ToString() + "|" +
        inventoryCloth.ToString() + "|" +
        inventoryRubber.ToString();

    }

    /// <summary>
    /// Fields are read by the index Save wrote them at, so a new field must go at the same position
    /// in both methods. A bool is true only for the exact text "True". Fewer than 56 fields throws
    /// IndexOutOfRangeException. A malformed number makes int.Parse or float.Parse throw, and the
    /// fields before it have already been overwritten by then.
    /// </summary>
    public void Load(string _string)
    {
        string[] _words = _string.Split('|');
        partyName = _words[0];
        partyType = int.Parse(_words[1]);
        if (_words[2] == "True")
        {
            partyInViewRadius = true;
        }
        else
        {
            partyInViewRadius = false;
        }
        speed = float.Parse(_words[3]);
        if (_words[4] == "True")
        {
            isMoving = true;
        }
        else
        {
            isMoving = false;
        }

        distanceFromParty = float.Parse(_words[5]);
        directionFromParty = _words[6];
        combatCountdown = int.Parse(_words[7]);
        if (_words[8] == "True")
        {
            isSeekingCapturedLocation = true;
        }
        else
        {
            isSeekingCapturedLocation = false;
        }
        if (_words[9] == "True")
        {
            isSeekingBase = true;
        }
        else
        {
            isSeekingBase = false;
        }
        if (_words[10] == "True")
        {
            isParked = true;
        }
        else
        {
            isParked = false;
        }
        if (_words[11] == "True")
        {
            isBlockedInLocation = true;
        }
        else
        {
            isBlockedInLocation = false;
        }
        if (_words[12] == "True")
        {
            isRetreating = true;
        }
        else
        {
            isRetreating = false;
        }
        if (_words[13] == "True")
        {
            isPursuing = true;
        }
        else
        {
            isPursuing = false;
        }
        if (_words[14] == "True")
        {
            isPatroling = true;
        }
        else
        {
            isPatroling = false;
        }
        if (_words[15] == "True")
        {
            isSeekingRaiders = true;
        }
        else
        {
            isSeekingRaiders = false;
        }
        if (_words[16] == "True")
        {
            isStayingHome = true;
        }
        else
        {
            isStayingHome = false;
        }
        if (_words[17] == "True")
        {
            isPlayerParty = true;
        }
        else
        {
            isPlayerParty = false;
        }
        if (_words[18] == "True")
        {
            isHostileParty = true;
        }
        else
        {
            isHostileParty = false;
        }
        hostileType = int.Parse(_words[19]);
        // isAngryAtPlayer sits at index 20, after hostileType, because it follows Save's order
        // rather than the declaration order.
        if (_words[20] == "True")
        {
            isAngryAtPlayer = true;
        }
        else
        {
            isAngryAtPlayer = false;
        }
        if (_words[21] == "True")
        {
            isDestroyed = true;
        }
        else
        {
            isDestroyed = false;
        }
        if (_words[22] == "True")
        {
            wasDefeatedInDuel = true;
        }
        else
        {
            wasDefeatedInDuel = false;
        }
        if (_words[23] == "True")
        {
            partyDiscovered = true;
        }
        else
        {
            partyDiscovered = false;
        }
        daysWithoutWater = int.Parse(_words[24]);
        daysWithoutFood = int.Parse(_words[25]);
        captives = int.Parse(_words[26]);
        bannerSelected = int.Parse(_words[27]);
        if (_words[28] == "True")
        {
            partyHasBeenBribed = true;
        }
        else
        {
            partyHasBeenBribed = false;
        }
        hoursToRemainRetreated = int.Parse(_words[29]);
        if (_words[30] == "True")
        {
            hasJourneyedBefore = true;
        }
        else
        {
            hasJourneyedBefore = false;
        }
        caravanType = int.Parse(_words[31]);
        cargoNumber = int.Parse(_words[32]);
        produceType = int.Parse(_words[33]);
        partyProduceName = _words[34];
        // The saved total is restored as written, not recomputed from the goods loaded below.
        partyTotalProduceInventory = int.Parse(_words[35]);
        weightPerProduceUnit = int.Parse(_words[36]);

        inventoryChips = int.Parse(_words[37]);
        inventoryWater = int.Parse(_words[38]);
        inventoryMeat = int.Parse(_words[39]);
        inventoryBeer = int.Parse(_words[40]);

        inventoryCotton = int.Parse(_words[41]);
        inventoryWood = int.Parse(_words[42]);
        inventoryCattle = int.Parse(_words[43]);
        inventoryCamels = int.Parse(_words[44]);
        inventoryBarley = int.Parse(_words[45]);
        inventorySaltpeter = int.Parse(_words[46]);
        inventoryGarbage = int.Parse(_words[47]);
        inventoryHide = int.Parse(_words[48]);
        inventoryScrap = int.Parse(_words[49]);
        inventoryPlastic = int.Parse(_words[50]);
        inventoryLeather = int.Parse(_words[51]);
        inventorySteel = int.Parse(_words[52]);
        inventoryAmmo = int.Parse(_words[53]);
        inventoryCloth = int.Parse(_words[54]);
        inventoryRubber = int.Parse(_words[55]);
    }
}
