/*
 * Holds the game's tuning values as public static fields of one static class that other code reads
 * directly; for example Debris copies debrisCountdown into each new instance, and Fortification
 * compares and subtracts pikesResources and the walls, gate and citadel wood and metal amounts.
 * The fields are mutable statics rather than const or readonly, so a change at run time is seen by
 * every later read, while objects that already copied a value keep their copy. The class also
 * carries two run-state flags, isLoading and isMainMenu, beside the constants.
 */
using UnityEngine;


public static class GameData
{
    //SETTINGS
    public static float basePlayerSpeed = 1.0f;
    /// <summary>
    /// Speed entries are floats while nearly every other field is an int; the terrain values rise
    /// from road 0.5 through desert 1.5 and hill 2.0 to rock 3.0.
    /// </summary>
    public static float baseCaravanSpeed = 0.7f;
    public static float baseRefugeeSpeed = 0.7f;
    public static float baseHostileSpeed = 1.5f;
    public static float camelSpeed = 1.0f;
    public static float landSailSpeed = 2.0f;
    public static float cartographerSpeedBonus = 0.5f;
    public static float compassSpeedBonus = 0.5f;
    public static int waitTime = 2;
    public static int combatCountdown = 3;
    public static float roadSpeed = 0.5f;
    public static float desertSpeed = 1.5f;
    public static float hillSpeed = 2.0f;
    public static float rockSpeed = 3.0f;

    /// <summary>
    /// Losses are stored as negative numbers and gains as positive ones; the leading + on the gains
    /// is only unary plus and does not change the value.
    /// </summary>
    public static int startingMorale = 650;
    public static int startingLeaderMorale = 1000;
    public static int moraleScavenging = -1;
    public static int moraleNoPay = -100;
    public static int moraleNoFood = -300;
    public static int moraleNoWater = -300;
    public static int moraleFood = +5;
    public static int moraleAlcohol = +10;
    public static int moraleMounted = +5;
    public static int moraleJester = +10;
    public static int moraleComradeDies = -40;
    public static int moraleLeaderRunAway = -80;
    public static int moraleInitiativePenaltySmall = 10;
    public static int moraleIncreaseEvent = 500;
    public static int moraleDecreaseEvent = -500;
    public static int eventChipsFound = 500;
    public static int eventChipsStolen = 300;
    public static int moraleDuel = 100;
    public static int moraleBattle = 30;
    public static int moraleGarrison = 100;

    /// <summary>
    /// Both flags start false and are run-time state, not tuning values, so any code may set them.
    /// </summary>
    public static bool isLoading = false;
    public static bool isMainMenu = false;
    /// <summary>
    /// Party capacity, starting raiders, chips and world-generation counts read at the start of a
    /// game.
    /// </summary>
    public static int unitPlayerPartyCapacity = 5;
    public static int startingRaiderAmount = 4;
    public static int startingChipsAmount = 1000;
    public static int settlementsToGenerate = 4;
    public static int industryToGenerate = 9;
    public static float startingTaxRate = 20f;
    public static int caravanLimitSettlement = 5;
    public static int baseUnitCapacity = 3;
    public static int baseLivestockCapacity = 10;
    public static int baseResourceCapacity = 300;
    public static int manpowerCapacity = 10;

    /// <summary>
    /// Evenly spaced thresholds: level n equals 7000 × n, so level five is 35000.
    /// </summary>
    public static int vigilanceLevelOne = 7000;
    public static int vigilanceLevelTwo = 14000;
    public static int vigilanceLevelThree = 21000;
    public static int vigilanceLevelFour = 28000;
    public static int vigilanceLevelFive = 35000;

    /// <summary>
    /// Infamy amounts per player action; raze and atrocity share the highest value, 3000.
    /// </summary>
    public static int infamyFromLocationAttack = 1000;
    public static int infamyFromCapture = 2000;
    public static int infamyFromRaze = 3000;
    public static int infamyFromAtrocity = 3000;
    public static int infamyFromPartyAttack = 400;
    public static int infamyFromTrap = 200;
    public static int infamyFromButcher = 100;
    public static int infamyFromExecution = 100;
    public static int infamyFromEnemyAttacksDivider = 6;


    /// <summary>
    /// Unit counts per location or party type, from 4 for caravans up to 80 for the citadel.
    /// </summary>
    public static int industryUnits = 14;
    public static int settlementUnits = 30;
    public static int tribeUnits = 20;
    public static int slaverUnits = 40;
    public static int armsDealerUnits = 60;
    public static int citadelUnits = 80;
    public static int caravanUnits = 4;
    public static int raiderUnits = 6;
    public static int regulatorUnits = 7;
    public static int expeditionaryUnits = 12;

    /// <summary>
    /// Fear gained per action; attacks on larger locations give more, from 10 for refugees to 100
    /// for the citadel.
    /// </summary>
    public static int fearFromRefugeeAttack = 10;
    public static int fearFromCaravanAttack = 20;
    public static int fearFromHostilePartyAttack = 50;
    public static int fearFromTribeAttack = 30;
    public static int fearFromIndustryAttack = 30;
    public static int fearFromSlaversAttack = 40;
    public static int fearFromArmsDealerAttack = 40;
    public static int fearFromSettlementAttack = 60;
    public static int fearFromCitadelAttack = 100;
    public static int fearFromTribeRazing = 100;
    public static int fearFromIndustryRazing = 100;
    public static int fearFromSettlementRazing = 200;
    public static int fearFromCapture = 100;
    public static int fearFromAtrocity = 200;
    public static int fearFromTrap = 100;
    public static int fearFromLocationDefense = 40;
    public static int fearFromDuel = 20;
    public static int fearFromExecution = 200;
    public static int fearFromButcher = 200;
    /// <summary>
    /// maximumFear and fearBonusFromHerald are both 500 but are separate fields, so changing one
    /// leaves the other as it is.
    /// </summary>
    public static int maximumFear = 500;
    public static int fearBonusFromHerald = 500;
    public static int fearFromScribe = 30;
    public static int fearThreatenBaseline = 200;
    public static int fearThreatIncrement = 20;
    public static int fearRequiredForNewLaw = 200;

    /// <summary>
    /// Per-resource fear values, from 1 for chips to 100 for captives and camels.
    /// </summary>
    public static int fearChips = 1;
    public static int fearWater = 2;
    public static int fearMeat = 5;
    public static int fearBeer = 10;
    public static int fearAmmo = 10;
    public static int fearCaptives = 100;
    public static int fearCamels = 100;
    public static int fearCattle = 50;
    public static int fearPlastic = 10;
    public static int fearLeather = 10;
    public static int fearSteel = 10;
    public static int fearCloth = 10;
    public static int fearRubber = 10;
    public static int fearCotton = 5;
    public static int fearWood = 5;
    public static int fearBarley = 5;
    public static int fearSaltpeter = 5;
    public static int fearGarbage = 5;
    public static int fearHide = 5;
    public static int fearScrap = 5;
    public static int bannerHitChance = 5;

    //RESOURCE WEIGHTS
    public static int cottonWeight = 2;
    /// <summary>
    /// Resource weights, all even numbers from 2 to 8; scrap and steel are the heaviest.
    /// </summary>
    public static int barleyWeight = 2;
    public static int saltpeterWeight = 4;
    public static int woodWeight = 4;
    public static int clothWeight = 2;
    public static int rubberWeight = 6;
    public static int ammoWeight = 4;
    public static int garbageWeight = 2;
    public static int hideWeight = 4;
    public static int scrapWeight = 8;
    public static int plasticWeight = 2;
    public static int leatherWeight = 4;
    public static int steelWeight = 8;

    //RESOURCE PRICES
    public static int cattleCost = 1000;
    /// <summary>
    /// Cattle and camels share a cost of 1000; the napalm, gas and nuke entries climb by 5000 each,
    /// from 20000 to 30000.
    /// </summary>
    public static int camelCost = 1000;
    public static int cottonCost = 5;
    public static int barleyCost = 5;
    public static int saltpeterCost = 50;
    public static int woodCost = 20;
    public static int waterCost = 10;
    public static int garbageCost = 10;
    public static int hideCost = 10;
    public static int scrapCost = 20;
    public static int meatCost = 30;
    public static int beerCost = 30;
    public static int ammoCost = 100;
    public static int clothCost = 50;
    public static int rubberCost = 50;
    public static int leatherCost = 50;
    public static int plasticCost = 100;
    public static int steelCost = 100;
    public static int slaveCost = 500;
    public static int napalmCost = 20000;
    public static int gasCost = 25000;
    public static int nukeCost = 30000;
    public static int siegeMachineCost = 5000;
    /// <summary>
    /// Both sell values are named as dividers and are whole numbers, 4 for equipment and 2 for
    /// produce.
    /// </summary>
    public static int equipmentSellDivider = 4;
    public static int produceSellDivider = 2;

    /// <summary>
    /// The lb and lp fields carry index suffixes from 0 to 29 with gaps, and not every index has
    /// both: lb1 has no lp1 and lp8 has no lb8, so code reading them must use only the names that
    /// exist.
    /// </summary>
    public static int lb0 = 5;  public static int lp0 = 20;
    public static int lb1 = 20; 
    public static int lb2 = 5;  public static int lp2 = 5;
    public static int lb3 = 15; public static int lp3 = 100;
    public static int lb5 = 100; public static int lp5 = 0;
    public static int lb7 = 20; public static int lp7 = 5;
    public static int lp8 = 20;
    public static int lb9 = 100;
    public static int lb11 = 5; public static int lp11 =100;
    public static int lb12 = 10;
    public static int lp14 = 10; 
    public static int lb15 = 5;
    public static int lb16 = 2; public static int lp16 = 5;
    public static int lb17 = 5; public static int lp17 = 50;
    public static int lb18 = 20;
    public static int lp19 = 20; 
    public static int lb20 = 5; public static int lp20 = 5;
    public static int lb21 = 50; public static int lp21 = 50;
    public static int lb22 = 30; public static int lp22 = 2;
    public static int lb23 = 10; public static int lp23 = 20;
    public static int lb24 = 10; public static int lp24 = 20;
    public static int lp25 = 10; 
    public static int lb26 = 20; public static int lp26 = 50;
    public static int lb27 = 2; public static int lp27 = 10;
    public static int lb28 = 5; public static int lp28 = 100;
    public static int lb29 = 20; public static int lp29 = 20;

    /// <summary>
    /// Twelve treasure values, suffixes 0 to 11, with no other structure shown here.
    /// </summary>
    public static int treasure0 = 20;
    public static int treasure1 = 2;
    public static int treasure2 = 1;
    public static int treasure3 = 20;
    public static int treasure4 = 10;
    public static int treasure5 = 5;
    public static int treasure6 = 25;
    public static int treasure7 = 100;
    public static int treasure8 = 10;
    public static int treasure9 = 100;
    public static int treasure10 = 4;
    public static int treasure11 = 30;

    /// <summary>
    /// Twelve leadership values, suffixes 0 to 11; leadership6 is 0.
    /// </summary>
    public static int leadership0 = 1;
    public static int leadership1 = 4;
    public static int leadership2 = 100;
    public static int leadership3 = 2;
    public static int leadership4 = 1;
    public static int leadership5 = 3;
    public static int leadership6 = 0;
    public static int leadership7 = 2;
    public static int leadership8 = 20;
    public static int leadership9 = 5;
    public static int leadership10 = 20;
    public static int leadership11 = 4;

    public static int hoursToRemainRetreated = 24;

    /// <summary>
    /// livestockCapacity and baseLivestockCapacity both hold 10 but are distinct fields; editing
    /// one does not update the other.
    /// </summary>
    public static int captiveLimit = 10;
    public static int livestockCapacity = 10;
    public static int statBonusSmall = 5;
    public static int statBonusLarge = 10;
    public static int animalStatBonusSmall = 40;
    public static int animalStatBonusLarge = 60;
    /// <summary>
    /// Injury and sickness durations; sickness has three lengths 20 apart, 40, 60 and 80.
    /// </summary>
    public static int injuryLengthShort = 40;
    public static int injuryLengthLong = 70;
    public static int sicknessLengthShort = 40;
    public static int sicknessLengthMedium = 60;
    public static int sicknessLengthLong = 80;
    /// <summary>
    /// Bio bonuses in three sizes: 2, 5 and 10.
    /// </summary>
    public static int smallBioBonus = 2;
    public static int mediumBioBonus = 5;
    public static int largeBioBonus = 10;

    /// <summary>
    /// Read by Fortification type 2 both to check wood and to deduct it, so one edit changes the
    /// requirement and the cost together.
    /// </summary>
    public static int pikesResources = 100;

    /// <summary>
    /// Fortification types 3, 4 and 5 compare inventoryWood with the Wood field and inventoryScrap
    /// with the Metal field, then subtract the same two values; all three pairs are 200 and 200.
    /// </summary>
    public static int wallsWoodResources = 200;
    public static int wallsMetalResources = 200;

    public static int gateWoodResources = 200;
    public static int gateMetalResources = 200;

    public static int citadelWoodResources = 200;
    public static int citadelMetalResources = 200;

    /// <summary>
    /// Separate from the fortification costs above; Fortification does not read these two.
    /// </summary>
    public static int woodRequired = 100;
    public static int scrapRequired = 80;

    /// <summary>
    /// Fortification.ConstructionBonuses uses its own 0.2 factor, so changing this value does not
    /// alter fortification build time.
    /// </summary>
    public static int carptenterBonus = 5;

    public static int hostageRansomBaseAmount = 300;

    /// <summary>
    /// Bounds of a chip range; the minimum, 5000, must stay at or below the maximum, 10000.
    /// </summary>
    public static int blackMarketChipsMin = 5000;
    public static int blackMarketChipsMax = 10000;

    /// <summary>
    /// Level cap and the experience needed at the start.
    /// </summary>
    public static int maximumLevel = 25;

    public static int startingExperienceRequired = 500;

    /// <summary>
    /// Experience per defeated party or location type, from 70 for mercenaries and raiders to 1000
    /// for the citadel.
    /// </summary>
    public static int experienceRefugees = 100;
    public static int experienceCaravan = 200;
    public static int experienceIndustry = 500;
    public static int experienceDuel = 100;
    public static int experienceTribe = 500;
    public static int experienceSettlement = 500;
    public static int experienceMercenary = 70;
    public static int experienceRaiders = 70;
    public static int experienceSlavers = 500;
    public static int experienceArmsDealer = 500;
    public static int experienceRegulator = 300;
    public static int experienceCitadel = 1000;

    public static int experienceBaseAttack = 500;
    public static int experienceLocationDefense = 500;
    public static int experienceAnimal = 300;
    public static int experienceKill = 100;

    /// <summary>
    /// Every gather amount here is 25.
    /// </summary>
    public static int garbageGatherAmount = 25;
    public static int meatGatherAmount = 25;
    public static int hideGatherAmount = 25;
    public static int scrapGatherAmount = 25;
    public static int saltpeterGatherAmount = 25;
    public static int rubberGatherAmount = 25;
    public static int diplomatRandomMultiplier = 2;

    /// <summary>
    /// Flat bonuses from helpers, vehicles and items.
    /// </summary>
    public static int porterWeightBonus = 500;
    public static int tractorFoundBonus = 50;
    public static int sledWeightBonus = 200;
    public static int madeArtBonus = 200;
    public static int leadershipBonus = 5;
    public static int consumableBonus = 100;
    public static int fearAddedBonus = 100;

    /// <summary>
    /// Each light or heavy damage value has a High variant 5 above it, and critical ones 3 above:
    /// light 5 to 10, heavy 10 to 15, critical light 3 to 6, critical heavy 6 to 9.
    /// </summary>
    public static int damageLight = 5;
    public static int damageLightHigh = 10;
    public static int damageHeavy = 10;
    public static int damageHeavyHigh = 15;
    public static int damageCriticalLight = 3;
    public static int damageCriticalLightHigh = 6;
    public static int damageCriticalHeavy = 6;
    public static int damageCriticalHeavyHigh = 9;

    /// <summary>
    /// Crafting damage bonuses rise through Initial, Good and Critical tiers: 2, 4, 6 for damage
    /// and 1, 2, 4 for critical damage.
    /// </summary>
    public static int damageCraftingInitialBonus = 2;
    public static int damageCriticalCraftingInitialBonus = 1;
    public static int damageCraftingGoodBonus = 4;
    public static int damageCriticalCraftingGoodBonus = 2;
    public static int damageCraftingCriticalBonus = 6;
    public static int damageCriticalCraftingCriticalBonus = 4;

    public static int killNotchBonus = 1;

    /// <summary>
    /// Per-mod amounts, with modLimit set to 3.
    /// </summary>
    public static int modDamage = 5;
    public static int modHitChance = 5;
    public static int modBleed = 5;
    public static int modStamina = 1;
    public static int modInitiative = 10;
    public static int modHitCrit = 2;
    public static int modMultiple = 5;
    public static int modSuppression = 5;

    public static int modLimit = 3;

    /// <summary>
    /// Armor and helmet mods give the same pair: 10 hit points and 1 armor.
    /// </summary>
    public static int modArmorHitPointBonus = 10;
    public static int modArmorArmorBonus = 1;
    public static int modHelmetHitPointBonus = 10;
    public static int modHelmetArmorBonus = 1;

    /// <summary>
    /// Fixed damage values: 60, 80 and 110.
    /// </summary>
    public static int bombVestDamage = 60;
    public static int trapDamage = 80;
    public static int artilleryDamage = 110;

    /// <summary>
    /// Named bonuses, some paired with a Penalty field of the same prefix; the pair is two separate
    /// values, not one derived from the other.
    /// </summary>
    public static int idiotsBellowBonus = 20;
    public static int idiotsBellowPenalty = 5;
    public static int walkingBunkerBonus = 2;
    public static int strongBackBonus = 40;
    public static int strongBackPenalty = 5;
    public static int riskyBusinessBonus = 10;
    public static int riskyBusinessPenalty = 2;

    public static int holdMyBeerBonus = 20;

    public static int seeYouInHellBonus = 40;
    public static int seeYouInHellPenalty = 10;
    public static int howsTheBreathBonus = 4;
    public static int passTheTapeBonus = 40;
    public static int passTheMopBonus = 80;
    public static int rollTheDiceBonus = 30;
    public static int leatherSkinBonus = 15;
    public static int shieldMasterBonus = 15;
    public static int oppositesAttractMasochistBonus = 5;
    public static int oppositesAttractMasochistTarget = 40;
    public static int headBangerBonus = 30;
    public static int colossusBonus = 30;
    public static int wildThingBonus = 2;
    public static int gunningForYouBonus = 15;
    public static int shankersHoursBonus = 15;
    /// <summary>
    /// Fields ending in Trigger sit beside a Bonus of the same prefix and hold a different number,
    /// 40 against 20 here.
    /// </summary>
    public static int stubbornBastardTrigger = 40;
    public static int stubbornBastardBonus = 20;
    public static int hitMeAgainBonus = 4;
    public static int diggingDeathBonus = 5;
    public static int dickHeadBonus = 5;

    public static int oppositesAttractHellionBonus = 2;
    public static int oppositesAttractHellionTarget = 80;

    public static int bloodScentBonus = 15;
    public static int agileMoverBonus = 20;
    public static int iSpitAtTheeTrigger = 25;
    public static int iSpitAtTheeBonus = 25;

    public static int masterShredderBonus = 20;
    public static int wallBangerBonus = 20;
    public static int keenToKillBonus = 50;
    public static int doUntoOtherTrigger = 25;
    public static int doUntoOtherBonus = 10;
    public static int gankerBonus = 5;
    public static int bornToKillTrigger = 120;
    public static int bornToKillBonus = 15;
    public static int dogOfWarBonus = 2;
    public static int cantTouchThisBonus = 5;
    public static int theDepartedBonus = 5;

    /// <summary>
    /// More named bonuses, each a single whole number.
    /// </summary>
    public static int rockAndRollBonus = 30;
    public static int corneredTigerBonus = 30;
    public static int whatsWrongBonus = 3;
    public static int noGumptionBonus = 10;
    public static int oldSportTrigger = 10;
    public static int oldSportBonus = 10;
    public static int shitDisturberBonus = 2;
    public static int heWasAnAssholeBonus = 10;
    public static int doctorDeathBonus = 5;
    public static int grandpaSnuffBonus = 10;
    public static int bugleBonus = 5;
    public static int inhalerBonus = 4;
    public static int aidKitBonus = 30;
    public static int shadesBonus = 5;
    public static int eyePatchBonus = 20;
    public static int diceBonus = 5;
    public static int drumBonus = 20;

    /// <summary>
    /// Item bonuses, one field per item.
    /// </summary>
    public static int dustMaskBonus = 2;
    public static int brassKnucklesBonus = 10;
    public static int filtrationMaskBonus = 2;
    public static int boneBraceletBonus = 20;
    public static int monacleBonus = 20;
    public static int mouthGuardBonus = 5;
    public static int luckyCharmBonus = 20;
    public static int eyePatchTwoBonus = 5;
    public static int groinPlateBonus = 20;
    public static int skullCupBonus = 50;
    public static int metalDetectorBonus = 20;
    public static int woodSawBonus = 20;
    public static int waterBonus = 10;
    public static int toothBrushBonus = 20;
    public static int campingLanternBonus = 20;

    /// <summary>
    /// Heavy attack penalties in two sizes and bonuses in three, all multiples of 10.
    /// </summary>
    public static int heavyAttackPenaltySmall = 10;
    public static int heavyAttackPenaltyLarge = 20;
    public static int heavyAttackBonusSmall = 10;
    public static int heavyAttackBonusMedium = 20;
    public static int heavyAttackBonusLarge = 30;

    /// <summary>
    /// Skill amounts, chances and penalties, one field per skill.
    /// </summary>
    public static int hunkerDownBonus = 5;
    public static int inspirationBonus = 2;
    public static int bloodPlumberBonus = 15;
    public static int goForTheEyesPenalty = 15;
    public static int bleedAmount = 5;
    public static int guardedStanceBonus = 20;
    public static int heartStopperBonus = 30;
    public static int kneeCapPenalty = 1;
    public static int bangCockPenalty = 1;
    public static int shieldHookChance = 30;
    public static int pierceArmorPenalty = 10;
    public static int shieldsUpBonus = 40;
    public static int cleavelandBonus = 30;
    public static int harshLanguagePenalty = 10;
    public static int stunnedHitBonus = 30;

    /// <summary>
    /// Manpower maxima rise by location type: industry 5, tribe 20, slaver 40, settlement 100.
    /// </summary>
    public static int tradesmenSpawnRate = 5;
    public static int specialistSpawnRate = 5;
    public static int hostageSpawnRate = 5;
    public static int industryManpowerMaximum = 5;
    public static int tribeManpowerMaximum = 20;
    public static int slaverManpowerMaximum = 40;
    public static int settlementManpowerMaximum = 100;
    public static int butcherPersonMeatAmount = 5;
    
    public static int drunkBonus = 20;
    public static int promotionBonusSergeant = 1;
    public static int promotionBonusLieutenant = 2;

    /// <summary>
    /// Only tiers 2 and 3 have a craft chance field here, 80 and 90.
    /// </summary>
    public static int craftChance2 = 80;
    public static int craftChance3 = 90;
    public static int cooldownAmount = 4;
    public static int buffDuration = 2;
    public static int raidersAvailableToRecruit = 3;
    public static int buildingManpowerLimit = 5;
    public static int aggressionCountdown = 240;
    public static int atrocityCountdown = 120;
    /// <summary>
    /// Debris copies this value when an instance is created, so each debris object needs 48
    /// CountdownToClear calls before it is destroyed; a change applies only to debris created
    /// afterwards.
    /// </summary>
    public static int debrisCountdown = 48;
    public static int bribePartyBaseline = 500;
    public static int bribePartyIncrement = 200;
    public static int barracksBonus = 5;
    public static int trapSaltpeterAmount = 300;

    /// <summary>
    /// Countdown for recruiting, 72.
    /// </summary>
    public static int recruitCountdown = 72;

    /// <summary>
    /// Long house points, tradesman cost and the invasion delay with its cost.
    /// </summary>
    public static int longHouseLeadershipPoints = 10;
    public static int tradesmanCost = 5000;
    public static int chanceOfRegulatorPartySpawning = 4;
    public static int extraDaysUntilInvasion = 10;
    public static int extraDaysCost = 2000;

    /// <summary>
    /// Ammo amounts at three levels: 3, 4 and 5.
    /// </summary>
    public static int smallAmmo = 3;
    public static int mediumAmmo = 4;
    public static int highAmmo = 5;

    /// <summary>
    /// Each armor tier's High value is its base plus 3, and each tier's base equals the previous
    /// tier's High: light 3 to 6, medium 6 to 9, heavy 9 to 12, very heavy 12 to 15.
    /// </summary>
    public static int lightArmorPointBonus = 3;
    public static int lightArmorPointBonusHigh = 6;
    public static int mediumArmorPointBonus = 6;
    public static int mediumArmorPointBonusHigh = 9;
    public static int heavyArmorPointBonus = 9;
    public static int heavyArmorPointBonusHigh = 12;
    public static int veryHeavyArmorPointBonus = 12;
    public static int veryHeavyArmorPointBonusHigh = 15;

    /// <summary>
    /// Helmet tiers follow the same chain with a step of 1, from light 1 up to very heavy High 5.
    /// </summary>
    public static int lightHelmetArmorPointBonus = 1;
    public static int lightHelmetArmorPointBonusHigh = 2;
    public static int mediumHelmetArmorPointBonus = 2;
    public static int mediumHelmetArmorPointBonusHigh = 3;
    public static int heavyHelmetArmorPointBonus = 3;
    public static int heavyHelmetArmorPointBonusHigh = 4;
    public static int veryHeavyHelmetArmorPointBonus = 4;
    public static int veryHeavyHelmetArmorPointBonusHigh = 5;

    /// <summary>
    /// Shields have one value per weight, 1 and 2.
    /// </summary>
    public static int lightShieldArmorPointBonus = 1;
    public static int heavyShieldArmorPointBonus = 2;

    /// <summary>
    /// Hit point tiers chain with a step of 5: each base equals the previous High, from light 10 to
    /// very heavy High 30.
    /// </summary>
    public static int lightHitpointBonus = 10;
    public static int lightHitpointBonusHigh = 15;
    public static int mediumHitpointBonus = 15;
    public static int mediumHitpointBonusHigh = 20;
    public static int heavyHitpointBonus = 20;
    public static int heavyHitpointBonusHigh = 25;
    public static int veryHeavyHitpointBonus = 25;
    public static int veryHeavyHitpointBonusHigh = 30;

    /// <summary>
    /// Armor crafting bonuses per tier: armor points 1, 2, 3 and hit points 4, 6, 8.
    /// </summary>
    public static int armorPointCraftingInitialBonus = 1;
    public static int armorHitPointCraftingInitialBonus = 4;
    public static int armorPointCraftingGoodBonus = 2;
    public static int armorHitPointCraftingGoodBonus = 6;
    public static int armorPointCraftingCriticalBonus = 3;
    public static int armorHitPointCraftingCritialBonus = 8;

    /// <summary>
    /// Weight-class penalties step by 2, from 4 to 10.
    /// </summary>
    public static int lightPenalty = 4;
    public static int mediumPenalty = 6;
    public static int heavyPenalty = 8;
    public static int veryHeavyPenalty = 10;

    /// <summary>
    /// Stamina penalties 1, 2 and 3.
    /// </summary>
    public static int staminaPenaltySmall = 1;
    public static int staminaPenaltyMedium = 2;
    public static int staminaPenaltyLarge = 3;

    /// <summary>
    /// Three sets of injury penalties, plain, b and c; in each set the large value is twice the
    /// small.
    /// </summary>
    public static int smallInjuryPenalty = 4;
    public static int largeInjuryPenalty = 8;
    public static int smallInjuryPenaltyb = 10;
    public static int largeInjuryPenaltyb = 20;
    public static int smallInjuryPenaltyc = 5;
    public static int largeInjuryPenaltyc = 10;

    /// <summary>
    /// Sickness penalties in plain, b and c variants.
    /// </summary>
    public static int sicknessPenalty = 2;
    public static int sicknessPenaltyb = 10;
    public static int sicknessPenaltyc = 5;

    /// <summary>
    /// Disease penalties; large doubles small in both the plain and b sets.
    /// </summary>
    public static int diseasePenaltySmall = 5;
    public static int diseasePenaltyLarge = 10;
    public static int diseasePenaltySmallb = 10;
    public static int diseasePenaltyLargeb = 20;

    /// <summary>
    /// Permanent injury penalties in plain, b and c variants.
    /// </summary>
    public static int permanentInjuryPenalty = 5;
    public static int permanentInjuryPenaltyb = 10;
    public static int permanentInjuryPenaltyc = 10;

    /// <summary>
    /// Consumable capacity, water replenish amount and the two action stamina costs.
    /// </summary>
    public static int consumableCapacity = 200; 
    public static int waterReplenishAmount = 1;
    public static int actionStaminaCostSmall = 1;
    public static int actionStaminaCostLarge = 2;

    /// <summary>
    /// Perk costs rise by 2 per tier: 2, 4, 6, 8.
    /// </summary>
    public static int perkCostOne = 2;
    public static int perkCostTwo = 4;
    public static int perkCostThree = 6;
    public static int perkCostFour = 8;

    /// <summary>
    /// Spent-point thresholds 0, 4, 12 and 24, growing by 4, 8 and 12.
    /// </summary>
    public static int perkSpentRequireOne = 0;
    public static int perkSpentRequireTwo = 4;
    public static int perkSpentRequireThree = 12;
    public static int perkSpentRequireFour = 24;

    /// <summary>
    /// Day limit for razing.
    /// </summary>
    public static int razedDayLimit = 10;

    /// <summary>
    /// Raze yields give equal wood and scrap per location type: 100 each for citadel, base and
    /// settlement, 50 for the rest.
    /// </summary>
    public static int razedWoodCitadel = 100;
    public static int razedScrapCitadel = 100;

    public static int razedWoodBase = 100;
    public static int razedScrapBase = 100;

    public static int razedWoodSettlement = 100;
    public static int razedScrapSettlement = 100;

    public static int razedWoodIndustry = 50;
    public static int razedScrapIndustry = 50;

    public static int razedWoodTribe = 50;
    public static int razedScrapTribe = 50;

    public static int razedWoodSlaver = 50;
    public static int razedScrapSlaver = 50;

    public static int razedWoodArmsDealer = 50;
    public static int razedScrapArmsDealer = 50;

    /// <summary>
    /// Weapon, armor and helmet upgrade costs, one field per material.
    /// </summary>
    public static int weaponUpgradeSteel = 150;
    public static int weaponUpgradePlastic = 150;
    public static int weaponUpgradeLeather = 50;

    public static int armorUpgradePlastic = 200;
    public static int armorUpgradeCloth = 100;
    public static int armorUpgradeLeather = 100;

    public static int helmetUpgradePlastic = 50;
    public static int helmetUpgradeCloth = 50;
    public static int helmetUpgradeLeather = 100;

    /// <summary>
    /// Bonuses that upgrades give: hit chance, damage, hit points and armor.
    /// </summary>
    public static int upgradeHitChanceBonus = 5;
    public static int upgradeHitDamageBonus = 10;
    public static int upgradeHitPointBonus = 10;
    public static int upgradeArmorBonus = 1;

    /// <summary>
    /// Base visibility range and the cartographer's extra range.
    /// </summary>
    public static int visibilityRange = 410;
    public static int visibilityBonusFromCartographer = 300;
    /// <summary>
    /// Per-stat cost values, from 1 for initiative and hit points to 10 for armor and block.
    /// </summary>
    public static int initiativeCost = 1;
    public static int hitPointCost = 1;
    public static int staminaCost = 5;
    public static int armorCost = 10;
    public static int hitChanceCost = 2;
    public static int hitDamageCost = 2;
    public static int criticalChanceCost = 2;
    public static int criticalDamageCost = 2;
    public static int blockCost = 10;
    /// <summary>
    /// Skill and leadership points a new player starts with.
    /// </summary>
    public static int playerSkillPointsStart = 10;
    public static int playerLeadershipPointsStart = 4;

    /// <summary>
    /// Stat caps: stamina 20, armor 10, hit chance 75, damage 50, critical chance 75, block 30.
    /// </summary>
    public static int staminaMaximum = 20;
    public static int armorMaximum = 10;
    public static int hitChanceMaximum = 75;
    public static int hitDamageMaximum = 50;
    public static int criticalChanceMaximum = 75;
    public static int blockMaximum = 30;

    /// <summary>
    /// Governorship needs both a location count of 6 and 200000 chips.
    /// </summary>
    public static int locationsRequiredForGovernorship = 6;
    public static int chipsRequiredForGovernorship = 200000;
    /// <summary>
    /// Expedition countdowns, long 120 and short 90.
    /// </summary>
    public static int expeditionCountdownLong = 120;
    public static int expeditionCountdownShort = 90;




}
