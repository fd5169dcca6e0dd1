/*
 * Models one combatant as a serializable record and holds the rules that turn that record into
 * combat numbers. The record covers identity, status flags, base stats, ailments, one item per
 * equipment slot, and perk or combat modifiers. Identity and base stats come from the Assign
 * methods, GenerateStats and ChooseBio. CreateClass sets the class and its perk list, and the
 * AutoEquip and Add methods fill the gear slots. The Get stat methods add the base value, worn
 * gear, perk and law modifiers, treasures and ailment penalties, then clamp the total; the roll
 * methods read those totals against Combat's selected action and units. Many methods also write
 * shared state in Raiders, Lists, News and UnitTracker, so kills, departures, level-ups and gear
 * swaps change organization storage, journals and flags as well as the unit.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Serializable lets Unity store the public fields. Most fields carry HideInInspector, so the
/// Inspector shows only the name and the later bonus, status and perk fields that lack the
/// attribute.
/// </summary>
[System.Serializable]
public class Unit
{
    /// <summary>
    /// Used in journal entries and combat log lines, and stamped as the owner name on every item
    /// equipped through the Add methods.
    /// </summary>
    public string unitName;
    //GENERAL INFORMATION
    [HideInInspector]
    public long unitNumber;
    [HideInInspector]
    public string unitBio;
    /// <summary>
    /// Ranks 1 and 2 also occupy organization-wide sergeant and lieutenant flags that ClearRank
    /// frees; PromoteRaiderLeader sets rank 3 directly.
    /// </summary>
    [HideInInspector]
    public int unitRank; //0 is raider, 1 is sergeant, 2 is lt., 3 is cap
    /// <summary>
    /// Written by CreateClass together with classLabel and classSelected; it keeps its default
    /// until a class is created.
    /// </summary>
    [HideInInspector]
    public int classNumber; //0 is masochist (defender), 1 is hellion (aggro), 2 is brutician (anti-armor)
    [HideInInspector]
    public string classLabel;
    /// <summary>
    /// AutoLevelPerks checks this before indexing PerksAvailable, because that list stays empty
    /// until CreateClass fills it; when false, a random class is created first.
    /// </summary>
    [HideInInspector]
    public bool classSelected;
    [HideInInspector]
    public int age;

    /// <summary>
    /// Picked by AssignHead and copied onto each item equipped through the Add methods. Items
    /// already worn keep the number they were stamped with if this changes later.
    /// </summary>
    [HideInInspector]
    public int portraitNumber;
    [HideInInspector]
    public string location;
    [HideInInspector]
    public int locationNumber;
    [HideInInspector]
    public bool isMale;

    //STATUS (TRUE/FALSE)
    [HideInInspector]
    public long humanShieldNumber;
    /// <summary>
    /// Written by ChooseBio() and read by GetOriginBonus, which formats the matching bonus text for
    /// each of the seven values.
    /// </summary>
    [HideInInspector]
    public int originNumber; //0 hp, 1 stam, 2 hit, 3 dam, 4 crit ch, 5 crit dmg, 6 tribal
    [HideInInspector]
    public bool isAnimal;
    [HideInInspector]
    public bool isSoldier;
    [HideInInspector]
    public bool isSoldierLeader;
    [HideInInspector]
    public bool isMounted;
    [HideInInspector]
    public bool isInParty;
    [HideInInspector]
    public bool isInGarrison;
    [HideInInspector]
    public bool isPlayerLeader;
    /// <summary>
    /// Set together with isPlayerLeader in PromoteRaiderLeader; nothing in this class clears it.
    /// </summary>
    [HideInInspector]
    public bool wasPlayerLeader; //to display portrait in morgue
    /// <summary>
    /// Gates law, banner, journal and morale effects throughout the class. RollRunAway, UnitRelease
    /// and UnitButcher set it to true before calling RemoveAllEquipment, because that method
    /// returns at once for units that are not player owned.
    /// </summary>
    [HideInInspector]
    public bool isPlayerOwned;
    /// <summary>
    /// Mirrors the equipped weapon: AddWeapon copies the weapon's isRanged and isTwoHanded, and
    /// RemoveWeapon resets both to false. BlockRoll and PopulateActions read this flag rather than
    /// the weapon itself.
    /// </summary>
    [HideInInspector]
    public bool isRanged;
    [HideInInspector]
    public bool isSniper;
    [HideInInspector]
    public bool isTwoHanded;
    [HideInInspector]
    public bool isAssignedToCombat;
    [HideInInspector]
    public bool isRunningAway;
    [HideInInspector]
    public bool wasKickedOut;
    [HideInInspector]
    public bool wasEaten;
    [HideInInspector]
    public bool isPrisoner;
    [HideInInspector]
    public bool wasDefeated;
    [HideInInspector]
    public bool hasRetreated;
    [HideInInspector]
    public bool wasKilled;
    [HideInInspector]
    public bool wasInjuredByFortification;
    [HideInInspector]
    public bool wasInjuredByWMD;
    [HideInInspector]
    public bool isHumanShield;
    [HideInInspector]
    public bool isIrregular;
    [HideInInspector]
    public bool isTribal;
    [HideInInspector]
    public bool isVillager;

    //LEVELING
    [HideInInspector]
    public int level;
    /// <summary>
    /// Running total of experience that AdjustLevel compares with experiencePointsRequired. It is
    /// not reset on level-up; the requirement grows instead.
    /// </summary>
    [HideInInspector]
    public int experiencePoints;
    [HideInInspector]
    public int experiencePointsStored;
    /// <summary>
    /// Progress past the last threshold. AdjustLevel sets it to the total minus the requirement
    /// that was just met, and gains add to it directly in between.
    /// </summary>
    [HideInInspector]
    public int experiencePointsLevelBar;
    /// <summary>
    /// Starts at GameData.startingExperienceRequired and grows by that same amount with each level.
    /// With a starting value S, the thresholds on the running total are S, 2S, 3S and so on.
    /// </summary>
    [HideInInspector]
    public int experiencePointsRequired = GameData.startingExperienceRequired;
    /// <summary>
    /// Each level adds five points. AddToStat spends them at the per-stat GameData costs without
    /// checking the balance.
    /// </summary>
    [HideInInspector]
    public int skillPoints;
    /// <summary>
    /// Each level adds two points. AutoLevelPerks loops while this is non-zero and uses a try
    /// counter as its other exit.
    /// </summary>
    [HideInInspector]
    public int perkPointsAvailable;
    [HideInInspector]
    public int perkPointsSpent;
    /// <summary>
    /// Set together with newLevelLoot by AdjustLevel; nothing in this class clears either flag.
    /// </summary>
    [HideInInspector]
    public bool newLevel;
    [HideInInspector]
    public bool newLevelLoot;
    /// <summary>
    /// When true, AdjustLevel spends new skill and perk points automatically even for a player
    /// unit. Units that are not player owned are auto-levelled whatever this holds.
    /// </summary>
    [HideInInspector]
    public bool autoLevel;
    [HideInInspector]
    public string background;

    //COMBAT
    [HideInInspector]
    public int fights;
    [HideInInspector]
    public int kills;
    [HideInInspector]
    public int matchDefeats;
    /// <summary>
    /// Base stats from here on are changed only by GenerateStats, MatchStats, AddToStat, promotion
    /// and ChooseBio. The Get methods add gear, perks, laws and penalties on top without writing
    /// back to these fields.
    /// </summary>
    [HideInInspector]
    public int hitPoints;
    [HideInInspector]
    public int initiative;
    [HideInInspector]
    public int stamina;
    [HideInInspector]
    public int hitChance;
    [HideInInspector]
    public int hitDamage;
    [HideInInspector]
    public int criticalChance;
    [HideInInspector]
    public int criticalDamage;
    [HideInInspector]
    public int blockChance;
    [HideInInspector]
    public int bravery;
    /// <summary>
    /// Base armor. It is raised through AddToStat index 2 or copied by MatchStats, and
    /// GetArmorPoints adds gear to it and clamps the total to 0..40.
    /// </summary>
    [HideInInspector]
    public int armorPoints;
    [HideInInspector]
    public int daysAsLeader = 1;
    [HideInInspector]
    public int storedHitPoints;
    [HideInInspector]
    public int storedStamina;
    /// <summary>
    /// GenerateStats adds each rolled stat to this field with +=, so calling GenerateStats twice on
    /// one unit counts both rolls. AssignUpfrontCost prices the unit at five times this value.
    /// </summary>
    [HideInInspector]
    public int overallPower;
    /// <summary>
    /// Kept in 0..1000 by AdjustMorale. GetMoraleLabel and GetMoraleInitiativePenalty read it in
    /// bands of 100.
    /// </summary>
    [HideInInspector]
    public int morale; //threshold 0
    /// <summary>
    /// Written as a side effect of GetMoraleLabel. AdjustMorale calls that method after every
    /// change, so the value follows morale from then on.
    /// </summary>
    [HideInInspector]
    public int moraleType; //0 unhappy, 1 neutral, 2 happy
    [HideInInspector]
    public int dailyEarnings;
    [HideInInspector]
    public int dailyMoraleGainFromEarnings;
    [HideInInspector]
    public int upfrontCost;
    /// <summary>
    /// AdjustChips keeps this in 0..10,000,000. TakeUnitChips hands the amount to the organization
    /// on the death types that call it.
    /// </summary>
    [HideInInspector]
    public int chips;
    [HideInInspector]
    public bool beenPaid;
    [HideInInspector]
    public bool isHungry;
    [HideInInspector]
    public bool isThirsty;
    [HideInInspector]
    public bool isDrunk;
    [HideInInspector]
    public bool isSick; 
    [HideInInspector]
    public bool isInjured;
    [HideInInspector]
    public bool partyOne;

    /// <summary>
    /// Each ailment has a number list and an object list. The penalty methods read DiseaseNumbers
    /// and PermanentInjuryNumbers but the object lists for sickness and injury, so the Apply
    /// methods add to both lists to keep them in step.
    /// </summary>
    [HideInInspector]
    public List<int> DiseaseNumbers = new List<int>();
    [HideInInspector]
    public List<Disease> DiseaseList = new List<Disease>();
    [HideInInspector]
    public List<int> InjuryNumbers = new List<int>();
    [HideInInspector]
    public List<Injury> InjuryList = new List<Injury>();
    [HideInInspector]
    public List<int> PermanentInjuryNumbers = new List<int>();
    [HideInInspector]
    public List<PermanentInjury> PermanentInjuryList = new List<PermanentInjury>();
    [HideInInspector]
    public List<int> SicknessNumbers = new List<int>();
    [HideInInspector]
    public List<Sickness> SicknessList = new List<Sickness>();

    //INVENTORY
    [HideInInspector]
    public List<Weapon> WeaponEquipped = new List<Weapon>();
    /// <summary>
    /// Each equipment slot is a list of which only index 0 is read. The Add methods clear a slot
    /// before adding, so through them each slot holds one item; an empty list means an empty slot,
    /// and readers check Count before indexing.
    /// </summary>
    [HideInInspector]
    public List<Armor> ArmorEquipped = new List<Armor>();
    [HideInInspector]
    public List<Helmet> HelmetEquipped = new List<Helmet>();
    [HideInInspector]
    public List<Shield> ShieldEquipped = new List<Shield>();
    /// <summary>
    /// This attribute binds to the next declaration, AccessoryEquipped, even though the ACTIONS
    /// heading comment sits in between.
    /// </summary>
    [HideInInspector]

    //ACTIONS
    public List<Accessory> AccessoryEquipped = new List<Accessory>();
    /// <summary>
    /// Rebuilt from scratch by PopulateActions on every gear change. AttackActionsAvailable and
    /// RegularActionsAvailable are filled in the same pass with subsets of the same Action objects.
    /// </summary>
    [HideInInspector]
    public List<Action> ActionsAvailable = new List<Action>();
    /// <summary>
    /// PopulateActions sorts this list and appends it to ActionsAvailable, but never clears it.
    /// </summary>
    [HideInInspector]
    public List<Action> PerksActionsAvailable = new List<Action>();
    [HideInInspector]
    public List<Action> RegularActionsAvailable = new List<Action>();
    [HideInInspector]
    public List<Action> AttackActionsAvailable = new List<Action>();
    /// <summary>
    /// Set by AddAccessoryBonus; it stays 100 when the accessory matches no icon case, and
    /// CheckIfWearableAccessory accepts exactly the accessories that get another number.
    /// </summary>
    [HideInInspector]
    public int wearableAccessoryIconNumber;

    //COMBAT ROW
    [HideInInspector]
    public bool assignedToCombatRow;

    //PERKS
    [HideInInspector]
    public List<Perk> PerksAvailable = new List<Perk>();

    //GUARDIAN
    public int guardsUpBonus;

    //MENTOR
    public int inspirationBonus;
    /// <summary>
    /// These modifiers, like guardsUpBonus and inspirationBonus above, have no HideInInspector, so
    /// Unity shows them. In this class they are read by the Get methods; only RefreshPerkBonuses,
    /// CountdownUnitBuffs and RemoveShield write some of them.
    /// </summary>
    public int bugleBonus;

    //HOLDER
    public int inhalerBonus;

    //POUNDER
    public int heavyAttackDamageBonus;

    /// <summary>
    /// Added straight into GetHitDamage alongside heavyAttackDamageBonus.
    /// </summary>
    public int headShotDamageBonus;
    public int grandSlamDamageBonus;

    //GUNNER
    public int cleavelandBonus;
    public int heartStopperBonus;
    public int seeYouInHellBonus;

    //ALCOHOLIC
    public int holdMyBeerBonus;

    //BRICK WALL
    public int strenghtInNumbersBonus;

    //SHIELD VET
    public int howsTheBreathBonus;

    //GUARD UP PENALTIES
    public int bangCockPenalty;
    /// <summary>
    /// harshLanguagedPenalty lowers hit damage, and bangCockPenalty and kneeCapPenalty lower
    /// stamina, in the matching Get methods.
    /// </summary>
    public int harshLanguagedPenalty;
    public int kneeCapPenalty;

    //BATTERER
    public int heavyAttackPenalty;

    //SXYBITCH
    public int armorPiercingPenalty;
    public int throughTheSeamsPenalty;

    //ANTI KRIECH
    public int headShotPenalty;
    public int grandSlamPenalty;
    public int cleavelandPenalty;

    //STATUS
    public bool armorBypassed;
    /// <summary>
    /// RefreshPerkBonuses reads this flag to grant or drop the wild thing armor bonus.
    /// </summary>
    public bool isBleeding;
    public bool isBleedingMore;
    /// <summary>
    /// A stunned unit never blocks, and units attacking it get GameData.stunnedHitBonus in
    /// AttackRoll. CountdownUnitBuffs clears the flag when stunnedCountdown runs out.
    /// </summary>
    public bool isStunned;
    public bool isHitBonused;

    //COMBAT ACTION COUNTDOWNS
    public bool wasBangCocked;
    public bool wasHarshLanguaged;
    public bool wasKneeCapped;
    public bool wasStunned;
    public bool wasSuppressed;
    public bool wasArmorWrecked;
    public bool wasBled;

    //COMBAT BONUSES/PENALTIES
    public int shieldsUpCombatBonus;
    /// <summary>
    /// Both combat bonuses add straight into GetBlockChance. CountdownUnitBuffs zeroes each one
    /// when its countdown reaches zero, and RemoveShield also zeroes the shields-up bonus.
    /// </summary>
    public int guardedStanceCombatBonus;
    public int guardedStanceCountdown;
    public int shieldsUpCountdown;
    /// <summary>
    /// Ticked down by CountdownUnitBuffs, which clears isStunned when it reaches zero.
    /// </summary>
    public int stunnedCountdown;
    /// <summary>
    /// Subtracted from the total in GetHitChance.
    /// </summary>
    public int suppressionPenalty;
    /// <summary>
    /// Subtracted from the total in GetArmorPoints together with riskyBusinessPenalty.
    /// </summary>
    public int wreckArmorPenalty;

    //ACCESSORIES
    public bool hasMonacle;
    /// <summary>
    /// These accessory flags are set by AddAccessoryBonus and all reset together by
    /// RemoveAccessoryBonus.
    /// </summary>
    public bool hasMouthguard;
    public bool hasWeldingGoggles;
    public bool hasSockMonkey;
    public bool hasWaterPurifier;
    public bool hasCampingLantern;
    public bool hasToothbrush;

    //PERK BONUSES/PENALTIES
    public int leatherSkinBonus;
    public int idiotsBellowBonus;
    public int shieldExpertBonus;
    public int hitMeAgainBonus;
    public int wildThingBonus;
    public int headBangerBonus;
    public int colossusPerkBonus;
    public int walkingBunkerBonus;
    public int strongBackBonus;
    public int riskyBusinessBonus;
    public int diggingDeathBonus;
    public int dickheadBonus;
    public int agileMoverBonus;
    public int cantTouchThisBonus;
    public int iSpitAtTheeBonus;
    public int keenToKillBonus;
    public int bornToKillBonus;
    public int doUntoOthersBonus;
    public int gankerBonus;
    public int dogOfWarBonus;
    public int rockAndRollBonus;
    public int cornedTigerBonus;
    public int shitDisturberBonus;
    public int oldSportBonus;
    public int rollTheDiceBonus;
    public int doctorDeathBonus;
    public int noGumptionBonus;
    public int grandpaSnuffBonus;
    public int theDepartedBonus;
    public int heWasAnAssholeBonus;
    public int oppositesAttractMasochistBonus;
    public int oppositesAttractHellionBonus;
    public int idiotsBellowPenalty;
    public int strongBackPenalty;
    public int riskyBusinessPenalty;
    public int whatsWrongPenalty;

    //PERK TAKEN
    //Masochist Perks
    public bool shieldExpertPerkTaken;
    /// <summary>
    /// The PerkTaken flags gate the conditional bonuses in RefreshPerkBonuses and the pack animal
    /// rule in GetStamina. While a flag is false, the matching bonus field is left as it is.
    /// </summary>
    public bool hitMeAgainPerkTaken;
    public bool wildThingPerkTaken;
    public bool headBangerPerkTaken;
    public bool colossusPerkTaken;
    public bool shankersHoursPerkTaken;
    public bool gunningForYouPerkTaken;
    public bool packAnimalPerkTaken;
    public bool stubbornBastardPerkTaken;
    public bool tooStupidToFallPerkTaken;

    //Hellion Perks
    public bool dickheadPerkTaken;
    public bool bloodScentPerkTaken;
    public bool agileMoverPerkTaken;
    public bool iSpitAtTheePerkTaken;
    public bool masterShredderPerkTaken;
    public bool wallBangerPerkTaken;
    public bool bornToKillPerkTaken;
    public bool doUntoOthersPerkTaken;
    public bool gankerPerkTaken;

    //Brutician
    public bool rockAndRollPerkTaken;
    public bool cornedTigerPerkTaken;
    public bool whatsWrongPerkTaken;
    public bool noGumptionPerkTaken;
    public bool shitDisturberPerkTaken;
    public bool oldSportPerkTaken;
    public bool doctorDeathPerkTaken;
    public bool grandpaSnuffPerkTaken;
    public bool theDepartedPerkTaken;
    public bool heWasAnAssholePerkTaken;
    public bool oppositesAttractMasochistPerkTaken;
    public bool oppositesAttractHellionPerkTaken;

    /// <summary>
    /// Unity's integer Random.Range excludes its upper bound, so ages run from 18 to 39.
    /// </summary>
    public void AssignAge()
    {
        age = Random.Range(18,40);
    }

    /// <summary>
    /// Draws 0, 1 or 2 and makes only 0 female, so about one unit in three is female.
    /// </summary>
    public void AssignSex()
    {
        if (Random.Range(0,3) == 0)
        {
            isMale = false;
        }

        else
        {
            isMale = true;
        }
    }

    /// <summary>
    /// Overload for when the sex is already decided; it skips the random draw.
    /// </summary>
    public void AssignSex(bool _input)
    {
        isMale = _input;
    }

    /// <summary>
    /// Later checks overwrite earlier ones: a tribal unit gets a tribal name, and a soldier name
    /// beats both. isMale, isTribal and isSoldier must therefore be set before this call.
    /// </summary>
    public void AssignName()
    {
        if (isMale)
        {
            unitName = NameGenerator.MaleNames();
        }

        else
        {
            unitName = NameGenerator.FemaleNames();
        }

        if (isTribal)
        {
            unitName = NameGenerator.TribalNamesOther();
        }

        if (isSoldier)
        {
            unitName = NameGenerator.SoldierNames();
        }
    }

    /// <summary>
    /// Soldiers draw portraits 0 to 3 whatever their sex. Other units index into GameSprites' male
    /// or female arrays, so isMale must be set first and the chosen array must be non-empty.
    /// </summary>
    public void AssignHead()
    {
        if (isSoldier)
        {
            if (isMale)
            {
                portraitNumber = Random.Range(0,4);
            }

            else
            {
                portraitNumber = Random.Range(0,4);
            }
        }

        else
        {
            if (isMale)
            {
                portraitNumber = Random.Range(0, GameSprites.instance.MalePortraits.Length);
            }

            else
            {
                portraitNumber = Random.Range(0, GameSprites.instance.FemalePortraits.Length);
            }
        }
    }

    /// <summary>
    /// Increments the shared counter before reading it, so each call returns a number one higher
    /// than the last number handed out by any unit.
    /// </summary>
    public void AssignUnitNumber()
    {
        Raiders.MiscGameData.unitNumberCounter += 1;
        unitNumber = Raiders.MiscGameData.unitNumberCounter;
    }

    /// <summary>
    /// Maps morale in 100-point bands to ten labels. Bands one to four count as unhappy (type 0),
    /// five and six as neutral (1), and seven to ten as happy (2). For example, morale 450 falls in
    /// the band above 400, giving morale5 and moraleType 1; morale 0 gives morale1.
    /// </summary>
    public string GetMoraleLabel()
    {
        string _moraleLabel = "";

        if (morale <= 100)
        {
            _moraleLabel = GameText.morale1;
            moraleType = 0;
        }

        if (morale > 100 && morale <= 200)
        {
            _moraleLabel = GameText.morale2;
            moraleType = 0;
        }

        if (morale > 200 && morale <= 300)
        {
            _moraleLabel = GameText.morale3;
            moraleType = 0;
        }

        if (morale > 300 && morale <= 400)
        {
            _moraleLabel = GameText.morale4;
            moraleType = 0;
        }

        if (morale > 400 && morale <= 500)
        {
            _moraleLabel = GameText.morale5;
            moraleType = 1;
        }

        if (morale > 500 && morale <= 600)
        {
            _moraleLabel = GameText.morale6;
            moraleType = 1;
        }

        if (morale > 600 && morale <= 700)
        {
            _moraleLabel = GameText.morale7;
            moraleType = 2;
        }

        if (morale > 700 && morale <= 800)
        {
            _moraleLabel = GameText.morale8;
            moraleType = 2;
        }

        if (morale > 800 && morale <= 900)
        {
            _moraleLabel = GameText.morale9;
            moraleType = 2;
        }

        if (morale > 900)
        {
            _moraleLabel = GameText.morale10;
            moraleType = 2;
        }

        // An unhappy result raises the shared raiderLowMorale flag; this method only sets that
        // flag and never clears it.
        if(moraleType == 0)
        {
            Raiders.MiscGameData.raiderLowMorale = true;
        }

        return _moraleLabel;
    }

    /// <summary>
    /// The penalty falls by 5 per band: 25 at 100 or below, 20 up to 200, 15 up to 300, 10 up to
    /// 400, 5 up to 500, and 0 above 500. Morale 250 therefore costs 15 initiative.
    /// </summary>
    public int GetMoraleInitiativePenalty()
    {
        int _moraleInitiativePenalty = 0;

        if (morale <= 100)
        {
            _moraleInitiativePenalty = 25;
        }

        if (morale > 100 && morale <= 200)
        {
            _moraleInitiativePenalty = 20;
        }

        if (morale > 200 && morale <= 300)
        {
            _moraleInitiativePenalty = 15;
        }

        if (morale > 300 && morale <= 400)
        {
            _moraleInitiativePenalty = 10;
        }

        if (morale > 400 && morale <= 500)
        {
            _moraleInitiativePenalty = 5;
        }

        if (morale > 500 && morale <= 600)
        {
            _moraleInitiativePenalty = 0;
        }

        if (morale > 600 && morale <= 700)
        {
            _moraleInitiativePenalty = 0;
        }

        if (morale > 700 && morale <= 800)
        {
            _moraleInitiativePenalty = 0;
        }

        if (morale > 800 && morale <= 900)
        {
            _moraleInitiativePenalty = 0;
        }

        if (morale > 900)
        {
            _moraleInitiativePenalty = 0;
        }

        return _moraleInitiativePenalty;
    }

    /// <summary>
    /// Returns the same fixed text for every unit; originNumber is not consulted.
    /// </summary>
    public string GetOriginLabel()
    {
        string _originLabel = "Fishmonger";

        return _originLabel;
    }

    /// <summary>
    /// Rank values outside 0 to 3 match no case and return an empty string.
    /// </summary>
    public string GetRank()
    {
        string _rank = "";
        switch (unitRank)
        {
            case 0:
                _rank = GameText.rank0;
                break;
            case 1:
                _rank = GameText.rank1;
                break;
            case 2:
                _rank = GameText.rank2;
                break;
            case 3:
                _rank = GameText.rank3;
                break;
        }
        return _rank;
    }

    //******************** STATS *********************
    /// <summary>
    /// Stat bonuses differ depending on how the unit was recruited.
    /// </summary>
    public void GenerateStats(int _type)
    {
        // Only the listed recruitment types set the two bonus caps. Any other _type, such as 7,
        // leaves both at 0 and rolls plain base stats.
        int _smallBonus = 0;
        int _largeBonus = 0;
        // Resets level to 1 but leaves experience, skill points and overallPower as they were.
        level = 1; //starting level

        switch (_type) {
            //Militia
            case 3:
                _smallBonus = GameData.statBonusSmall;
                _largeBonus = GameData.statBonusLarge;
                break;
            //Merceanry
            case 4:
                _smallBonus = GameData.statBonusSmall + 10;
                _largeBonus = GameData.statBonusLarge + 10;
                break;
            //Slavers
            case 5:
                _smallBonus = GameData.statBonusSmall;
                _largeBonus = GameData.statBonusLarge;
                break;
            //Villager
            case 6:
                _smallBonus = 0;
                _largeBonus = 0;
                break;
            //Renegade
            case 8:
                _smallBonus = GameData.statBonusSmall + 5;
                _largeBonus = GameData.statBonusLarge + 10;
                break;
            //Player Raiders
            case 10:
                // Type 10 gives the improved caps to player owned units, or to the player leader
                // when improvedRaiders is on; any other unit of this type rolls without bonus.
                if(isPlayerOwned || (isPlayerLeader && Raiders.MiscGameData.improvedRaiders))
                {
                    _smallBonus = GameData.statBonusSmall + 10;
                    _largeBonus = GameData.statBonusLarge + 10;
                }
                else
                {
                    _smallBonus = 0;
                    _largeBonus = 0;
                }
                break;
            //Animal
            case 20:
                _smallBonus = GameData.animalStatBonusSmall;
                _largeBonus = GameData.animalStatBonusLarge;
                break;
        }

        //INITIATIVE
        int _baseInitiative = Random.Range(70, 121);
        // Random.Range(0, cap) adds 0 to cap-1, so a cap of 20 adds 0 to 19. With a cap of 0,
        // Unity returns 0 and only the base roll counts. Base initiative runs from 70 to 120.
        initiative = _baseInitiative + Random.Range(0, _largeBonus);
        overallPower += initiative;

        //HIT POINTS
        int _baseValue = Random.Range(20, 81);
        // Base hit points run from 20 to 80 before the large bonus.
        hitPoints = _baseValue + Random.Range(0, _largeBonus);
        overallPower += hitPoints;

        //STAMINA
        _baseValue = Random.Range(4, 8);
        // Stamina runs from 4 to 7 and is the only rolled stat with no bonus term.
        stamina = _baseValue;
        overallPower += stamina;

        //HIT CHANCE
        _baseValue = Random.Range(35, 61);
        // Hit chance and both critical stats take the small cap, while initiative, hit points and
        // damage take the large one.
        hitChance = _baseValue + Random.Range(0, _smallBonus);
        overallPower += hitChance;

        //HIT DAMAGE
        _baseValue = Random.Range(10, 21);
        hitDamage = _baseValue + Random.Range(0, _largeBonus);
        overallPower += hitDamage;

        //CRITICAL CHANCE
        _baseValue = Random.Range(10, 31);
        criticalChance = _baseValue + Random.Range(0, _smallBonus);
        overallPower += criticalChance;

        //CRITICAL DAMAGE
        _baseValue = Random.Range(5, 11);
        criticalDamage = _baseValue + Random.Range(0, _smallBonus);
        overallPower += criticalDamage;

        //HIT CHANCE BONUS POST ADDITION
        if (isPlayerOwned && Raiders.MiscGameData.improvedRaiders)
        {
            // This +10 is applied after the overallPower sums, so it does not raise the upfront
            // cost.
            hitChance += 10;
        }
    }

    /// <summary>
    /// Overwrites base stats with the organization player character's values. Most stats get its
    /// bonuses added, but initiative and armor are copied without bonus. overallPower, blockChance
    /// and level are not touched.
    /// </summary>
    public void MatchStats()
    {
        // Copies the current values once; later changes to the player character do not follow
        // unless this is called again.
        initiative = Raiders.PlayerOperation.OrganizationPlayerCharacter.initiative;
        hitPoints = Raiders.PlayerOperation.OrganizationPlayerCharacter.hitPoints + Raiders.PlayerOperation.OrganizationPlayerCharacter.hitPointsBonus;
        armorPoints = Raiders.PlayerOperation.OrganizationPlayerCharacter.armorPoints;
        stamina = Raiders.PlayerOperation.OrganizationPlayerCharacter.stamina + Raiders.PlayerOperation.OrganizationPlayerCharacter.staminaBonus;
        hitChance = Raiders.PlayerOperation.OrganizationPlayerCharacter.hitChance + Raiders.PlayerOperation.OrganizationPlayerCharacter.hitChanceBonus;
        hitDamage = Raiders.PlayerOperation.OrganizationPlayerCharacter.hitDamage + Raiders.PlayerOperation.OrganizationPlayerCharacter.hitDamageBonus;
        criticalChance = Raiders.PlayerOperation.OrganizationPlayerCharacter.criticalChance + Raiders.PlayerOperation.OrganizationPlayerCharacter.criticalChanceBonus;
        criticalDamage = Raiders.PlayerOperation.OrganizationPlayerCharacter.criticalDamage + Raiders.PlayerOperation.OrganizationPlayerCharacter.criticalDamageBonus;
    }

    /// <summary>
    /// Adds drink, accessory, keen to kill, law, treasure, helmet, armor and animal terms to base
    /// initiative and subtracts morale, ailment and location-law penalties. The result is clamped
    /// to 0..1000. For example, base 100 with morale 150 (penalty 20) and nothing else gives 80.
    /// </summary>
    public int GetInitiative()
    {
        int _loadoutInitiative = 0;
        int _alcohol = 0, _accessoryInitiativeBonus = 0, _leaderModifier = 0, _moraleInitiativePenalty = 0, _injuryDiseasePenaltyTotal = 0, _locationModifier = 0, _locationInitiativeDifference = 0;
        int _helmetBonus = 0, _armorBonus = 0;

        if (isDrunk)
        {
            _alcohol = GameData.drunkBonus;
        }

        // Only the first accessory slot counts; an empty slot adds nothing.
        if (AccessoryEquipped.Count != 0)
        {
            _accessoryInitiativeBonus = AccessoryEquipped[0].initiativeBonus;
        }

        // keenToKillBonus is the only perk term in initiative.
        _leaderModifier = keenToKillBonus;

        /*ROYAL MARSHAL*/
        int _lawModifier = 0;
        // Law modifiers apply only to player owned units; other units ignore the player's laws.
        if (isPlayerOwned)
        {
            _lawModifier = Raiders.PlayerOperation.law1Bonus + Raiders.PlayerOperation.law22Bonus;
        }

        if (isPlayerOwned)
        {
            _locationModifier = Raiders.PlayerOperation.law8Penalty + Raiders.PlayerOperation.law19Penalty + Raiders.PlayerOperation.law23Penalty;
        }

        /*MORALE*/
        _moraleInitiativePenalty = GetMoraleInitiativePenalty();

        /*INJURY/DISEASE*/
        _injuryDiseasePenaltyTotal = DeductSickPenalty(0) + DeductInjuryPenalty(0) + DeductDiseasePenalty(0) + DeductPermanentInjuryPenalty(0);

        // Treasure 0 in the treasure room boosts only the player leader, not the rest of the
        // roster.
        int _treasure0 = 0;
        if (isPlayerLeader)
        {
            if (Lists.TreasureRoom.Any(Treasure => Treasure.treasureNumber == 0))
            {
                _treasure0 = GameData.treasure0;
            }
        }

        //HELMET BONUS
        int _helmetInitiativeBonus = 0;
        if (HelmetEquipped.Count != 0)
        {
            _helmetInitiativeBonus = _helmetInitiativeBonus + HelmetEquipped[0].initiativeBonus;
        }

        //ARMOR BONUS
        int _armorInitiativeBonus = 0;
        if (ArmorEquipped.Count != 0)
        {
            _armorInitiativeBonus = _armorInitiativeBonus + ArmorEquipped[0].initiativeBonus;
        }

        int _animal = 0;

        // Animals get a flat +400 before the clamp.
        if (isAnimal)
        {
            _animal = 400;
        }

        // The clamp keeps the result in 0..1000, even when the penalties exceed the base.
        _loadoutInitiative = Mathf.Clamp(initiative + _alcohol + _accessoryInitiativeBonus + _leaderModifier + _lawModifier + _treasure0 + _animal + _helmetInitiativeBonus + _armorInitiativeBonus - _moraleInitiativePenalty - _injuryDiseasePenaltyTotal - _locationInitiativeDifference - _locationModifier, 0, 1000);

        return _loadoutInitiative;
    }

    /// <summary>
    /// Adds gear hit points, perk bonuses, the player leader's treasure 11, the high camp output,
    /// the armor law and the animal bonus, then subtracts ailment and law penalties. The result is
    /// clamped to 0..3000.
    /// </summary>
    public int GetHitPoints()
    {
        int _loadoutHitPoints = 0;
        int _armorHitPointsBonus = 0, _helmetHitPointsBonus = 0, _shieldHitPointsBonus = 0;
        int _headbangerBonus = 0;
        int _accessoryHitPointsBonus = 0;
        int _strongBackBonus = 0;
        int _injuryDiseasePenaltyTotal = 0;

        if (HelmetEquipped.Count != 0)
        {
            _helmetHitPointsBonus = _helmetHitPointsBonus + HelmetEquipped[0].GetHitPoints();
        }

        if (ArmorEquipped.Count != 0)
        {
            _armorHitPointsBonus = _armorHitPointsBonus + ArmorEquipped[0].GetHitPoints();
        }

        if (ShieldEquipped.Count != 0)
        {
            _shieldHitPointsBonus = _shieldHitPointsBonus + ShieldEquipped[0].GetHitPoints();
        }

        if (AccessoryEquipped.Count != 0)
        {
            _accessoryHitPointsBonus = AccessoryEquipped[0].GetHitPoints();
        }

        int _perkBonuses = 0;
        _perkBonuses = leatherSkinBonus + shieldExpertBonus + strongBackBonus + idiotsBellowBonus + oppositesAttractMasochistBonus + colossusPerkBonus + headBangerBonus + rockAndRollBonus + cornedTigerBonus;

        int _locationModifier = 0;

        int _treasure11 = 0;
        if (isPlayerLeader)
        {
            if (Lists.TreasureRoom.Any(Treasure => Treasure.treasureNumber == 11))
            {
                _treasure11 = GameData.treasure11;
            }
        }

        int _highCamp = 0;
        // Takes the output of the first building of type 23 at the player's first base. This runs
        // for every unit whatever its owner, so PlayerBaseList must hold at least one base
        // whenever hit points are read.
        foreach (Building Building in Lists.PlayerBaseList[0].BuildingsConstructed)
        {
            if (Building.buildingType == 23)
            {
                _highCamp = Building.buildingOutput;
                break;
            }
        }

        int _law3Bonus = 0;
        // law3Bonus applies only to player units that wear armor.
        if (isPlayerOwned)
        {
            if (ArmorEquipped.Count != 0)
            {
                _law3Bonus = _law3Bonus + Raiders.PlayerOperation.law3Bonus;
            }
        }

        int _law20 = 0;
        if (isPlayerOwned)
        {
            _law20 = Raiders.PlayerOperation.law20Penalty + Raiders.PlayerOperation.law22Penalty;
        }

        int _animal = 0;

        // Animals get a flat +1000 hit points.
        if (isAnimal)
        {
            _animal = 1000;
        }

        /*INJURY/DISEASE*/
        _injuryDiseasePenaltyTotal = DeductSickPenalty(1) + DeductInjuryPenalty(1) + DeductDiseasePenalty(1) + DeductPermanentInjuryPenalty(1);

        // Ailment and law penalties are subtracted before clamping, so a heavily injured unit
        // reads 0 rather than a negative value.
        _loadoutHitPoints = Mathf.Clamp(hitPoints + _helmetHitPointsBonus + _armorHitPointsBonus + _perkBonuses + _accessoryHitPointsBonus + _shieldHitPointsBonus + _law3Bonus + _treasure11 + _highCamp + _animal - _injuryDiseasePenaltyTotal - _locationModifier - _headbangerBonus - _law20, 0, 3000);
        return _loadoutHitPoints;
    }

    /// <summary>
    /// Starts from base stamina, subtracts each worn item's staminaPenalty and the bang cock and
    /// knee cap penalties, and adds inspiration, inhaler, dog of war, hows the breath, accessory
    /// and the leader's treasure 1. The result is clamped to 0..100; no ailment penalty applies to
    /// stamina.
    /// </summary>
    public int GetStamina()
    {
        int _loadoutStamina = 0;
        int _armorStaminaPenalty = 0, _helmetStaminaPenalty = 0, _shieldStaminaPenalty = 0, _commanderStamina = 0;
        int _stamBonus = 0;
        int _stamPenalty = 0;
        int _howsTheBreathBonus = 0;
        int _accessoryStaminaBonus = 0;

        if (HelmetEquipped.Count != 0)
        {
            _helmetStaminaPenalty = _helmetStaminaPenalty + HelmetEquipped[0].staminaPenalty;
        }

        if (ArmorEquipped.Count != 0)
        {
            _armorStaminaPenalty = _armorStaminaPenalty + ArmorEquipped[0].staminaPenalty;
        }

        if (ShieldEquipped.Count != 0)
        {
            _shieldStaminaPenalty = _shieldStaminaPenalty + ShieldEquipped[0].staminaPenalty;
        }

        // Pack animal cancels all three equipment penalties at once, after they were read.
        if (packAnimalPerkTaken)
        {
            _armorStaminaPenalty = 0;
            _helmetStaminaPenalty = 0;
            _shieldStaminaPenalty = 0;
        }

        // dogOfWarBonus is folded into the hows-the-breath local before the final sum.
        _stamBonus = inspirationBonus + inhalerBonus;
        _stamPenalty = bangCockPenalty + kneeCapPenalty;
        _howsTheBreathBonus = dogOfWarBonus + howsTheBreathBonus;

        if (AccessoryEquipped.Count != 0)
        {
            _accessoryStaminaBonus = AccessoryEquipped[0].staminaBonus;
        }

        int _treasure1 = 0;
        if (isPlayerLeader)
        {
            if (Lists.TreasureRoom.Any(Treasure => Treasure.treasureNumber == 1))
            {
                _treasure1 = GameData.treasure1;
            }
        }

        _loadoutStamina = Mathf.Clamp(stamina + _stamBonus - _armorStaminaPenalty - _helmetStaminaPenalty - _shieldStaminaPenalty - _stamPenalty + _accessoryStaminaBonus + _howsTheBreathBonus + _treasure1, 0, 100);
        return _loadoutStamina;
    }

    /// <summary>
    /// Adds weapon, accessory, perk, leader and banner bonuses to base hit chance, then subtracts
    /// ailments, each worn item's GetHitCritPenalty, attack perk penalties, idiot's bellow and
    /// suppression, clamped to 0..100. For example, base 50 with weapon +10, helmet penalty 5 and
    /// suppression 10 gives 45.
    /// </summary>
    public int GetHitChance()
    {
        int _loadoutHitChance = 0;
        int _armorHitChancePenalty = 0, _helmetHitChancePenalty = 0, _shieldHitChancePenalty = 0, _hitMod = 0, _leaderBonus = 0, _weaponHitChanceBonus = 0;
        int _accessoryHitChanceBonus = 0;
        int _hitChanceBonusTotal = 0;
        int _penaltyAttacksTotal = 0;
        int _perkBonuses = 0;
        int _perkPenalties = 0;
        int _suppressionBonus = 0;

        //HELMET
        if (HelmetEquipped.Count != 0)
        {
            _helmetHitChancePenalty = _helmetHitChancePenalty + HelmetEquipped[0].GetHitCritPenalty();
        }

        //ARMOR
        if (ArmorEquipped.Count != 0)
        {
            _armorHitChancePenalty = _armorHitChancePenalty + ArmorEquipped[0].GetHitCritPenalty();
        }

        //SHIELD
        if (ShieldEquipped.Count != 0)
        {
            _shieldHitChancePenalty = _shieldHitChancePenalty + ShieldEquipped[0].GetHitCritPenalty();
        }

        // Held in _suppressionBonus but subtracted in the final sum.
        _suppressionBonus = suppressionPenalty;

        /*COMBAT BONUSES*/
        _leaderBonus = strenghtInNumbersBonus + bugleBonus;

        if (WeaponEquipped.Count != 0)
        {
            _weaponHitChanceBonus = _weaponHitChanceBonus + WeaponEquipped[0].hitChanceBonus;
        }

        if (AccessoryEquipped.Count != 0)
        {
            _accessoryHitChanceBonus = AccessoryEquipped[0].hitChanceBonus;
        }

        int _bannerChance = 0;
        // Banner 2 raises hit chance only for player units.
        if (isPlayerOwned)
        {
            if (Raiders.PlayerOperation.bannerNumber == 2)
            {
                _bannerChance = GameData.bannerHitChance;
            }
        }

        /*PERK BONUSES*/
        _perkBonuses = iSpitAtTheeBonus + doUntoOthersBonus + grandpaSnuffBonus + heWasAnAssholeBonus + oppositesAttractHellionBonus;

        /*PERK PENALTIES*/
        _perkPenalties = heavyAttackPenalty + armorPiercingPenalty + headShotPenalty + cleavelandPenalty + throughTheSeamsPenalty + grandSlamPenalty;

        // idiotsBellowPenalty is subtracted in the final sum, separately from the attack perk
        // penalties.
        _penaltyAttacksTotal = idiotsBellowPenalty;

        /*INJURY/DISEASE*/
        int _injuryDiseasePenaltyTotal = DeductSickPenalty(3) + DeductInjuryPenalty(3) + DeductDiseasePenalty(3) + DeductPermanentInjuryPenalty(3);

        // Clamped to 0..100 here; AttackRoll may add a stun bonus and clamps again.
        _loadoutHitChance = Mathf.Clamp(hitChance + _weaponHitChanceBonus + _accessoryHitChanceBonus + _perkBonuses + _leaderBonus + _bannerChance - _injuryDiseasePenaltyTotal - _armorHitChancePenalty - _helmetHitChancePenalty - _shieldHitChancePenalty - _perkPenalties - _penaltyAttacksTotal - _suppressionBonus, 0, 100);

        return _loadoutHitChance;
    }

    /// <summary>
    /// Adds weapon damage, attack and leader perk bonuses, accessory, laws, the player leader's
    /// treasure 4 and an animal +100 to base hit damage. It then subtracts ailments, harsh
    /// language, whats wrong and the ranged law penalty, clamped to 0..10000.
    /// </summary>
    public int GetHitDamage()
    {
        int _loadoutHitDamage = 0;
        int _weaponHitDamageBonus = 0;
        int _perkBonuses = 0;
        int _accessoryBonus = 0;
        int _penaltyAttacksTotal = 0;
        int _leaderBonuses = 0;

        if (WeaponEquipped.Count != 0)
        {
            _weaponHitDamageBonus = WeaponEquipped[0].GetWeaponDamage();
        }

        _perkBonuses = heavyAttackDamageBonus + headShotDamageBonus + grandSlamDamageBonus;

        if (AccessoryEquipped.Count != 0)
        {
            _accessoryBonus = AccessoryEquipped[0].hitDamageBonus;
        }

        _penaltyAttacksTotal = harshLanguagedPenalty;

        _leaderBonuses = diggingDeathBonus + bornToKillBonus + seeYouInHellBonus + holdMyBeerBonus + shitDisturberBonus + oldSportBonus + doctorDeathBonus + theDepartedBonus + noGumptionBonus;

        int _perkPenalties = 0;
        _perkPenalties = whatsWrongPenalty;

        int _lawBonus = 0;
        int _lawMod = 0;
        int _law2Penalty = 0;

        // For player units, a ranged weapon takes law2Penalty and a melee weapon gets law2Bonus.
        // Any weapon adds law11Bonus, and law20Bonus applies even when unarmed.
        if (isPlayerOwned)
        {
            if (WeaponEquipped.Count != 0)
            {
                if (WeaponEquipped[0].isRanged)
                {
                    _law2Penalty = Raiders.PlayerOperation.law2Penalty;
                }

                if (!WeaponEquipped[0].isRanged)
                {
                    _lawBonus = _lawBonus + Raiders.PlayerOperation.law2Bonus;
                }
            }

            if (WeaponEquipped.Count != 0)
            {
                _lawBonus = _lawBonus + Raiders.PlayerOperation.law11Bonus;
            }

            _lawMod = _lawMod + Raiders.PlayerOperation.law20Bonus;
        }

        int _treasure4 = 0;
        if (isPlayerLeader)
        {
            if (Lists.TreasureRoom.Any(Treasure => Treasure.treasureNumber == 4))
            {
                _treasure4 = GameData.treasure4;
            }
        }

        //ANIMAL BONUS
        int _animal = 0;

        // Animals get a flat +100 damage.
        if (isAnimal)
        {
            _animal = 100;
        }

        int _injuryDiseasePenaltyTotal = 0;
        /*INJURY/DISEASE*/
        _injuryDiseasePenaltyTotal = DeductSickPenalty(10) + DeductInjuryPenalty(10) + DeductDiseasePenalty(10) + DeductPermanentInjuryPenalty(10);

        // Penalties are subtracted before clamping, so the floor is 0.
        _loadoutHitDamage = Mathf.Clamp(hitDamage + _weaponHitDamageBonus + _perkBonuses + _accessoryBonus + _leaderBonuses + _lawMod + _lawBonus + _treasure4 + _animal - _injuryDiseasePenaltyTotal - _penaltyAttacksTotal - _perkPenalties - _law2Penalty, 0, 10000);
        return _loadoutHitDamage;
    }

    /// <summary>
    /// Adds weapon, leader, accessory and perk bonuses to base critical chance and subtracts
    /// ailment, gear and strong back penalties, clamped to 0..100.
    /// </summary>
    public int GetCriticalChance()
    {
        int _loadoutCriticalChance = 0;
        int _armorCriticalPenalty = 0, _helmetCriticalPenalty = 0, _shieldCriticalPenalty = 0, _weaponCriticalBonus = 0, _leaderBonus = 0;
        int _accessoryCriticalChanceBonus = 0;
        int _perkBonusesCrit = 0;
        int _perkPenaltiesCrit = 0;
        int _criticalMod = 0;
        int _criticalMod2 = 0;
        int _id = 0;

        // Each worn item's GetHitCritPenalty is subtracted here as well as in GetHitChance, so one
        // item lowers both stats.
        if (HelmetEquipped.Count != 0)
        {
            _helmetCriticalPenalty = _helmetCriticalPenalty + HelmetEquipped[0].GetHitCritPenalty();
        }

        if (ArmorEquipped.Count != 0)
        {
            _armorCriticalPenalty = _armorCriticalPenalty + ArmorEquipped[0].GetHitCritPenalty();
        }

        if (ShieldEquipped.Count != 0)
        {
            _shieldCriticalPenalty = _shieldCriticalPenalty + ShieldEquipped[0].GetHitCritPenalty();
        }

        if (WeaponEquipped.Count != 0)
        {
            _weaponCriticalBonus = _weaponCriticalBonus + WeaponEquipped[0].criticalChanceBonus;
        }

        /*COMBAT BONUSES*/
        _leaderBonus = _leaderBonus + cleavelandBonus + heartStopperBonus;

        /*ACCESSORIES*/
        if (AccessoryEquipped.Count != 0)
        {
            _accessoryCriticalChanceBonus = AccessoryEquipped[0].criticalChanceBonus;
        }

        /*PERK BONUSES*/
        _perkBonusesCrit = _perkBonusesCrit + riskyBusinessBonus + rollTheDiceBonus;

        /*PERK PENALTIES*/
        _perkPenaltiesCrit = _perkPenaltiesCrit + strongBackPenalty;

        /*INJURY/DISEASE*/
        int _injuryDiseasePenaltyTotal = DeductSickPenalty(5) + DeductInjuryPenalty(5) + DeductDiseasePenalty(5) + DeductPermanentInjuryPenalty(5);

        // Ailment penalties for index 5 come from all four ailment lists.
        _loadoutCriticalChance = Mathf.Clamp(criticalChance + _weaponCriticalBonus + _leaderBonus + _accessoryCriticalChanceBonus + _perkBonusesCrit - _injuryDiseasePenaltyTotal - _armorCriticalPenalty - _helmetCriticalPenalty - _shieldCriticalPenalty - _perkPenaltiesCrit, 0, 100);
        return _loadoutCriticalChance;
    }

    /// <summary>
    /// Adds weapon critical damage, accessory, perks, law 28 and the leader's treasure 3 to base
    /// critical damage, clamped to 0..1000.
    /// </summary>
    public int GetCriticalDamage()
    {
        int _loadoutCriticalDamage = 0;
        int _weaponCriticalDamageBonus = 0;
        int _perkBonuses = 0;
        int _perkPenalties = 0;
        int _accessoryCriticalDamageBonus = 0;
        int _leaderBonus = 0;
        int _treasure3 = 0;
        int _lawBonus = 0;

        if (WeaponEquipped.Count != 0)
        {
            _weaponCriticalDamageBonus = WeaponEquipped[0].GetWeaponCriticalDamage();
        }

        _perkBonuses = dickheadBonus + agileMoverBonus + gankerBonus;

        if (AccessoryEquipped.Count != 0)
        {
            _accessoryCriticalDamageBonus = AccessoryEquipped[0].criticalDamageBonus;
        }

        if (isPlayerOwned)
        {
            _lawBonus = Raiders.PlayerOperation.law28Bonus;
        }

        if (isPlayerLeader)
        {
            if (Lists.TreasureRoom.Any(Treasure => Treasure.treasureNumber == 3))
            {
                _treasure3 = GameData.treasure3;
            }
        }

        int _idpenalty = 0;
        int _injuryDiseasePenaltyTotal = 0;

        // Only injuries and permanent injuries reduce critical damage; sickness and disease are
        // not consulted for this stat.
        _injuryDiseasePenaltyTotal = DeductInjuryPenalty(6) + DeductPermanentInjuryPenalty(6);

        _loadoutCriticalDamage = Mathf.Clamp(criticalDamage + _weaponCriticalDamageBonus + _accessoryCriticalDamageBonus + _perkBonuses + _lawBonus + _treasure3 - _injuryDiseasePenaltyTotal - _perkPenalties + _idpenalty, 0, 1000);
        return _loadoutCriticalDamage;
    }

    /// <summary>
    /// Adds worn items' armor, guards up, the player leader's treasure 10 and perk bonuses,
    /// subtracts risky business and wreck armor, then adds base armorPoints and clamps to 0..40.
    /// For example, helmet 5 plus armor 15 plus base 2, minus wreck armor 4, gives 18.
    /// </summary>
    public int GetArmorPoints()
    {
        int _loadoutArmorPoints = 0;
        int _perkBonusesArmor = 0;
        int _perkPenaltiesArmor = 0;

        if (HelmetEquipped.Count != 0)
        {
            _loadoutArmorPoints = _loadoutArmorPoints + HelmetEquipped[0].GetArmorPoints();
        }

        if (ArmorEquipped.Count != 0)
        {
            _loadoutArmorPoints = _loadoutArmorPoints + ArmorEquipped[0].GetArmorPoints();
        }

        if (ShieldEquipped.Count != 0)
        {
            _loadoutArmorPoints = _loadoutArmorPoints + ShieldEquipped[0].GetArmorPoints();
        }

        /*COMBAT BONUSES*/
        _loadoutArmorPoints = _loadoutArmorPoints + guardsUpBonus;

        int _treasure10 = 0;
        if (isPlayerLeader)
        {
            if (Lists.TreasureRoom.Any(Treasure => Treasure.treasureNumber == 10))
            {
                // The treasure bonus goes straight into the running total rather than into the
                // _treasure10 local.
                _loadoutArmorPoints = _loadoutArmorPoints + GameData.treasure10;
            }
        }

        _perkBonusesArmor = _perkBonusesArmor + hitMeAgainBonus + wildThingBonus + walkingBunkerBonus;

        _perkPenaltiesArmor = _perkPenaltiesArmor + riskyBusinessPenalty;

        _perkPenaltiesArmor = _perkPenaltiesArmor + wreckArmorPenalty;

        // The clamp caps armor at 40 however much gear is stacked.
        _loadoutArmorPoints = Mathf.Clamp(armorPoints + _loadoutArmorPoints + _perkBonusesArmor - _perkPenaltiesArmor, 0, 40);

        return _loadoutArmorPoints;
    }

    /// <summary>
    /// Adds shield block, can't touch this, shields up and guarded stance to base block chance.
    /// Unlike the other stat getters, this total is not clamped, so BlockRoll compares the raw sum
    /// and any total of 100 or more always blocks.
    /// </summary>
    public int GetBlockChance()
    {
        int _loadoutBlockChance = 0;
        int _perkBonusesBlock = 0;

        _loadoutBlockChance = _loadoutBlockChance + blockChance;

        if (ShieldEquipped.Count != 0)
        {
            _loadoutBlockChance = _loadoutBlockChance + ShieldEquipped[0].blockBonus;
        }

        if (WeaponEquipped.Count != 0)
        {
            // Can't touch this counts only while a melee weapon is equipped; an unarmed unit gets
            // nothing from it.
            if (!WeaponEquipped[0].isRanged)
            {
                _perkBonusesBlock = _perkBonusesBlock + cantTouchThisBonus;
            }
        }

        _loadoutBlockChance = _loadoutBlockChance + _perkBonusesBlock;

        _loadoutBlockChance = _loadoutBlockChance + shieldsUpCombatBonus;

        _loadoutBlockChance = _loadoutBlockChance + guardedStanceCombatBonus;

        return _loadoutBlockChance;
    }
    //*******************END STATS ****************

    public void AddToStat(int _index)
    {
        // Index order is 0 initiative, 1 hit points, 2 armor, 3 stamina, 4 hit chance, 5 hit
        // damage, 6 critical chance, 7 critical damage and 8 block. Each call raises the stat by
        // one and deducts the GameData cost without checking the balance or any maximum, so
        // callers check both; other indexes do nothing.
        switch (_index)
        {
            case 0:
                initiative += 1;
                skillPoints = skillPoints - GameData.initiativeCost;
                break;
            case 1:
                hitPoints += 1;
                skillPoints = skillPoints - GameData.hitPointCost;
                break;
            case 2:
                armorPoints += 1;
                skillPoints = skillPoints - GameData.armorCost;
                break;
            case 3:
                stamina += 1;
                skillPoints = skillPoints - GameData.staminaCost;
                break;
            case 4:
                hitChance += 1;
                skillPoints = skillPoints - GameData.hitChanceCost;
                break;
            case 5:
                hitDamage += 1;
                skillPoints = skillPoints - GameData.hitDamageCost;
                break;
            case 6:
                criticalChance += 1;
                skillPoints = skillPoints - GameData.criticalChanceCost;
                break;
            case 7:
                criticalDamage += 1;
                skillPoints = skillPoints - GameData.criticalDamageCost;
                break;
            case 8:
                blockChance += 1;
                skillPoints = skillPoints - GameData.blockCost;
                break;
        }
    }

    /// <summary>
    /// Rolls 0 to 100 inclusive and hits when the roll is at most the hit chance. A chance of 50
    /// therefore hits on 51 of 101 outcomes, and even a chance of 0 hits on a roll of 0.
    /// </summary>
    public bool AttackRoll()
    {
        bool _valid = false;

        int _hitChance = GetHitChance();

        // Action 400 replaces the computed chance with a fixed 10 before the stun bonus is added.
        if (Combat.SelectedAction != null && Combat.SelectedAction.actionNumber == 400)
        {
            _hitChance = 10;
        }

        // The stun bonus comes after GetHitChance's own clamp, so the second clamp below keeps the
        // total at 100 or less.
        if (Combat.DefendingUnit != null)
        {
            if (Combat.DefendingUnit.isStunned)
            {
                _hitChance += GameData.stunnedHitBonus;
            }
        }

        _hitChance = Mathf.Clamp(_hitChance, 0,100);

        // Unity's integer Random.Range excludes its upper bound, so 101 gives rolls from 0 to 100.
        int _roll = Random.Range(0, 101);

        if (_roll <= _hitChance)
        {
            _valid = true;
        }

        //WAR WIZARD SKIP ATTACK ROLL
        if (Combat.SelectedAction != null && Combat.SelectedAction.actionNumber == 181)
        {
            // Action 181 always succeeds. The roll above still runs, but its result is overridden
            // and left out of the combat log.
            _valid = true;
        }

        // A log entry is written only when an action is selected, showing the clamped chance and
        // the roll.
        if (Combat.SelectedAction != null && Combat.SelectedAction.actionNumber != 181)
        {
            string _entry = unitName + ": " + _hitChance + "/" + 100 + " (" + GameText.attackRoll + ": " + _roll + ")";
            CombatUI.instance.CombatLogEntryAction(_entry);
        }

        return _valid;
    }

    /// <summary>
    /// Uses the same inclusive 0 to 100 roll against GetCriticalChance, so a chance of 0 still
    /// succeeds on a roll of 0.
    /// </summary>
    public bool CriticalRoll()
    {
        if (Random.Range(0, 101) <= GetCriticalChance())
        {
            return true;
        }

        else
        {
            return false;
        }
    }

    /// <summary>
    /// Never blocks when both sides are ranged, when an unshielded unit faces a ranged attacker, or
    /// when stunned. Otherwise it rolls 0 to 100 against the unclamped GetBlockChance.
    /// Combat.AttackingUnit is dereferenced, so it must be set before this is called.
    /// </summary>
    public bool BlockRoll()
    {
        if (isRanged && Combat.AttackingUnit.isRanged)
        {
            return false;
        }

        // A unit without a shield can still block melee attacks with its base block chance.
        if (ShieldEquipped.Count == 0)
        {
            if (Combat.AttackingUnit.isRanged)
            {
                return false;
            }
        }

        if (isStunned)
        {
            return false;
        }

        if (Random.Range(0, 101) <= GetBlockChance())
        {
            return true;
        }

        else
        {
            return false;
        }
    }

    /// <summary>
    /// The index selects a stat: 0 initiative, 1 hit points, 3 hit chance, 5 critical chance, 6
    /// critical damage and 10 hit damage, matching the callers above. Each listed injury number
    /// counts once, however many entries share it, and other indexes return 0.
    /// </summary>
    public int DeductInjuryPenalty(int _index)
    {
        int _injuryPenalty = 0;

        switch (_index)
        {
            case 0:
                // Initiative uses the b penalty values, hit damage (case 10) the c values, and the
                // other stats the plain small and large values.
                if (InjuryList.Any(p => p.injuryNumber == 5))
                {
                    _injuryPenalty = _injuryPenalty + GameData.largeInjuryPenaltyb;
                }

                if (InjuryList.Any(p => p.injuryNumber == 11))
                {
                    _injuryPenalty = _injuryPenalty + GameData.largeInjuryPenaltyb;
                }

                if (InjuryList.Any(p => p.injuryNumber == 12))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenaltyb;
                }

                if (InjuryList.Any(p => p.injuryNumber == 18))
                {
                    _injuryPenalty = _injuryPenalty + GameData.largeInjuryPenaltyb;
                }

                if (InjuryList.Any(p => p.injuryNumber == 24))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenaltyb;
                }

                break;
            case 1:
                if (InjuryList.Any(p => p.injuryNumber == 4))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 9))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 10))
                {
                    _injuryPenalty = _injuryPenalty + GameData.largeInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 16))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 21))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 22))
                {
                    _injuryPenalty = _injuryPenalty + GameData.largeInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 29))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 33))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 34))
                {
                    _injuryPenalty = _injuryPenalty + GameData.largeInjuryPenalty;
                }

                break;
            case 3:
                if (InjuryList.Any(p => p.injuryNumber == 0))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 8))
                {
                    _injuryPenalty = _injuryPenalty + GameData.largeInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 17))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 19))
                {
                    _injuryPenalty = _injuryPenalty + GameData.largeInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 26))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 32))
                {
                    _injuryPenalty = _injuryPenalty + GameData.largeInjuryPenalty;
                }

                break;
            case 5:
                if (InjuryList.Any(p => p.injuryNumber == 2))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 7))
                {
                    _injuryPenalty = _injuryPenalty + GameData.largeInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 14))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 20))
                {
                    _injuryPenalty = _injuryPenalty + GameData.largeInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 25))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 31))
                {
                    _injuryPenalty = _injuryPenalty + GameData.largeInjuryPenalty;
                }

                break;
            case 6:
                if (InjuryList.Any(p => p.injuryNumber == 1))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 13))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 23))
                {
                    _injuryPenalty = _injuryPenalty + GameData.largeInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 28))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenalty;
                }

                if (InjuryList.Any(p => p.injuryNumber == 35))
                {
                    _injuryPenalty = _injuryPenalty + GameData.largeInjuryPenalty;
                }

                break;
            case 10:
                if (InjuryList.Any(p => p.injuryNumber == 3))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenaltyc;
                }

                if (InjuryList.Any(p => p.injuryNumber == 6))
                {
                    _injuryPenalty = _injuryPenalty + GameData.largeInjuryPenaltyc;
                }

                if (InjuryList.Any(p => p.injuryNumber == 15))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenaltyc;
                }

                if (InjuryList.Any(p => p.injuryNumber == 27))
                {
                    _injuryPenalty = _injuryPenalty + GameData.smallInjuryPenaltyc;
                }

                if (InjuryList.Any(p => p.injuryNumber == 30))
                {
                    _injuryPenalty = _injuryPenalty + GameData.largeInjuryPenaltyc;
                }

                break;
        }

        return _injuryPenalty;
    }

    /// <summary>
    /// Reads PermanentInjuryNumbers rather than the object list, which is why ApplyPermanentInjury
    /// adds to both. Each stat index has its own set of permanent injury numbers, with the b value
    /// for initiative and the c value for hit damage.
    /// </summary>
    public int DeductPermanentInjuryPenalty(int _index)
    {
        int _injuryPenalty = 0;

        switch (_index)
        {
            case 0:
                if (PermanentInjuryNumbers.Contains(0))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenaltyb;
                }

                if (PermanentInjuryNumbers.Contains(12))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenaltyb;
                }

                if (PermanentInjuryNumbers.Contains(15))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenaltyb;
                }

                if (PermanentInjuryNumbers.Contains(16))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenaltyb;
                }

                if (PermanentInjuryNumbers.Contains(23))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenaltyb;
                }

                break;
            case 1:
                if (PermanentInjuryNumbers.Contains(1))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenalty;
                }

                if (PermanentInjuryNumbers.Contains(4))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenalty;
                }

                if (PermanentInjuryNumbers.Contains(7))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenalty;
                }

                if (PermanentInjuryNumbers.Contains(8))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenalty;
                }

                if (PermanentInjuryNumbers.Contains(13))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenalty;
                }

                if (PermanentInjuryNumbers.Contains(18))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenalty;
                }

                if (PermanentInjuryNumbers.Contains(20))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenalty;
                }

                if (PermanentInjuryNumbers.Contains(25))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenalty;
                }

                break;
            case 3:
                if (PermanentInjuryNumbers.Contains(5))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenalty;
                }

                if (PermanentInjuryNumbers.Contains(10))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenalty;
                }

                if (PermanentInjuryNumbers.Contains(14))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenalty;
                }

                if (PermanentInjuryNumbers.Contains(21))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenalty;
                }

                break;
            case 5:
                if (PermanentInjuryNumbers.Contains(2))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenalty;
                }

                if (PermanentInjuryNumbers.Contains(9))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenalty;
                }

                if (PermanentInjuryNumbers.Contains(19))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenalty;
                }

                if (PermanentInjuryNumbers.Contains(22))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenalty;
                }

                break;
            case 10:
                if (PermanentInjuryNumbers.Contains(3))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenaltyc;
                }

                if (PermanentInjuryNumbers.Contains(6))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenaltyc;
                }

                if (PermanentInjuryNumbers.Contains(11))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenaltyc;
                }

                if (PermanentInjuryNumbers.Contains(17))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenaltyc;
                }

                if (PermanentInjuryNumbers.Contains(24))
                {
                    _injuryPenalty = _injuryPenalty + GameData.permanentInjuryPenaltyc;
                }

                break;

            // Indexes 2 and 4 have cases but add nothing, the same as any index not listed.
            case 2:
                break;
            case 4:
                break;
        }

        return _injuryPenalty;
    }

    /// <summary>
    /// Reads SicknessList, so a sickness stops counting as soon as CountdownSicknessDuration
    /// removes it. Each stat has one or two sickness numbers, with the b value for initiative and
    /// hit damage.
    /// </summary>
    public int DeductSickPenalty(int _index)
    {
        int _sickPenalty = 0;

        switch (_index)
        {
            case 0:
                if (SicknessList.Any(p => p.sicknessNumber == 0))
                {
                    _sickPenalty = _sickPenalty + GameData.sicknessPenaltyb;
                }

                break;
            case 1:
                if (SicknessList.Any(p => p.sicknessNumber == 1))
                {
                    _sickPenalty = _sickPenalty + GameData.sicknessPenalty;
                }

                if (SicknessList.Any(p => p.sicknessNumber == 4))
                {
                    _sickPenalty = _sickPenalty + GameData.sicknessPenalty;
                }

                break;
            case 3:
                if (SicknessList.Any(p => p.sicknessNumber == 2))
                {
                    _sickPenalty = _sickPenalty + GameData.sicknessPenalty;
                }

                break;
            case 5:
                if (SicknessList.Any(p => p.sicknessNumber == 3))
                {
                    _sickPenalty = _sickPenalty + GameData.sicknessPenalty;
                }

                break;
            case 10:
                if (SicknessList.Any(p => p.sicknessNumber == 5))
                {
                    _sickPenalty = _sickPenalty + GameData.sicknessPenaltyb;
                }

                break;

            case 2:
                break;
            case 4:
                break;
        }

        return _sickPenalty;
    }

    /// <summary>
    /// Works in two passes: the first charges the small diseases 0 to 2, the second the large ones
    /// 10 to 12, so the amounts add when both apply. Disease 2 lowers initiative and critical
    /// chance, disease 12 lowers critical chance and hit damage, and index 6 returns 0.
    /// </summary>
    public int DeductDiseasePenalty(int _index)
    {
        int _diseasePenalty = 0;

        switch (_index)
        {
            case 0:
                if (DiseaseNumbers.Contains(2))
                {
                    _diseasePenalty = _diseasePenalty + GameData.diseasePenaltySmallb;
                }

                break;
            case 1:
                if (DiseaseNumbers.Contains(0))
                {
                    _diseasePenalty = _diseasePenalty + GameData.diseasePenaltySmall;
                }

                break;
            case 3:
                if (DiseaseNumbers.Contains(1))
                {
                    _diseasePenalty = _diseasePenalty + GameData.diseasePenaltySmall;
                }

                break;
            case 5:
                if (DiseaseNumbers.Contains(2))
                {
                    _diseasePenalty = _diseasePenalty + GameData.diseasePenaltySmall;
                }

                break;
        }

        // The second switch matches the same index again for the large diseases; its cases do not
        // depend on the first switch.
        switch (_index)
        {
            case 1:
                if (DiseaseNumbers.Contains(10))
                {
                    _diseasePenalty = _diseasePenalty + GameData.diseasePenaltyLarge;
                }

                break;
            case 3:
                if (DiseaseNumbers.Contains(11))
                {
                    _diseasePenalty = _diseasePenalty + GameData.diseasePenaltyLarge;
                }

                break;
            case 5:
                if (DiseaseNumbers.Contains(12))
                {
                    _diseasePenalty = _diseasePenalty + GameData.diseasePenaltyLarge;
                }

                break;
            case 10:
                if (DiseaseNumbers.Contains(12))
                {
                    _diseasePenalty = _diseasePenalty + GameData.diseasePenaltyLargeb;
                }

                break;

            case 2:
                break;
            case 4:
                break;
        }

        return _diseasePenalty;
    }

    /// <summary>
    /// Only ranks 1 and 2 carry a bonus; any other rank leaves _bonus at 0 and changes nothing.
    /// Initiative gets ten times the bonus and every other stat one times, so a bonus of 2 adds 20
    /// initiative and 2 to each of the rest.
    /// </summary>
    public void IncreaseStatsAfterPromotion(int _rank)
    {
        int _bonus = 0;

        if (_rank == 1)
        {
            _bonus = GameData.promotionBonusSergeant;
        }

        if (_rank == 2)
        {
            _bonus = GameData.promotionBonusLieutenant;
        }

        initiative = initiative + (_bonus * 10);
        hitPoints = hitPoints + (_bonus * 1);
        stamina = stamina + (_bonus * 1);
        hitChance = hitChance + (_bonus * 1);
        hitDamage = hitDamage + (_bonus * 1);
        criticalChance = criticalChance + (_bonus * 1);
        criticalDamage = criticalDamage + (_bonus * 1);
    }

    /// <summary>
    /// Mirrors the increase. Passing the rank that was used to promote restores the stats exactly,
    /// while passing a different rank subtracts a different amount.
    /// </summary>
    public void DecreaseStatsAfterPromotion(int _rank)
    {
        int _bonus = 0;

        if (_rank == 1)
        {
            _bonus = GameData.promotionBonusSergeant;
        }

        if (_rank == 2)
        {
            _bonus = GameData.promotionBonusLieutenant;
        }

        initiative = initiative - (_bonus * 10);
        hitPoints = hitPoints - (_bonus * 1);
        stamina = stamina - (_bonus * 1);
        hitChance = hitChance - (_bonus * 1);
        hitDamage = hitDamage - (_bonus * 1);
        criticalChance = criticalChance - (_bonus * 1);
        criticalDamage = criticalDamage - (_bonus * 1);
    }

    /// <summary>
    /// Ignored at the maximum level. Banner 1 doubles the amount for player units, so a gain of 60
    /// becomes 120 and is added equally to the total, the stored counter and the level bar.
    /// </summary>
    public void AddExperiencePoints(int _amount)
    {
        if (level >= GameData.maximumLevel)
        {
            return;
        }

        if (isPlayerOwned)
        {
            if (Raiders.PlayerOperation.bannerNumber == 1)
            {
                _amount = _amount + _amount;
            }
        }
            // All three counters rise together here, but only the level bar is reset on level-up.
            experiencePoints += _amount;
            experiencePointsStored += _amount;
            experiencePointsLevelBar += _amount;

        if (level < GameData.maximumLevel)
        {
            // AdjustLevel runs once per gain, so one gain can raise the unit at most one level
            // even when it covers several thresholds.
            AdjustLevel();
        }
    }

    /// <summary>
    /// Grants one level when the running total reaches the threshold: five skill points, two perk
    /// points and a threshold raised by the starting requirement. With a starting requirement S, a
    /// total of 1.2S at level 1 gives level 2, a level bar of 0.2S and a new threshold of 2S.
    /// </summary>
    public void AdjustLevel()
    {
        if (experiencePoints >= experiencePointsRequired)
        {
            newLevel = true;
            newLevelLoot = true;
            experiencePointsLevelBar = experiencePoints - experiencePointsRequired;
            level += 1;
            experiencePointsRequired = experiencePointsRequired + GameData.startingExperienceRequired;
            skillPoints = skillPoints + 5;
            perkPointsAvailable = perkPointsAvailable + 2;

            // The player leader also gives the organization's player character one leadership
            // point, and law 13 adds one more skill point.
            if (isPlayerLeader)
            {
                Raiders.PlayerOperation.OrganizationPlayerCharacter.leadershipPoints += 1;
            }

            if (isPlayerLeader && Raiders.PlayerOperation.CheckLawAdopted(13))
            {
                skillPoints += 1;
            }

            // Auto-levelling runs after the new points are granted. AutoLevelPerks spends perk
            // points only at certain levels, so at other levels they carry over.
            if (autoLevel || !isPlayerOwned)
            {
                AutoLevelSkills();
                AutoLevelPerks();
            }

            if (isPlayerOwned)
            {
                // The level-up journal entry is written only outside combat.
                if (!Raiders.MiscGameData.combatMode)
                {
                    News.AddOtherJournal(47, unitName, level);
                }
            }

            if (isPlayerOwned)
            {
                // Reaching the maximum level unlocks an achievement, for player units only.
                if (level == GameData.maximumLevel)
                {
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_24");
                }
            }
        }
    }

    /// <summary>
    /// Depends on overallPower, which GenerateStats fills; power 300 gives a cost of 1500.
    /// </summary>
    public void AssignUpfrontCost()
    {
        upfrontCost = overallPower * 5;
    }

    /// <summary>
    /// The player leader ignores types below 8. Types 20 to 61 also add the player character's
    /// charisma level times leadership7, while types 100 and 500 add or remove 1000. The result is
    /// clamped to 0..1000, and the label and morale type are then refreshed.
    /// </summary>
    public void AdjustMorale(int _type, int _incomingAmount)
    {
        if (isPlayerLeader)
        {
            if (_type < 8)
            {
                return;
            }
        }

        int _amount = 0;

        switch (_type)
        {
            case 0:
                _amount = GameData.moraleNoPay;
                break;
            case 1:
                _amount = GameData.moraleNoFood;
                // law14Penalty is subtracted from the base no-food amount; type 6 uses the same
                // base without the law.
                _amount = _amount - Raiders.PlayerOperation.law14Penalty;
                break;
            case 2:
                _amount = GameData.moraleComradeDies;
                // A comrade's death subtracts law29Penalty and adds law12Bonus to the base amount.
                _amount = _amount - Raiders.PlayerOperation.law29Penalty;
                _amount = _amount + Raiders.PlayerOperation.law12Bonus;
                break;
            case 3:
                _amount = GameData.moraleLeaderRunAway;
                break;
            case 4:
                _amount = 0 - Raiders.PlayerOperation.law11Penalty;
                break;
            case 5:
                _amount = 0 - Raiders.PlayerOperation.law3Penalty;
                break;
            case 6:
                _amount = GameData.moraleNoFood;
                break;
            case 7:
                // Type 7 negates the incoming amount, so callers pass a positive number to lower
                // morale.
                _amount = 0 - _incomingAmount;
                break;
            case 8:
                _amount = GameData.moraleDecreaseEvent;
                break;

            case 20:
                _amount = GameData.moraleAlcohol;
                _amount = _amount + (Raiders.PlayerOperation.OrganizationPlayerCharacter.charismaLevel * GameData.leadership7);
                break;
            case 21:
                // Type 21 takes a third of the incoming amount with integer division, so 100 gives
                // 33 before the charisma term. Law 26 adds its bonus only when the incoming amount
                // is non-zero.
                _amount = _incomingAmount / 3;
                _amount = _amount + (Raiders.PlayerOperation.OrganizationPlayerCharacter.charismaLevel * GameData.leadership7);

                if(_incomingAmount != 0 && Raiders.PlayerOperation.CheckLawAdopted(26))
                {
                    _amount += Raiders.PlayerOperation.law26Bonus;
                }
                break;
            case 22:
                _amount = GameData.moraleMounted;
                _amount = _amount + (Raiders.PlayerOperation.OrganizationPlayerCharacter.charismaLevel * GameData.leadership7);
                break;
            case 23:
                _amount = GameData.moraleIncreaseEvent;
                _amount = _amount + (Raiders.PlayerOperation.OrganizationPlayerCharacter.charismaLevel * GameData.leadership7);
                break;
            case 24:
                _amount = GameData.moraleDuel;
                _amount = _amount + (Raiders.PlayerOperation.OrganizationPlayerCharacter.charismaLevel * GameData.leadership7);
                break;
            case 25:
                _amount = GameData.moraleBattle;
                _amount = _amount + (Raiders.PlayerOperation.OrganizationPlayerCharacter.charismaLevel * GameData.leadership7);
                break;
            case 26:
                _amount = GameData.moraleGarrison;
                _amount = _amount + (Raiders.PlayerOperation.OrganizationPlayerCharacter.charismaLevel * GameData.leadership7);
                break;
            case 50:
                _amount = GameData.moraleJester;
                _amount = _amount + (Raiders.PlayerOperation.OrganizationPlayerCharacter.charismaLevel * GameData.leadership7);
                break;
            case 51:
                _amount = _incomingAmount;
                _amount = _amount + (Raiders.PlayerOperation.OrganizationPlayerCharacter.charismaLevel * GameData.leadership7);
                break;
            case 60:
                _amount = _incomingAmount;
                _amount = _amount + (Raiders.PlayerOperation.OrganizationPlayerCharacter.charismaLevel * GameData.leadership7);
                break;
            case 61:
                _amount = _incomingAmount;
                _amount = _amount + (Raiders.PlayerOperation.OrganizationPlayerCharacter.charismaLevel * GameData.leadership7);
                break;
            // Type 100 adds 1000, which the clamp turns into full morale from any start; type 500
            // empties it the same way.
            case 100:
                _amount = 1000;
                break;
            case 500:
                _amount = -1000;
                break;
        }

        morale = morale + _amount;
        morale = Mathf.Clamp(morale, 0, 1000);

        // Called for their side effects: GetMoraleLabel updates moraleType and may raise
        // raiderLowMorale. The return value of the initiative penalty is discarded.
        GetMoraleLabel();
        GetMoraleInitiativePenalty();
    }

    /// <summary>
    /// Law 19 prevents desertion. Otherwise a 1 in 100 draw marks the unit as running away,
    /// journals it, strips its gear, frees its rank slot, refreshes the tracker and moves the unit
    /// to the morgue.
    /// </summary>
    public void RollRunAway()
    {
        if(Raiders.PlayerOperation.CheckLawAdopted(19))
        {
            return;
        }

        if(Random.Range(0,100) == 0)
        {
            isRunningAway = true;
            News.AddOtherJournal(9, unitName, 0);
            Raiders.MiscGameData.raiderRanAway = true;
            // Ownership is set before RemoveAllEquipment, which returns early for units that are
            // not player owned.
            isPlayerOwned = true;
            RemoveAllEquipment();
            ClearRank();
            UnitTracker.instance.PopulateUnitsExternally();            
            Lists.PlayerRaiderMorgue.Add(this);
        }
    }

    /// <summary>
    /// Negative amounts lower the balance, and the clamp stops it going below 0 or above
    /// 10,000,000.
    /// </summary>
    public void AdjustChips(int _amount)
    {
        chips += _amount;
        chips = Mathf.Clamp(chips, 0, 10000000);
    }

    /// <summary>
    /// Sets the rank, then adds that rank's stat bonus. It does not set the organization's sergeant
    /// or lieutenant flags; ClearRank later resets those.
    /// </summary>
    public void PromoteRaider(int _unitRank)
    {
        unitRank = _unitRank;
        IncreaseStatsAfterPromotion(_unitRank);

        GameSounds.instance.PlayTomsDrums();
        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_23");
    }

    /// <summary>
    /// The rank passed in should be the rank being removed, so that the matching bonus is
    /// subtracted; the unit always ends at rank 0.
    /// </summary>
    public void DemoteRaider(int _unitRank)
    {
        DecreaseStatsAfterPromotion(_unitRank);
        unitRank = 0;
        GameSounds.instance.PlayTomsDrums();
    }

    /// <summary>
    /// Frees the organization's sergeant or lieutenant slot for this unit's rank but leaves
    /// unitRank unchanged. Ranks 0 and 3 have no slot flag.
    /// </summary>
    public void ClearRank()
    {
        switch (unitRank)
        {
            case 1:
                Raiders.PlayerOperation.hasSergeant = false;
                break;
            case 2:
                Raiders.PlayerOperation.hasLieutenant = false;
                break;
        }
    }

    /// <summary>
    /// Makes the unit the player leader and marks the organization as having a new leader.
    /// ClearRank runs before unitRank becomes 3, so a former sergeant or lieutenant frees their old
    /// slot.
    /// </summary>
    public void PromoteRaiderLeader()
    {
        isPlayerOwned = true;
        ClearRank();
        unitRank = 3;
        isPlayerLeader = true;
        wasPlayerLeader = true;
        Raiders.MiscGameData.organizationHasLeader = true;
        Raiders.MiscGameData.newLeader = true;

        if (isTribal)
        {
            Raiders.MiscGameData.tribalLeader = true;
        }

        // Type 100 fills morale to the 1000 cap for the new leader.
        AdjustMorale(100, 0);
        News.AddOtherJournal(43, unitName, 0);
    }

    /// <summary>
    /// Skipped for a unit that is already sick. The chance is 1 in _roll, where _roll starts at 100
    /// and gains 50 each for the salt shack, the rat catcher and the water works, plus law 21's
    /// bonus. With all three and no law, the chance is 1 in 250.
    /// </summary>
    public void RollForSickness()
    {
        if (isSick)
        {
            return;
        }

        int _roll = 100;

        if (Lists.PlayerBaseList[0].hasSaltShackBuilding)
        {
            _roll = _roll + 50;
        }

        if (Raiders.PlayerOperation.hasRatCatcher)
        {
            _roll = _roll + 50;
        }

        if (Lists.PlayerBaseList[0].hasWaterWorks)
        {
            _roll = _roll + 50;
        }

        if (Raiders.PlayerOperation.CheckLawAdopted(21))
        {
            _roll += Raiders.PlayerOperation.law21Bonus;
        }

        if (Random.Range(0, _roll) == 0)
        {
            ApplySickness();
        }
    }

    /// <summary>
    /// The new Sickness picks its own number. If the unit already has that number, the call does
    /// nothing, so isSick and the journal stay unchanged.
    /// </summary>
    public void ApplySickness()
    {
        Sickness _sickness = new Sickness();

        if (SicknessList.Any(p => p.sicknessNumber == _sickness.sicknessNumber))
        {
            return;
        }

        isSick = true;
        SicknessNumbers.Add(_sickness.sicknessNumber);
        SicknessList.Add(_sickness);

        if (isPlayerOwned)
        {
            News.AddOtherJournal(0, unitName, _sickness.sicknessName, _sickness.sicknessDuration);
        }
    }

    /// <summary>
    /// Ticks every sickness down by one and drops those at 0 or below. When the last one goes,
    /// isSick clears and a recovery journal entry is written, with no ownership check.
    /// </summary>
    public void CountdownSicknessDuration()
    {
        if (SicknessList.Count == 0)
        {
            return;
        }

            foreach (var _sickness in SicknessList)
        {
            _sickness.sicknessDuration -= 1;
        }

        // RemoveAll runs after the foreach, because removing inside the loop would break the
        // enumeration.
        SicknessList.RemoveAll(item => item.sicknessDuration <= 0);

        if (SicknessList.Count <= 0)
        {
            isSick = false;
            News.AddOtherJournal(52, unitName, 0);
        }
    }

    /// <summary>
    /// A hospital at the first base blocks new disease, and a unit can have at most two diseases.
    /// One draw from 0 to 199 decides: 0 gives a small disease from 0 to 3 and 1 a large disease
    /// from 10 to 13, so each happens 1 time in 200.
    /// </summary>
    public void RollForDisease()
    {
        if (Lists.PlayerBaseList[0].hasHospitalBuilding)
        {
            return;
        }

        if (DiseaseList.Count >= 2)
        {
            return;
        }

        int _roll = 200;
        int _second = Random.Range(0, _roll);

        if (_second == 0)
        {
            Disease _first = new Disease();
            _first.InitializeDisease(Random.Range(0,4));
            ApplyDisease(_first);
        }

        if (_second == 1)
        {
            Disease _second2 = new Disease();
            _second2.InitializeDisease(Random.Range(10,14));
            ApplyDisease(_second2);
        }
    }

    /// <summary>
    /// A disease whose number the unit already has is ignored; otherwise it is added to both lists,
    /// and only player units get a journal entry.
    /// </summary>
    public void ApplyDisease(Disease _disease)
    {
        if (DiseaseList.Any(p => p.diseaseNumber == _disease.diseaseNumber))
        {
            return;
        }

        DiseaseNumbers.Add(_disease.diseaseNumber);
        DiseaseList.Add(_disease);

        if (isPlayerOwned)
        {
            News.AddOtherJournal(1, unitName, _disease.diseaseName, 0);
        }
    }

    /// <summary>
    /// A unit can have at most four injuries. Otherwise a coin flip decides whether SelectInjury
    /// runs, with _weaponType passed on to Injury.InitializeInjury.
    /// </summary>
    public void RollForInjury(int _weaponType)
    {
        if (InjuryList.Count >= 4)
        {
            return;
        }

        if (Random.Range(0, 2) == 0)
        {
            SelectInjury(_weaponType);
        }
    }

    /// <summary>
    /// Rechecks the cap because it can also be called directly. An injury whose number the unit
    /// already has is dropped without effect.
    /// </summary>
    public void SelectInjury(int _weaponType)
    {
        if (InjuryList.Count >= 4)
        {
            return;
        }

        Injury _injury = new Injury();
        _injury.InitializeInjury(_weaponType);

        if(InjuryList.Any(p => p.injuryNumber == _injury.injuryNumber))
        {
            return;
        }

        // A hospital and law 23 each halve the duration with integer division, so 7 days becomes 3
        // and then 1.
        if (Lists.PlayerBaseList[0].hasHospitalBuilding)
        {
            _injury.injuryDuration /= 2;
        }

        if(Raiders.PlayerOperation.CheckLawAdopted(23))
        {
            _injury.injuryDuration /= 2;
        }

        InjuryList.Add(_injury);
        isInjured = true;

        if (isPlayerOwned)
        {
            News.AddOtherJournal(2, unitName, _injury.injuryName, _injury.injuryDuration);
        }

        // Each new injury gets a 1 in 100 permanent injury roll. RefreshPerkBonuses then updates
        // hit me again, which depends on InjuryList.
        RollForPermanentInjury(_injury.permanentInjuryType);

        RefreshPerkBonuses();
    }

    /// <summary>
    /// Ticks injuries down like sicknesses and then refreshes perk bonuses, so hit me again drops
    /// once the list empties. The recovery journal has no ownership check.
    /// </summary>
    public void CountdownInjuryDuration()
    {
        if (InjuryList.Count == 0)
        {
            return;
        }

        foreach (var _injury in InjuryList)
        {
            _injury.injuryDuration -= 1;
        }

        InjuryList.RemoveAll(item => item.injuryDuration <= 0);

        if (InjuryList.Count <= 0)
        {
            isInjured = false;
            News.AddOtherJournal(51, unitName, 0);
        }

        RefreshPerkBonuses();
    }

    /// <summary>
    /// A unit can have at most two permanent injuries; beyond that, each call has a 1 in 100 chance
    /// of adding one of the given type.
    /// </summary>
    public void RollForPermanentInjury(int _injuryType)
    {
        if (PermanentInjuryList.Count >= 2)
        {
            return;
        }

        int _roll = 100;

        if(Random.Range(0, _roll) == 0)
        {
            PermanentInjury _injury = new PermanentInjury();
            _injury.InitializePermenantInjury(_injuryType);
            ApplyPermanentInjury(_injury);
        }
    }

    /// <summary>
    /// Duplicates by number are ignored. PermanentInjuryNumbers is the list that
    /// DeductPermanentInjuryPenalty reads.
    /// </summary>
    public void ApplyPermanentInjury(PermanentInjury _permanentInjury)
    {
        if (PermanentInjuryList.Any(p => p.permanentInjuryNumber == _permanentInjury.permanentInjuryNumber))
        {
            return;
        }

        PermanentInjuryNumbers.Add(_permanentInjury.permanentInjuryNumber);
        PermanentInjuryList.Add(_permanentInjury);

        if (isPlayerOwned)
        {
            News.AddOtherJournal(3, unitName, _permanentInjury.permanentInjuryName, 0);
        }
    }

    /// <summary>
    /// Marks the unit dead. A player unit is counted, moved to the morgue, stripped of gear and
    /// journaled by _deathType, and types 1 to 5 also hand its chips over. A mounted unit returns a
    /// camel if there is room, and every player unit takes a comrade-death morale hit. Leader
    /// handling then depends on whether succession is allowed.
    /// </summary>
    public void UnitKill(int _deathType)
    {
        wasKilled = true;

        if (isPlayerOwned)
        {
            Raiders.PlayerOperation.organizationDeaths += 1;
        }

        if (isPlayerOwned)
        {
            Lists.PlayerRaiderMorgue.Add(this);
        }

        if (isPlayerOwned)
        {
            RemoveAllEquipment();
        }

        if (isPlayerLeader)
        {
            // Losing the leader clears the organization's leader flag and records that the initial
            // character is no longer alive.
            Raiders.PlayerOperation.OrganizationPlayerCharacter.initialCharacterStillAlive = false;
            Raiders.MiscGameData.organizationHasLeader = false;
        }

        Lists.RefreshUnitsList();
        UnitTracker.instance.PopulateUnitsExternally();

        skillPoints = 0;

        // A mounted unit gives its camel back to the base or the party, only while that store is
        // below its livestock capacity.
        if (isInGarrison && isMounted && Lists.PlayerBaseList[0].inventoryCamels < Raiders.PlayerOperation.CalculateLivestockCapacity())
        {
            Lists.PlayerBaseList[0].inventoryCamels = Lists.PlayerBaseList[0].inventoryCamels + 1;
        }

        if (isInParty && isMounted && Lists.PlayerPartyList[0].inventoryCamels < Lists.PlayerPartyList[0].GetLivestockCapacity())
        {
            Lists.PlayerPartyList[0].inventoryCamels = Lists.PlayerPartyList[0].inventoryCamels + 1;
        }

        if (isPlayerOwned)
        {
            switch (_deathType)
            {
                case 0:
                    News.AddOtherJournal(10, unitName, 0);
                    break;
                case 1:
                    News.AddOtherJournal(26, unitName, 0);
                    TakeUnitChips();
                    break;
                case 2:
                    News.AddOtherJournal(27, unitName, 0);
                    TakeUnitChips();
                    break;
                case 3:
                    News.AddOtherJournal(28, unitName, 0);
                    TakeUnitChips();
                    break;
                case 4:
                    News.AddOtherJournal(35, unitName, 0);
                    TakeUnitChips();
                    break;
                case 5:
                    News.AddOtherJournal(34, unitName, 0);
                    TakeUnitChips();
                    break;
                case 6:
                    News.AddOtherJournal(67, unitName, 0);
                    break;
            }
        }

        ClearRank();

        // Type 2 applies the comrade-death morale change, which the player leader accepts because
        // AdjustMorale blocks only lower types for leaders… no: AdjustMorale blocks types below 8
        // for the leader, so the player leader is exempt from this morale change.
        if (isPlayerOwned)
        {
            foreach (var _unit in Lists.PlayerUnits)
            {
                _unit.AdjustMorale(2, 0);
            }
        }

        if (isPlayerLeader)
        {
            if (!Raiders.MiscGameData.successionAllowed)
            {
                Raiders.MiscGameData.leaderIsDead = true;
            }
        }

        // An empty player roster sets leaderIsDead whatever kind of unit died.
        if (Lists.PlayerUnits.Count == 0)
        {
            Raiders.MiscGameData.leaderIsDead = true;
        }

        if (isPlayerLeader)
        {
            if (Raiders.MiscGameData.successionAllowed && _deathType != 3)
            {
                Raiders.MiscGameData.organizationHasLeader = false;
            }

            // With succession allowed, death type 3 picks the next leader at once: through
            // SelectNextLeaderDuel with the first enemy duelist in a non-event combat of type 21,
            // otherwise through SelectNextLeader. Other death types only clear the leader flag.
            if (Raiders.MiscGameData.successionAllowed && _deathType == 3)
            {
                if (Combat.combatType == 21 && !Combat.eventCombat)
                {
                    Raiders.PlayerOperation.SelectNextLeaderDuel(Lists.EnemyDuelist[0]);
                }

                else
                {
                    Raiders.PlayerOperation.SelectNextLeader();
                }
            }
        }
    }

    /// <summary>
    /// Exiles the unit. Ownership is set to true before RemoveAllEquipment so the gear actually
    /// returns to organization storage; the rank slot is freed and the lists are refreshed.
    /// </summary>
    public void UnitRelease()
    {
        Raiders.MiscGameData.raiderExiled = true;
        wasKickedOut = true;
        Lists.PlayerRaiderMorgue.Add(this);
        isPlayerOwned = true;

        skillPoints = 0;

        RemoveAllEquipment();
        ClearRank();

        Lists.RefreshUnitsList();
        UnitTracker.instance.PopulateUnitsExternally();

        News.AddOtherJournal(11, unitName, 0);
    }

    /// <summary>
    /// Kills and eats a living unit. The meat goes to the party store when the unit is in the
    /// party, otherwise to the base store, and each is capped at its capacity.
    /// </summary>
    public void UnitButcher()
    {
        Lists.PlayerRaiderMorgue.Add(this);
        wasKilled = true;
        wasEaten = true;
        isPlayerOwned = true;

        skillPoints = 0;

        RemoveAllEquipment();

        if (isInParty)
        {
            // Meat per body is the GameData amount plus law0Bonus.
            Lists.PlayerPartyList[0].inventoryMeat = Lists.PlayerPartyList[0].inventoryMeat + GameData.butcherPersonMeatAmount + Raiders.PlayerOperation.law0Bonus;

            if (Lists.PlayerPartyList[0].inventoryMeat >= Lists.PlayerPartyList[0].GetConsumableCapacity())
            {
                Lists.PlayerPartyList[0].inventoryMeat = Lists.PlayerPartyList[0].GetConsumableCapacity();
            }
        }

        else
        {
            Lists.PlayerBaseList[0].inventoryMeat = Lists.PlayerBaseList[0].inventoryMeat + GameData.butcherPersonMeatAmount + Raiders.PlayerOperation.law0Bonus;

            if (Lists.PlayerBaseList[0].inventoryMeat > Raiders.PlayerOperation.CalculateResourceCapacity())
            {
                Lists.PlayerBaseList[0].inventoryMeat = Raiders.PlayerOperation.CalculateResourceCapacity();
            }
        }

        ClearRank();

        Lists.RefreshUnitsList();
        UnitTracker.instance.PopulateUnitsExternally();

        News.AddOtherJournal(23, unitName, 0);

        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_0");
    }

    /// <summary>
    /// For a body that is already dead: the meat always goes to the base store, and equipment and
    /// rank are not touched.
    /// </summary>
    public void UnitAlreadyDeadButcher()
    {
        Lists.PlayerBaseList[0].inventoryMeat = Lists.PlayerBaseList[0].inventoryMeat + GameData.butcherPersonMeatAmount + Raiders.PlayerOperation.law0Bonus;

        if (Lists.PlayerBaseList[0].inventoryMeat > Raiders.PlayerOperation.CalculateResourceCapacity())
        {
            Lists.PlayerBaseList[0].inventoryMeat = Raiders.PlayerOperation.CalculateResourceCapacity();
        }

        wasEaten = true;
        Lists.RefreshUnitsList();

        News.AddOtherJournal(24, unitName, 0);

        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_0");
    }

    /// <summary>
    /// Records the unit as a prisoner attached to the given location. Helmet, weapon, armor and
    /// accessory lists are cleared directly rather than through the Remove methods, so those items
    /// are not added to organization storage.
    /// </summary>
    public void UnitTakenPrisoner(Location _citadel)
    {
        isPrisoner = true;

        News.AddOtherJournal(31, unitName, 0);

        _citadel.PrisonersAttached.Add(this);
        skillPoints = 0;
        HelmetEquipped.Clear();
        WeaponEquipped.Clear();
        ArmorEquipped.Clear();
        AccessoryEquipped.Clear();
        Lists.RefreshUnitsList();
        Raiders.MiscGameData.raiderPrisoner = true;

        if (isPlayerOwned)
        {
            ClearRank();
        }

        // The leader cases mirror UnitKill, except that no successor is chosen here.
        if (isPlayerLeader)
        {
            if (!Raiders.MiscGameData.successionAllowed)
            {
                Raiders.MiscGameData.leaderIsDead = true;
            }
        }

        if (Lists.PlayerUnits.Count == 0)
        {
            Raiders.MiscGameData.leaderIsDead = true;
        }

        if (isPlayerLeader)
        {
            if (Raiders.MiscGameData.successionAllowed)
            {
                Raiders.MiscGameData.organizationHasLeader = false;
            }
        }
    }

    /// <summary>
    /// Hands the unit's chips to the organization and logs both a transaction and a journal entry.
    /// </summary>
    private void TakeUnitChips()
    {
        Raiders.PlayerOperation.AdjustChips(chips);
        News.AddTransactions(9, chips, unitName);

        News.AddOtherJournal(62, unitName, chips);
    }

    /// <summary>
    /// Gives a random weapon, then, depending on the unit's kind, a helmet, a combat accessory, a
    /// possible shield and armor. Early returns cut the loadout short for tribal units, villagers,
    /// player units without equipOnStart, and irregulars.
    /// </summary>
    public void AutoEquipUnit()
    {
        // Weapon categories run from 10 to 15, and tribal units draw only 10 to 12. Item numbers
        // follow the category, so category 11 draws from 1100 to 1102.
        int _number = Random.Range(10, 16);
        Weapon _weapon = new Weapon();

        if (isTribal)
        {
            _number = Random.Range(10, 13);
        }

        switch (_number)
        {
            case 10:
                _weapon.InitializeItem(10, Random.Range(1000, 1004), false);
                AddWeapon(_weapon);
                break;
            case 11:
                _weapon.InitializeItem(11, Random.Range(1100, 1103), false);
                AddWeapon(_weapon);
                break;
            case 12:
                _weapon.InitializeItem(12, Random.Range(1200, 1203), false);
                AddWeapon(_weapon);
                break;
            case 13:
                _weapon.InitializeItem(13, Random.Range(1300, 1303), false);
                AddWeapon(_weapon);
                break;
            case 14:
                _weapon.InitializeItem(14, Random.Range(1400, 1403), false);
                AddWeapon(_weapon);
                break;
            case 15:
                _weapon.InitializeItem(15, Random.Range(1500, 1503), false);
                AddWeapon(_weapon);
                break;
        }

        // Tribal units and villagers get only a weapon.
        if (isTribal || isVillager)
        {
            return;
        }

        // Player units stop after the weapon unless equipOnStart is set.
        if (isPlayerOwned || isPlayerLeader)
        {
            if (!Raiders.MiscGameData.equipOnStart)
            {
                return;
            }
        }

        int _number2 = Random.Range(0, 4);
        Helmet _helmet = new Helmet();

        switch (_number2)
        {
            case 0:
                _helmet.InitializeItem(_number2, Random.Range(0, 11), false);
                AddHelmet(_helmet);
                break;
            case 1:
                _helmet.InitializeItem(_number2, Random.Range(100, 111), false);
                AddHelmet(_helmet);
                break;
            case 2:
                _helmet.InitializeItem(_number2, Random.Range(200, 206), false);
                AddHelmet(_helmet);
                break;
            case 3:
                _helmet.InitializeItem(_number2, Random.Range(300, 304), false);
                AddHelmet(_helmet);
                break;
        }

        Accessory _accessory = new Accessory();
        _accessory.InitializeCombatAccessory();
        AddAccessory(_accessory);

        // Only a one-handed melee weapon allows a shield, taken 1 time in 3 and split evenly
        // between items 800 and 900. WeaponEquipped[0] exists here because every weapon case above
        // adds one.
        if (!WeaponEquipped[0].isTwoHanded && !WeaponEquipped[0].isRanged)
        {
            if (Random.Range(0, 3) == 0)
            {
                Shield _shield = new Shield();
                if (Random.Range(0, 2) == 0)
                {
                    _shield.InitializeItem(8, 800, false);
                }

                else
                {
                    _shield.InitializeItem(9, 900, false);
                }

                AddShield(_shield);
            }
        }

        // Irregulars stop before armor.
        if (isIrregular || isTribal)
        {
            return;
        }

        // Armor categories 4 to 6, with item numbers in the matching hundreds.
        int _number3 = Random.Range(4, 7);
        Armor _armor = new Armor();

        switch (_number3)
        {
            case 4:
                _armor.InitializeItem(_number3, Random.Range(400, 402), false);
                AddArmor(_armor);
                break;
            case 5:
                _armor.InitializeItem(_number3, Random.Range(500, 503), false);
                AddArmor(_armor);
                break;
            case 6:
                _armor.InitializeItem(_number3, Random.Range(600, 603), false);
                AddArmor(_armor);
                break;
            case 7:
                _armor.InitializeItem(_number3, Random.Range(700, 702), false);
                AddArmor(_armor);
                break;
        }
    }

    /// <summary>
    /// Fixed soldier loadout: one of two weapons, a helmet chosen by isSoldierLeader, a combat
    /// accessory and armor 700; no shield.
    /// </summary>
    public void AutoEquipSoldier()
    {
        int _weaponNumber = Random.Range(0, 2);
        Weapon _weapon = new Weapon();

        switch (_weaponNumber)
        {
            case 0:
                _weapon.InitializeItem(11, 1101, false);
                AddWeapon(_weapon);
                break;
            case 1:
                _weapon.InitializeItem(15, 1500, false);
                AddWeapon(_weapon);
                break;
        }

        int _headNumber = 100; //standard partan headgear
        Helmet _helmet = new Helmet();
        if (isSoldierLeader)
        {
            _headNumber = 101; //sergeant steel helmet
        }

        switch (_headNumber)
        {
            case 100:
                _helmet.InitializeItem(3, 304, false);
                AddHelmet(_helmet);
                break;
            case 101:
                _helmet.InitializeItem(2, 201, false);
                AddHelmet(_helmet);
                break;
        }

        Accessory _accessory = new Accessory();
        _accessory.InitializeCombatAccessory();
        AddAccessory(_accessory);

        Armor _armor = new Armor();
        _armor.InitializeItem(7, 700, false);
        AddArmor(_armor);
    }

    /// <summary>
    /// A random weapon like AutoEquipUnit, a fixed helmet 5 from category 0, a combat accessory,
    /// the usual shield chance and armor 402.
    /// </summary>
    public void AutoEquipRegulator()
    {
        int _weaponNumber = Random.Range(10, 16);
        Weapon _weapon = new Weapon();

        switch (_weaponNumber)
        {
            case 10:
                _weapon.InitializeItem(_weaponNumber, Random.Range(1000, 1004), false);
                AddWeapon(_weapon);
                break;
            case 11:
                _weapon.InitializeItem(_weaponNumber, Random.Range(1100, 1103), false);
                AddWeapon(_weapon);
                break;
            case 12:
                _weapon.InitializeItem(_weaponNumber, Random.Range(1200, 1203), false);
                AddWeapon(_weapon);
                break;
            case 13:
                _weapon.InitializeItem(_weaponNumber, Random.Range(1300, 1303), false);
                AddWeapon(_weapon);
                break;
            case 14:
                _weapon.InitializeItem(_weaponNumber, Random.Range(1400, 1403), false);
                AddWeapon(_weapon);
                break;
            case 15:
                _weapon.InitializeItem(_weaponNumber, Random.Range(1500, 1503), false);
                AddWeapon(_weapon);
                break;
        }

        Helmet _helmet = new Helmet();
        int _number2 = 0;

        switch (_number2)
        {
            case 0:
                _helmet.InitializeItem(_number2, 5, false);
                AddHelmet(_helmet);
                break;
            case 1:
                break;
        }

        Accessory _accessory = new Accessory();
        _accessory.InitializeCombatAccessory();
        AddAccessory(_accessory);

        if (!WeaponEquipped[0].isTwoHanded && !WeaponEquipped[0].isRanged)
        {
            if (Random.Range(0, 3) == 0)
            {
                Shield _shield = new Shield();
                if (Random.Range(0, 2) == 0)
                {
                    _shield.InitializeItem(8, 800, false);
                }

                else
                {
                    _shield.InitializeItem(9, 900, false);
                }

                AddShield(_shield);
            }
        }

        int _number3 = Random.Range(0, 2);

        Armor _armor = new Armor();

        _armor.InitializeItem(4, 402, false);
        AddArmor(_armor);
    }

    /// <summary>
    /// A random weapon, helmet 0, a combat accessory and the usual shield chance; no armor.
    /// </summary>
    public void AutoEquipCultist()
    {
        int _weaponNumber = Random.Range(10, 16);
        Weapon _weapon = new Weapon();

        switch (_weaponNumber)
        {
            case 10:
                _weapon.InitializeItem(_weaponNumber, Random.Range(1000, 1004), false);
                AddWeapon(_weapon);
                break;
            case 11:
                _weapon.InitializeItem(_weaponNumber, Random.Range(1100, 1103), false);
                AddWeapon(_weapon);
                break;
            case 12:
                _weapon.InitializeItem(_weaponNumber, Random.Range(1200, 1203), false);
                AddWeapon(_weapon);
                break;
            case 13:
                _weapon.InitializeItem(_weaponNumber, Random.Range(1300, 1303), false);
                AddWeapon(_weapon);
                break;
            case 14:
                _weapon.InitializeItem(_weaponNumber, Random.Range(1400, 1403), false);
                AddWeapon(_weapon);
                break;
            case 15:
                _weapon.InitializeItem(_weaponNumber, Random.Range(1500, 1503), false);
                AddWeapon(_weapon);
                break;
        }

        Helmet _helmet = new Helmet();
        int _number2 = 0;

        switch (_number2)
        {
            case 0:
                _helmet.InitializeItem(_number2, 0, false);
                AddHelmet(_helmet);
                break;
        }

        Accessory _accessory = new Accessory();
        _accessory.InitializeCombatAccessory();
        AddAccessory(_accessory);

        if (!WeaponEquipped[0].isTwoHanded && !WeaponEquipped[0].isRanged)
        {
            if (Random.Range(0, 3) == 0)
            {
                Shield _shield = new Shield();
                if (Random.Range(0, 2) == 0)
                {
                    _shield.InitializeItem(8, 800, false);
                }

                else
                {
                    _shield.InitializeItem(9, 900, false);
                }

                AddShield(_shield);
            }
        }
    }

    /// <summary>
    /// A random weapon, a helmet from category 0 or 1, the usual shield chance and armor from
    /// category 4 or 5; no accessory.
    /// </summary>
    public void AutoEquipRaiderStart()
    {
        int _number = Random.Range(10, 16);
        Weapon _weapon = new Weapon();

        switch (_number)
        {
            case 10:
                _weapon.InitializeItem(_number, Random.Range(1000, 1004), false);
                AddWeapon(_weapon);
                break;
            case 11:
                _weapon.InitializeItem(_number, Random.Range(1100, 1103), false);
                AddWeapon(_weapon);
                break;
            case 12:
                _weapon.InitializeItem(_number, Random.Range(1200, 1203), false);
                AddWeapon(_weapon);
                break;
            case 13:
                _weapon.InitializeItem(_number, Random.Range(1300, 1303), false);
                AddWeapon(_weapon);
                break;
            case 14:
                _weapon.InitializeItem(_number, Random.Range(1400, 1403), false);
                AddWeapon(_weapon);
                break;
            case 15:
                _weapon.InitializeItem(_number, Random.Range(1500, 1503), false);
                AddWeapon(_weapon);
                break;
        }

        int _number2 = Random.Range(0, 2);
        Helmet _helmet = new Helmet();

        switch (_number2)
        {
            case 0:
                _helmet.InitializeItem(_number2, Random.Range(0, 11), false);
                AddHelmet(_helmet);
                break;
            case 1:
                _helmet.InitializeItem(_number2, Random.Range(100, 111), false);
                AddHelmet(_helmet);
                break;
        }

        if (!WeaponEquipped[0].isTwoHanded && !WeaponEquipped[0].isRanged)
        {
            if (Random.Range(0, 3) == 0)
            {
                Shield _shield = new Shield();
                if (Random.Range(0, 2) == 0)
                {
                    _shield.InitializeItem(8, 800, false);
                }

                else
                {
                    _shield.InitializeItem(9, 900, false);
                }

                AddShield(_shield);
            }
        }

        int _number3 = Random.Range(4, 6);
        Armor _armor = new Armor();

        switch (_number3)
        {
            case 4:
                _armor.InitializeItem(_number3, Random.Range(400, 402), false);
                AddArmor(_armor);
                break;
            case 5:
                _armor.InitializeItem(_number3, Random.Range(500, 503), false);
                AddArmor(_armor);
                break;
        }
    }

    /// <summary>
    /// Same random weapon draw as the other loadouts, with nothing else equipped.
    /// </summary>
    public void AutoEquipWeaponOnly()
    {
        int _number = Random.Range(10, 16);
        Weapon _weapon = new Weapon();

        switch (_number)
        {
            case 10:
                _weapon.InitializeItem(_number, Random.Range(1000, 1004), false);
                AddWeapon(_weapon);
                break;
            case 11:
                _weapon.InitializeItem(_number, Random.Range(1100, 1103), false);
                AddWeapon(_weapon);
                break;
            case 12:
                _weapon.InitializeItem(_number, Random.Range(1200, 1203), false);
                AddWeapon(_weapon);
                break;
            case 13:
                _weapon.InitializeItem(_number, Random.Range(1300, 1303), false);
                AddWeapon(_weapon);
                break;
            case 14:
                _weapon.InitializeItem(_number, Random.Range(1400, 1403), false);
                AddWeapon(_weapon);
                break;
            case 15:
                _weapon.InitializeItem(_number, Random.Range(1500, 1503), false);
                AddWeapon(_weapon);
                break;
        }
    }

    /// <summary>
    /// A weapon already held goes back to OrganizationWeapons keeping this unit as owner name, and
    /// law 11 costs morale. The new weapon sets isRanged and isTwoHanded, is stamped with the
    /// unit's name, portrait, sex and tribal flag, and PopulateActions then rebuilds the actions
    /// for the new gear.
    /// </summary>
    public void AddWeapon(Weapon _weapon)
    {
        if (WeaponEquipped.Count != 0)
        {
            // There is no ownership check, so swapping a non-player unit's weapon also adds the
            // old one to organization storage.
            Raiders.PlayerOperation.OrganizationWeapons.Add(WeaponEquipped[0]);
            WeaponEquipped[0].isEquipped = false;
            WeaponEquipped[0].ownerName = unitName;
            WeaponEquipped.Clear();

            if (Raiders.PlayerOperation.CheckLawAdopted(11))
            {
                AdjustMorale(4, 0);
            }
        }

        if (_weapon.isRanged)
        {
            isRanged = true;
        }
        else
        {
            isRanged = false;
        }

        if (_weapon.isTwoHanded)
        {
            isTwoHanded = true;
        }
        else
        {
            isTwoHanded = false;
        }

        WeaponEquipped.Add(_weapon);
        _weapon.isEquipped = true;
        WeaponEquipped[0].ownerName = unitName;
        WeaponEquipped[0].ownerPortraitNumber = portraitNumber;
        WeaponEquipped[0].ownerIsMale = isMale;
        WeaponEquipped[0].ownerIsTribal = isTribal;
        Lists.RefreshEquipmentList();
        PopulateActions();
    }

    /// <summary>
    /// Same swap pattern as AddWeapon, with law 3 costing morale when armor is replaced.
    /// </summary>
    public void AddArmor(Armor _armor)
    {
        if (ArmorEquipped.Count != 0)
        {
            Raiders.PlayerOperation.OrganizationArmor.Add(ArmorEquipped[0]);
            ArmorEquipped[0].isEquipped = false;
            ArmorEquipped.Clear();

            if (Raiders.PlayerOperation.CheckLawAdopted(3))
            {
                AdjustMorale(5, 0);
            }
        }

        ArmorEquipped.Add(_armor);
        _armor.isEquipped = true;
        ArmorEquipped[0].ownerName = unitName;
        ArmorEquipped[0].ownerPortraitNumber = portraitNumber;
        ArmorEquipped[0].ownerIsMale = isMale;
        ArmorEquipped[0].ownerIsTribal = isTribal;
        Lists.RefreshEquipmentList();
        // RefreshPerkBonuses follows the add because colossus and agile mover read ArmorEquipped.
        RefreshPerkBonuses();
        PopulateActions();
    }

    /// <summary>
    /// Same swap pattern as AddWeapon, without a law check.
    /// </summary>
    public void AddHelmet(Helmet _helmet)
    {
        if (HelmetEquipped.Count != 0)
        {
            Raiders.PlayerOperation.OrganizationHelmets.Add(HelmetEquipped[0]);
            HelmetEquipped[0].isEquipped = false;
            HelmetEquipped.Clear();
        }

        HelmetEquipped.Add(_helmet);
        _helmet.isEquipped = true;
        HelmetEquipped[0].ownerName = unitName;
        HelmetEquipped[0].ownerPortraitNumber = portraitNumber;
        HelmetEquipped[0].ownerIsMale = isMale;
        HelmetEquipped[0].ownerIsTribal = isTribal;
        Lists.RefreshEquipmentList();
        PopulateActions();
    }

    /// <summary>
    /// Same swap pattern; RefreshPerkBonuses updates shield expert, which depends on having a
    /// shield.
    /// </summary>
    public void AddShield(Shield _shield)
    {
        if (ShieldEquipped.Count != 0)
        {
            Raiders.PlayerOperation.OrganizationShields.Add(ShieldEquipped[0]);
            ShieldEquipped[0].isEquipped = false;
            ShieldEquipped.Clear();
        }

        ShieldEquipped.Add(_shield);
        _shield.isEquipped = true;
        ShieldEquipped[0].ownerName = unitName;
        ShieldEquipped[0].ownerPortraitNumber = portraitNumber;
        ShieldEquipped[0].ownerIsMale = isMale;
        ShieldEquipped[0].ownerIsTribal = isTribal;
        Lists.RefreshEquipmentList();
        RefreshPerkBonuses();
        PopulateActions();
    }

    /// <summary>
    /// Swaps the accessory into its slot. Unlike the other slots, the accessory is not stamped with
    /// owner details.
    /// </summary>
    public void AddAccessory(Accessory _accessory)
    {
        if (AccessoryEquipped.Count != 0)
        {
            Raiders.PlayerOperation.OrganizationAccessories.Add(AccessoryEquipped[0]);
            AccessoryEquipped[0].isEquipped = false;
            AccessoryEquipped.Clear();
        }

        AccessoryEquipped.Add(_accessory);

        // The old accessory's flags are cleared before the new one's are set, so none linger after
        // a swap.
        RemoveAccessoryBonus();
        AddAccessoryBonus(AccessoryEquipped[0]);

        _accessory.isEquipped = true;
        Lists.RefreshEquipmentList();
        PopulateActions();
    }

    /// <summary>
    /// Does nothing on an empty slot. The unit reverts to melee, one-handed flags and rebuilt
    /// actions, where the basic attack costs 1 stamina; law 11 costs morale.
    /// </summary>
    public void RemoveWeapon(bool _loot)
    {
        if (WeaponEquipped.Count != 0)
        {
            isRanged = false;
            isTwoHanded = false;

            if (_loot)
            {
                // When looting, the weapon goes to Combat.LootedEquipment and also to
                // OrganizationWeapons.
                Combat.LootedEquipment.Add(WeaponEquipped[0]);
            }

            Raiders.PlayerOperation.OrganizationWeapons.Add(WeaponEquipped[0]);
            WeaponEquipped[0].isEquipped = false;
            WeaponEquipped[0].ownerName = unitName;
            WeaponEquipped.Clear();
            PopulateActions();

            if (Raiders.PlayerOperation.CheckLawAdopted(11))
            {
                AdjustMorale(4, 0);
            }
        }
    }

    /// <summary>
    /// Same pattern as RemoveWeapon, with a perk refresh and the law 3 morale cost.
    /// </summary>
    public void RemoveArmor(bool _loot)
    {
        if (ArmorEquipped.Count != 0)
        {
            if (_loot)
            {
                Combat.LootedEquipment.Add(ArmorEquipped[0]);
            }

            Raiders.PlayerOperation.OrganizationArmor.Add(ArmorEquipped[0]);
            ArmorEquipped[0].isEquipped = false;
            ArmorEquipped.Clear();
            RefreshPerkBonuses();
            PopulateActions();

            if (Raiders.PlayerOperation.CheckLawAdopted(3))
            {
                AdjustMorale(5, 0);
            }
        }
    }

    /// <summary>
    /// Same pattern as RemoveWeapon, without a perk refresh or a law check.
    /// </summary>
    public void RemoveHelmet(bool _loot)
    {
        if (HelmetEquipped.Count != 0)
        {
            if (_loot)
            {
                Combat.LootedEquipment.Add(HelmetEquipped[0]);
            }

            Raiders.PlayerOperation.OrganizationHelmets.Add(HelmetEquipped[0]);
            HelmetEquipped[0].isEquipped = false;
            HelmetEquipped.Clear();
            PopulateActions();
        }
    }

    /// <summary>
    /// Same pattern, with a perk refresh for shield expert.
    /// </summary>
    public void RemoveShield(bool _loot)
    {
        if (ShieldEquipped.Count != 0)
        {
            if (_loot)
            {
                Combat.LootedEquipment.Add(ShieldEquipped[0]);
            }

            Raiders.PlayerOperation.OrganizationShields.Add(ShieldEquipped[0]);
            ShieldEquipped[0].isEquipped = false;
            ShieldEquipped.Clear();
            RefreshPerkBonuses();
            PopulateActions();

            // The shields-up bonus is cleared so block chance no longer counts it without a
            // shield.
            shieldsUpCombatBonus = 0;
        }
    }

    /// <summary>
    /// Returns the accessory to storage and clears its flags. Looting accessory 5025 also sets
    /// radioLooted.
    /// </summary>
    public void RemoveAccessory(bool _loot)
    {
        if (AccessoryEquipped.Count != 0)
        {
            if (_loot)
            {
                Combat.LootedEquipment.Add(AccessoryEquipped[0]);

                if(AccessoryEquipped[0].itemNumber == 5025)
                {
                    Raiders.MiscGameData.radioLooted = true;
                }
            }

            Raiders.PlayerOperation.OrganizationAccessories.Add(AccessoryEquipped[0]);

            RemoveAccessoryBonus();

            AccessoryEquipped[0].isEquipped = false;
            AccessoryEquipped.Clear();
            PopulateActions();
        }
    }

    /// <summary>
    /// Returns every slot to organization storage without marking loot. It returns immediately for
    /// units that are not player owned.
    /// </summary>
    public void RemoveAllEquipment()
    {
        if (!isPlayerOwned)
        {
            return;
        }

        RemoveWeapon(false);
        RemoveArmor(false);
        RemoveHelmet(false);
        RemoveShield(false);
        RemoveAccessory(false);
    }

    /// <summary>
    /// Defectors keep their gear. Player units are stripped only when killed or captured, with
    /// nothing marked as loot. Every other unit loses each slot independently with a 1 in 12
    /// chance, and those items are marked as loot.
    /// </summary>
    public void RemoveAllEquipmentForLoot()
    {
        if (Combat.DefectorList.Contains(this))
        {
            return;
        }

        if (isPlayerOwned)
        {
            if (wasKilled || isPrisoner)
            {
                RemoveWeapon(false);
                RemoveArmor(false);
                RemoveHelmet(false);
                RemoveShield(false);
                RemoveAccessory(false);
            }
        }

        else
        {
            int _lootChance = 12;

            if (Random.Range(0, _lootChance) == 0)
            {
                RemoveWeapon(true);
            }

            if (Random.Range(0, _lootChance) == 0)
            {
                RemoveArmor(true);
            }

            if (Random.Range(0, _lootChance) == 0)
            {
                RemoveHelmet(true);
            }

            if (Random.Range(0, _lootChance) == 0)
            {
                RemoveShield(true);
            }

            if (Random.Range(0, _lootChance) == 0)
            {
                RemoveAccessory(true);
            }
        }
    }

    public void AddAccessoryBonus(Accessory _accessory)
    {
        // Starts at icon 100 and then sets an icon number, a unit flag, or both for the listed
        // accessories; unlisted items keep 100 and set nothing.
        wearableAccessoryIconNumber = 100;

        switch (_accessory.itemNumber)
        {
            case 5000://War ink
                wearableAccessoryIconNumber = 0;
                break;
            case 5001://Ol' Scratch
                wearableAccessoryIconNumber = 1;
                break;
            case 5004://Medigel
                wearableAccessoryIconNumber = 4;
                break;
            case 5006://Rebreather
                wearableAccessoryIconNumber = 6;
                break;
            case 5008://War-Painted Monacle
                hasMonacle = true;
                wearableAccessoryIconNumber = 8;
                break;
            case 5009://Manthergizer
                hasMouthguard = true;
                break;
            case 5011://War Face
                wearableAccessoryIconNumber = 11;
                break;
            case 5012://Goggalossus
                hasWeldingGoggles = true;
                wearableAccessoryIconNumber = 12;
                break;
            case 5013://Sock Monkey
                hasSockMonkey = true;
                break;
            case 5501://Camping Lantern
                hasCampingLantern = true;
                break;
            case 5504: //Strange Compass
                // The compass sets a flag on PlayerOperation rather than on the unit, and
                // RemoveAccessoryBonus does not reset it.
                Raiders.PlayerOperation.hasCompassAccessory = true;
                break;
            case 5505: //Toothbrush
                hasToothbrush = true;
                break;
        }
    }

    /// <summary>
    /// Clears only the unit's accessory flags; wearableAccessoryIconNumber keeps its last value
    /// until AddAccessoryBonus runs.
    /// </summary>
    public void RemoveAccessoryBonus()
    {
        hasMonacle = false;
        hasMouthguard = false;
        hasWeldingGoggles = false;
        hasSockMonkey = false;
        hasWaterPurifier = false;
        hasCampingLantern = false;
        hasToothbrush = false;
    }

    /// <summary>
    /// True for exactly the accessory numbers that AddAccessoryBonus gives an icon other than 100;
    /// false for an empty slot.
    /// </summary>
    public bool CheckIfWearableAccessory()
    {
        bool _valid = false;

        if (AccessoryEquipped.Count > 0)
        {
            Accessory _accessory = AccessoryEquipped[0];

            if(_accessory.itemNumber == 5000 || _accessory.itemNumber == 5001 || _accessory.itemNumber == 5004 || _accessory.itemNumber == 5006 || _accessory.itemNumber == 5008 || _accessory.itemNumber == 5011 || _accessory.itemNumber == 5012)
            {
                _valid = true;
            }
        }

        return _valid;
    }

    /// <summary>
    /// Weapons are upgraded only for soldiers and soldier leaders, while armor and helmets are
    /// upgraded for any unit.
    /// </summary>
    public void UpgradeEquipment()
    {
        if (isSoldier || isSoldierLeader)
        {
            foreach (Weapon W in WeaponEquipped)
            {
                W.UpgradeHostileItem();
            }
        }

        foreach (Armor W in ArmorEquipped)
        {
            W.UpgradeHostileItem();
        }

        foreach (Helmet W in HelmetEquipped)
        {
            W.UpgradeHostileItem();
        }
    }

    /// <summary>
    /// Counts the kill on the unit and its weapon; player units also add organization kills. Laws
    /// 17 and 27 add fear, and law 17 also adjusts wasteland vigilance.
    /// </summary>
    public void AddKill()
    {
        kills = kills + 1;

        if (isPlayerOwned || isPlayerLeader)
        {
            Raiders.PlayerOperation.AdjustOrganizationKills();
        }

        if (WeaponEquipped.Count != 0)
        {
            WeaponEquipped[0].AddKillNotch();
        }

        if (isPlayerOwned)
        {
            if (Raiders.PlayerOperation.CheckLawAdopted(17))
            {
                Raiders.PlayerOperation.AddFear(false, Raiders.PlayerOperation.law17Bonus, false);
                Raiders.WastelandVigilance.AdjustVigilance(Raiders.PlayerOperation.law17Penalty);
            }
        }

        if (isPlayerOwned)
        {
            if (Raiders.PlayerOperation.CheckLawAdopted(27))
            {
                Raiders.PlayerOperation.AddFear(false, Raiders.PlayerOperation.law27Bonus, false);
            }
        }
    }

    /// <summary>
    /// Rebuilds the action lists from scratch: basic attack, then weapon, shield and accessory
    /// actions, the five regular actions, reload, sorted perk actions and, for the player leader,
    /// action 501.
    /// </summary>
    public void PopulateActions()
    {
        RegularActionsAvailable.Clear();
        ActionsAvailable.Clear();
        AttackActionsAvailable.Clear();

        // The basic attack must stay at index 0, because its stamina cost is set through index 0
        // of both lists; the lists share the same Action object.
        Action _basicAttack = new Action(0);
        ActionsAvailable.Add(_basicAttack);
        AttackActionsAvailable.Add(_basicAttack);

        if (WeaponEquipped.Count != 0)
        {
            ActionsAvailable[0].actionStaminaCost = WeaponEquipped[0].staminaCost;
            AttackActionsAvailable[0].actionStaminaCost = WeaponEquipped[0].staminaCost;
        }

        else
        {
            ActionsAvailable[0].actionStaminaCost = 1;
            AttackActionsAvailable[0].actionStaminaCost = 1;
        }

        if (WeaponEquipped.Count != 0)
        {
            foreach (Action A in WeaponEquipped[0].ActionsAvailable)
            {
                ActionsAvailable.Add(A);
                AttackActionsAvailable.Add(A);
            }
        }

        if (ShieldEquipped.Count != 0)
        {
            foreach (Action A in ShieldEquipped[0].ActionsAvailable)
            {
                ActionsAvailable.Add(A);
                AttackActionsAvailable.Add(A);
            }
        }

        if (AccessoryEquipped.Count != 0)
        {
            foreach (Action A in AccessoryEquipped[0].ActionsAvailable)
            {
                ActionsAvailable.Add(A);
                AttackActionsAvailable.Add(A);
            }
        }

        Action _stand = new Action(1);
        ActionsAvailable.Add(_stand);
        RegularActionsAvailable.Add(_stand);

        Action _guard = new Action(2);
        ActionsAvailable.Add(_guard);
        RegularActionsAvailable.Add(_guard);

        Action _move = new Action(3);
        ActionsAvailable.Add(_move);
        RegularActionsAvailable.Add(_move);

        Action _run = new Action(4);
        ActionsAvailable.Add(_run);
        RegularActionsAvailable.Add(_run);

        Action _surrender = new Action(5);
        ActionsAvailable.Add(_surrender);
        RegularActionsAvailable.Add(_surrender);

        // The reload action is added only when isRanged is false, and it goes to ActionsAvailable
        // alone.
        if (!isRanged)
        {
            Action _reload = new Action(6);
            ActionsAvailable.Add(_reload);
        }

        // Comparing the first argument to the second sorts perk actions in ascending actionNumber.
        PerksActionsAvailable.Sort((y, x) => y.actionNumber.CompareTo(x.actionNumber));

        foreach (Action _action in PerksActionsAvailable)
        {
            ActionsAvailable.Add(_action);
        }

        if (isPlayerLeader)
        {
            Action _leader = new Action(501);
            ActionsAvailable.Add(_leader);
        }
    }

    /// <summary>
    /// Each call ticks three countdowns down by one. A countdown already at 0 stays at 0 and keeps
    /// its effect off; for example, shieldsUpCountdown 2 survives one call and clears the bonus on
    /// the second.
    /// </summary>
    public void CountdownUnitBuffs()
    {
        guardedStanceCountdown -= 1;
        if (guardedStanceCountdown <= 0)
        {
            guardedStanceCountdown = 0;
            guardedStanceCombatBonus = 0;
        }

        shieldsUpCountdown -= 1;
        if (shieldsUpCountdown <= 0)
        {
            shieldsUpCountdown = 0;
            shieldsUpCombatBonus = 0;
        }

        stunnedCountdown -= 1;
        if (stunnedCountdown <= 0)
        {
            stunnedCountdown = 0;
            isStunned = false;
        }
    }

    /// <summary>
    /// Inputs other than 0 to 2 do nothing. Each class appends sixteen perks whose third argument
    /// equals their list position, which AutoLevelPerks relies on when it indexes 0 to 15. Calling
    /// this again appends another set.
    /// </summary>
    public void CreateClass(int _input)
    {
        switch (_input)
        {
            case 0:
                CreateMasochist();
                break;
            case 1:
                CreateHellion();
                break;
            case 2:
                CreateBrutician();
                break;
        }
    }

    private void CreateMasochist()
    {
        classSelected = true;
        classNumber = 0;
        classLabel = GameText.masochist;

        PerksAvailable.Add(new Perk(0, 0, 0)); //Strong Back
        PerksAvailable.Add(new Perk(0, 1, 1));//Stubborn Bastard
        PerksAvailable.Add(new Perk(0, 2, 2));//Very Nearly Dead
        PerksAvailable.Add(new Perk(0, 3, 3));//Too Stupid To Fall
        PerksAvailable.Add(new Perk(0, 4, 4));//Batterer
        PerksAvailable.Add(new Perk(0, 5, 5));//Head Banger
        PerksAvailable.Add(new Perk(0, 6, 6));//Pack Animal
        PerksAvailable.Add(new Perk(0, 7, 7));//The Colossus
        PerksAvailable.Add(new Perk(0, 8, 8));//Shield Expert
        PerksAvailable.Add(new Perk(0, 9, 9));//Hit Me Again
        PerksAvailable.Add(new Perk(0, 10, 10));//Wild Thing
        PerksAvailable.Add(new Perk(0, 11, 11));//Shanker's Hours
        PerksAvailable.Add(new Perk(0, 12, 12));//OppPropMas
        PerksAvailable.Add(new Perk(0, 13, 13));//Gunning For You
        PerksAvailable.Add(new Perk(0, 14, 14));
        PerksAvailable.Add(new Perk(0, 15, 15));
    }

    private void CreateHellion()
    {
        classSelected = true;

        classNumber = 1;

        classLabel = GameText.hellion;

        PerksAvailable.Add(new Perk(1, 50, 0));//Keen To Kill
        PerksAvailable.Add(new Perk(1, 51, 1));//Idiot's Bellow
        PerksAvailable.Add(new Perk(1, 52, 2));//Risky Business
        PerksAvailable.Add(new Perk(1, 53, 3));//Bloodscent
        PerksAvailable.Add(new Perk(1, 54, 4));//Dickhead
        PerksAvailable.Add(new Perk(1, 55, 5));//Digging Death
        PerksAvailable.Add(new Perk(1, 56, 6));//Agile Mover
        PerksAvailable.Add(new Perk(1, 57, 7));//Sharp Shooter
        PerksAvailable.Add(new Perk(1, 58, 8));//Can't Touch This
        PerksAvailable.Add(new Perk(1, 59, 9));//I Spit At Thee
        PerksAvailable.Add(new Perk(1, 60, 10));//Doctor Death
        PerksAvailable.Add(new Perk(1, 61, 11));//Master Shredder
        PerksAvailable.Add(new Perk(1, 62, 12));//OppPropHel
        PerksAvailable.Add(new Perk(1, 63, 13));//War-Wall Blasted
        PerksAvailable.Add(new Perk(1, 64, 14));//Hold My Beer
        PerksAvailable.Add(new Perk(1, 65, 15));//Shit Disturber
    }

    private void CreateBrutician()
    {
        classSelected = true;

        classNumber = 2;

        classLabel = GameText.brutician;

        PerksAvailable.Add(new Perk(2, 100, 0));//Born To Kill
        PerksAvailable.Add(new Perk(2, 101, 1));//Do Unto Others
        PerksAvailable.Add(new Perk(2, 102, 2));//Old Sport
        PerksAvailable.Add(new Perk(2, 103, 3));//Rock & Roll Taker
        PerksAvailable.Add(new Perk(2, 104, 4));//Corned Tiger
        PerksAvailable.Add(new Perk(2, 105, 5));//Whats Wrong
        PerksAvailable.Add(new Perk(2, 106, 6));//Ganker
        PerksAvailable.Add(new Perk(2, 107, 7));//No Gumption
        PerksAvailable.Add(new Perk(2, 108, 8));//Grandpa Snuff
        PerksAvailable.Add(new Perk(2, 109, 9));//Roll The Dice
        PerksAvailable.Add(new Perk(2, 110, 10));//Opp Prop Bru
        PerksAvailable.Add(new Perk(2, 111, 11));//He Was An Asshole
        PerksAvailable.Add(new Perk(2, 112, 12));//The Departed
        PerksAvailable.Add(new Perk(2, 113, 13));//Two Handed
        PerksAvailable.Add(new Perk(2, 114, 14));//The End Is Coming
        PerksAvailable.Add(new Perk(2, 115, 15));//Heavy Attack
    }

    /// <summary>
    /// Recomputes only the condition-based perk bonuses, and only for perks taken; other bonus
    /// fields keep the values set elsewhere. It reads current gear, injuries and bleeding, so it is
    /// called after the Add, Remove and injury methods change them.
    /// </summary>
    public void RefreshPerkBonuses()
    {
        if(shieldExpertPerkTaken)
        {
            if(ShieldEquipped.Count != 0)
            {
                shieldExpertBonus = GameData.shieldMasterBonus;
            }

            else
            {
                shieldExpertBonus = 0;
            }
        }
   
        if(headBangerPerkTaken)
        {
            if(HelmetEquipped.Count != 0)
            {
                headBangerBonus = GameData.headBangerBonus;
            }

            else
            {
                headBangerBonus = 0;
            }
        }

        if(colossusPerkTaken)
        {
            if(ArmorEquipped.Count != 0)
            {
                colossusPerkBonus = GameData.colossusBonus;
            }

            else
            {
                colossusPerkBonus = 0;
            }
        }

        if(wildThingPerkTaken)
        {
            if(isBleeding)
            {
                wildThingBonus = GameData.wildThingBonus;
            }

            else
            {
                wildThingBonus = 0;
            }
        }

        if (hitMeAgainPerkTaken)
        {
            if (InjuryList.Count != 0)
            {
                hitMeAgainBonus = GameData.hitMeAgainBonus;
            }

            else
            {
                hitMeAgainBonus = 0;
            }
        }

        if (agileMoverPerkTaken)
        {
            // Agile mover resets to 0 first, so the bonus applies only while the worn armor is in
            // category 4 or 5.
            agileMoverBonus = 0;

            if (ArmorEquipped.Count != 0)
            {
                if(ArmorEquipped[0].itemCategory == 4 || ArmorEquipped[0].itemCategory == 5)
                {
                    agileMoverBonus = GameData.agileMoverBonus;
                }
            }
        }

        // Born to kill compares the full GetInitiative total, including gear and penalties, with
        // the GameData trigger at call time.
        if (bornToKillPerkTaken)
        {
            if (GetInitiative() >= GameData.bornToKillTrigger)
            {
                bornToKillBonus = GameData.bornToKillBonus;
            } 
            else
            {
                bornToKillBonus = 0;
            }
        }

    }

    /// <summary>
    /// Picks class 0, 1 or 2 with equal chance.
    /// </summary>
    public void AutoChooseClass()
    {
        int _class = Random.Range(0, 3);

        CreateClass(_class);
    }

    /// <summary>
    /// Spends skill points at random. Each draw from 0 to 7 raises one stat if affordable and,
    /// where a maximum is checked, below it; a draw of 2 spends nothing.
    /// </summary>
    public void AutoLevelSkills()
    {
        int _counter = 0;

        while (skillPoints != 0)
        {
            _counter += 1;
            int _number = Random.Range(0, 8);

            if (_number == 0 && skillPoints >= GameData.initiativeCost)
            {
                AddToStat(0);
            }

            if (_number == 1 && skillPoints >= GameData.hitPointCost)
            {
                AddToStat(1);
            }

            if (_number == 3 && stamina < GameData.staminaMaximum && skillPoints >= GameData.staminaCost)
            {
                AddToStat(3);
            }

            if (_number == 4 && hitChance < GameData.hitChanceMaximum && skillPoints >= GameData.hitChanceCost)
            {
                AddToStat(4);
            }

            if (_number == 5 && hitDamage < GameData.hitDamageMaximum && skillPoints >= GameData.hitDamageCost)
            {
                AddToStat(5);
            }

            if (_number == 6 && criticalChance < GameData.criticalChanceMaximum && skillPoints >= GameData.criticalChanceCost)
            {
                AddToStat(6);
            }

            if (_number == 7 && skillPoints >= GameData.criticalDamageCost)
            {
                AddToStat(7);
            }

            // The loop stops at zero points or after 100 draws, so points that cannot be spent
            // remain.
            if (_counter == 100)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Perk tiers open by level: at 2 the first three perks, at 3 the first four, at 5 and 7 perks
    /// 4 to 7, at 10 and 13 perks 8 to 11, at 17 and 21 perks 12 to 15, and at 25 any perk whose
    /// cost fits. Other levels spend nothing.
    /// </summary>
    public void AutoLevelPerks()
    {
        if (!classSelected)
        {
            CreateClass(Random.Range(0, 3));
        }

        int _counter1 = 0;
        // Each tier tries at most 10 draws, 100 at level 25, so points may remain when the drawn
        // perks are already acquired.
        while (level == 2 && perkPointsAvailable != 0)
        {
            _counter1 += 1;

            int _number = Random.Range(0, 3);

            if (!PerksAvailable[_number].perkAcquired)
            {
                PerksAvailable[_number].ActivatePerk(this);
            }

            if (_counter1 >= 10)
            {
                break;
            }
        }

        _counter1 = 0;
        while (level == 3 && perkPointsAvailable != 0)
        {
            _counter1 += 1;

            int _number = Random.Range(0, 4);

            if (!PerksAvailable[_number].perkAcquired)
            {
                PerksAvailable[_number].ActivatePerk(this);
            }

            if (_counter1 >= 10)
            {
                break;
            }
        }

        _counter1 = 0;
        while (level == 5 && perkPointsAvailable != 0)
        {
            _counter1 += 1;

            int _number = Random.Range(4, 8);

            if (!PerksAvailable[_number].perkAcquired)
            {
                PerksAvailable[_number].ActivatePerk(this);
            }

            if (_counter1 >= 10)
            {
                break;
            }
        }

        _counter1 = 0;
        while (level == 7 && perkPointsAvailable != 0)
        {
            _counter1 += 1;

            int _number = Random.Range(4, 8);

            if (!PerksAvailable[_number].perkAcquired)
            {
                PerksAvailable[_number].ActivatePerk(this);
            }

            if (_counter1 >= 10)
            {
                break;
            }
        }

        _counter1 = 0;
        while (level == 10 && perkPointsAvailable != 0)
        {
            _counter1 += 1;

            int _number = Random.Range(8, 12);

            if (!PerksAvailable[_number].perkAcquired)
            {
                PerksAvailable[_number].ActivatePerk(this);
            }

            if (_counter1 >= 10)
            {
                break;
            }
        }

        _counter1 = 0;
        while (level == 13 && perkPointsAvailable != 0)
        {
            _counter1 += 1;

            int _number = Random.Range(8, 12);

            if (!PerksAvailable[_number].perkAcquired)
            {
                PerksAvailable[_number].ActivatePerk(this);
            }

            if (_counter1 >= 10)
            {
                break;
            }
        }

        _counter1 = 0;
        while (level == 17 && perkPointsAvailable != 0)
        {
            _counter1 += 1;

            int _number = Random.Range(12, 16);

            if (!PerksAvailable[_number].perkAcquired)
            {
                PerksAvailable[_number].ActivatePerk(this);
            }

            if (_counter1 >= 10)
            {
                break;
            }
        }

        _counter1 = 0;
        while (level == 21 && perkPointsAvailable != 0)
        {
            _counter1 += 1;

            int _number = Random.Range(12, 16);

            if (!PerksAvailable[_number].perkAcquired)
            {
                PerksAvailable[_number].ActivatePerk(this);
            }

            if (_counter1 >= 10)
            {
                break;
            }
        }

        _counter1 = 0;
        while (level == 25 && perkPointsAvailable != 0)
        {
            _counter1 += 1;

            int _number = Random.Range(0, 16);

            // Only the level-25 tier checks perkCost against the points available before
            // activating a perk.
            if (!PerksAvailable[_number].perkAcquired && PerksAvailable[_number].perkCost <= perkPointsAvailable)
            {
                PerksAvailable[_number].ActivatePerk(this);
            }

            if (_counter1 >= 100)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Each step adds 500 experience and can raise at most one level; whether a step levels up
    /// depends on experiencePointsRequired.
    /// </summary>
    public void BoostUnitLevel(int _amount)
    {
        for (int i = 0; i < _amount; i++)
        {
            AddExperiencePoints(500);
        }
    }

    /// <summary>
    /// Weights each stat, takes the largest weighted value, and gives the first stat that reaches
    /// it a bio text, an origin number and a bonus; tribal units are then overridden. Each choice
    /// also bumps a shared counter.
    /// </summary>
    public void ChooseBio()
    {
        Raiders.MiscGameData.totalCounter += 1;

        bool _taken = false;
        int _max = 4;

        // Stamina is weighted by 7.2, damage by 3, critical chance by 1.4, critical damage by 5.7,
        // and hit points and hit chance by 1. For example, hit points 60 and stamina 6 give
        // weighted values of 60 and 43.
        float _h = 7.2f;
        float _w = 1f;

        float _arr = 1f;
        float _dmg = 3f;
        float _cr = 1.4f;
        float _cd = 5.7f;

        List<int> _listOfBonus = new List<int>();
        _listOfBonus.Add((int)(hitPoints * _w));
        _listOfBonus.Add((int)(stamina * _h));
        _listOfBonus.Add((int)(hitChance * _arr));
        _listOfBonus.Add((int)(hitDamage * _dmg));
        _listOfBonus.Add((int)(criticalChance * _cr));
        _listOfBonus.Add((int)(criticalDamage * _cd));

        // Sorted in descending order, so index 0 holds the largest weighted value.
        _listOfBonus.Sort((x, y) => y.CompareTo(x));

        // Ties go to the first stat checked, in the order hit points, stamina, hit chance, damage,
        // critical chance, critical damage. With hit points 60, stamina 6, hit chance 50, damage
        // 15, critical chance 20 and critical damage 8, the weights are 60, 43, 50, 45, 28 and 45,
        // so hit points win.
        if ((int)(hitPoints * _w) == _listOfBonus[0])
        {
            Raiders.MiscGameData.hitPointCounter += 1;

            _taken = true;
            // _max is 4, so the bio index runs from 0 to 3.
            int _number = Random.Range(0, _max);

            originNumber = 0;
            hitPoints = hitPoints + GameData.largeBioBonus;

            switch (_number)
            {
                case 0:
                    unitBio = GameText.hitPointBio0;
                    break;
                case 1:
                    unitBio = GameText.hitPointBio1;
                    break;
                case 2:
                    unitBio = GameText.hitPointBio2;
                    break;
                case 3:
                    unitBio = GameText.hitPointBio3;
                    break;
                case 4:
                    unitBio = GameText.hitPointBio4;
                    break;
                case 5:
                    unitBio = GameText.hitPointBio5;
                    break;
            }
        }

        if ((int)(stamina * _h) == _listOfBonus[0] && !_taken)
        {
            Raiders.MiscGameData.staminaCounter += 1;

            _taken = true;
            int _number = Random.Range(0, _max);

            originNumber = 1;
            stamina = stamina + GameData.smallBioBonus;

            switch (_number)
            {
                case 0:
                    unitBio = GameText.staminaBio0;
                    break;
                case 1:
                    unitBio = GameText.staminaBio1;
                    break;
                case 2:
                    unitBio = GameText.staminaBio2;
                    break;
                case 3:
                    unitBio = GameText.staminaBio3;
                    break;
                case 4:
                    unitBio = GameText.staminaBio4;
                    break;
                case 5:
                    unitBio = GameText.staminaBio5;
                    break;
            }
        }

        if ((int)(hitChance * _w) == _listOfBonus[0] && !_taken)
        {
            Raiders.MiscGameData.hitChanceCounter += 1;
            _taken = true;
            int _number = Random.Range(0, _max);

            originNumber = 2;
            hitChance = hitChance + GameData.mediumBioBonus;

            switch (_number)
            {
                case 0:
                    unitBio = GameText.hitChanceBio0;
                    break;
                case 1:
                    unitBio = GameText.hitChanceBio1;
                    break;
                case 2:
                    unitBio = GameText.hitChanceBio2;
                    break;
                case 3:
                    unitBio = GameText.hitChanceBio3;
                    break;
                case 4:
                    unitBio = GameText.hitChanceBio4;
                    break;
                case 5:
                    unitBio = GameText.hitChanceBio5;
                    break;
            }
        }

        if ((int)(hitDamage * _dmg) == _listOfBonus[0] && !_taken)
        {
            Raiders.MiscGameData.hitDamageCounter += 1;

            _taken = true;
            int _number = Random.Range(0, _max);

            originNumber = 3;
            hitDamage = hitDamage + GameData.largeBioBonus;

            switch (_number)
            {
                case 0:
                    unitBio = GameText.hitDamageBio0;
                    break;
                case 1:
                    unitBio = GameText.hitDamageBio1;
                    break;
                case 2:
                    unitBio = GameText.hitDamageBio2;
                    break;
                case 3:
                    unitBio = GameText.hitDamageBio3;
                    break;
                case 4:
                    unitBio = GameText.hitDamageBio4;
                    break;
                case 5:
                    unitBio = GameText.hitDamageBio5;
                    break;
            }
        }

        if ((int)(criticalChance * _cr) == _listOfBonus[0] && !_taken)
        {
            Raiders.MiscGameData.criticalChanceCounter += 1;

            _taken = true;
            int _number = Random.Range(0, _max);

            originNumber = 4;
            criticalChance = criticalChance + GameData.mediumBioBonus;

            switch (_number)
            {
                case 0:
                    unitBio = GameText.critChanceBio0;
                    break;
                case 1:
                    unitBio = GameText.critChanceBio1;
                    break;
                case 2:
                    unitBio = GameText.critChanceBio2;
                    break;
                case 3:
                    unitBio = GameText.critChanceBio3;
                    break;
                case 4:
                    unitBio = GameText.critChanceBio4;
                    break;
                case 5:
                    unitBio = GameText.critChanceBio5;
                    break;
            }
        }

        if ((int)(criticalDamage * _cd) == _listOfBonus[0] && !_taken)
        {
            Raiders.MiscGameData.criticalDamageCounter += 1;

            _taken = true;
            int _number = Random.Range(0, _max);

            originNumber = 5;
            criticalDamage = criticalDamage + GameData.largeBioBonus;

            switch (_number)
            {
                case 0:
                    unitBio = GameText.critDamageBio0;
                    break;
                case 1:
                    unitBio = GameText.critDamageBio1;
                    break;
                case 2:
                    unitBio = GameText.critDamageBio2;
                    break;
                case 3:
                    unitBio = GameText.critDamageBio3;
                    break;
                case 4:
                    unitBio = GameText.critDamageBio3;
                    break;
                case 5:
                    unitBio = GameText.critDamageBio3;
                    break;
            }
        }

        // The tribal override replaces the origin and bio but keeps the bonus from the branch
        // above, so a tribal unit gains both.
        if (isTribal)
        {
            originNumber = 6;
            unitBio = GameText.tribalBio;
            hitChance = hitChance + GameData.mediumBioBonus;
            hitDamage = hitDamage + GameData.largeBioBonus;
        }
    }

    /// <summary>
    /// Sets a fixed bio per recruitment source. originNumber and stats are untouched, and other
    /// inputs leave the bio as it was.
    /// </summary>
    public void ChooseBio(int _input)
    {
        switch (_input)
        {
            case 0:
                unitBio = GameText.militiaBio;
                break;
            case 1:
                unitBio = GameText.mercenaryBio;
                break;
            case 2:
                unitBio = GameText.regulatorBio;
                break;
            case 3:
                unitBio = GameText.slaverBio;
                break;
            case 4:
                unitBio = GameText.villagerBio;
                break;
            case 5:
                unitBio = GameText.soldierBio;
                break;
            case 6:
                unitBio = GameText.cultistBio;
                break;
            case 7:
                unitBio = GameText.renegadeBio;
                break;
        }
    }

    /// <summary>
    /// Describes the bonus that ChooseBio applied for the stored originNumber; value 6 lists both
    /// tribal bonuses, and unknown values return an empty string.
    /// </summary>
    public string GetOriginBonus()
    {
        string _origin = "";

        switch (originNumber)
        {
            case 0:
                _origin = "(+" +GameData.largeBioBonus + ") " + GameText.hitPoints;
                break;
            case 1:
                _origin = "(+" + GameData.smallBioBonus + ") " + GameText.stamina;
                break;
            case 2:
                _origin = "(+" + GameData.mediumBioBonus + ") " + GameText.hitChance;
                break;
            case 3:
                _origin = "(+" + GameData.largeBioBonus + ") " + GameText.hitDamage;
                break;
            case 4:
                _origin = "(+" + GameData.mediumBioBonus + ") " + GameText.criticalChance;
                break;
            case 5:
                _origin = "(+" + GameData.largeBioBonus + ") " + GameText.criticalDamage;
                break;
            case 6:
                _origin = "(+" + GameData.mediumBioBonus + ") " + GameText.hitChance + ", (+" + GameData.largeBioBonus + ") " + GameText.hitDamage;
                break;
        }

        return _origin;
    }
}
