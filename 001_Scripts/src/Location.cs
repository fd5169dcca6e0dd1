/*
 * Holds the state of one map site (its type code, manpower, stockpiles, garrison and prisoner
 * lists, fortifications, and tax and uprising counters) and the rules that change that state.
 * Other systems drive it through countdown-style methods (recruits, fortification building,
 * rebuilding, taxation, uprising chance) and event methods (capture, raze, destroy, surrender,
 * prisoner release). Many of these reach into shared static state: Lists holds the global site and
 * party registries, Raiders holds the player's operation, vigilance and flags, and News receives
 * spy, news and journal entries. The integer locationType picks the behaviour in every switch, so
 * a new type code needs a case in each switch that should handle it. Save and Load turn the fields
 * into one pipe-separated string and back, so their field orders must match exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Expects a Tile component on the same GameObject (ActivateDestructionTile fetches one) and an
/// assigned LocationSprite before any sprite-swapping method runs.
/// </summary>
public class Location : MonoBehaviour
{
    /// <summary>
    /// Every scalar field in this class, plus ProduceBeingImported, is written by Save and read
    /// back by Load; the unit, item and fortification lists and LocationVector/LocationSprite are
    /// not.
    /// </summary>
    [HideInInspector] public string locationName = "";
    /// <summary>
    /// Named constants cover only codes 0, 1 and 8, but the switches below also act on codes 5, 6,
    /// 7 and 10, which they pair with the tribe, citadel, slaver and base fields respectively.
    /// </summary>
    [HideInInspector] public int locationType;
    public static class LocationType { public const int industry = 0, village = 1, ArmsDealer = 8; }
    [HideInInspector] public bool locationDiscovered;
    [HideInInspector] public float distanceFromParty;
    [HideInInspector] public string directionFromParty;
    [HideInInspector] public int aggressionCountdown;
    /// <summary>
    /// Must be zero for CheckIfAtrocity to allow an atrocity; while nonzero,
    /// ActivateDestructionTile shows the destruction overlay and the debris sprite.
    /// </summary>
    [HideInInspector] public int atrocityCountdown;
    /// <summary>
    /// Incremented once per AddLootFromRazing call and reset to 0 when RebuildCountdown restores
    /// the site.
    /// </summary>
    [HideInInspector] public int daysRazed;
    /// <summary>
    /// DestroyLocation sets this to 7; RebuildCountdown decrements it and restores the site once it
    /// reaches 0 or below.
    /// </summary>
    [HideInInspector] public int rebuildCountdown;
    /// <summary>
    /// Kept within 0 and the per-type maximum by AdjustManpower; it feeds CalculateTaxPerPeriod and
    /// CalculateProductionPerDay.
    /// </summary>
    [HideInInspector] public int manpower;
    /// <summary>
    /// True while the player holds the site: taxes then go to the player, and
    /// AssignUnitsToOtherGarrisons and the prisoner methods treat it as a place for the player's
    /// units.
    /// </summary>
    [HideInInspector] public bool isCaptured;
    /// <summary>
    /// Allows one construction at a time: AutoBuildFortifications sets it when starting a build,
    /// and it is cleared when a countdown completes or the site is captured.
    /// </summary>
    [HideInInspector] public bool fortificationIsBeingBuilt;
    [HideInInspector] public bool isDestroyed;
    [HideInInspector] public int newRecruitCountdown;
    [HideInInspector] public int spriteNumber;
    /// <summary>
    /// Read in bands of 10 by IncreaseChanceOfUprising and divided by 10 in CalculateTaxPerPeriod;
    /// UprisingLost resets it to 25.
    /// </summary>
    [HideInInspector] public float taxRate;
    /// <summary>
    /// Clamped to 0..100 after each IncreaseChanceOfUprising step and zeroed by the uprising and
    /// defence outcomes.
    /// </summary>
    [HideInInspector] public int chanceOfUprising;
    [HideInInspector] public int caravansDeployed;
    /// <summary>
    /// Index into TileSpritesHexArray.DestructionSprites, used when ActivateDestructionTile shows
    /// the overlay.
    /// </summary>
    [HideInInspector] public int atrocityType;
    [HideInInspector] public bool isTrapped;

    /// <summary>
    /// Serialized by Save in exactly this order; TransferCapturedResources moves only steel, cloth,
    /// leather, plastic and rubber to the player base.
    /// </summary>
    [HideInInspector] public int inventoryChips;
    [HideInInspector] public int inventoryWater;
    [HideInInspector] public int inventoryMeat;
    [HideInInspector] public int inventoryBeer;
    [HideInInspector] public int inventoryPlastic;
    [HideInInspector] public int inventoryLeather;
    [HideInInspector] public int inventorySteel;
    [HideInInspector] public int inventoryGarbage;
    [HideInInspector] public int inventoryCloth;
    [HideInInspector] public int inventoryHide;
    [HideInInspector] public int inventoryAmmo;
    [HideInInspector] public int inventoryBarley;
    [HideInInspector] public int inventorySaltpeter;
    [HideInInspector] public int inventoryCotton;
    [HideInInspector] public int inventoryWood;
    [HideInInspector] public int inventoryScrap;
    [HideInInspector] public int inventoryCattle;
    [HideInInspector] public int inventoryCamels;
    [HideInInspector] public int inventoryRubber;
    [HideInInspector] public int inventoryNukes;
    [HideInInspector] public int inventoryNapalm;
    [HideInInspector] public int inventoryGas;

    /// <summary>
    /// Amounts handed to the player base on each AddLootFromRazing call; DetermineRazeAmounts fills
    /// them from GameData according to locationType.
    /// </summary>
    [HideInInspector] public int razeWoodAmount;
    [HideInInspector] public int razeScrapAmount;

    [HideInInspector] public string produceName;
    /// <summary>
    /// Indexes IndustrySprites and IndustryDebrisSprites for type 0 sites, and values 7 and 8
    /// switch CalculateProductionPerDay to the smaller formula.
    /// </summary>
    [HideInInspector] public int produceType;
    [HideInInspector] public int produceStored;
    [HideInInspector] public int weightPerProduceUnit;
    [HideInInspector] public int produceCost;

    /// <summary>
    /// Saved as the values joined by '-' (for example [3, 7] becomes "3-7"), or as the literal
    /// "null" when empty.
    /// </summary>
    [HideInInspector] public List<int> ProduceBeingImported = new List<int>();
    /// <summary>
    /// The garrison; siege, atrocity, depletion, capture and destruction logic all read or clear
    /// this list.
    /// </summary>
    [HideInInspector] public List<Unit> UnitsAttached = new List<Unit>();
    /// <summary>
    /// Replaced wholesale by GenerateRecruits whenever its countdown runs out.
    /// </summary>
    [HideInInspector] public List<Unit> UnitsAvailableForRecruitment = new List<Unit>();
    /// <summary>
    /// Drained by PrisonerEscape one unit at a time, or all at once by DistributePrisoners.
    /// </summary>
    [HideInInspector] public List<Unit> PrisonersAttached = new List<Unit>();
    /// <summary>
    /// Filled elsewhere during an uprising; UprisingLost moves the survivors into UnitsAttached and
    /// UprisingWon discards them.
    /// </summary>
    [HideInInspector] public List<Unit> UprisingVillagers = new List<Unit>();
    [HideInInspector] public List<Specialist> SpecialistsToBeCaptured = new List<Specialist>();
    [HideInInspector] public List<Tradesman> TradesmenToBeCaptured = new List<Tradesman>();
    [HideInInspector] public List<Hostage> HostageToBeCaptured = new List<Hostage>();
    [HideInInspector] public List<Weapon> WeaponsForSale = new List<Weapon>();
    [HideInInspector] public List<Armor> ArmorForSale = new List<Armor>();
    [HideInInspector] public List<Helmet> HelmetsForSale = new List<Helmet>();
    [HideInInspector] public List<Shield> ShieldsForSale = new List<Shield>();
    [HideInInspector] public List<SiegeMachine> SiegeMachineForSale = new List<SiegeMachine>();

    /// <summary>
    /// Populated by GenerateAvailableFortifications; fortificationIsBuilt, wasDestroyed and the
    /// build countdown on each entry drive the siege checks and the unit and damage totals.
    /// </summary>
    [HideInInspector] public List<Fortification> FortificationsAvailable = new List<Fortification>();

    [HideInInspector] public Vector3 LocationVector;
    /// <summary>
    /// Target of every sprite swap between the normal, debris and rebuilt looks; it must be
    /// assigned before Start if the site loads destroyed.
    /// </summary>
    [HideInInspector] public SpriteRenderer LocationSprite;

    /// <summary>
    /// These four values are only stored and restored by Save and Load here.
    /// </summary>
    [HideInInspector] public int fearFromRazed;
    [HideInInspector] public int alertnessFromRazed;
    [HideInInspector] public int fearFromCapture;
    [HideInInspector] public int alertnessFromCapture;

    /// <summary>
    /// Restores the ruined look for a site whose isDestroyed flag is already true when Unity calls
    /// Start, which is the case when Load ran earlier.
    /// </summary>
    void Start()
    {
        if (isDestroyed)
        {
            AssignDebrisSprite();
        }
    }

    /// <summary>
    /// Does nothing while GameData.isLoading is set; otherwise asks GenerateAsset for _amount units
    /// of _type, which go straight into UnitsAttached, without spy news.
    /// </summary>
    public void GenerateUnits(int _type, int _amount)
    {
        if (!GameData.isLoading)
        {
            for (int i = 0; i < _amount; i++)
            {
                GenerateAsset.instance.GenerateMilitaryUnit(_type, UnitsAttached, false);
            }
        }
    }

    /// <summary>
    /// Same single-unit generation as GenerateUnits, but also files a spy news item carrying the
    /// new garrison size.
    /// </summary>
    public void GenerateUnit(int _type)
    {
        if (!GameData.isLoading)
        {
            GenerateAsset.instance.GenerateMilitaryUnit(_type, UnitsAttached, false);
            News.AddSpyNews(6, UnitsAttached.Count, locationName, null);
        }
    }
    
    /// <summary>
    /// Type codes without a case leave both amounts at their previous values, including the values
    /// restored by Load.
    /// </summary>
    public void DetermineRazeAmounts()
    {
        switch (locationType)
        {
            case 0:
                razeWoodAmount = GameData.razedWoodIndustry;
                razeScrapAmount = GameData.razedScrapIndustry;
                break;
            case 1:
                razeWoodAmount = GameData.razedWoodSettlement;
                razeScrapAmount = GameData.razedScrapSettlement;
                break;
            case 5:
                razeWoodAmount = GameData.razedWoodTribe;
                razeScrapAmount = GameData.razedScrapTribe;
                break;
            case 6:
                razeWoodAmount = GameData.razedWoodCitadel;
                razeScrapAmount = GameData.razedScrapCitadel;
                break;
            case 7:
                razeWoodAmount = GameData.razedWoodSlaver;
                razeScrapAmount = GameData.razedScrapSlaver;
                break;
            case 8:
                razeWoodAmount = GameData.razedWoodArmsDealer;
                razeScrapAmount = GameData.razedWoodArmsDealer;
                break;
            case 10:
                razeWoodAmount = GameData.razedWoodBase;
                razeScrapAmount = GameData.razedScrapBase;
                break;
        }
    }

    /// <summary>
    /// Appends rather than replaces, so a second call adds more entries; index i goes to
    /// InitializeFortification, so entries 0.._amount-1 are created in order.
    /// </summary>
    public void GenerateAvailableFortifications(int _amount)
    {
        for (int i = 0; i < _amount; i++)
        {
            Fortification fortificationToCreate = new Fortification();
            fortificationToCreate.InitializeFortification(i, false);
            // Sites of type 6 and 8 start with every generated fortification already built.
            if (locationType == 6 || locationType == 8)
            {
                fortificationToCreate.fortificationIsBuilt = true;
            }
            FortificationsAvailable.Add(fortificationToCreate);
        }
    }

    /// <summary>
    /// Builds up toward the vigilance-driven target one fortification at a time. For example, with
    /// a target of 2, one built and nothing under construction, the first unbuilt entry in list
    /// order starts building and the flag blocks further starts until it completes.
    /// </summary>
    public void AutoBuildFortifications()
    {
        int fortificationsBuiltNumber = 0;
        foreach(Fortification item in FortificationsAvailable)
        {
            if (item.fortificationIsBuilt)
            {
                fortificationsBuiltNumber++;
            }
        }

        if (fortificationsBuiltNumber < Raiders.WastelandVigilance.locationFortificationAmount && !fortificationIsBeingBuilt)
        {
            foreach (Fortification item in FortificationsAvailable)
            {
                if (!item.fortificationIsBuilt)
                {
                    News.AddSpyNews(8, 0, item.GetName(), locationName);
                    fortificationIsBeingBuilt = true;
                    item.BuildFortification(1, false);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Each call takes one unit off every positive build countdown; the entry whose countdown
    /// reaches 0 is completed and the construction flag is cleared so AutoBuildFortifications may
    /// start the next one.
    /// </summary>
    public void CountdownFortificationBuilding()
    {
        foreach (Fortification item in FortificationsAvailable)
        {
            if (item.fortificationBuildTimeHoursCountdown > 0)
            {
                item.fortificationBuildTimeHoursCountdown--;
                if (item.fortificationBuildTimeHoursCountdown <= 0)
                {
                    fortificationIsBeingBuilt = false;
                    item.CompleteFortification();
                    GetFortificationUnitsAmount();
                    GetFortificationsUnitDamage();
                }
            }
        }
    }

    /// <summary>
    /// Adds a signed amount and clamps the result: type 0 sites cap at 7000, all others at 50000,
    /// and both floor at 0. For example, an industry at 6900 receiving 500 ends at 7000.
    /// </summary>
    public void AdjustChips(int _amount)
    {
        inventoryChips += _amount;
        if (locationType == 0)
        {
            inventoryChips = Mathf.Clamp(inventoryChips, 0, 7000);
        }
        else
        {
            inventoryChips = Mathf.Clamp(inventoryChips, 0, 50000);
        }
    }

    /// <summary>
    /// Sums unit numbers of built fortifications and then subtracts those of entries flagged
    /// wasDestroyed. For example, built entries worth 3 and 2, where the 2 is also flagged
    /// destroyed, give 3.
    /// </summary>
    public int GetFortificationUnitsAmount()
    {
        int total = 0;
        foreach (Fortification item in FortificationsAvailable)
        {
            if (item.fortificationIsBuilt)
            {
                total += item.GetFortificationUnitNumber();
            }
        }
        foreach (Fortification item in FortificationsAvailable)
        {
            if (item.wasDestroyed)
            {
                total -= item.GetFortificationUnitNumber();
            }
        }

        return total;
    }

    /// <summary>
    /// Same built-minus-destroyed scheme as GetFortificationUnitsAmount, applied to damage values.
    /// </summary>
    public int GetFortificationsUnitDamage()
    {
        int total = 0;
        foreach (Fortification item in FortificationsAvailable)
        {
            if (item.fortificationIsBuilt)
            {
                total += item.GetFortificationUnitDamage();
            }
        }
        foreach (Fortification item in FortificationsAvailable)
        {
            if (item.wasDestroyed)
            {
                total -= item.GetFortificationUnitDamage();
            }
        }

        return total;
    }

    /// <summary>
    /// A siege needs all four conditions: the site is not captured, the party brings at least one
    /// siege machine, the garrison is non-empty, and at least one fortification is built.
    /// </summary>
    public bool CheckIfCanBeSieged(Party _party)
    {
        bool isPossible = true;

        if (isCaptured)
        {
            isPossible = false;
        }
        if (_party.SiegeMachinesAttached.Count <= 0)
        {
            isPossible = false;
        }
        if (UnitsAttached.Count <= 0)
        {
            isPossible = false;
        }
        bool noFortifications = true;
        foreach (Fortification item in FortificationsAvailable)
        {
            if (item.fortificationIsBuilt)
            {
                noFortifications = false;
            }
        }
        if (noFortifications)
        {
            isPossible = false;
        }


        return isPossible;
    }

    /// <summary>
    /// Allowed only if the player holds at least one tactical nuke, mustard gas or napalm, the
    /// atrocity countdown is zero, and the garrison is not empty.
    /// </summary>
    public bool CheckIfAtrocity()
    {
        bool isPossible = true;
        
        if(Raiders.PlayerOperation.inventoryTacticalNuke == 0 && Raiders.PlayerOperation.inventoryMustardGas == 0 && Raiders.PlayerOperation.inventoryNapalm == 0)
        {
            isPossible = false;
        }
        if (atrocityCountdown > 0)
        {
            isPossible = false;
        }
        if (UnitsAttached.Count <= 0)
        {
            isPossible = false;
        }
        
        return isPossible;
    }

    public int CheckHowManyFortificationsBuilt()
    {
        int count = 0;
        foreach (Fortification item in FortificationsAvailable)
        {
            if (item.fortificationIsBuilt)
            {
                count++;
            }
        }

        return count;
    }
    
    /// <summary>
    /// Returns the last fortification in list order whose countdown is nonzero, formatted as its
    /// name followed by the remaining count in parentheses; returns an empty string when none is
    /// counting.
    /// </summary>
    public string CheckWhichFortificationConstructing()
    {
        string name = "";

        foreach (Fortification item in FortificationsAvailable)
        {
            if (item.fortificationBuildTimeHoursCountdown != 0)
            {
                name = item.GetName() + " (" + item.fortificationBuildTimeHoursCountdown + ")";
            }
        }

        return name;
    }
    
    /// <summary>
    /// Taxes below 30 lower the chance (by 3, 2 or 1 per band of 10) and taxes of 30 or more raise
    /// it (by 1 up to 5 at 70 and above). For example, taxRate 45 adds 2, and a chance of 99 then
    /// clamps to 100; a negative rate matches no band.
    /// </summary>
    public void IncreaseChanceOfUprising()
    {
        if (taxRate >= 0f && taxRate < 10f)
        {
            chanceOfUprising -= 3;
        }
        if (taxRate >= 10f && taxRate < 20f)
        {
            chanceOfUprising -= 2;
        }
        if (taxRate >= 20f && taxRate < 30f)
        {
            chanceOfUprising -= 1;
        }
        if (taxRate >= 30f && taxRate < 40f)
        {
            chanceOfUprising += 1;
        }
        if (taxRate >= 40f && taxRate < 50f)
        {
            chanceOfUprising += 2;
        }
        if (taxRate >= 50f && taxRate < 60f)
        {
            chanceOfUprising += 3;
        }
        if (taxRate >= 60f && taxRate < 70f)
        {
            chanceOfUprising += 4;
        }
        if (taxRate >= 70f)
        {
            chanceOfUprising += 5;
        }

        chanceOfUprising = Mathf.Clamp(chanceOfUprising, 0, 100);
        // For a captured site, reaching 10 sets the shared warning flag; nothing in this class
        // clears it.
        if (chanceOfUprising >= 10 && isCaptured)
        {
            Raiders.MiscGameData.settlementCloseToUprising = true;
        }
    }

    /// <summary>
    /// Converts taxRate to tenths, then takes manpower × 30 × that value, rounded with Math.Round's
    /// default to-even rule. For example, manpower 12 at taxRate 25 gives 12 × 30 × 2.5 = 900.
    /// </summary>
    public int CalculateTaxPerPeriod()
    {
        double taxRateDecimal = taxRate / 10;
        return (int)Math.Round(manpower * 30 * taxRateDecimal);
    }

    /// <summary>
    /// An uncaptured site keeps its own taxes (clamped by AdjustChips) and files spy news, while a
    /// captured site pays the player and updates taxesCollected, transactions and the journal;
    /// every CalculateTaxPerPeriod call here returns the same value because it only reads fields.
    /// </summary>
    public void TaxPopulation()
    {
        if (!isCaptured)
        {
            AdjustChips(CalculateTaxPerPeriod());
            News.AddSpyNews(2, CalculateTaxPerPeriod(), locationName, null);
        }
        else
        {
            Raiders.PlayerOperation.AdjustChips(CalculateTaxPerPeriod());
            Raiders.PlayerOperation.taxesCollected += CalculateTaxPerPeriod();
            News.AddTransactions(3, CalculateTaxPerPeriod(), locationName);
            News.AddOtherJournal(8, locationName, CalculateTaxPerPeriod());
        }
    }

    /// <summary>
    /// Normally 20 units per manpower, but produce types 7 and 8 yield one per manpower. For
    /// example, manpower 10 gives 200, or 10 for those types.
    /// </summary>
    public int CalculateProductionPerDay()
    {
        int productionPerDay = manpower * 20;
        if (produceType == 7 || produceType == 8)
        {
            productionPerDay = manpower;
        }
        return productionPerDay;
    }

    /// <summary>
    /// Adds a signed amount, then clamps to 0 and the type maximum; the type cases match
    /// CheckManpowerMaximum, but here the fallback for other types is 20, whereas that method
    /// reports 0.
    /// </summary>
    public void AdjustManpower(int _amount)
    {
        manpower += _amount;
        int maximum = 20;
        switch (locationType)
        {
            case 0:
                maximum = GameData.industryManpowerMaximum;
                break;
            case 1:
                maximum = GameData.settlementManpowerMaximum;
                break;
            case 5:
                maximum = GameData.tribeManpowerMaximum;
                break;
            case 7:
                maximum = GameData.slaverManpowerMaximum;
                break;
        }
        manpower = Mathf.Clamp(manpower, 0, maximum);
    }

    public int CheckManpowerMaximum()
    {
        int maximum = 0;
        switch (locationType)
        {
            case 0:
                maximum = GameData.industryManpowerMaximum;
                break;
            case 1:
                maximum = GameData.settlementManpowerMaximum;
                break;
            case 5:
                maximum = GameData.tribeManpowerMaximum;
                break;
            case 7:
                maximum = GameData.slaverManpowerMaximum;
                break;
        }
        return maximum;
    }

    /// <summary>
    /// Skipped while loading. Otherwise it clears the list and tries up to 10 new Tradesman
    /// objects, keeping the first one the player does not already have; if all 10 match, the list
    /// stays empty.
    /// </summary>
    public void GenerateTradesman()
    {
        if (!GameData.isLoading)
        {
            TradesmenToBeCaptured.Clear();

            int iterator = 0;

            while (iterator < 10)
            {
                iterator++;
                Tradesman tradesman = new Tradesman();

                if (!Raiders.PlayerOperation.CheckIfPlayerHasTradesman(tradesman))
                {
                    TradesmenToBeCaptured.Add(tradesman);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Appends without clearing, so repeated calls accumulate hostages.
    /// </summary>
    public void GenerateHostage()
    {
        HostageToBeCaptured.Add(new Hostage());
    }

    /// <summary>
    /// Decrements the countdown on each call; at 0 or below it replaces the recruit pool with
    /// _amount new units (Savage for type 5, Raider otherwise), reports the count and restarts the
    /// countdown from GameData.recruitCountdown. For example, a countdown of 1 regenerates on this
    /// call.
    /// </summary>
    public void GenerateRecruits(int _amount)
    {
        newRecruitCountdown--;
        if (newRecruitCountdown <= 0)
        {
            UnitsAvailableForRecruitment.Clear();
            for(int i = 0; i < _amount; i++)
            {
                if (locationType == 5)
                {
                    UnitsAvailableForRecruitment.Add(new Savage(true));
                }
                else
                {
                    UnitsAvailableForRecruitment.Add(new Raider(true, true));
                }
            }

            if(locationType == 5)
            {
                News.AddSpyNews(12, UnitsAvailableForRecruitment.Count, locationName, null);
            }
            else
            {
                News.AddSpyNews(7, UnitsAvailableForRecruitment.Count, locationName, null);
            }
            newRecruitCountdown = GameData.recruitCountdown;
        }
    }

    public void LocationAttacked()
    {
        // Unity's integer Random.Range excludes its maximum, so manpower 10 loses between 0 and 8.
        int populationDepletion = UnityEngine.Random.Range(0, manpower - 1);
        AdjustManpower(-populationDepletion);
    }

    /// <summary>
    /// The player keeps the site (isCaptured is untouched); villagers are discarded, the chance
    /// resets, and between 0 and manpower−1 population is lost.
    /// </summary>
    public void UprisingWon()
    {
        UprisingVillagers.Clear();
        chanceOfUprising = 0;
        int populationDepletion = UnityEngine.Random.Range(0, manpower);
        AdjustManpower(-populationDepletion);
        News.AddNews(14, 0, locationName, null);
        News.AddOtherJournal(32, locationName, 0);
    }

    /// <summary>
    /// The site leaves the player's control with taxRate reset to 25. Killed villagers are removed
    /// before the survivors join the garrison, so only living units are carried over.
    /// </summary>
    public void UprisingLost()
    {
        isCaptured = false;
        isTrapped = false;
        chanceOfUprising = 0;
        taxRate = 25f;
        UprisingVillagers.RemoveAll(item => item.wasKilled);
        foreach(Unit item in UprisingVillagers)
        {
            UnitsAttached.Add(item);
        }
        UprisingVillagers.Clear();
        News.AddNews(15, 0, locationName, null);
        News.AddOtherJournal(33, locationName, 0);
    }

    /// <summary>
    /// Ends player control; an undefended loss also plays a sound and opens event 502, with
    /// SelectedLocation assigned before Open is called.
    /// </summary>
    public void DefenseLost(bool _undefended)
    {
        isCaptured = false;
        isTrapped = false;
        chanceOfUprising = 0;
        if (_undefended)
        {
            GameSounds.instance.PlayOther(12);
            EventsWindow.instance.SelectedLocation = this;
            EventsWindow.instance.Open(502);
            
        }
        News.AddNews(8, 0, locationName, null);
    }

    /// <summary>
    /// Only plays the sounds, sets the shared razed flag and hands the site and its type to
    /// RazingTimer.
    /// </summary>
    public void RazeLocation()
    {
        GameSounds.instance.PlayOther(13);
        GameSounds.instance.PlayOther(14);
        
        Raiders.MiscGameData.locationRazed = true;
        RazingTimer.instance.RazeLocation(this, locationType);
    }

    /// <summary>
    /// Only types 0, 1 and 6 get news, capture status, fear and vigilance. Type 0 keeps its
    /// garrison, types 1 and 6 clear it, and only type 1 loots resources into the player base.
    /// </summary>
    public void CaptureLocation()
    {
        switch(locationType)
        {
            case 0:
                News.AddNews(2, 0, locationName, null);
                News.AddOtherJournal(5, locationName, 0);
                isCaptured = true;
                Raiders.PlayerOperation.AddFear(false, GameData.fearFromCapture, true);
                Raiders.WastelandVigilance.AdjustVigilance(GameData.infamyFromCapture);
                break;
            case 1:
                News.AddNews(2, 0, locationName, null);
                News.AddOtherJournal(7, locationName, 0);
                isCaptured = true;
                UnitsAttached.Clear();
                Raiders.PlayerOperation.AddFear(false, GameData.fearFromCapture, true);
                Raiders.WastelandVigilance.AdjustVigilance(GameData.infamyFromCapture);
                TransferCapturedResources();
                break;
            case 6:
                News.AddNews(7, 0, locationName, null);
                News.AddOtherJournal(63, locationName, 0);
                isCaptured = true;
                UnitsAttached.Clear();
                Raiders.PlayerOperation.AddFear(false, GameData.fearFromCapture, true);
                Raiders.WastelandVigilance.AdjustVigilance(GameData.infamyFromCapture);
                break;
        }
        // Runs for every type code, so an unhandled type still increments the counter and loses
        // its fortifications.
        Raiders.PlayerOperation.capturedLocations++;

        // Capture strips every fortification and cancels any build, so a captured site starts with
        // no defences.
        foreach (Fortification item in FortificationsAvailable)
        {
            item.fortificationBuildTimeHoursCountdown = 0;
            item.fortificationIsBuilt = false;
        }
        fortificationIsBeingBuilt = false;
        isTrapped = false;
    }

    /// <summary>
    /// After the type-specific teardown, every type gets the 7-step rebuild countdown and the razed
    /// counter. A captured type 0 or 1 site moves its garrison out while isCaptured is still true;
    /// the flags are cleared only after that.
    /// </summary>
    public void DestroyLocation()
    {
        switch (locationType)
        {
            case 0:
                DestroyIndustry();
                break;
            case 1:
                DestroySettlement();
                break;
            case 5:
                DestroyTribe();
                break;
            case 6:
                DestroyCitadel();
                break;
            case 7:
                DestroySlavers();
                break;
            case 8:
                DestroyArmsDealer();
                break;
        }
        rebuildCountdown = 7;
        Raiders.PlayerOperation.locationsRazed++;
        if (isCaptured)
        {
            if (locationType == 0 || locationType == 1)
            {
                AssignUnitsToOtherGarrisons();
            }
        }
        
        isCaptured = false;
        isTrapped = false;
    }

    /// <summary>
    /// Moves one unit at a time while the base is below capacity and the site still has stock,
    /// recalculating capacity on each pass. For example, base steel 95, capacity 100 and site steel
    /// 10 moves 5 and leaves 5 here.
    /// </summary>
    public void TransferCapturedResources()
    {
        while (Lists.PlayerBaseList[0].inventorySteel < Raiders.PlayerOperation.CalculateResourceCapacity() && inventorySteel > 0)
        {
            Lists.PlayerBaseList[0].inventorySteel++;
            inventorySteel--;
            Raiders.PlayerOperation.steelLooted++;
        }
        while (Lists.PlayerBaseList[0].inventoryCloth < Raiders.PlayerOperation.CalculateResourceCapacity() && inventoryCloth > 0)
        {
            Lists.PlayerBaseList[0].inventoryCloth++;
            inventoryCloth--;
            Raiders.PlayerOperation.clothLooted++;
        }
        while (Lists.PlayerBaseList[0].inventoryLeather < Raiders.PlayerOperation.CalculateResourceCapacity() && inventoryLeather > 0)
        {
            Lists.PlayerBaseList[0].inventoryLeather++;
            inventoryLeather--;
            Raiders.PlayerOperation.leatherLooted++;
        }
        while (Lists.PlayerBaseList[0].inventoryPlastic < Raiders.PlayerOperation.CalculateResourceCapacity() && inventoryPlastic > 0)
        {
            Lists.PlayerBaseList[0].inventoryPlastic++;
            inventoryPlastic--;
            Raiders.PlayerOperation.plasticLooted++;
        }
        while (Lists.PlayerBaseList[0].inventoryRubber < Raiders.PlayerOperation.CalculateResourceCapacity() && inventoryRubber > 0)
        {
            Lists.PlayerBaseList[0].inventoryRubber++;
            inventoryRubber--;
            Raiders.PlayerOperation.rubberLooted++;
        }
    }

    /// <summary>
    /// Adds the stored raze amounts to the base and clamps them to capacity. The journal and looted
    /// totals receive the unclamped amount: at wood 90, capacity 100 and razeWoodAmount 20, the
    /// base ends at 100 while woodLooted grows by 20.
    /// </summary>
    public void AddLootFromRazing()
    {
        daysRazed++;
        int woodAmount = razeWoodAmount;
        int scrapAmount = razeScrapAmount;

        Lists.PlayerBaseList[0].inventoryWood += woodAmount;
        Lists.PlayerBaseList[0].inventoryWood = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryWood, 0, Raiders.PlayerOperation.CalculateResourceCapacity());
        News.AddOtherJournal(42, GameText.wood, woodAmount);
        Raiders.PlayerOperation.woodLooted += woodAmount;

        Lists.PlayerBaseList[0].inventoryScrap += scrapAmount;
        Lists.PlayerBaseList[0].inventoryScrap = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryScrap, 0, Raiders.PlayerOperation.CalculateResourceCapacity());
        News.AddOtherJournal(42, GameText.scrap, scrapAmount);
        Raiders.PlayerOperation.scrapLooted += scrapAmount;
    }

    /// <summary>
    /// Counts down from the 7 set by DestroyLocation; when it reaches 0, the site gets its normal
    /// sprite and a fresh garrison. Types 0 and 1 are re-added to their global lists, and type 10
    /// also sets the governorRaidersReturned flag.
    /// </summary>
    public void RebuildCountdown()
    {
        rebuildCountdown--;
        if (rebuildCountdown <= 0)
        {
            switch (locationType)
            {
                case 0:
                    LocationSprite.sprite = TileSpritesHexArray.instance.IndustrySprites[produceType];
                    GenerateUnits(Raiders.WastelandVigilance.unitQuality, 3);
                    Lists.IndustryList.Add(this);
                    break;
                case 1:
                    LocationSprite.sprite = TileSpritesHexArray.instance.SettlementSprites[spriteNumber];
                    GenerateUnits(Raiders.WastelandVigilance.unitQuality, 3);
                    Lists.SettlementList.Add(this);
                    break;
                case 5:
                    LocationSprite.sprite = TileSpritesHexArray.instance.TribeSprites[0];
                    GenerateUnits(5, 3);
                    break;
                case 7:
                    LocationSprite.sprite = TileSpritesHexArray.instance.SlaversSprites[0];
                    GenerateUnits(7, 3);
                    break;
                case 8:
                    LocationSprite.sprite = TileSpritesHexArray.instance.ArmsDealerSprites[0];
                    GenerateUnits(3, 15);
                    break;
                case 10:
                    LocationSprite.sprite = TileSpritesHexArray.instance.HideoutSprites[1];
                    GenerateUnits(4, 15);
                    Raiders.MiscGameData.governorRaidersReturned = true;
                    break;
            }

            // Reached for every type code once the countdown runs out, including types with no
            // case above, which only get these resets and the news.
            daysRazed = 0;
            isDestroyed = false;
            News.AddNews(19, 0, locationName, null);
        }
    }

    /// <summary>
    /// Refugees are generated only when the settlement list holds at least two entries and manpower
    /// is positive.
    /// </summary>
    void DestroySettlement()
    {
        if(Lists.SettlementList.Count >= 2 && manpower > 0)
        {
            GenerateAsset.instance.GenerateRefugees(this);
        }

        Raiders.PlayerOperation.AddFear(false, GameData.fearFromSettlementRazing, true);
        Raiders.WastelandVigilance.AdjustVigilance(GameData.infamyFromRaze);
        News.AddNews(5, 0, locationName, null);
        News.AddNews(9, 0, locationName, null);
        News.AddOtherJournal(3, locationName, 0);

        foreach (Fortification item in FortificationsAvailable)
        {
            item.fortificationIsBuilt = false;
        }

        // The count includes this site itself, since isDestroyed is not yet set. For example, this
        // site plus one other free settlement gives 2, so parties are rerouted; with only this one
        // free, the parties tied to it are destroyed instead.
        if(CheckIfEnoughLocations(Lists.SettlementList) < 2)
        {
            DestroyAttachedPartiesSettlement();
        }
        else
        {
            FindPartiesNewSettlement();
        }
        
        // The flag must be set before RemoveAll, because the removal predicate is isDestroyed.
        isDestroyed = true;
        Lists.SettlementList.RemoveAll(item => item.isDestroyed);
        AssignDebrisSprite();
    }

    void DestroyIndustry()
    {
        Raiders.PlayerOperation.AddFear(false, GameData.fearFromIndustryRazing, true);
        Raiders.WastelandVigilance.AdjustVigilance(GameData.infamyFromRaze);
        News.AddNews(6, 0, locationName, null);
        News.AddOtherJournal(41, locationName, 0);

        foreach (Fortification item in FortificationsAvailable)
        {
            item.fortificationIsBuilt = false;
        }

        // With fewer than two free industries, counting this one, every caravan headed here is
        // destroyed.
        if(CheckIfEnoughLocations(Lists.IndustryList) < 2)
        {
            DestroyAttachedPartiesIndustry();
        }
        else
        {
            FindPartiesNewSettlement();
        }

        // The flag must precede RemoveAll, which drops every destroyed entry from IndustryList.
        isDestroyed = true;
        Lists.IndustryList.RemoveAll(item => item.isDestroyed);
        AssignDebrisSprite();
    }

    /// <summary>
    /// Unlike the settlement and industry paths, this leaves fortifications and attached parties
    /// untouched.
    /// </summary>
    void DestroyTribe()
    {
        News.AddNews(6, 0, locationName, null);
        News.AddOtherJournal(41, locationName, 0);
        isDestroyed = true;
        Lists.TribeList.RemoveAll(item => item.isDestroyed);
        UnitsAttached.Clear();
        Raiders.PlayerOperation.AddFear(false, GameData.fearFromTribeRazing, true);
        Raiders.WastelandVigilance.AdjustVigilance(GameData.infamyFromRaze);
        AssignDebrisSprite();
    }

    /// <summary>
    /// No fear or vigilance is applied for this type.
    /// </summary>
    void DestroySlavers()
    {
        News.AddNews(6, 0, locationName, null);
        News.AddOtherJournal(41, locationName, 0);
        isDestroyed = true;
        Lists.SlaversList.RemoveAll(item => item.isDestroyed);
        UnitsAttached.Clear();
        AssignDebrisSprite();
    }

    void DestroyCitadel()
    {
        // The threshold uses the settlement list: two or more free settlements leave
        // FindPartiesNewSettlement at least one reroute target besides this site.
        if (CheckIfEnoughLocations(Lists.SettlementList) < 2)
        {
            DestroyAttachedPartiesCitadel();
        }
        else
        {
            FindPartiesNewSettlement();
        }

        // The citadel is not removed from any global list here.
        isDestroyed = true;
        UnitsAttached.Clear();
        News.AddNews(16, 0, locationName, null);
        News.AddOtherJournal(41, locationName, 0);
        AssignDebrisSprite();
    }

    void DestroyArmsDealer()
    {
        News.AddNews(6, 0, locationName, null);
        News.AddOtherJournal(41, locationName, 0);
        isDestroyed = true;
        Lists.ArmsDealerList.RemoveAll(item => item.isDestroyed);
        UnitsAttached.Clear();
        AssignDebrisSprite();
    }

    /// <summary>
    /// Debris art is chosen by produceType for type 0 and by spriteNumber for type 1; other handled
    /// types use index 0, and codes without a case keep their current sprite.
    /// </summary>
    public void AssignDebrisSprite()
    {
        switch (locationType)
        {
            case 0:
                LocationSprite.sprite = TileSpritesHexArray.instance.IndustryDebrisSprites[produceType];
                break;
            case 1:
                LocationSprite.sprite = TileSpritesHexArray.instance.SettlementDebrisSprites[spriteNumber];
                break;
            case 5:
                LocationSprite.sprite = TileSpritesHexArray.instance.TribeDebrisSprites[0];
                break;
            case 6:
                LocationSprite.sprite = TileSpritesHexArray.instance.CitadelDebrisSprites[0];
                break;
            case 7:
                LocationSprite.sprite = TileSpritesHexArray.instance.SlaverDebrisSprites[0];
                break;
            case 8:
                LocationSprite.sprite = TileSpritesHexArray.instance.ArmsDealerDebrisSprites[0];
                break;
        }
    }

    /// <summary>
    /// Restores the intact sprite using the same indices as AssignDebrisSprite; types 6 and 10 have
    /// no case and keep their current sprite.
    /// </summary>
    public void ReplaceDebrisSprite()
    {
        switch (locationType)
        {
            case 0:
                LocationSprite.sprite = TileSpritesHexArray.instance.IndustrySprites[produceType];
                break;
            case 1:
                LocationSprite.sprite = TileSpritesHexArray.instance.SettlementSprites[spriteNumber];
                break;
            case 5:
                LocationSprite.sprite = TileSpritesHexArray.instance.TribeSprites[0];
                break;
            case 7:
                LocationSprite.sprite = TileSpritesHexArray.instance.SlaversSprites[0];
                break;
            case 8:
                LocationSprite.sprite = TileSpritesHexArray.instance.ArmsDealerSprites[0];
                break;
        }
    }

    /// <summary>
    /// Each loop runs backwards, so indices stay valid if DestroyParty removes the party from its
    /// list. Caravans are matched on home or destination, mercenaries on home and then destination
    /// in separate passes, and regulators on destination only.
    /// </summary>
    void DestroyAttachedPartiesSettlement()
    {
        for (int i = Lists.CaravanList.Count - 1; i >= 0; i--)
        {
            if (Lists.CaravanList[i].ThisPartyPathing.HomeTarget == this || Lists.CaravanList[i].ThisPartyPathing.DestinationTarget == this)
            {
                Lists.CaravanList[i].DestroyParty();
            }
        }
        for (int i = Lists.MercenaryPartyList.Count - 1; i >= 0; i--)
        {
            if (Lists.MercenaryPartyList[i].ThisPartyPathing.HomeTarget == this)
            {
                Lists.MercenaryPartyList[i].DestroyParty();
            }
        }
        for (int i = Lists.MercenaryPartyList.Count - 1; i >= 0; i--)
        {
            if (Lists.MercenaryPartyList[i].ThisPartyPathing.DestinationTarget == this)
            {
                Lists.MercenaryPartyList[i].DestroyParty();
            }
        }
        for (int i = Lists.RegulatorPartyList.Count - 1; i >= 0; i--)
        {
            if (Lists.RegulatorPartyList[i].ThisPartyPathing.DestinationTarget == this)
            {
                Lists.RegulatorPartyList[i].DestroyParty();
            }
        }
    }

    /// <summary>
    /// Only caravans headed to this site are removed; caravans based here are left alone.
    /// </summary>
    void DestroyAttachedPartiesIndustry()
    {
        for (int i = Lists.CaravanList.Count - 1; i >= 0; i--)
        {
            if (Lists.CaravanList[i].ThisPartyPathing.DestinationTarget == this)
            {
                Lists.CaravanList[i].DestroyParty();
            }
        }
    }

    /// <summary>
    /// Removes caravans and mercenaries whose home is this site; destinations are not checked.
    /// </summary>
    void DestroyAttachedPartiesCitadel()
    {
        for (int i = Lists.CaravanList.Count - 1; i >= 0; i--)
        {
            if (Lists.CaravanList[i].ThisPartyPathing.HomeTarget == this)
            {
                Lists.CaravanList[i].DestroyParty();
            }
        }
        for (int i = Lists.MercenaryPartyList.Count - 1; i >= 0; i--)
        {
            if (Lists.MercenaryPartyList[i].ThisPartyPathing.HomeTarget == this)
            {
                Lists.MercenaryPartyList[i].DestroyParty();
            }
        }
        for (int i = Lists.MercenaryPartyList.Count - 1; i >= 0; i--)
        {
            if (Lists.MercenaryPartyList[i].ThisPartyPathing.HomeTarget == this)
            {
                Lists.MercenaryPartyList[i].DestroyParty();
            }
        }
    }

    /// <summary>
    /// Rebuilds the candidate pool from free settlements other than this site. Each party pointing
    /// here gets an independent random pick, since Range(0, Count) excludes Count and so covers
    /// every index. At least one candidate is needed or the indexing throws.
    /// </summary>
    void FindPartiesNewSettlement()
    {
        List<Settlement> aliveSettlements = new List<Settlement>();
        aliveSettlements.Clear();
        foreach (Settlement item in Lists.SettlementList)
        {
            if (!item.isCaptured && !item.isDestroyed && item != this)
            {
                aliveSettlements.Add(item);
            }
        }

        Location newLocation;

        for (int i = Lists.CaravanList.Count - 1; i >= 0; i--)
        {
            // A caravan whose home and destination are both this site gets two separate picks, and
            // FlexTarget ends on the destination pick.
            if (Lists.CaravanList[i].ThisPartyPathing.HomeTarget == this)
            {
                newLocation = aliveSettlements[UnityEngine.Random.Range(0, aliveSettlements.Count)];
                Lists.CaravanList[i].ThisPartyPathing.HomeTarget = newLocation;
                Lists.CaravanList[i].ThisPartyPathing.FlexTarget = newLocation.transform.position;
            }
            if (Lists.CaravanList[i].ThisPartyPathing.DestinationTarget == this)
            {
                newLocation = aliveSettlements[UnityEngine.Random.Range(0, aliveSettlements.Count)];
                Lists.CaravanList[i].ThisPartyPathing.DestinationTarget = newLocation;
                Lists.CaravanList[i].ThisPartyPathing.FlexTarget = newLocation.transform.position;
            }
        }
        for (int i = Lists.MercenaryPartyList.Count - 1; i >= 0; i--)
        {
            // Mercenaries and regulators are not given a FlexTarget; they are instead flagged to
            // seek raiders.
            if (Lists.MercenaryPartyList[i].ThisPartyPathing.HomeTarget == this)
            {
                newLocation = aliveSettlements[UnityEngine.Random.Range(0, aliveSettlements.Count)];
                Lists.MercenaryPartyList[i].ThisPartyPathing.HomeTarget = newLocation;
                Lists.MercenaryPartyList[i].isSeekingRaiders = true;
            }
        }
        for (int i = Lists.MercenaryPartyList.Count - 1; i >= 0; i--)
        {
            if (Lists.MercenaryPartyList[i].ThisPartyPathing.DestinationTarget == this)
            {
                newLocation = aliveSettlements[UnityEngine.Random.Range(0, aliveSettlements.Count)];
                Lists.MercenaryPartyList[i].ThisPartyPathing.DestinationTarget = newLocation;
                Lists.MercenaryPartyList[i].isSeekingRaiders = true;
            }
        }
        for (int i = Lists.RegulatorPartyList.Count - 1; i >= 0; i--)
        {
            if (Lists.RegulatorPartyList[i].ThisPartyPathing.DestinationTarget == this)
            {
                newLocation = aliveSettlements[UnityEngine.Random.Range(0, aliveSettlements.Count)];
                Lists.RegulatorPartyList[i].ThisPartyPathing.DestinationTarget = newLocation;
                Lists.RegulatorPartyList[i].isSeekingRaiders = true;
            }
        }
    }

    void FindPartiesNewIndustry()
    {
        List<Industry> aliveIndustries = new List<Industry>();
        aliveIndustries.Clear();
        foreach (Industry item in Lists.IndustryList)
        {
            if (!item.isCaptured || !item.isDestroyed)
            {
                aliveIndustries.Add(item);
            }
        }

        Location newLocation;
        
        for (int i = Lists.CaravanList.Count - 1; i >= 0; i--)
        {
            if (Lists.CaravanList[i].ThisPartyPathing.DestinationTarget == this)
            {
                newLocation = aliveIndustries[UnityEngine.Random.Range(0, aliveIndustries.Count - 1)];
                Lists.CaravanList[i].ThisPartyPathing.DestinationTarget = newLocation;
                Lists.CaravanList[i].ThisPartyPathing.FlexTarget = newLocation.transform.position;
            }
        }
    }

    /// <summary>
    /// Returns a count rather than a bool: entries that are neither captured nor destroyed. For
    /// example, three settlements with one captured give 2.
    /// </summary>
    int CheckIfEnoughLocations(List<Location> _list)
    {
        int count = 0;
        foreach (Location item in _list)
        {
            if (!item.isCaptured && !item.isDestroyed)
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Draws a whole percentage from _minAmount to _maxAmount inclusive, since the +1 offsets
    /// Range's exclusive maximum, and kills the floor of that share plus one from the front of the
    /// list. For example, 10 units at 25% gives floor(2.5) + 1 = 3, so any non-empty garrison loses
    /// at least one.
    /// </summary>
    public void DepleteGarrison(int _minAmount, int _maxAmount, int _type)
    {
        double _integerPercentage = UnityEngine.Random.Range(_minAmount, _maxAmount + 1) / 100f;
        double _numberToBeDepleted = (int)(UnitsAttached.Count * _integerPercentage);
        _numberToBeDepleted += 1;
        for (int i = 0; i < _numberToBeDepleted && i < UnitsAttached.Count; i++)
        {
            UnitsAttached[i].wasKilled = true;
        }

        UnitsAttached.RemoveAll(item => item.wasKilled);
    }

    /// <summary>
    /// Kills the first half of the garrison, rounded down: 7 units lose 3, and a single unit
    /// survives.
    /// </summary>
    public void DepleteGarrison()
    {
        int _numberToBeAssigned = UnitsAttached.Count / 2;
        for (int i = 0; i < _numberToBeAssigned; i++)
        {
            UnitsAttached[i].wasKilled = true;
        }

        UnitsAttached.RemoveAll(item => item.wasKilled);
    }

    /// <summary>
    /// Clears capture status and then redistributes the garrison, which AssignUnitsToOtherGarrisons
    /// empties by the end.
    /// </summary>
    public void SurrenderLocation()
    {
        isCaptured = false;
        isTrapped = false;

        News.AddOtherJournal(59, locationName, 0);
        AssignUnitsToOtherGarrisons();
    }

    /// <summary>
    /// Places units in a fixed priority: first the player base up to
    /// CalculateGarrisonCapacity(true), then captured settlements, then captured industries, each
    /// up to CalculateGarrisonCapacity(false) and excluding this site. Loops run backwards because
    /// units are removed as they move. Any units still left are journaled and dropped.
    /// </summary>
    public void AssignUnitsToOtherGarrisons()
    {
        for (int j = UnitsAttached.Count - 1; j >= 0; j--)
        {
            Unit currentUnit = UnitsAttached[j];
            if (Lists.PlayerBaseList[0].UnitsAttached.Count < Raiders.PlayerOperation.CalculateGarrisonCapacity(true) && UnitsAttached.Count != 0)
            {
                News.AddOtherJournal(0, currentUnit.unitName, Lists.PlayerBaseList[0].locationName);
                Lists.PlayerBaseList[0].UnitsAttached.Add(currentUnit);
                currentUnit.location = GameText.hideout;
                UnitsAttached.Remove(currentUnit);
            }
        }
        if(UnitsAttached.Count > 0)
        {
            foreach (Settlement item in Lists.SettlementList)
            {
                for (int j = UnitsAttached.Count - 1; j >= 0; j--)
                {
                    Unit currentUnit = UnitsAttached[j];
                    if (item.UnitsAttached.Count < Raiders.PlayerOperation.CalculateGarrisonCapacity(false) && item.isCaptured && UnitsAttached.Count != 0 && item != this)
                    {
                        News.AddOtherJournal(0, currentUnit.unitName, item.locationName);
                        item.UnitsAttached.Add(currentUnit);
                        currentUnit.location = locationName;
                        UnitsAttached.Remove(currentUnit);
                    }
                }
            }
        }
        if(UnitsAttached.Count > 0)
        {
            foreach (Industry item in Lists.IndustryList)
            {
                for (int j = UnitsAttached.Count - 1; j >= 0; j--)
                {
                    Unit currentUnit = UnitsAttached[j];
                    if (item.UnitsAttached.Count < Raiders.PlayerOperation.CalculateGarrisonCapacity(false) && item.isCaptured && UnitsAttached.Count != 0 && item != this)
                    {
                        News.AddOtherJournal(0, currentUnit.unitName, item.locationName);
                        item.UnitsAttached.Add(currentUnit);
                        currentUnit.location = locationName;
                        UnitsAttached.Remove(currentUnit);
                    }
                }
            }
        }
        foreach (Unit item in UnitsAttached)
        {
            News.AddOtherJournal(16, item.unitName, 0);
        }
        UnitsAttached.Clear();
    }

    /// <summary>
    /// An active atrocity countdown shows the destruction overlay chosen by atrocityType. Either
    /// countdown being nonzero swaps in the debris sprite, so state restored by Load gets its
    /// ruined look back.
    /// </summary>
    public void ActivateDestructionTile()
    {
        if (atrocityCountdown != 0)
        {
            GetComponent<Tile>().DestructionSprite.gameObject.SetActive(true);
            GetComponent<Tile>().DestructionSprite.sprite = TileSpritesHexArray.instance.DestructionSprites[atrocityType];

        }
        if(atrocityCountdown != 0 || rebuildCountdown != 0)
        {
            AssignDebrisSprite();
        }
    }
    
    /// <summary>
    /// Frees at most one prisoner, the first in PrisonersAttached, trying the player base, then the
    /// first captured site in MainLocationList with room, then the player party. The
    /// prisonerEscaped flag is set on success and checked by every branch, and nothing here clears
    /// it. The base branch indexes the list without checking, so it expects at least one prisoner.
    /// </summary>
    public void PrisonerEscape()
    {
        if (Lists.PlayerBaseList[0].UnitsAttached.Count < Raiders.PlayerOperation.CalculateGarrisonCapacity(true) && !Raiders.MiscGameData.prisonerEscaped)
        {
            // EscapedUnit is recorded only until event 154 has been shown once.
            if (!Lists.EventsShown.Contains(154))
            {
                EventsWindow.instance.EscapedUnit = PrisonersAttached[0];
            }
            Lists.PlayerBaseList[0].UnitsAttached.Add(PrisonersAttached[0]);
            PrisonersAttached[0].isPrisoner = false;
            PrisonersAttached[0].isInGarrison = true;
            PrisonersAttached[0].location = GameText.hideout;
            PrisonersAttached[0].unitRank = 0;
            PrisonersAttached[0].autoLevel = Raiders.MiscGameData.autoLevelAll;
            News.AddOtherJournal(3, PrisonersAttached[0].unitName, Lists.PlayerBaseList[0].locationName);
            PrisonersAttached.Remove(PrisonersAttached[0]);
            Raiders.MiscGameData.prisonerEscaped = true;
        }
        else
        {
            if(Lists.CitadelList[0].PrisonersAttached.Count != 0)
            {
                foreach (Location item in Lists.MainLocationList)
                {
                    if (item.isCaptured && item.UnitsAttached.Count < Raiders.PlayerOperation.CalculateGarrisonCapacity(false) && !Raiders.MiscGameData.prisonerEscaped)
                    {
                        if (!Lists.EventsShown.Contains(154))
                        {
                            EventsWindow.instance.EscapedUnit = PrisonersAttached[0];
                        }
                        item.UnitsAttached.Add(PrisonersAttached[0]);
                        PrisonersAttached[0].isPrisoner = false;
                        PrisonersAttached[0].isInGarrison = true;
                        PrisonersAttached[0].location = GameText.garrison;
                        PrisonersAttached[0].unitRank = 0;
                        PrisonersAttached[0].autoLevel = Raiders.MiscGameData.autoLevelAll;
                        News.AddOtherJournal(3, PrisonersAttached[0].unitName, item.locationName);
                        PrisonersAttached.Remove(PrisonersAttached[0]);
                        Raiders.MiscGameData.prisonerEscaped = true;
                        break;
                    }
                }
            }

        }
        if (Lists.PlayerPartyList.Count != 0 && Lists.CitadelList[0].PrisonersAttached.Count != 0 && !Raiders.MiscGameData.prisonerEscaped && Lists.PlayerPartyList[0].UnitsAttached.Count < Lists.PlayerPartyList[0].GetUnitCapacity())
        {
            if (!Lists.EventsShown.Contains(154))
            {
                EventsWindow.instance.EscapedUnit = PrisonersAttached[0];
            }
            Lists.PlayerPartyList[0].UnitsAttached.Add(PrisonersAttached[0]);
            PrisonersAttached[0].isPrisoner = false;
            PrisonersAttached[0].isInParty = true;
            PrisonersAttached[0].location = GameText.party;
            PrisonersAttached[0].unitRank = 0;
            PrisonersAttached[0].autoLevel = Raiders.MiscGameData.autoLevelAll;
            News.AddOtherJournal(4, PrisonersAttached[0].unitName, null);
            PrisonersAttached.Remove(PrisonersAttached[0]);
            Raiders.MiscGameData.prisonerEscaped = true;
        }
    }

    /// <summary>
    /// Empties the prisoner list in stages: into this site's garrison up to
    /// CalculateGarrisonCapacity(true), then the player base, then each captured site in
    /// MainLocationList up to CalculateGarrisonCapacity(false). Whoever remains is journaled and
    /// dropped. Each freed unit is reset to rank 0 and the global auto-level setting.
    /// </summary>
    public void DistributePrisoners()
    {
        // Iterating backwards lets Remove take index i without skipping the next prisoner.
        for(int i = PrisonersAttached.Count - 1; i >= 0; i--)
        {
            if (UnitsAttached.Count < Raiders.PlayerOperation.CalculateGarrisonCapacity(true))
            {
                UnitsAttached.Add(PrisonersAttached[i]);
                PrisonersAttached[i].isPrisoner = false;
                PrisonersAttached[i].isInGarrison = true;
                PrisonersAttached[i].location = locationName;
                PrisonersAttached[i].unitRank = 0;
                PrisonersAttached[i].autoLevel = Raiders.MiscGameData.autoLevelAll;
                News.AddOtherJournal(1, PrisonersAttached[i].unitName, locationName);
                PrisonersAttached.Remove(PrisonersAttached[i]);
            }
        }

        for (int i = PrisonersAttached.Count - 1; i >= 0; i--)
        {
            if (Lists.PlayerBaseList[0].UnitsAttached.Count < Raiders.PlayerOperation.CalculateGarrisonCapacity(true))
            {
                Lists.PlayerBaseList[0].UnitsAttached.Add(PrisonersAttached[i]);
                PrisonersAttached[i].isPrisoner = false;
                PrisonersAttached[i].isInGarrison = true;
                PrisonersAttached[i].location = GameText.hideout;
                PrisonersAttached[i].unitRank = 0;
                PrisonersAttached[i].autoLevel = Raiders.MiscGameData.autoLevelAll;
                News.AddOtherJournal(1, PrisonersAttached[i].unitName, Lists.PlayerBaseList[0].locationName);
                PrisonersAttached.Remove(PrisonersAttached[i]);
            }
        }

        foreach(Location item in Lists.MainLocationList)
        {
            if (item.isCaptured)
            {
                // Takes prisoners from the front until this site is full or no prisoners remain,
                // so one site may absorb all of them.
                while (item.UnitsAttached.Count < Raiders.PlayerOperation.CalculateGarrisonCapacity(false) && PrisonersAttached.Count != 0)
                {
                    item.UnitsAttached.Add(PrisonersAttached[0]);
                    PrisonersAttached[0].isPrisoner = false;
                    PrisonersAttached[0].isInGarrison = true;
                    PrisonersAttached[0].location = item.locationName;
                    PrisonersAttached[0].unitRank = 0;
                    PrisonersAttached[0].autoLevel = Raiders.MiscGameData.autoLevelAll;
                    News.AddOtherJournal(1, PrisonersAttached[0].unitName, item.locationName);
                    PrisonersAttached.Remove(PrisonersAttached[0]);
                }
            }
        }

        foreach (Unit item in PrisonersAttached)
        {
            News.AddOtherJournal(2, item.unitName, locationName);
        }
        PrisonersAttached.Clear();
    }

    /// <summary>
    /// The counted value is the number of unbuilt fortifications. The result is true only when no
    /// build is running and nothing remains unbuilt, so an empty fortification list also returns
    /// true.
    /// </summary>
    public bool CheckFortificationWarning()
    {
        bool isWarningTime = false;

        int builtFortificationsCount = FortificationsAvailable.Count(element => !element.fortificationIsBuilt);

        if (!fortificationIsBeingBuilt && builtFortificationsCount == 0)
        {
            isWarningTime = true;
        }

        return isWarningTime;
    }

    void OnMouseOver()
    {

    }
    
    void OnMouseExit()
    {

    }

    /// <summary>
    /// Writes 54 pipe-separated fields in the order Load reads them (indices 0 to 53). Booleans
    /// serialize as "True"/"False", which Load compares literally, and locationName,
    /// directionFromParty and produceName must not contain '|' or every later field shifts.
    /// </summary>
    public string Save()
    {
        string _produceBeingImportedString = "";
        if(ProduceBeingImported.Count > 0)
        {
            for (int i = 0; i < ProduceBeingImported.Count; i++)
            {
                // The first value starts the string and each later value is appended after a '-',
                // so [3, 7, 9] becomes "3-7-9".
                _produceBeingImportedString = (i == 0 ? ProduceBeingImported[i].ToString() : _produceBeingImportedString + "-" + ProduceBeingImported[i].ToString());
            }
        }
        else
        {
            _produceBeingImportedString = "null";
        }

        return (locationType + "|" + locationName +  "|" + locationDiscovered + "|" + distanceFromParty + "|" + directionFromParty + "|" + aggressionCountdown + "|" + atrocityCountdown + "|" + rebuildCountdown + "|" + daysRazed + "|" + fearFromRazed + "|" + alertnessFromRazed + "|" + fearFromCapture + "|" + alertnessFromCapture + "|" + manpower + "|" + isCaptured + "|" + fortificationIsBeingBuilt + "|" + isDestroyed + "|" + newRecruitCountdown + "|" + spriteNumber + "|" + taxRate + "|" + chanceOfUprising + "|" + caravansDeployed + "|" + inventoryChips + "|" + inventoryWater + "|" + inventoryMeat + "|" + inventoryBeer + "|" + inventoryPlastic + "|" + inventoryLeather + "|" + inventorySteel + "|" + inventoryGarbage + "|" + inventoryCloth + "|" + inventoryHide + "|" + inventoryAmmo + "|" + inventoryBarley + "|" + inventorySaltpeter + "|" + inventoryCotton + "|" + inventoryWood + "|" + inventoryScrap + "|" + inventoryCattle + "|" + inventoryCamels + "|" + inventoryRubber + "|" + inventoryNukes + "|" + inventoryNapalm + "|" + inventoryGas + "|" + razeWoodAmount + "|" + razeScrapAmount + "|" + _produceBeingImportedString + "|" + produceName + "|" + produceType + "|" + produceStored + "|" + weightPerProduceUnit + "|" + produceCost + "|" + atrocityType + "|" + isTrapped);
    }

    /// <summary>
    /// Assumes ProduceBeingImported starts empty, because imported values are appended rather than
    /// replacing existing entries. Units, items, fortifications and the sprite are not restored
    /// here; Start and ActivateDestructionTile handle the ruined look.
    /// </summary>
    public void Load(string _string)
    {
        string[] tempNameString = _string.Split('|');

        locationType = int.Parse(tempNameString[0]);
        locationName = tempNameString[1];
        // Any text other than exactly "True" loads as false; the same rule applies to every
        // boolean field below.
        locationDiscovered = (tempNameString[2] == "True" ? true : false);
        distanceFromParty = float.Parse(tempNameString[3]);
        directionFromParty = tempNameString[4];
        aggressionCountdown = int.Parse(tempNameString[5]);
        atrocityCountdown = int.Parse(tempNameString[6]);
        rebuildCountdown = int.Parse(tempNameString[7]);
        daysRazed = int.Parse(tempNameString[8]);
        fearFromRazed = int.Parse(tempNameString[9]);
        alertnessFromRazed = int.Parse(tempNameString[10]);
        fearFromCapture = int.Parse(tempNameString[11]);
        alertnessFromCapture = int.Parse(tempNameString[12]);
        manpower = int.Parse(tempNameString[13]);
        isCaptured = (tempNameString[14] == "True" ? true : false);
        fortificationIsBeingBuilt = (tempNameString[15] == "True" ? true : false);
        isDestroyed = (tempNameString[16] == "True" ? true : false);
        newRecruitCountdown = int.Parse(tempNameString[17]);
        spriteNumber = int.Parse(tempNameString[18]);
        taxRate = float.Parse(tempNameString[19]);
        chanceOfUprising = int.Parse(tempNameString[20]);
        caravansDeployed = int.Parse(tempNameString[21]);

        inventoryChips = int.Parse(tempNameString[22]);
        inventoryWater = int.Parse(tempNameString[23]);
        inventoryMeat = int.Parse(tempNameString[24]);
        inventoryBeer = int.Parse(tempNameString[25]);
        inventoryPlastic = int.Parse(tempNameString[26]);
        inventoryLeather = int.Parse(tempNameString[27]);
        inventorySteel = int.Parse(tempNameString[28]);
        inventoryGarbage = int.Parse(tempNameString[29]);
        inventoryCloth = int.Parse(tempNameString[30]);
        inventoryHide = int.Parse(tempNameString[31]);
        inventoryAmmo = int.Parse(tempNameString[32]);
        inventoryBarley = int.Parse(tempNameString[33]);
        inventorySaltpeter = int.Parse(tempNameString[34]);
        inventoryCotton = int.Parse(tempNameString[35]);
        inventoryWood = int.Parse(tempNameString[36]);
        inventoryScrap = int.Parse(tempNameString[37]);
        inventoryCattle = int.Parse(tempNameString[38]);
        inventoryCamels = int.Parse(tempNameString[39]);
        inventoryRubber = int.Parse(tempNameString[40]);
        inventoryNukes = int.Parse(tempNameString[41]);
        inventoryNapalm = int.Parse(tempNameString[42]);
        inventoryGas = int.Parse(tempNameString[43]);

        razeWoodAmount = int.Parse(tempNameString[44]);
        razeScrapAmount = int.Parse(tempNameString[45]);
        
        // The literal "null" written by Save for an empty list is skipped; anything else is split
        // on '-' and parsed back into ints in the saved order.
        if (tempNameString[46] != "null")
        {
            string[] tempProduceBeingImportedString = tempNameString[46].Split('-');
            for (int i = 0; i < tempProduceBeingImportedString.Length; i++)
            {
                ProduceBeingImported.Add(int.Parse(tempProduceBeingImportedString[i]));
            }
        }

        produceName = tempNameString[47];
        produceType = int.Parse(tempNameString[48]);
        produceStored = int.Parse(tempNameString[49]);
        weightPerProduceUnit = int.Parse(tempNameString[50]);
        produceCost = int.Parse(tempNameString[51]);

        atrocityType = int.Parse(tempNameString[52]);
        isTrapped = (tempNameString[53] == "True" ? true : false);
    }
}
