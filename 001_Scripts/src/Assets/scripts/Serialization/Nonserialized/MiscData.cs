using UnityEngine;

[System.Serializable]
/// <summary>
/// Miscellaneous data stored separately from the SerializePlayer object.
/// </summary>
public class MiscData
{
    public bool noMovement; // used for blocking player movement whilst in combat

    public int lastTimeSpeedSetting; // used for pausing and unpausing the simulation

    public float lastCameraZoomSetting;

    /// <summary>
    /// These four flags start true on a new instance. Every other bool starts false, every int at
    /// zero and RecruitedUnit at null.
    /// </summary>
    public bool organizationHasLeader = true;

    public int consumableAmount;

    public bool combatMode;

    public bool leaderIsDead;

    public bool leaderIsRetired;

    public bool gameOverShown;

    public bool initialPlayerPartyGenerated;

    public bool improvedRaiders; // if false, triggers initial setting of raider stats (particularly level bonuses) for 1st game day

    public bool gameStarted; // false until the city is generated and the game loaded

    public bool partyRequiresFood = true; // flag used for organizations with an unlimited supply of food
    public bool showTutorials = true;

    public int unitNumberCounter; // a counter that is continuously added to. Used to automatically generate unit names. 

    public int humanShieldNumberCounter;

    public bool autoLevelAll;

    /// <summary>
    /// The dividers and multipliers also start at zero. In C#, integer division by a divider still
    /// at zero throws DivideByZeroException.
    /// </summary>
    public int fearDivider;

    public int scavengeMultiplier;

    public int alertnessDivider;

    public int buildingDivider;

    public bool successionAllowed;

    public bool noEndGameEvent;

    public bool equipOnStart;

    public int consumableMultiplier;

    public int specialCaravansDeployed;

    public bool enableAutoSave = true;

    /// <summary>
    /// These counters have no bounds. An int incremented past 2,147,483,647 wraps to a negative
    /// value unless the code runs in a checked context.
    /// </summary>
    public int totalCounter;

    public int hitPointCounter;

    public int staminaCounter;

    public int hitChanceCounter;

    public int hitDamageCounter;

    public int criticalChanceCounter;

    public int criticalDamageCounter;

    public int noneCounter;

    public int bribesIssued;
    public int threatsIssued;

    public bool dailyEventTriggered;
    public int hideoutDiscoveredCount;

    /// <summary>
    /// One-shot flags that start false on a new instance. This class has no methods, so nothing
    /// here ever resets them.
    /// </summary>
    public bool raiderRanAway;
    public bool raiderDiedArena;
    public bool raiderLowMorale;
    public bool locationRazed;
    public bool atrocityCommitted;
    public bool caravanDestroyed;

    public bool tileScavenged;
    public bool raiderBaseDestroyed;
    public bool manpowerEscaped;
    public bool newLeader;
    public bool tribalHired;
    public bool recruitHired;
    public bool radioLooted;
    public bool artilleryUsed;
    public bool suicideVestUsed;
    public bool camelAcquired;
    public bool defectorAdded;
    public bool raiderExiled;
    public bool workerEscaped;
    public bool trapArmed;
    public bool regulatorPartyDefeated;
    public bool settlementCloseToUprising;
    public bool citadelVisited;
    public bool armsDealerVisited;
    public bool slaversVisited;
    public bool brothelActive;
    public bool gamblingDenActive;
    public bool counterfeitBuildingActive;
    public bool madeArt;
    public bool sledFound;
    public bool iedTrapLaid;
    public bool tractorFound;
    public bool leakedBase;
    public bool hostageTaken;
    public bool bigHaulTaken;
    public bool tribalLeader;
    public bool raiderPrisoner;
    public bool expeditionaryPartyDefeated;

    public bool governorRaidersDefeated;
    public bool governorRaidersReturned;
    public bool wastelandJanitor;
    public bool treasureDiscovered;
    public bool lowAmmoReported;
    public bool prisonerEscaped;

    public Unit RecruitedUnit; // Store a player recruited unit (from Wastelander Inn, Slavers Auction) until the next combat.
}
