/*
 * Runs a turn-based battle between two lines of units, with all state kept in static fields and
 * lists that every method shares. BuildFightLists sorts the units passed in into active, reserve,
 * front-row (melee) and back-row (ranged) lists. StartCombat then resets per-fight values, applies
 * start-of-fight perks and calls Turn. Turn makes the head of InitiativeList the actor: computer
 * units go straight through ChooseAction and ExecuteAction, while player units wait on the command
 * bar; EndTurn drops the actor from the order, starts a new round when the order empties, and
 * calls Turn again. CheckEndCombat, reached from Turn and from a leader's death, ends the fight
 * when one side's active list is empty and settles the defeated, while CombatUI movements and
 * coroutines carry the flow between steps.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Combat
{
    /// <summary>
    /// Selects rule variants all through the class: 20, 21 and 22 skip human shields and change
    /// journal and kill rules, 22 also supplies 1000 ammo and makes defeats non-lethal unless the
    /// attacker is an animal, and 10, 15 and 30 draw reload ammo from the first player base instead
    /// of the selected party.
    /// </summary>
    public static int combatType;
    // the duels (20 with a party's leader, 21 a raider's challenge for the lead, 22 the fight pits) and capturing a location
    public const int COMBATHOME = 20;
    public const int COMBATCAPITAL = 21;
    public const int COMBATMANUAL = 22;
    public const int COMBATCAPTURE = 6;
    /// <summary>
    /// Set only by CheckEndCombat once a side's active list is empty; FinalizeDefeatedFate reads it
    /// to decide between capture of player units and defection of enemy units.
    /// </summary>
    public static bool humanWon;
    public static bool partyDuel;
    public static bool eventCombat;
    public static int fearGained;
    public static int infamyGained;

    /// <summary>
    /// DefeatUnit adds to playerDefeatsForMatch when a computer-side unit falls and to
    /// computerDefeatsForMatch when a player unit falls; Ganker turns these counts into a
    /// per-defeat bonus for each side, and StartCombat zeroes both.
    /// </summary>
    public static int playerDefeatsForMatch;
    public static int computerDefeatsForMatch;

    public static bool allowAttackingSecondRow;
    public static bool actionSelected;
    public static bool combatStarted;
    public static bool combatOver;
    /// <summary>
    /// True while the current actor is player-owned; DetermineAttackingUnit sets it, and
    /// ExecuteAction refuses to run an action for a player-owned unit while it is false.
    /// </summary>
    public static bool humanTurn;
    public static bool criticalHit;
    public static bool unitBleedingTime;
    /// <summary>
    /// tauntCalled and TauntingUnit work as a pair: Taunt sets both, DefeatUnit clears both when
    /// the taunter falls, StartCombat clears the flag, and only computer attackers are redirected
    /// by them.
    /// </summary>
    public static bool tauntCalled;
    /// <summary>
    /// Set by RollTheDice and cleared in EndTurn; ChooseAction drops perk action 322 while it is
    /// set.
    /// </summary>
    public static bool rollTheDiceActivated;
    /// <summary>
    /// Once set by DetonateExplosiveTrap, AddTrapActionIfAvailable stops adding action 1000 to
    /// player units; StartCombat clears it for the next fight.
    /// </summary>
    public static bool trapDetonated;
    public static bool artilleryCalled;
    /// <summary>
    /// Per-side record set by Bugle; CheckIfTargetValid rejects action 243 for any attacker once
    /// bugleUsedEnemy is true.
    /// </summary>
    public static bool bugleUsedPlayer;
    public static bool bugleUsedEnemy;

    /// <summary>
    /// The places the fight draws units from; ResetAllCombatExperience clears experience on the
    /// units attached to each one that is not null, and AddTrapActionIfAvailable reads
    /// SelectedLocation for traps.
    /// </summary>
    public static Party SelectedPlayerParty;
    public static NPCParty SelectedEnemyParty;
    public static Location SelectedLocation;
    public static Tile SelectedCombatTile;
    public static RaiderHideout SelectedRaiderBase;

    /// <summary>
    /// AttackingUnit and DefendingUnit are the current actor and its target; most action helpers
    /// read them instead of taking parameters, so both must be set before ExecuteAction or any
    /// helper it calls. Turn clears them at the start of each turn.
    /// </summary>
    public static Unit SelectedPlayerUnit;
    public static Unit SelectedEnemyUnit;
    public static Unit AttackingUnit;
    public static Unit DefendingUnit;
    public static Action SelectedAction;
    public static Unit TauntingUnit;

    /// <summary>
    /// round starts at 1 and rises in EndRound; turn counts every actor's turn over the whole fight
    /// and stays 0 until the first Turn call, which is how Turn skips the end-of-fight check before
    /// anyone has acted.
    /// </summary>
    public static int round = 0;
    public static int turn = 0;
    public static int rowMax = 4;

    /// <summary>
    /// Every unit in the fight, active or reserve, with duplicates removed; StartCombat builds it
    /// once, and resets, defeat-based perk counts and the end-of-fight settlement all read it.
    /// Units stay in it after they fall or retreat.
    /// </summary>
    public static List<Unit> MasterList = new List<Unit>();
    /// <summary>
    /// Active units still to act this round, highest initiative first; each turn removes the actor,
    /// and EndRound rebuilds it from the active lists when it runs out.
    /// </summary>
    public static List<Unit> InitiativeList = new List<Unit>();
    public static List<Unit> PlayerList = new List<Unit>();
    public static List<Unit> EnemyList = new List<Unit>();
    /// <summary>
    /// Units handed to BuildFightLists but not assigned to combat; ReplaceDeadUnitFromReserves
    /// moves one into play when an active unit of the same ranged type falls or retreats.
    /// </summary>
    public static List<Unit> PlayerReserveList = new List<Unit>();
    public static List<Unit> EnemyReserveList = new List<Unit>();
    /// <summary>
    /// Copied from Lists.HumanShields outside the duel types; while it holds anyone, computer units
    /// skip regular and perk actions and target only these units.
    /// </summary>
    public static List<Unit> HumanShieldList = new List<Unit>();
    /// <summary>
    /// Holds every player-side unit passed to BuildFightLists, active or reserve, after duplicates
    /// are removed.
    /// </summary>
    public static List<Unit> LostUnitList = new List<Unit>();
    /// <summary>
    /// Front rows hold melee units and back rows ranged units; a unit's index within its row is
    /// what CheckIfCanReachUnitInRow compares, and new reserves join at the end.
    /// </summary>
    public static List<Unit> PlayerFrontRow = new List<Unit>();
    public static List<Unit> EnemyFrontRow = new List<Unit>();
    public static List<Unit> PlayerBackRow = new List<Unit>();
    public static List<Unit> EnemyBackRow = new List<Unit>();
    public static List<Unit> HumanShieldRow = new List<Unit>();
    /// <summary>
    /// Defeated enemy units picked by FinalizeDefeatedFate after a win; the Count check there lets
    /// at most three in.
    /// </summary>
    public static List<Unit> DefectorList = new List<Unit>();
    public static List<Item> LootedEquipment = new List<Item>();
    public static List<Modification> LootedModifications = new List<Modification>();

    /// <summary>
    /// Lets the location's fortifications strike the first units of the party, one unit per
    /// fortification unit, in UnitsAttached order. Each struck unit gets SelectInjury(2), is
    /// flagged as hurt by fortification, and loses a percentage of stored HP with integer division:
    /// at 80 HP and a damage of 25, 80 * 25 / 100 = 20 is removed, leaving 60.
    /// </summary>
    public static void InflictFortificationDamageOnAttackers(Party _party, Location _location)
    {
        int fortificationAmount = _location.GetFortificationUnitsAmount();
        int fortificationDamage = _location.GetFortificationsUnitDamage();

        for (int i = 0; i < fortificationAmount; i++)
        {
            // Stops when there are more fortification units than party members; without it the
            // index would run past UnitsAttached.
            if (i >= _party.UnitsAttached.Count)
                break;

            _party.UnitsAttached[i].SelectInjury(2);
            _party.UnitsAttached[i].wasInjuredByFortification = true;
            _party.UnitsAttached[i].storedHitPoints -= ((_party.UnitsAttached[i].storedHitPoints * fortificationDamage) / 100);
        }
    }

    /// <summary>
    /// Applies a blanket blow to one party and every unit at SelectedLocation, and sets
    /// wasInjuredByWMD on all of them. Party units lose a quarter of stored HP rounded down, so 30
    /// becomes 30 - 7 = 23, and location units are halved, so 31 becomes 15. The flag picks the
    /// enemy party when true and the player party otherwise; SelectedLocation must not be null.
    /// </summary>
    public static void InflictAtrocityDamageOnAll(bool _expeditionAttack)
    {
        Party party = SelectedPlayerParty;

        if (_expeditionAttack == true)
            party = SelectedEnemyParty;

        foreach (Unit unit in party.UnitsAttached)
        {
            int damage = unit.storedHitPoints / 4;
            unit.storedHitPoints = unit.storedHitPoints - damage;
            unit.wasInjuredByWMD = true;
        }

        foreach (Unit unit in SelectedLocation.UnitsAttached)
        {
            unit.storedHitPoints = unit.storedHitPoints / 2;
            unit.wasInjuredByWMD = true;
        }
    }

    /// <summary>
    /// Rebuilds every fight list from the two rosters. Each roster is deduplicated, split by
    /// isAssignedToCombat into active and reserve lists, and the active units split by isRanged
    /// into front and back rows. All lists are cleared before filling, so a second call replaces
    /// the previous layout instead of adding to it. It ends by building the initiative order from
    /// the active lists only.
    /// </summary>
    public static void BuildFightLists(List<Unit> _playerList, List<Unit> _enemyList)
    {
        PlayerList.Clear();
        EnemyList.Clear();
        PlayerReserveList.Clear();
        EnemyReserveList.Clear();
        HumanShieldList.Clear();
        PlayerFrontRow.Clear();
        EnemyFrontRow.Clear();
        PlayerBackRow.Clear();
        EnemyBackRow.Clear();
        HumanShieldRow.Clear();
        LostUnitList.Clear();

        // Distinct keeps the first occurrence in roster order, so a unit listed twice is placed
        // once and each row keeps the roster's order, which fixes every unit's index for reach
        // checks.
        _playerList = _playerList.Distinct().ToList();
        _enemyList = _enemyList.Distinct().ToList();

        foreach (Unit unit in _playerList)
        {
            if (unit.isAssignedToCombat)
            {
                PlayerList.Add(unit);
            }
            // This add sits outside the assignment check, so LostUnitList takes every player-side
            // unit, reserves included.
            LostUnitList.Add(unit);
        }

        foreach (Unit unit in _enemyList)
        {
            if (unit.isAssignedToCombat)
            {
                EnemyList.Add(unit);
            }
        }

        foreach (Unit unit in _playerList)
        {
            if (!unit.isAssignedToCombat)
            {
                PlayerReserveList.Add(unit);
            }
        }

        foreach (Unit unit in _enemyList)
        {
            if (!unit.isAssignedToCombat)
            {
                EnemyReserveList.Add(unit);
            }
        }

        // Duels and fight pits have no human shields; in every other fight the global hostage list
        // is copied in so computer units can be made to target it.
        if (combatType != 20 && combatType != 21 && combatType != 22) 
        {
            foreach (Unit unit in Lists.HumanShields)
            {
                HumanShieldList.Add(unit);
            }
        }

        // The isAssignedToCombat test repeats what the active lists already guarantee; rows end up
        // in the same order as the active lists.
        foreach (Unit unit in PlayerList)
        {
            if (!unit.isRanged)
            {
                if (unit.isAssignedToCombat)
                {
                    PlayerFrontRow.Add(unit);
                }
            }
        }

        foreach (Unit unit in EnemyList)
        {
            if (!unit.isRanged)
            {
                if (unit.isAssignedToCombat)
                {
                    EnemyFrontRow.Add(unit);
                }
            }
        }

        foreach (Unit unit in PlayerList)
        {
            if (unit.isRanged)
            {
                if (unit.isAssignedToCombat)
                {
                    PlayerBackRow.Add(unit);
                }
            }
        }

        foreach (Unit unit in EnemyList)
        {
            if (unit.isRanged)
            {
                if (unit.isAssignedToCombat)
                {
                    EnemyBackRow.Add(unit);
                }
            }
        }

        if (combatType != 20 && combatType != 21 && combatType != 22)
        {
            foreach (Unit unit in HumanShieldList)
            {
                HumanShieldRow.Add(unit);
            }
        }

        // Initiative covers only active units; a reserve swapped in during a round first gets a
        // place at the next round's rebuild.
        BuildInitiativeList(PlayerList, EnemyList);
    }

    /// <summary>
    /// Collects the assigned units of both sides, removes duplicates and sorts by GetInitiative,
    /// highest first, since the comparison runs y against x. List.Sort is not stable, so units with
    /// equal initiative may come out in either order from one rebuild to the next.
    /// </summary>
    public static void BuildInitiativeList(List<Unit> _playerList, List<Unit> _enemyList)
    {
        InitiativeList.Clear();

        foreach (Unit unit in _playerList)
        {
            if (unit.isAssignedToCombat)
            {
                InitiativeList.Add(unit);
            }
        }

        foreach (Unit unit in _enemyList)
        {
            if (unit.isAssignedToCombat)
            {
                InitiativeList.Add(unit);
            }
        }

        InitiativeList = InitiativeList.Distinct().ToList();

        InitiativeList.Sort((x, y) => y.GetInitiative().CompareTo(x.GetInitiative()));
    }

    /// <summary>
    /// Drops the unit that just acted and any unit defeated during the turn. When nobody is left to
    /// act, EndRound starts the next round and rebuilds the order, so the following Turn call finds
    /// a fresh head of the list.
    /// </summary>
    static void UpdateInitiativeAfterTurn()
    {
        InitiativeList.Remove(AttackingUnit);
        InitiativeList.RemoveAll(item => item.wasDefeated);

        if (InitiativeList.Count == 0)
        {
            EndRound();
        }
        CombatUI.instance.PopulateInitiativeGrid();
    }

    /// <summary>
    /// Swaps in the first reserve of the fallen unit's side that matches its type: a ranged unit is
    /// replaced only by a ranged reserve, placed at the end of the back row, and a melee unit only
    /// by a melee reserve at the end of the front row. At most one unit moves in per call. If no
    /// reserve of the matching type exists nothing happens, even when reserves of the other type
    /// remain.
    /// </summary>
    static void ReplaceDeadUnitFromReserves(Unit _defeatedUnit)
    {
        // Early exit when the fallen unit's own side has no reserves left.
        if (!_defeatedUnit.isPlayerOwned && EnemyReserveList.Count == 0)
            return;
        if (_defeatedUnit.isPlayerOwned && PlayerReserveList.Count == 0)
            return;

        bool _unitReplacementMade = false;

        if (!_defeatedUnit.isPlayerOwned)
        {
            if (_defeatedUnit.isRanged)
            {
                foreach (Unit unit in EnemyReserveList)
                {
                    if (unit.isRanged)
                    {
                        // The new unit is appended, so it takes the highest index in its row for
                        // reach checks and sits after every surviving unit.
                        EnemyList.Add(unit);
                        unit.isAssignedToCombat = true;
                        EnemyBackRow.Add(unit);
                        _unitReplacementMade = true;

                        // Once isAssignedToCombat is set, these RemoveAll calls take the newly
                        // placed unit out of its reserve list.
                        PlayerReserveList.RemoveAll(item => item.isAssignedToCombat);
                        EnemyReserveList.RemoveAll(item => item.isAssignedToCombat);

                        CombatUI.instance.ShowReservePortrait(unit);
                        CombatUI.instance.StartCoroutine(CombatUI.instance.WaitToHideReservePortraits());
                    }

                    // Returning right after the swap matters: RemoveAll has just changed the list
                    // this foreach is walking, and continuing the loop would throw on its next
                    // step.
                    if (_unitReplacementMade)
                        return;
                }
            }

            if (!_defeatedUnit.isRanged)
            {
                foreach (Unit unit in EnemyReserveList)
                {
                    if (!unit.isRanged)
                    {
                        EnemyList.Add(unit);
                        EnemyFrontRow.Add(unit);
                        unit.isAssignedToCombat = true;
                        _unitReplacementMade = true;

                        PlayerReserveList.RemoveAll(item => item.isAssignedToCombat);
                        EnemyReserveList.RemoveAll(item => item.isAssignedToCombat);

                        CombatUI.instance.ShowReservePortrait(unit);
                        CombatUI.instance.StartCoroutine(CombatUI.instance.WaitToHideReservePortraits());
                    }

                    if (_unitReplacementMade)
                        return;
                }
            }
        }

        if (_defeatedUnit.isPlayerOwned)
        {
            if (_defeatedUnit.isRanged)
            {
                foreach (Unit unit in PlayerReserveList)
                {
                    if (unit.isRanged)
                    {
                        PlayerList.Add(unit);
                        PlayerBackRow.Add(unit);
                        unit.isAssignedToCombat = true;
                        _unitReplacementMade = true;
                        // Player replacements write two log entries, 104 naming the unit and 1000;
                        // computer replacements only show the portrait.
                        CombatUI.instance.CombatLogEntry(104, unit, 0);
                        CombatUI.instance.CombatLogEntry(1000, null, 0);

                        PlayerReserveList.RemoveAll(item => item.isAssignedToCombat);
                        EnemyReserveList.RemoveAll(item => item.isAssignedToCombat);

                        CombatUI.instance.ShowReservePortrait(unit);
                        CombatUI.instance.StartCoroutine(CombatUI.instance.WaitToHideReservePortraits());
                    }
                    
                    if (_unitReplacementMade)
                        return;
                }
            }

            if (!_defeatedUnit.isRanged)
            {
                foreach (Unit unit in PlayerReserveList)
                {
                    if (!unit.isRanged)
                    {
                        PlayerList.Add(unit);
                        PlayerFrontRow.Add(unit);
                        unit.isAssignedToCombat = true;
                        _unitReplacementMade = true;
                        CombatUI.instance.CombatLogEntry(104, unit, 0);
                        CombatUI.instance.CombatLogEntry(1000, null, 0);

                        PlayerReserveList.RemoveAll(item => item.isAssignedToCombat);
                        EnemyReserveList.RemoveAll(item => item.isAssignedToCombat);

                        CombatUI.instance.ShowReservePortrait(unit);
                        CombatUI.instance.StartCoroutine(CombatUI.instance.WaitToHideReservePortraits());
                    }

                    if (_unitReplacementMade)
                        return;
                }
            }
        }
    }

    /// <summary>
    /// Starts a fight once BuildFightLists has run. It resets per-fight counters and flags, builds
    /// MasterList from the four active and reserve lists, reloads player weapons, counts the fight
    /// on every unit, gives each unit its actions plus any trap action, then clears stored
    /// experience and all combat modifiers. Start-of-fight perks run only after ResetAllUnits,
    /// which would otherwise zero the bonuses they set, and the first Turn call follows the grid
    /// drawing.
    /// </summary>
    public static void StartCombat()
    {
        CombatUI.instance.LargeSideExplosionOff();
        CombatUI.instance.CombatLogEntry(103, null, 0);
        CombatUI.instance.CombatLogEntry(1000, null, 0);
        combatStarted = true;
        combatOver = false;
        round = 1;
        turn = 0;
        fearGained = 0;
        infamyGained = 0;
        playerDefeatsForMatch = 0;
        computerDefeatsForMatch = 0;
        DefectorList.Clear();
        LootedEquipment.Clear();
        LootedModifications.Clear();
        trapDetonated = false;
        artilleryCalled = false;
        bugleUsedPlayer = false;
        bugleUsedEnemy = false;
        unitBleedingTime = false;
        tauntCalled = false;

        MasterList.Clear();
        foreach (Unit unit in PlayerList)
        {
            MasterList.Add(unit);
        }

        foreach (Unit unit in EnemyList)
        {
            MasterList.Add(unit);
        }

        foreach (Unit unit in PlayerReserveList)
        {
            MasterList.Add(unit);
        }

        foreach (Unit unit in EnemyReserveList)
        {
            MasterList.Add(unit);
        }

        MasterList = MasterList.Distinct().ToList();

        // Player units start with magazines topped up from party or base stock through Reload;
        // computer ranged units are refilled for free later in ResetAllUnits.
        foreach (Unit unit in PlayerList)
        {
            if (unit.WeaponEquipped.Count != 0)
                Reload(unit);
        }

        foreach (Unit unit in MasterList)
        {
            unit.fights++;
        }

        // Actions are rebuilt before ResetAllUnits so that its ActionReset pass covers the fresh
        // actions, including any trap action just added.
        foreach (Unit unit in MasterList)
        {
            unit.PopulateActions();
            AddTrapActionIfAvailable(unit);
        }

        foreach (Unit unit in MasterList)
        {
            unit.hasRetreated = false;
        }

        // matchDefeats is cleared on every player unit, not only those taking part in this fight.
        foreach (Unit unit in Lists.PlayerUnits)
        {
            unit.matchDefeats = 0; 
        }

        ResetAllCombatExperience();
        ResetAllUnits();

        // Each perk helper runs once per side; the two-list helpers take the side whose perk
        // holders count first and the opposing side second, so both orders are called.
        RockAndRoll(PlayerList);
        RockAndRoll(EnemyList);

        CorneredTiger(PlayerList);
        CorneredTiger(EnemyList);

        WhatsWrong(PlayerList, EnemyList);
        WhatsWrong(EnemyList, PlayerList);

        ShitDisturber(PlayerList);
        ShitDisturber(EnemyList);

        OppositesAttractMasochist(PlayerList, EnemyList);
        OppositesAttractMasochist(EnemyList, PlayerList);

        OppositesAttractHellion(PlayerList, EnemyList);
        OppositesAttractHellion(EnemyList, PlayerList);

        CombatUI.instance.CombatLogEntry(1000, null, 0);
        CombatUI.instance.PopulateUnitGrids(PlayerList, EnemyList);
        CombatUI.instance.PopulateInitiativeGrid();
        // Turn still sees turn == 0 here, so it skips the end-of-fight check on this first call.
        Turn();
    }

    /// <summary>
    /// Sets up one unit's turn. Single-attack modifiers are cleared, the fight end is checked from
    /// the second turn on, then the head of InitiativeList becomes AttackingUnit. A stunned or
    /// exhausted actor gets only UI movement (and a stamina refill) and nothing else happens here;
    /// a computer actor picks and runs its action at once, while a player actor waits for the input
    /// DetermineAttackingUnit enabled.
    /// </summary>
    public static void Turn()
    {
        ResetAllUnitsAfterTurn();

        AttackingUnit = null;
        DefendingUnit = null;
        SelectedAction = null;
        allowAttackingSecondRow = false;
        criticalHit = false;
        CombatUI.instance.LargeSideExplosionOff();
        CombatUI.instance.UnitProfilePanelAttack.gameObject.SetActive(false);
        CombatUI.instance.UnitProfilePanelDefend.gameObject.SetActive(false);

        if (turn != 0)
        {
            CheckEndCombat();
        }

        if (!combatOver) 
        {
            turn++;
            // OldSport runs for both sides on every turn, so a side gains its bonus as soon as a
            // perk holder drops to the trigger HP.
            OldSport(PlayerList);
            OldSport(EnemyList);
            DetermineAttackingUnit();
            // A stunned actor's turn stops here; Turn does not call EndTurn itself, so the stunned
            // animation path must lead on from here.
            if (AttackingUnit.isStunned)
            {
                CombatUI.instance.StunnedMovement(AttackingUnit);
                return;
            }

            // Zero or negative stamina costs the turn: ResetStamina refills it to full so the unit
            // acts normally next time. HoldMyBeer sets stamina to 0, which brings its user here on
            // its next turn.
            if (AttackingUnit.storedStamina <= 0)
            {
                ResetStamina(AttackingUnit);   
                return;
            }   

            if (!AttackingUnit.isPlayerOwned)
            {
                ChooseAction();
            }
        }
    }

    /// <summary>
    /// Closes a turn: clears per-turn flags and the target prompt, updates the initiative order
    /// (which may end the round), blanks every combat unit's action text and starts the next turn.
    /// rollTheDiceActivated is cleared here on every turn, while the rollTheDiceBonus values set
    /// with it stay on units until ResetAllUnits.
    /// </summary>
    public static void EndTurn()
    {
        criticalHit = false;
        rollTheDiceActivated = false;
        unitBleedingTime = false;
        CombatUI.instance.ChooseTargetLabel.gameObject.SetActive(false);
        CombatUI.instance.RegularCursor();
        UpdateInitiativeAfterTurn();

        foreach (CombatUnit unit in CombatUI.instance.CombatUnitList)
        {
            unit.ActionText.text = "";
        }
        Turn();
    }

    /// <summary>
    /// Logs that the actor passed and then ends the turn normally, so the actor still leaves the
    /// initiative order for this round.
    /// </summary>
    public static void SkipTurn()
    {
        CombatUI.instance.CombatLogEntry(1000, null, 0);
        CombatUI.instance.CombatLogEntry(102, AttackingUnit, 0);
        EndTurn();
    }

    /// <summary>
    /// Runs between rounds. Bleeding comes first, so units it defeats are removed from the active
    /// lists before BuildInitiativeList creates the new order. Cooldowns then tick for every unit
    /// in the rebuilt order, buffs tick for both active lists, and StubbornBastard may heal wounded
    /// perk holders across MasterList.
    /// </summary>
    public static void EndRound()
    {
        CombatUI.instance.CombatLogEntry(1000, null, 0);
        CombatUI.instance.CombatLogEntry(101, null, 0);
        CombatUI.instance.CombatLogEntry(1000, null, 0);
        round++;

        BleedUnits(PlayerList);
        BleedUnits(EnemyList);
        BuildInitiativeList(PlayerList, EnemyList);
        CountdownCooldowns();
        CountdownBuffs(PlayerList);
        CountdownBuffs(EnemyList);
        StubbornBastard(MasterList);
    }

    /// <summary>
    /// Returns every MasterList unit to a clean combat state: all action and perk modifiers to 0,
    /// all status flags false (wasDefeated included), stamina to full, every action reset, computer
    /// ranged weapons refilled, and perk bonuses recomputed last so they start from the zeroed
    /// values. Stored HP is not touched. StartCombat calls it before start-of-fight perks,
    /// CheckEndCombat after FinalizeDefeatedFate has read wasDefeated.
    /// </summary>
    static void ResetAllUnits()
    {
        foreach (Unit unit in MasterList)
        {
            unit.shieldsUpCombatBonus = 0;
            unit.guardedStanceCombatBonus = 0;
            unit.guardsUpBonus = 0;
            unit.inspirationBonus = 0;
            unit.bugleBonus = 0;
            unit.inhalerBonus = 0;
            unit.bangCockPenalty = 0;
            unit.harshLanguagedPenalty = 0;
            unit.kneeCapPenalty = 0;

            unit.heavyAttackPenalty = 0;
            unit.heavyAttackDamageBonus = 0;

            unit.cleavelandPenalty = 0;
            unit.cleavelandBonus = 0;

            unit.strenghtInNumbersBonus = 0;
            unit.heartStopperBonus = 0;

            unit.grandSlamPenalty = 0;
            unit.grandSlamDamageBonus = 0;

            unit.headShotPenalty = 0;
            unit.headShotDamageBonus = 0;

            unit.throughTheSeamsPenalty = 0;
            unit.armorPiercingPenalty = 0;

            unit.suppressionPenalty = 0;
            unit.wreckArmorPenalty = 0;

            unit.walkingBunkerBonus = 0;
            unit.strongBackBonus = 0;
            unit.strongBackPenalty = 0;
            unit.idiotsBellowBonus = 0;
            unit.idiotsBellowPenalty = 0;
            unit.wildThingBonus = 0;
            unit.headBangerBonus = 0;
            unit.colossusPerkBonus = 0;
            unit.riskyBusinessBonus = 0;
            unit.riskyBusinessPenalty = 0;
            unit.dickheadBonus = 0;
            unit.iSpitAtTheeBonus = 0;
            unit.bornToKillBonus = 0;

            unit.doUntoOthersBonus = 0;
            unit.gankerBonus = 0;
            unit.seeYouInHellBonus = 0;
            unit.holdMyBeerBonus = 0;
            unit.howsTheBreathBonus = 0;
            unit.rockAndRollBonus = 0;
            unit.cornedTigerBonus = 0;
            unit.whatsWrongPenalty = 0;
            unit.oldSportBonus = 0;
            unit.shitDisturberBonus = 0;
            unit.rollTheDiceBonus = 0;
            unit.doctorDeathBonus = 0;
            unit.noGumptionBonus = 0;
            unit.grandpaSnuffBonus = 0;
            unit.theDepartedBonus = 0;
            unit.heWasAnAssholeBonus = 0;
            unit.oppositesAttractMasochistBonus = 0;
            unit.oppositesAttractHellionBonus = 0;

            unit.armorBypassed = false;
            unit.isBleeding = false;
            unit.isBleedingMore = false;
            unit.isStunned = false;
            unit.wasBangCocked = false;
            unit.wasHarshLanguaged = false;
            unit.wasKneeCapped = false;
            unit.wasStunned = false;
            unit.wasSuppressed = false;
            unit.wasArmorWrecked = false;
            unit.wasBled = false;
            unit.isHitBonused = false;
            unit.wasInjuredByFortification = false;
            unit.wasInjuredByWMD = false;
            unit.wasDefeated = false;
            unit.storedStamina = unit.GetStamina();

            foreach (Action action in unit.ActionsAvailable)
            {
                action.ActionReset();
            }

            // Only computer ranged units get free ammo here; player ammo carries over between
            // fights and is refilled from stock through Reload.
            if (unit.isRanged && unit.WeaponEquipped.Count != 0 && !unit.isPlayerOwned)
            {
                unit.WeaponEquipped[0].ammo = unit.WeaponEquipped[0].GetWeaponAmmoCapacity();
            }

            unit.RefreshPerkBonuses();
        }
    }

    /// <summary>
    /// Runs at the start of every turn and clears modifiers meant for one attack: heavy attack,
    /// cleave, heart stopper, grand slam, head shot, armor-piercing and through-the-seams, armor
    /// bypass and a few per-attack perk bonuses. Longer effects such as guarded stance, shields up,
    /// bugle, suppression and the status flags are left as they are. Perk bonuses are refreshed
    /// afterwards so derived values drop the cleared parts.
    /// </summary>
    static void ResetAllUnitsAfterTurn()
    {
        allowAttackingSecondRow = false;

        foreach (Unit unit in MasterList)
        {
            unit.heavyAttackPenalty = 0;
            unit.heavyAttackDamageBonus = 0;

            unit.cleavelandPenalty = 0;
            unit.cleavelandBonus = 0;

            unit.heartStopperBonus = 0;

            unit.grandSlamPenalty = 0;
            unit.grandSlamDamageBonus = 0;

            unit.headShotPenalty = 0;
            unit.headShotDamageBonus = 0;

            unit.throughTheSeamsPenalty = 0;
            unit.armorPiercingPenalty = 0;

            unit.doUntoOthersBonus = 0;
            unit.seeYouInHellBonus = 0;
            unit.holdMyBeerBonus = 0;
            unit.grandpaSnuffBonus = 0;
            unit.armorBypassed = false;
            unit.RefreshPerkBonuses();
        }
    }

    /// <summary>
    /// Removes fallen and retreated units, then ends the fight if either active list is empty. The
    /// winner is read from the lists; if both are empty at once, the second test runs last and
    /// humanWon ends true. Settlement follows a fixed order: journal entry, FinalizeDefeatedFate
    /// (which needs wasDefeated), hostages dropped on a loss, ResetAllUnits (which clears
    /// wasDefeated), end screen shown, then every unit unassigned and restored to full HP.
    /// </summary>
    static void CheckEndCombat()
    {
        RemoveUnits(true);

        if (PlayerList.Count <= 0)
        {
            combatOver = true;
        }

        if (EnemyList.Count <= 0)
        {
            combatOver = true;
        }

        if (combatOver)
        {
            if (PlayerList.Count <= 0)
                humanWon = false;
            if (EnemyList.Count <= 0)
                humanWon = true;

            if (humanWon) 
            {
                // Journal entry 61 is written for the duel types and 60 for every other fight,
                // with GameText supplying the victory or defeat wording.
                if (combatType == 20 || combatType == 21 || combatType == 22)
                    News.AddOtherJournal(61, GameText.victory, 0);
                else
                    News.AddOtherJournal(60, GameText.victory, 0);
            }
            else
            {
                if (combatType == 20 || combatType == 21 || combatType == 22)
                    News.AddOtherJournal(61, GameText.defeat, 0);
                else
                    News.AddOtherJournal(60, GameText.defeat, 0);
            }

            FinalizeDefeatedFate(MasterList);

            // After a loss every hostage is dropped from the global list; after a win the
            // survivors stay, since RemoveUnits has already taken out the defeated ones.
            if (!humanWon)
            {
                Lists.HumanShields.Clear();
            }
            GameSounds.instance.PlayTomsDrums();
            CombatUI.instance.LargeSideExplosionOff();
            ResetAllUnits();

            CombatUI.instance.EndCombatButton.gameObject.SetActive(true);
            CombatUI.instance.CommandBar.gameObject.SetActive(false);
            CombatUI.instance.CommandDescriptionBar.gameObject.SetActive(false);
            CombatUI.instance.InitiativeBar.gameObject.SetActive(false);
            CombatUI.instance.PlayerReserves.gameObject.SetActive(false);
            CombatUI.instance.EnemyReserves.gameObject.SetActive(false);
            CombatUI.instance.UnitProfilePanelAttack.gameObject.SetActive(false);
            CombatUI.instance.UnitProfilePanelDefend.gameObject.SetActive(false);
            CombatUI.instance.PartyAmmoPanel.gameObject.SetActive(false);
        
            foreach (Unit unit in MasterList)
            {
                unit.isAssignedToCombat = false;
            }

            foreach (Unit unit in MasterList)
            {
                unit.storedHitPoints = unit.GetHitPoints();
            }
        }
    }

    /// <summary>
    /// Spends an exhausted unit's turn refilling stored stamina to GetStamina, logging entry 40 and
    /// playing the exhausted animation.
    /// </summary>
    static void ResetStamina(Unit _receivingUnit)
    {
        CombatUI.instance.CombatLogEntry(40, _receivingUnit, 0);
        _receivingUnit.storedStamina = _receivingUnit.GetStamina();
        CombatUI.instance.ExhaustedMovement(_receivingUnit);
    }

    /// <summary>
    /// Deals bleed damage to each bleeding, not yet defeated unit: GameData.bleedAmount, plus
    /// GameData.modBleed for a heavier bleed, while ActualDamage and the log carry the base amount.
    /// A unit at 0 HP or below is defeated, killed except in the fight pits, and replaced from
    /// reserves. RemoveUnits(false) then clears the fallen without logging perk updates.
    /// </summary>
    static void BleedUnits(List<Unit> _list)
    {
        // The loop runs from the end so reserves that ReplaceDeadUnitFromReserves appends to the
        // list are not bled in the same pass.
        for (int i = _list.Count - 1; i >= 0; i--)
        {
            if (_list[i].isBleeding && !_list[i].wasDefeated)
            {
                int bleedingDamage = GameData.bleedAmount;
                unitBleedingTime = true;
                if (_list[i].isBleedingMore)
                    _list[i].storedHitPoints -= (bleedingDamage + GameData.modBleed);
                else
                    _list[i].storedHitPoints -= bleedingDamage;
                CombatUI.instance.ActualDamage = bleedingDamage;
                CombatUI.instance.BleedingMovement(_list[i]);
                CombatUI.instance.CombatLogEntry(23, _list[i], bleedingDamage);
                if (_list[i].storedHitPoints <= 0)
                {
                    _list[i].wasDefeated = true;
                    CombatUI.instance.CombatLogEntry(93, _list[i], 0);
                    if (combatType != 22)
                        _list[i].wasKilled = true;
                    ReplaceDeadUnitFromReserves(_list[i]); 
                }
            }
        }
        RemoveUnits(false);
    }

    /// <summary>
    /// Ticks every action's cooldown once per round for units in the rebuilt initiative order;
    /// ApplyCountdown sets the starting value when an action is used.
    /// </summary>
    static void CountdownCooldowns()
    {
        foreach (Unit unit in InitiativeList)
        {
            foreach (Action action in unit.ActionsAvailable)
            {
                action.ActionCooldown();
            }
        }
    }

    /// <summary>
    /// Lets each unit in the list count down its own timed buffs, once per round from EndRound.
    /// </summary>
    static void CountdownBuffs(List<Unit> _list)
    {
        foreach (Unit unit in _list)
        {
            unit.CountdownUnitBuffs();
        }
    }

    /// <summary>
    /// Recomputes the defeat-based perks before removing anyone, because Dickhead, TheDeparted,
    /// Ganker and HeWasAnAsshole must still see the fallen units. Then defeated and retreated units
    /// leave the active lists, rows and initiative order, units now assigned leave the reserves,
    /// defeated hostages leave both hostage lists, and the grids are redrawn. _report only controls
    /// whether perk changes are logged.
    /// </summary>
    static void RemoveUnits(bool _report)
    {
        foreach (Unit unit in PlayerList)
        {
            Dickhead(unit, _report);
        }

        foreach (Unit unit in EnemyList)
        {
            DickheadComputer(unit, _report);
        }

        foreach (Unit unit in PlayerList)
        {
            TheDeparted(unit, _report);
        }

        foreach (Unit unit in EnemyList)
        {
            TheDepartedComputer(unit, _report);
        }

        // Player units take their bonus from the computer-side units they have defeated, computer
        // units from the fallen player units.
        foreach (Unit unit in PlayerList)
        {
            Ganker(unit, playerDefeatsForMatch, _report);
        }

        foreach (Unit unit in EnemyList)
        {
            Ganker(unit, computerDefeatsForMatch, _report);
        }

        foreach (Unit unit in PlayerList)
        {
            HeWasAnAsshole(unit, PlayerList, _report);
        }

        foreach (Unit unit in EnemyList)
        {
            HeWasAnAsshole(unit, EnemyList, _report);
        }
        
        // Defeated and retreated units are filtered separately, and the rows filter the same flags
        // except HumanShieldRow, which only drops the defeated.
        PlayerList.RemoveAll(item => item.wasDefeated);
        EnemyList.RemoveAll(item => item.wasDefeated);
        InitiativeList.RemoveAll(item => item.wasDefeated);
        PlayerList.RemoveAll(item => item.hasRetreated);
        EnemyList.RemoveAll(item => item.hasRetreated);
        InitiativeList.RemoveAll(item => item.hasRetreated);
        PlayerReserveList.RemoveAll(item => item.isAssignedToCombat);
        EnemyReserveList.RemoveAll(item => item.isAssignedToCombat);
        HumanShieldList.RemoveAll(item => item.wasDefeated);
        Lists.HumanShields.RemoveAll(item => item.wasDefeated);
        PlayerFrontRow.RemoveAll(item => item.wasDefeated);
        PlayerFrontRow.RemoveAll(item => item.hasRetreated);
        EnemyFrontRow.RemoveAll(item => item.wasDefeated);
        EnemyFrontRow.RemoveAll(item => item.hasRetreated);
        PlayerBackRow.RemoveAll(item => item.wasDefeated);
        PlayerBackRow.RemoveAll(item => item.hasRetreated);
        EnemyBackRow.RemoveAll(item => item.wasDefeated);
        EnemyBackRow.RemoveAll(item => item.hasRetreated);
        HumanShieldRow.RemoveAll(item => item.wasDefeated);

        CombatUI.instance.PopulateUnitGrids(PlayerList, EnemyList);
        CombatUI.instance.PopulateInitiativeGrid();
    }

    /// <summary>
    /// Settles each unit once the fight ends. Killed units die through UnitKill, with 3 in duels 20
    /// and 21 and 0 otherwise. Defeated but living player units, after a loss outside types 5, 7, 8
    /// and the duels, become prisoners of the first citadel, or die with UnitKill(5) when it is
    /// captured. The unit lists are refreshed after every unit has been handled.
    /// </summary>
    static void FinalizeDefeatedFate(List<Unit> _list)
    {
        foreach (Unit unit in _list)
        {
            if (unit.wasKilled)
            {
                if (combatType == 20 || combatType == 21) 
                    unit.UnitKill(3);
                else
                    unit.UnitKill(0);
            }
            
            if (unit.wasDefeated && unit.isPlayerOwned && !unit.wasKilled && !humanWon && combatType != 5 && combatType != 7 && combatType != 8 && combatType != 20 && combatType != 21 && combatType != 22)
            {
                if (!Lists.CitadelList[0].isCaptured)
                {
                    unit.UnitTakenPrisoner(Lists.CitadelList[0]);
                }
                else
                {
                    unit.UnitKill(5);
                }
            }

            // After a win outside the duels, each defeated but living enemy not already listed has
            // a 1 in 8 chance, since Random.Range(0, 8) gives 0 to 7, to join DefectorList; the
            // Count <= 2 test still admits a third.
            if (unit.wasDefeated && !unit.wasKilled &&  !unit.isPlayerOwned && humanWon && combatType != 20 && combatType != 21 && combatType != 22 && DefectorList.Count <= 2 && !DefectorList.Contains(unit) && Random.Range(0,8) == 0)
            {
                DefectorList.Add(unit);
            }
        }
        Lists.RefreshUnitsList();
        Lists.RefreshEnemyUnitsList();
    }

    /// <summary>
    /// Returns the stock the player can reload from: the first player base's ammo in combat types
    /// 10, 15 and 30, the selected party's ammo otherwise, 0 when there is no party, and a flat
    /// 1000 in the fight pits, which overrides both.
    /// </summary>
    public static int CheckAvailableAmmo()
    {
        int ammo = 0;

        if (combatType == 10 || combatType == 15 || combatType == 30)
        {
            ammo = Lists.PlayerBaseList[0].inventoryAmmo;
        }
        else if (SelectedPlayerParty != null)
        {
            ammo = SelectedPlayerParty.inventoryAmmo;
        }

        if (combatType == 22)
        {
            ammo = 1000;
        }

        return ammo;
    }

    /// <summary>
    /// Clears pending experience and the new-level flag on every unit that may take part:
    /// MasterList, all player units, and the units attached to each selected party, location, tile
    /// and hideout that is not null. A unit found in several groups is simply cleared more than
    /// once.
    /// </summary>
    static void ResetAllCombatExperience()
    {
        foreach (Unit unit in MasterList)
        {
            unit.experiencePointsStored = 0;
            unit.newLevelLoot = false;
        }

        foreach (Unit unit in Lists.PlayerUnits)
        {
            unit.experiencePointsStored = 0;
            unit.newLevelLoot = false;
        }

        if (SelectedPlayerParty != null)
        {
            foreach (Unit unit in SelectedPlayerParty.UnitsAttached)
            {
                unit.experiencePointsStored = 0;
                unit.newLevelLoot = false;
            }
        }

        if (SelectedEnemyParty != null)
        {
            foreach (Unit unit in SelectedEnemyParty.UnitsAttached)
            {
                unit.experiencePointsStored = 0;
                unit.newLevelLoot = false;
            }
        }

        if (SelectedLocation != null)
        {
            foreach (Unit unit in SelectedLocation.UnitsAttached)
            {
                unit.experiencePointsStored = 0;
                unit.newLevelLoot = false;
            }
        }

        if (SelectedCombatTile != null)
        {
            foreach (Unit unit in SelectedCombatTile.UnitsAttached)
            {
                unit.experiencePointsStored = 0;
                unit.newLevelLoot = false;
            }
        }

        if (SelectedRaiderBase != null)
        {
            foreach (Unit unit in SelectedRaiderBase.UnitsAttached)
            {
                unit.experiencePointsStored = 0;
                unit.newLevelLoot = false;
            }
        }
    }

    /// <summary>
    /// Makes the first unit in InitiativeList the actor, so the list must not be empty. A player
    /// unit able to act gets the command bar, its description and hotkeys; a stunned or exhausted
    /// player unit, and any computer unit, gets both bars hidden and hotkeys off. Ammo, reserves,
    /// the attacker profile and the prepare animation are refreshed in every case.
    /// </summary>
    static void DetermineAttackingUnit()
    {
        AttackingUnit = InitiativeList[0];

        if (AttackingUnit.isPlayerOwned)
        {
            humanTurn = true;
            
            if (AttackingUnit.storedStamina <= 0 || AttackingUnit.isStunned)
            {
                CombatUI.instance.CommandBar.gameObject.SetActive(false);
                CombatUI.instance.CommandDescriptionBar.gameObject.SetActive(false);
                CombatActionKeyPress.instance.keyPressAllowed = false;
            }
            else
            {
                CombatUI.instance.CommandBar.gameObject.SetActive(true);
                CombatUI.instance.CommandDescriptionBar.gameObject.SetActive(true);
                CombatActionKeyPress.instance.keyPressAllowed = true;
                CombatUI.instance.PopulateCommandBar();
            }
        }
        else
        {
            humanTurn = false;
            CombatUI.instance.CommandBar.gameObject.SetActive(false);
            CombatUI.instance.CommandDescriptionBar.gameObject.SetActive(false);
            CombatActionKeyPress.instance.keyPressAllowed = false;
        }
        CombatUI.instance.PopulatePlayerAmmo();
        CombatUI.instance.PopulateUnitReserves();
        CombatUI.instance.PopulateUnitAttackProfilePanel();
        CombatUI.instance.PrepareToAttackMovement();
    }

    /// <summary>
    /// Sets the target, but a computer attacker is redirected to the taunting unit while a taunt is
    /// active. The redirect holds only if CheckIfCanReachUnitInRow finds the attacker's row can
    /// reach the taunter's row; that check reads DefendingUnit, which is why the taunter is
    /// assigned before the test and the original choice restored when it fails.
    /// </summary>
    public static void DetermineDefendingUnit(Unit _unit) 
    { 
        DefendingUnit = _unit;

        if (!AttackingUnit.isPlayerOwned && tauntCalled && TauntingUnit != null)
        {
            DefendingUnit = TauntingUnit;

            List<Unit> _row;
            if (!AttackingUnit.isRanged)
                _row = EnemyFrontRow;
            else
                _row = EnemyBackRow;

            List<Unit> _row2;
            if (!DefendingUnit.isRanged)
                _row2 = PlayerFrontRow;
            else
                _row2 = PlayerBackRow;

            if (!CheckIfCanReachUnitInRow(_row, _row2))
            {
                DefendingUnit = _unit;
            }
        }
    }

    /// <summary>
    /// Targets the unit with the lowest stored HP, unless a taunt redirects a computer attacker.
    /// The list is copied before sorting so PlayerList or EnemyList keeps its order, which is the
    /// row order used for reach checks. Here the taunter is used without a reach test. The input
    /// list must not be empty, and ties may fall either way since List.Sort is not stable.
    /// </summary>
    public static void ChooseWeakestUnit(List<Unit> _inputList)
    {
        if (!AttackingUnit.isPlayerOwned && tauntCalled && TauntingUnit != null)
        {
            DefendingUnit = TauntingUnit;
        }
        else
        {
            List<Unit> _list = new List<Unit>();
            foreach (Unit _enemy in _inputList)
            {
                _list.Add(_enemy);
            }
            _list.Sort((x, y) => x.storedHitPoints.CompareTo(y.storedHitPoints));
            DefendingUnit = _list[0];
        }
    }

    /// <summary>
    /// Picks and runs a computer unit's action in four stages, each able to overwrite the one
    /// before. With no hostages, chance rolls may pick one of the first five regular actions, then
    /// a 1 in 5 roll may pick and filter a random perk action. Below a quarter of max HP an unused
    /// 323 or 321 takes over. If nothing survives, a loop draws a target and random attack action
    /// until one passes every filter, falling back after 40 tries; ExecuteAction runs the result.
    /// </summary>
    public static void ChooseAction()
    {
        int attempts;
        
        if (HumanShieldList.Count <= 0)
        {
            int retreatRandomizer = 3;
            int perksRandomizer = 10;

            // A 1 in 10 roll picks regular action 0 if it is still unused and the computer side
            // has more than two units.
            if (Random.Range(0,10) == 0 && !AttackingUnit.RegularActionsAvailable[0].actionOneTimeWasUsed && EnemyList.Count > 2)
                SelectedAction = AttackingUnit.RegularActionsAvailable[0];
            
            // Regular action 2 needs a 1 in 3 roll, no pick yet, HP more than 20 below max, no
            // cooldown, and a non-animal unit: for a 100 HP unit, stored HP must be 79 or less.
            int _rand = Random.Range(0, retreatRandomizer);
            if (SelectedAction == null && _rand == 0 && AttackingUnit.storedHitPoints < (AttackingUnit.GetHitPoints() - 20) && AttackingUnit.RegularActionsAvailable[2].actionCooldown == 0 && !AttackingUnit.isAnimal)
                SelectedAction = AttackingUnit.RegularActionsAvailable[2];
            
            // Regular action 1 needs a 1 in 10 roll, no pick yet, stamina of 1 or less, the action
            // unused, more than two computer-side units, and a non-animal unit.
            int _rand2 = Random.Range(0,perksRandomizer);
            if (SelectedAction == null && _rand2 == 0 && AttackingUnit.storedStamina <= 1 && !AttackingUnit.RegularActionsAvailable[1].actionOneTimeWasUsed && EnemyList.Count > 2 && !AttackingUnit.isAnimal)
                SelectedAction = AttackingUnit.RegularActionsAvailable[1];
            
            // A bleeding non-animal unit always takes regular action 3, replacing any pick made
            // above.
            if (AttackingUnit.isBleeding || AttackingUnit.isBleedingMore)
            {
                if (!AttackingUnit.isAnimal)
                    SelectedAction = AttackingUnit.RegularActionsAvailable[3];
            }

            // With five or more units on the computer side, a 1 in 10 roll and no pick yet,
            // regular action 4 may be chosen.
            int _rand3 = Random.Range(0,perksRandomizer);
            if (SelectedAction == null && _rand3 == 0 && EnemyList.Count >= 5 && !AttackingUnit.RegularActionsAvailable[3].actionOneTimeWasUsed && EnemyList.Count > 2 && !AttackingUnit.isAnimal)
                SelectedAction = AttackingUnit.RegularActionsAvailable[4];
        }
        
        // Perk stage: a random perk action replaces the current pick only when its cooldown has
        // run out and regular action 0 is unused; the tests after it then cancel picks that do not
        // fit the moment. A cancelled pick leaves SelectedAction null and passes the choice on to
        // the later stages.
        if (HumanShieldList.Count <= 0 && Random.Range(0, 5) == 0)
        {
            if (AttackingUnit.PerksActionsAvailable.Count != 0) 
            {
                int _rand2 = Random.Range(0 , AttackingUnit.PerksActionsAvailable.Count); 

                if (AttackingUnit.PerksActionsAvailable[_rand2].actionCooldown <= 0 && !AttackingUnit.RegularActionsAvailable[0].actionOneTimeWasUsed)
                {
                    SelectedAction = AttackingUnit.PerksActionsAvailable[_rand2];
                }

                // Perk action 311 is never kept by the computer, and neither is 301 below.
                if (SelectedAction != null && SelectedAction.actionNumber == 311)
                {
                    SelectedAction = null;
                }

                // && binds before ||, so this reads as (pick is 312) or (pick is 313); either is
                // dropped for a ranged unit with no round left.
                if (SelectedAction != null && SelectedAction.actionNumber == 312 || SelectedAction != null && SelectedAction.actionNumber == 313)
                {
                    if (AttackingUnit.isRanged && !CheckAmmo(1))
                    {
                        SelectedAction = null;
                    }
                }

                // Action 331 is avoided at 10 HP or less; 321 and 323 below, which ExecuteAction
                // routes to the healing helpers, need the unit at least 20 and 30 HP below max.
                if (SelectedAction != null && SelectedAction.actionNumber == 331 && AttackingUnit.storedHitPoints <= 10)
                {
                    SelectedAction = null;
                }

                if (SelectedAction != null && SelectedAction.actionNumber == 301)
                {
                    SelectedAction = null;
                }

                if (SelectedAction != null && SelectedAction.actionNumber == 321 && AttackingUnit.storedHitPoints > (AttackingUnit.GetHitPoints() - 20))
                {
                    SelectedAction = null;
                }

                if (SelectedAction != null && SelectedAction.actionNumber == 323 && AttackingUnit.storedHitPoints > (AttackingUnit.GetHitPoints() - 30))
                {
                    SelectedAction = null;
                }   

                if (SelectedAction != null && SelectedAction.actionNumber == 322 && rollTheDiceActivated)
                {
                    SelectedAction = null;
                }

                if (SelectedAction != null && SelectedAction.actionOneTimeWasUsed)
                {
                    SelectedAction = null;
                }

                // Targeted perks choose a defender now: a ranged unit with ammo goes for the
                // weakest player unit, any other unit a random one through the taunt-aware
                // DetermineDefendingUnit.
                if (SelectedAction != null && SelectedAction.actionRequiresTarget)
                {
                    if (AttackingUnit.isRanged && AttackingUnit.WeaponEquipped[0].ammo != 0)
                    {
                        ChooseWeakestUnit(PlayerList);
                    }
                    else
                    {
                        DetermineDefendingUnit(PlayerList[Random.Range(0 , PlayerList.Count)]);
                    }
                }
            }
        }

        // Below a quarter of max HP (integer division: under 25 for 100 max, under 24 for 99), the
        // first unused 323 or 321 in the perk list overrides every earlier choice.
        if (AttackingUnit.storedHitPoints < AttackingUnit.GetHitPoints()/4)
        {
            foreach (Action action in AttackingUnit.PerksActionsAvailable)
            {
                if (action.actionNumber == 323 && !action.actionOneTimeWasUsed)
                {
                    SelectedAction = action;
                    break;
                }
                if (action.actionNumber == 321 && !action.actionOneTimeWasUsed)
                {
                    SelectedAction = action;
                    break;
                }
            }
        }

        attempts = 0;

        // Fallback loop: each pass draws a target and a random attack action, then cancels the
        // pick if any rule below fails; the first pick that survives all of them ends the loop.
        while (SelectedAction == null)
        {   
            attempts++;
            // Hostages present force a random hostage as the target; otherwise ranged units with
            // ammo pick the weakest player unit and everyone else a random one.
            if (HumanShieldList.Count != 0)
            {
                DetermineDefendingUnit(HumanShieldList[Random.Range(0 , HumanShieldList.Count)]);   
            }
            else if (AttackingUnit.isRanged && AttackingUnit.WeaponEquipped[0].ammo != 0)
            {
                ChooseWeakestUnit(PlayerList);
            }
            else
            {
                DetermineDefendingUnit(PlayerList[Random.Range(0 , PlayerList.Count)]);
            }

            int _randomAction = Random.Range(0 , AttackingUnit.AttackActionsAvailable.Count); //selects a random action
            SelectedAction = AttackingUnit.AttackActionsAvailable[_randomAction];

            // Against hostages the listed action numbers and every scatter attack are ruled out.
            if (HumanShieldList.Count != 0 && SelectedAction != null)
            {
                if (SelectedAction.actionNumber == 101 || SelectedAction.actionNumber == 102 || SelectedAction.actionNumber == 103 
                ||  SelectedAction.actionNumber == 121 || SelectedAction.actionNumber == 142 || SelectedAction.actionNumber == 143 
                ||  SelectedAction.actionNumber == 181 || SelectedAction.actionNumber == 182 || SelectedAction.actionNumber == 183 
                || SelectedAction.actionNumber == 202 || SelectedAction.actionNumber == 600 || SelectedAction.actionScatterAttack)
                {
                    SelectedAction = null;
                }
            }

            if (SelectedAction != null)
                {  
                    Debug.Log("RANDOM: " + AttackingUnit.unitName + "ACTION: " + SelectedAction.actionNumber);
                }

            // Action 240, routed to AidKit, needs the unit at least 20 HP below max.
            if (SelectedAction != null && SelectedAction.actionNumber == 240 && AttackingUnit.storedHitPoints > (AttackingUnit.GetHitPoints() - 20)) 
            {
                SelectedAction = null;
            }
            
            // Stamina-buff actions are skipped while the unit still has 2 or more stamina.
            if (SelectedAction != null && AttackingUnit.storedStamina >= 2 && SelectedAction.actionStaminaBuff)
            {
                SelectedAction = null;
            }

            // Action 500, routed to Reload, is kept only for a ranged unit whose weapon is empty;
            // a unit with no weapon is not filtered by this test.
            if (SelectedAction != null && SelectedAction.actionNumber == 500 && AttackingUnit.WeaponEquipped.Count != 0)
            {
                if (AttackingUnit.WeaponEquipped[0].ammo >= 1 || AttackingUnit.isRanged == false)
                {
                    SelectedAction = null;
                }
            }

            // Action 400 needs stamina of 1 or less, and a ranged unit also needs rounds in its
            // weapon.
            if (SelectedAction != null && SelectedAction.actionNumber == 400)
            {
                if (AttackingUnit.storedStamina > 1)
                {
                    SelectedAction = null;
                }
                if (AttackingUnit.WeaponEquipped.Count != 0)
                {
                    if (AttackingUnit.WeaponEquipped[0].ammo == 0 && AttackingUnit.isRanged)
                    {
                        SelectedAction = null;
                    }
                }
            }

            // Action 244, routed to SuicideVest, is only considered once the computer side is down
            // to two units or fewer.
            if (SelectedAction != null && SelectedAction.actionNumber == 244 && EnemyList.Count > 2)
            {
                SelectedAction = null;
            }

            // Action 601 is never kept by the computer.
            if (SelectedAction != null && SelectedAction.actionNumber == 601)
            {
                SelectedAction = null;
            }

            // Action 181, routed to WreckArmor, needs the target to have more than 4 armor and the
            // weapon at least 3 rounds.
            if (SelectedAction != null && SelectedAction.actionNumber == 181)
            {
                if (DefendingUnit.GetArmorPoints() <= 4 || !CheckAmmo(3))
                {
                    SelectedAction = null;
                }
            }

            // Action 312 is dropped when a melee attacker has drawn a ranged target.
            if (SelectedAction != null && SelectedAction.actionNumber == 312 && !AttackingUnit.isRanged && DefendingUnit.isRanged)
            {
                SelectedAction = null;
            }

            // Reach, per-target rules, cooldown and one-time use are checked last, once both
            // target and action are known; CheckIfTargetValid needs SelectedAction to be non-null.
            if (SelectedAction != null)
            {
                if (!CheckIfTargetValid() || SelectedAction.actionCooldown != 0 || SelectedAction.actionOneTimeWasUsed)
                {
                    SelectedAction = null;
                }   
            }
            
            // A ranged unit with an empty weapon is given ActionsAvailable[7] regardless of the
            // checks above, so that pick skips CheckIfTargetValid and only the forbidden test
            // still applies to it.
            if (AttackingUnit.isRanged)
            {
                if (AttackingUnit.WeaponEquipped.Count != 0 && AttackingUnit.WeaponEquipped[0].ammo == 0)
                {
                    SelectedAction = AttackingUnit.ActionsAvailable[7];
                }
            }

            if (SelectedAction != null && SelectedAction.actionForbidden)
            {
                SelectedAction = null;
            }


            if (SelectedAction != null)
                {  
                    Debug.Log(AttackingUnit.unitName + "ACTION: " + SelectedAction.actionNumber);
                }

            // After 40 failed passes regular action 1 is used as it is, without target or validity
            // checks.
            if (attempts == 40)
            {
                Debug.Log("LAST RESORT: " + attempts + " -----------------------------------------");
                SelectedAction = AttackingUnit.RegularActionsAvailable[1];
                break;
            }
        }

        ExecuteAction();
    }

    /// <summary>
    /// Tests whether the current actor may use SelectedAction on DefendingUnit, showing a reason
    /// when the actor is player-owned. In order: the defender must be in the fight; melee against
    /// ranged waits for the opposing front row to empty (241 and 311 skip all later checks); some
    /// ranged actions need cleared front rows; then reach, at least three targets for scatter
    /// attacks, and per-action rules that refuse a repeated status effect. AttackingUnit,
    /// DefendingUnit and SelectedAction must all be set.
    /// </summary>
    public static bool CheckIfTargetValid()
    {
        bool _response = true;
        List<Unit> _row;
        List<Unit> _row2;

        // _row is the attacker's own row and _row2 the defender's, chosen by side and by isRanged.
        if (AttackingUnit.isPlayerOwned)
        {
            if (!AttackingUnit.isRanged)
                _row = PlayerFrontRow;
            else
                _row = PlayerBackRow;

            if (!DefendingUnit.isRanged)
                _row2 = EnemyFrontRow;
            else
                _row2 = EnemyBackRow;
        }
        else
        {
            if (!AttackingUnit.isRanged)
                _row = EnemyFrontRow;
            else
                _row = EnemyBackRow;

            if (!DefendingUnit.isRanged)
                _row2 = PlayerFrontRow;
            else
                _row2 = PlayerBackRow;
        }

        // When hostages are present, computer attackers measure reach against the hostage row
        // instead.
        if (!AttackingUnit.isPlayerOwned && HumanShieldRow.Count != 0)
        {
            _row2 = HumanShieldRow;
        }
        
        if (!DefendingUnit.isAssignedToCombat)
        {
            CombatUI.instance.ShowActionMessage(102, CombatUI.instance.CombatUnitList, DefendingUnit);
            return false;
        }

        // Melee against ranged: the target is covered while the opposing front row has anyone in
        // it.
        if (!AttackingUnit.isRanged && DefendingUnit.isRanged)
        {
            if (SelectedAction.actionNumber == 241)
            {
                return true;
            }

            if (SelectedAction.actionNumber == 311)
            {
                return true;
            }

            if (AttackingUnit.isPlayerOwned && EnemyFrontRow.Count != 0)
            {
                CombatUI.instance.ShowActionMessage(101, CombatUI.instance.CombatUnitList, DefendingUnit);
                _response = false;
            }

            if (!AttackingUnit.isPlayerOwned && PlayerFrontRow.Count != 0)
            {
                _response = false;
            }

            if (_response == false)
            {
                return false;
            }
        }
        
        // Actions 184, 204 and 220 used by a ranged attacker need its own front row empty, and a
        // ranged target also needs the other front row empty.
        if (AttackingUnit.isRanged)
        {
            if (SelectedAction.actionNumber == 184 || SelectedAction.actionNumber == 204 || SelectedAction.actionNumber == 220)
            {
                if (AttackingUnit.isPlayerOwned && PlayerFrontRow.Count != 0)
                {
                    CombatUI.instance.ShowActionMessage(100, CombatUI.instance.CombatUnitList, AttackingUnit);
                    return false;
                }
                    
                if (!AttackingUnit.isPlayerOwned && EnemyFrontRow.Count != 0)
                {
                    return false;
                }

                if (AttackingUnit.isPlayerOwned && DefendingUnit.isRanged && EnemyFrontRow.Count != 0)
                {
                    CombatUI.instance.ShowActionMessage(101, CombatUI.instance.CombatUnitList, DefendingUnit);
                    return false;
                }

                if (!AttackingUnit.isPlayerOwned && DefendingUnit.isRanged && PlayerFrontRow.Count != 0)
                {
                    return false;
                }
            }
        }

        // Melee attacks, plus 184 and 204, must reach the target's position; other ranged attacks
        // may hit any position.
        if (!AttackingUnit.isRanged || SelectedAction.actionNumber == 184 || SelectedAction.actionNumber == 204)
        {
            _response = CheckIfCanReachUnitInRow(_row, _row2);
        }

        if (AttackingUnit.isPlayerOwned && _response == false)
        {
            CombatUI.instance.ShowActionMessage(100, CombatUI.instance.CombatUnitList, DefendingUnit);
        }

        if (_response == false)
        {
            return false;
        }        

        // Scatter attacks need at least three units on the target side.
        if (SelectedAction.actionScatterAttack)
        {
            if (AttackingUnit.isPlayerOwned)
            {
                if (EnemyList.Count < 3)
                {
                    return false;
                }
            }
            else
            {
                if (PlayerList.Count < 3)
                {
                    return false;
                }
            }
        }

        // Per-action rules: most refuse a target already carrying the effect: suppression for 101,
        // bleeding for 103 and 183, stun for 142, 220 and 241, wasBangCocked for 143,
        // wasKneeCapped for 182 and wasHarshLanguaged for 600. 163 needs a shielded target, 221 a
        // shielded attacker, and 243 fails once bugleUsedEnemy is set.
        switch (SelectedAction.actionNumber)
        {
            case 101: if (DefendingUnit.wasSuppressed)
            {
                _response = false;
                if (AttackingUnit.isPlayerOwned)
                    CombatUI.instance.ShowActionMessage(20, CombatUI.instance.CombatUnitList, DefendingUnit);
            }
            break;

            case 103: if (DefendingUnit.isBleeding || DefendingUnit.wasBled)
            {
                _response = false;
                if (AttackingUnit.isPlayerOwned)
                {
                    if (DefendingUnit.isBleeding)
                        CombatUI.instance.ShowActionMessage(19, CombatUI.instance.CombatUnitList, DefendingUnit);
                    if (DefendingUnit.wasBled)
                        CombatUI.instance.ShowActionMessage(27, CombatUI.instance.CombatUnitList, DefendingUnit);
                }
            }
            break;

            case 142: if (DefendingUnit.isStunned || DefendingUnit.wasStunned)
            {
                _response = false;
                if (AttackingUnit.isPlayerOwned)
                    CombatUI.instance.ShowActionMessage(15, CombatUI.instance.CombatUnitList, DefendingUnit);
            }
            break;

            case 143: if (DefendingUnit.wasBangCocked)
            {
                _response = false;
                if (AttackingUnit.isPlayerOwned)
                    CombatUI.instance.ShowActionMessage(16, CombatUI.instance.CombatUnitList, DefendingUnit);
            }
            break;

            case 163: if (DefendingUnit.ShieldEquipped.Count == 0)
            {
                _response = false;
                if (AttackingUnit.isPlayerOwned)
                    CombatUI.instance.ShowActionMessage(17, CombatUI.instance.CombatUnitList, DefendingUnit);
            }
            break;

            case 182: if (DefendingUnit.wasKneeCapped)
            {
                _response = false;
                if (AttackingUnit.isPlayerOwned)
                    CombatUI.instance.ShowActionMessage(18, CombatUI.instance.CombatUnitList, DefendingUnit);
            }
            break;

            case 183: if (DefendingUnit.isBleeding || DefendingUnit.wasBled)
            {
                _response = false;
                if (AttackingUnit.isPlayerOwned)
                {
                    if (DefendingUnit.isBleeding)
                        CombatUI.instance.ShowActionMessage(19, CombatUI.instance.CombatUnitList, DefendingUnit);
                    if (DefendingUnit.wasBled)
                        CombatUI.instance.ShowActionMessage(27, CombatUI.instance.CombatUnitList, DefendingUnit);
                }
            }
            break;

            case 220: if (DefendingUnit.isStunned || DefendingUnit.wasStunned)
            {
                _response = false;
                // For 220 the attacker's shield only decides which message appears; the action is
                // refused either way, and message 103 is shown whichever side the attacker is on.
                if (AttackingUnit.ShieldEquipped.Count != 0)
                {
                    if (AttackingUnit.isPlayerOwned)
                        CombatUI.instance.ShowActionMessage(15, CombatUI.instance.CombatUnitList, DefendingUnit);
                }
                else
                {
                    CombatUI.instance.ShowActionMessage(103, CombatUI.instance.CombatUnitList, AttackingUnit);
                }
            }
            break;

            case 221: if (AttackingUnit.ShieldEquipped.Count == 0)
            {
                _response = false;
            }
            break;

            case 241: if (DefendingUnit.isStunned || DefendingUnit.wasStunned)
            {
                _response = false;
                if (AttackingUnit.isPlayerOwned)
                    CombatUI.instance.ShowActionMessage(15, CombatUI.instance.CombatUnitList, DefendingUnit);
            }
            break; 

            case 243: if (bugleUsedEnemy)
            {
                _response = false;
            }
            break;

            case 600: if (DefendingUnit.wasHarshLanguaged)
            {
                _response = false;
                if (AttackingUnit.isPlayerOwned)
                    CombatUI.instance.ShowActionMessage(8, CombatUI.instance.CombatUnitList, DefendingUnit);
            }
            break;

        }
        return _response;
    }

    /// <summary>
    /// Decides whether the attacker, at its index in its row, can hit the defender at its index in
    /// the other row. indexDifference, the attacker row's size minus the defender row's size, picks
    /// a table of defender indices each attacker index may reach. With equal sizes an attacker
    /// reaches its own index and its neighbours; with a difference of 3 or -3 it reaches anyone;
    /// any other difference, or an attacker index with no case, gives false.
    /// </summary>
    public static bool CheckIfCanReachUnitInRow(List<Unit> _AttackerListToCheck, List<Unit> _DefenderListToCheck)
    {
        bool _response = false;

        int attackerIndex = FindIndexOfUnit(AttackingUnit, _AttackerListToCheck);
        int defenderIndex = FindIndexOfUnit(DefendingUnit, _DefenderListToCheck);
        int indexDifference = _AttackerListToCheck.Count - _DefenderListToCheck.Count;

        // Equal rows of four: attacker 0 reaches 0 and 1, attackers 1 and 2 reach one either side,
        // attacker 3 reaches 2 and 3.
        if (indexDifference == 0)
        {
            switch (attackerIndex)
            {
                case 0: if (defenderIndex == attackerIndex || defenderIndex == attackerIndex + 1)
                    {
                        _response = true;
                    }
                    break;

                case 1: if (defenderIndex == attackerIndex - 1 || defenderIndex == attackerIndex || defenderIndex == attackerIndex + 1)
                    {
                        _response = true;
                    }
                    break;

                case 2: if (defenderIndex == attackerIndex - 1 || defenderIndex == attackerIndex || defenderIndex == attackerIndex + 1)
                    {
                        _response = true;
                    }
                    break;

                case 3: if (defenderIndex == attackerIndex || defenderIndex == attackerIndex - 1)
                    {
                        _response = true;
                    }
                    break;
            }
        }

        // Attacker row one longer, e.g. three against two: attacker 0 reaches 0, attacker 1
        // reaches 0 and 1, attacker 2 reaches only 1 since there is no index 2.
        if (indexDifference == 1)
        {
            switch (attackerIndex)
            {
                case 0: if (defenderIndex == attackerIndex)
                    {
                        _response = true;
                    }
                    break;

                case 1: if (defenderIndex == attackerIndex - 1 || defenderIndex == attackerIndex)
                    {
                        _response = true;
                    }
                    break;

                case 2: if (defenderIndex == attackerIndex - 1 || defenderIndex == attackerIndex)
                    {
                        _response = true;
                    }
                    break;

                case 3: if (defenderIndex == attackerIndex - 1)
                    {
                        _response = true;
                    }
                    break;
            }
        }

        // Two longer, e.g. four against two: attacker 0 reaches 0, attackers 1 and 2 reach 0 and
        // 1, attacker 3 reaches 1.
        if (indexDifference == 2)
        {
            switch (attackerIndex)
            {
                case 0: if (defenderIndex == attackerIndex)
                    {
                        _response = true;
                    }
                    break;

                case 1: if (defenderIndex == attackerIndex - 1 || defenderIndex == attackerIndex)
                    {
                        _response = true;
                    }
                    break;

                case 2: if (defenderIndex == attackerIndex - 2 || defenderIndex == attackerIndex - 1)
                    {
                        _response = true;
                    }
                    break;

                case 3: if (defenderIndex == attackerIndex - 2)
                    {
                        _response = true;
                    }
                    break;
            }
        }

        // Three longer, e.g. four against one: every attacker reaches every target.
        if (indexDifference == 3)
        {
            _response = true;
        }
        
        // Attacker row one shorter, e.g. two against three: each attacker reaches its own index
        // and the next one up.
        if (indexDifference == -1)
        {
            switch (attackerIndex)
            {
                case 0: if (defenderIndex == attackerIndex || defenderIndex == attackerIndex + 1)
                    {
                        _response = true;
                    }
                    break;

                case 1: if (defenderIndex == attackerIndex || defenderIndex == attackerIndex + 1)
                    {
                        _response = true;
                    }
                    break;

                case 2: if (defenderIndex == attackerIndex || defenderIndex == attackerIndex + 1)
                    {
                        _response = true;
                    }
                    break;
            }
        }

        // Two shorter, e.g. two against four: each attacker reaches its own index and the two
        // after it, so attacker 1 reaches 1, 2 and 3.
        if (indexDifference == -2)
        {
            switch (attackerIndex)
            {
                case 0: if (defenderIndex == attackerIndex || defenderIndex == attackerIndex + 1 || defenderIndex == attackerIndex + 2)
                    {
                        _response = true;
                    }
                    break;

                case 1: if (defenderIndex == attackerIndex || defenderIndex == attackerIndex + 1 || defenderIndex == attackerIndex + 2)
                    {
                        _response = true;
                    }
                    break;

            }
        }

        // Three shorter, e.g. one against four: the attacker reaches everyone.
        if (indexDifference == -3)
        {
            _response = true;
        }

        return _response;
    }

    /// <summary>
    /// Returns the position of the first unit in the list with the same unitNumber. If none
    /// matches, the count runs to the end and the list's length is returned.
    /// </summary>
    public static int FindIndexOfUnit(Unit _selectedUnit, List<Unit> _list)
    {
        int _response = 0;

        foreach (Unit unit in _list)
        {
            if (unit.unitNumber == _selectedUnit.unitNumber)
            {
                break;
            }
            _response++;
        }
        return _response;
    }

    /// <summary>
    /// Chooses how status messages are laid out: callers pass an extra "\n\n" to the message call
    /// when it returns true. It is always true in duels and fight pits, false when attacker and
    /// defender differ in ranged type, and otherwise true only when EnemyFrontRow and
    /// PlayerFrontRow hold the same number of units.
    /// </summary>
    public static bool CheckIfSameIndex()
    {
        bool _response = false;

        if (combatType == 20 || combatType == 21 || combatType == 22)
        {
            return true;
        }

        List<Unit> _row = new List<Unit>();
        List<Unit> _row2 = new List<Unit>();

        if (AttackingUnit.isRanged && DefendingUnit.isRanged || !AttackingUnit.isRanged && !DefendingUnit.isRanged)
        {
            _row = EnemyFrontRow;
            _row2 = PlayerFrontRow;
        }
        else
        {
            return false;
        }

        int attackerIndex = FindIndexOfUnit(AttackingUnit, _row);
        int defenderIndex = FindIndexOfUnit(DefendingUnit, _row2);
        int indexDifference = _row.Count - _row2.Count;

        if (indexDifference == 0)
        {
            _response = true;
        }
        return _response;
    }

    /// <summary>
    /// Carries out SelectedAction for AttackingUnit. It returns at once with no action chosen, or
    /// for a player unit outside a human turn, since &amp;&amp; binds before ||. Otherwise it locks
    /// hotkeys, logs the action name and runs the matching case: usually a sound, the stamina cost
    /// and sometimes ammo, a cooldown through ApplyCountdown, the effect, and a CombatUI movement.
    /// Single-target attacks only set modifiers here; actions hitting several units call
    /// ApplyDamage through their helpers.
    /// </summary>
    public static void ExecuteAction()
    {
        if (AttackingUnit.isPlayerOwned && !humanTurn || SelectedAction == null)
        {
            return;
        }
        else
        {
            CombatActionKeyPress.instance.keyPressAllowed = false;
            if (SelectedAction != null)
            {
                CombatUI.instance.CombatLogEntry(1000, null, 0);
                CombatUI.instance.CombatLogEntryAction(0, AttackingUnit, SelectedAction.GetName(), 0);
            }

            actionSelected = false;

            switch(SelectedAction.actionNumber) 
            {   
                // Plain attack: a ranged unit with a weapon spends one round, and its gunfire
                // sound reads the equipped weapon's item number.
                case 0: if (AttackingUnit.isRanged)
                    {
                       CombatSounds.instance.PlayGunfire(AttackingUnit.WeaponEquipped[0].itemNumber); 
                    }
                    else
                    {
                        CombatSounds.instance.PlaySwing();
                    }
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;

                    if (AttackingUnit.isRanged && AttackingUnit.WeaponEquipped.Count != 0)
                    {
                        AttackingUnit.WeaponEquipped[0].UseAmmo(1);
                    }
                    CombatUI.instance.AttackMovement(AttackingUnit); 
                break;

                // Cases 1 to 6 are the regular actions; those marked one-time used here are
                // refused by ChooseAction later in the fight.
                case 1: CombatSounds.instance.PlayActionNormal(1); 
                    SelectedAction.actionOneTimeWasUsed = true;
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    HunkerDown();
                    CombatUI.instance.NonAttackMovement(AttackingUnit); 
                break;

                // Action 2 pays no stamina; Inspiration adds stamina instead.
                case 2: CombatSounds.instance.PlayActionNormal(2); 
                    SelectedAction.actionOneTimeWasUsed = true;
                    Inspiration();
                    CombatUI.instance.NonAttackMovement(AttackingUnit); 
                break;

                case 3: CombatSounds.instance.PlayActionNormal(3); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    BloodPlumber();  
                    CombatUI.instance.NonAttackMovement(AttackingUnit); 
                break;

                case 4: CombatSounds.instance.PlayActionNormal(3); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    StaunchBleeding();  
                    CombatUI.instance.NonAttackMovement(AttackingUnit); 
                break;

                case 5: CombatSounds.instance.PlayActionNormal(2); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    SelectedAction.actionOneTimeWasUsed = true;
                    StrengthInNumbers();  
                    CombatUI.instance.NonAttackMovement(AttackingUnit); 
                break;

                case 6: CombatSounds.instance.PlayActionNormal(2); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    SelectedAction.actionOneTimeWasUsed = true;
                    Taunt(); 
                    CombatUI.instance.NonAttackMovement(AttackingUnit); 
                break;

                // Heavy attacks 100, 120, 140, 160, 180 and 200 differ only in the GameData
                // penalty and bonus handed to HeavyAttack and, for 180 and 200, the ammo cost.
                case 100: CombatSounds.instance.PlaySwing(); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    HeavyAttack(GameData.heavyAttackPenaltySmall, GameData.heavyAttackBonusSmall);
                    CombatUI.instance.AttackMovement(AttackingUnit); 
                break;

                case 101: CombatSounds.instance.PlaySwing(); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    Suppression();
                    CombatUI.instance.SpecialAttackMovement(AttackingUnit, true); 
                break;

                case 102: CombatSounds.instance.PlaySwing(); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    ThroughTheSeams();
                    CombatUI.instance.AttackMovement(AttackingUnit); 
                break;

                case 103: CombatSounds.instance.PlaySwing(); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    ButcherSmile();
                    CombatUI.instance.SpecialAttackMovement(AttackingUnit, true); 
                break;

                case 120: CombatSounds.instance.PlaySwing(); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    HeavyAttack(GameData.heavyAttackPenaltySmall, GameData.heavyAttackBonusMedium);
                    CombatUI.instance.AttackMovement(AttackingUnit); 
                break;

                case 121: CombatSounds.instance.PlaySwing(); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    ShearingSwing();
                    CombatUI.instance.AttackMovement(AttackingUnit); 
                break;

                case 122: CombatSounds.instance.PlayActionNormal(1); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    GuardedStance();
                    CombatUI.instance.NonAttackMovement(AttackingUnit); 
                break;

                case 123: CombatSounds.instance.PlaySwing(); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    Cleaveland();
                    CombatUI.instance.AttackMovement(AttackingUnit); 
                break;

                case 140: CombatSounds.instance.PlaySwing(); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    HeavyAttack(GameData.heavyAttackPenaltySmall, GameData.heavyAttackBonusSmall);
                    CombatUI.instance.AttackMovement(AttackingUnit);  
                break;

                case 141: CombatSounds.instance.PlaySwing(); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    HeartStopper();
                    CombatUI.instance.AttackMovement(AttackingUnit); 
                break;

                case 142: CombatSounds.instance.PlaySwing(); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    SkullCrack();
                    CombatUI.instance.SpecialAttackMovement(AttackingUnit, true); 
                break;

                case 143: CombatSounds.instance.PlaySwing(); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    BangCock();
                    CombatUI.instance.SpecialAttackMovement(AttackingUnit, true); 
                break;

                case 160: CombatSounds.instance.PlaySwing(); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    HeavyAttack(GameData.heavyAttackPenaltySmall, GameData.heavyAttackBonusMedium);
                    CombatUI.instance.AttackMovement(AttackingUnit); 
                break;

                case 161: CombatSounds.instance.PlaySwing(); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    SwingForFences();
                    CombatUI.instance.AttackMovement(AttackingUnit); 
                break;

                case 162: CombatSounds.instance.PlaySwing(); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    GrandSlam();
                    CombatUI.instance.AttackMovement(AttackingUnit); 
                break;

                case 163: CombatSounds.instance.PlaySwing(); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    ShieldHook();
                    CombatUI.instance.SpecialAttackMovement(AttackingUnit, true); 
                break;

                // Ranged cases read WeaponEquipped[0] for the sound and the ammo cost, so the
                // attacker must have a weapon equipped.
                case 180: CombatSounds.instance.PlayGunfire(AttackingUnit.WeaponEquipped[0].itemNumber);
                    AttackingUnit.WeaponEquipped[0].UseAmmo(SelectedAction.actionAmmoCost);
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    HeavyAttack(GameData.heavyAttackPenaltySmall, GameData.heavyAttackBonusSmall);
                    CombatUI.instance.AttackMovement(AttackingUnit); 
                break;

                case 181: CombatSounds.instance.PlayGunfireSuccessive(AttackingUnit.WeaponEquipped[0].itemNumber); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    AttackingUnit.WeaponEquipped[0].UseAmmo(SelectedAction.actionAmmoCost);
                    WreckArmor();
                    CombatUI.instance.SpecialAttackMovement(AttackingUnit, true);
                break;

                case 182: CombatSounds.instance.PlayGunfire(AttackingUnit.WeaponEquipped[0].itemNumber);
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    AttackingUnit.WeaponEquipped[0].UseAmmo(SelectedAction.actionAmmoCost);
                    KneeCap();
                    CombatUI.instance.SpecialAttackMovement(AttackingUnit, true);
                break;

                case 183: CombatSounds.instance.PlayGunfire(AttackingUnit.WeaponEquipped[0].itemNumber);
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    AttackingUnit.WeaponEquipped[0].UseAmmo(SelectedAction.actionAmmoCost);
                    Ventilate();
                    CombatUI.instance.SpecialAttackMovement(AttackingUnit, true);
                break;

                // 184 and 204 only pay stamina and start the attack; when ApplyDamage runs for
                // them, it replaces their damage with hit damage less weapon damage.
                case 184: CombatSounds.instance.PlaySwing();
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    CombatUI.instance.AttackMovement(AttackingUnit);
                break;

                case 200: CombatSounds.instance.PlayGunfire(AttackingUnit.WeaponEquipped[0].itemNumber);
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost; 
                    AttackingUnit.WeaponEquipped[0].UseAmmo(SelectedAction.actionAmmoCost); 
                    HeavyAttack(GameData.heavyAttackPenaltySmall, GameData.heavyAttackBonusMedium);
                    CombatUI.instance.AttackMovement(AttackingUnit); 
                break;

                case 201: CombatSounds.instance.PlayGunfireSuccessive(AttackingUnit.WeaponEquipped[0].itemNumber);
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    AttackingUnit.WeaponEquipped[0].UseAmmo(SelectedAction.actionAmmoCost);
                    DeathBlossom();
                    CombatUI.instance.AttackMovement(AttackingUnit); 
                break;

                case 202: CombatSounds.instance.PlayGunfire(AttackingUnit.WeaponEquipped[0].itemNumber);
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);

                    AttackingUnit.WeaponEquipped[0].UseAmmo(SelectedAction.actionAmmoCost);
                    ArmorPiercing();
                    CombatUI.instance.AttackMovement(AttackingUnit); 
                break;

                case 203: CombatSounds.instance.PlayGunfire(AttackingUnit.WeaponEquipped[0].itemNumber);
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    AttackingUnit.WeaponEquipped[0].UseAmmo(SelectedAction.actionAmmoCost);
                    HeadShot();
                    CombatUI.instance.AttackMovement(AttackingUnit); 
                break;

                case 204: CombatSounds.instance.PlaySwing(); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;   
                    CombatUI.instance.AttackMovement(AttackingUnit);
                break;

                case 220: CombatSounds.instance.PlayActionShield(0); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    ShieldBash();
                    CombatUI.instance.SpecialAttackMovement(AttackingUnit, false); 
                break;

                case 221: CombatSounds.instance.PlayActionShield(1); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    ShieldsUp();
                    CombatUI.instance.SpecialAttackMovement(AttackingUnit, false); 
                break;

                case 240: CombatSounds.instance.PlayActionAccessories(0); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    SelectedAction.actionOneTimeWasUsed = true;
                    AidKit();
                    CombatUI.instance.NonAttackMovement(AttackingUnit); 
                break;

                case 241: CombatSounds.instance.PlayActionAccessories(1); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    SelectedAction.actionOneTimeWasUsed = true;
                    AncientTaser();
                    CombatUI.instance.SpecialAttackMovement(AttackingUnit, false); 
                break;

                // 242 pays no stamina; SpeedBall adds stamina instead.
                case 242: CombatSounds.instance.PlayActionAccessories(2);
                    SelectedAction.actionOneTimeWasUsed = true;
                    SpeedBall();
                    CombatUI.instance.NonAttackMovement(AttackingUnit); 
                break;

                case 243: CombatSounds.instance.PlayActionAccessories(3); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    SelectedAction.actionOneTimeWasUsed = true;

                    // The bugle lifts the actor's own side.
                    if (AttackingUnit.isPlayerOwned)
                    {
                        Bugle(PlayerList);
                    }
                    else
                    {
                        Bugle(EnemyList);
                    }

                    CombatUI.instance.NonAttackMovement(AttackingUnit); 
                break;

                case 244: CombatSounds.instance.PlayActionAccessories(4); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    SuicideVest();
                    CombatUI.instance.NonAttackMovement(AttackingUnit); 
                break;

                case 300: CombatSounds.instance.PlayActionNormal(0); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    SelectedAction.actionOneTimeWasUsed = true;
                    IdiotsBellow();
                    CombatUI.instance.NonAttackMovement(AttackingUnit); 
                break;

                case 301: CombatSounds.instance.PlayActionNormal(0); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    ShakeItOff();
                    CombatUI.instance.NonAttackMovement(AttackingUnit); 
                break;

                case 302: CombatSounds.instance.PlayActionNormal(0); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    SelectedAction.actionOneTimeWasUsed = true;
                    WalkingBunker();
                    CombatUI.instance.NonAttackMovement(AttackingUnit);
                break;

                case 303: CombatSounds.instance.PlayActionNormal(0); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    SelectedAction.actionOneTimeWasUsed = true;
                    StrongBack();
                    CombatUI.instance.NonAttackMovement(AttackingUnit);
                break;

                case 304: 

                  case 305: 

                  case 306: 

                  case 307: 

                  case 308: 

                  case 309: 
                break;

                case 310: CombatSounds.instance.PlayActionNormal(0);
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    SelectedAction.actionOneTimeWasUsed = true;
                    RiskyBusiness();
                    CombatUI.instance.NonAttackMovement(AttackingUnit);
                break;

                case 311: CombatSounds.instance.PlayGunfire(AttackingUnit.WeaponEquipped[0].itemNumber);
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    UpTheGut();
                    CombatUI.instance.AttackMovement(AttackingUnit);
                break;

                case 312: if (AttackingUnit.isRanged)
                    {
                        CombatSounds.instance.PlayGunfire(AttackingUnit.WeaponEquipped[0].itemNumber);
                    }
                    else
                    {
                        CombatSounds.instance.PlaySwing();
                    }
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    SelectedAction.actionOneTimeWasUsed = true;
                    
                    HoldMyBeer();
                    CombatUI.instance.AttackMovement(AttackingUnit); 
                break;

                case 313: if (AttackingUnit.isRanged)
                    {
                        CombatSounds.instance.PlayGunfire(AttackingUnit.WeaponEquipped[0].itemNumber);
                    }
                    else
                    {
                        CombatSounds.instance.PlaySwing();
                    }
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    SelectedAction.actionOneTimeWasUsed = true;
                    
                    SeeYouInHell();
                    CombatUI.instance.AttackMovement(AttackingUnit); 
                break;

                // 320 pays no stamina; HowsTheBreath refills stamina to full.
                case 320: CombatSounds.instance.PlayActionNormal(0);
                    SelectedAction.actionOneTimeWasUsed = true;
                    HowsTheBreath();
                    CombatUI.instance.NonAttackMovement(AttackingUnit); 
                break;

                case 321: GameSounds.instance.PlayCrafting(3);
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    SelectedAction.actionOneTimeWasUsed = true;
                    PassTheTape();
                    CombatUI.instance.NonAttackMovement(AttackingUnit);
                break;

                case 322: CombatSounds.instance.PlayActionNormal(0);
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    SelectedAction.actionOneTimeWasUsed = true;
                    RollTheDice();
                    CombatUI.instance.NonAttackMovement(AttackingUnit);
                break;

                case 323: CombatSounds.instance.PlayActionAccessories(0);
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    SelectedAction.actionOneTimeWasUsed = true;
                    PassTheMop();
                    CombatUI.instance.NonAttackMovement(AttackingUnit);
                break;

                case 400: if (AttackingUnit.isRanged)
                    {
                        CombatSounds.instance.PlayGunfire(AttackingUnit.WeaponEquipped[0].itemNumber);
                    }
                    else
                    {
                        CombatSounds.instance.PlaySwing();
                    }
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;

                    if (AttackingUnit.isRanged && AttackingUnit.WeaponEquipped.Count != 0)
                    {
                        AttackingUnit.WeaponEquipped[0].UseAmmo(1);
                    }
                    CombatUI.instance.AttackMovement(AttackingUnit); 
                break;

                // 500 reloads through Reload, which draws on player stock or refills a computer
                // weapon for free.
                case 500: CombatSounds.instance.PlayActionReload(); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    Reload(AttackingUnit);
                    CombatUI.instance.NonAttackMovement(AttackingUnit); 
                break;

                // 501 pays no stamina; LeaderRetreat takes the actor out, and RemoveUnits drops it
                // at the next check.
                case 501: CombatSounds.instance.PlayActionNormal(0);
                    LeaderRetreat(AttackingUnit);
                    CombatUI.instance.RetreatMovement(AttackingUnit);
                break;

                case 600: CombatSounds.instance.PlayActionNormal(0);
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    ApplyCountdown(SelectedAction);
                    HarshLanguage();
                    CombatUI.instance.SpecialAttackMovement(AttackingUnit, false);
                break;  

                case 601: CombatSounds.instance.PlaySwing(); 
                    AttackingUnit.storedStamina -= SelectedAction.actionStaminaCost;
                    CombatUI.instance.AttackMovement(AttackingUnit);
                break;

                // 1000 is the trap action added by AddTrapActionIfAvailable; it damages every
                // computer-side unit.
                case 1000: CombatSounds.instance.PlayActionAccessories(4); 
                    DetonateExplosiveTrap();
                    CombatUI.instance.NonAttackMovement(AttackingUnit);
                break;

                // 1001 marks itself used and starts the artillery animation here; the damage step
                // is in ArtilleryStrike.
                case 1001: CombatSounds.instance.PlayIncoming(); 
                    CombatUI.instance.ShowSpeechBubble(100, CombatUI.instance.CombatUnitList, AttackingUnit);
                    SelectedAction.actionOneTimeWasUsed = true;
                    CombatUI.instance.ArtilleryMovement(AttackingUnit);
                break;
            }
        }
    }
    
    /// <summary>
    /// Resolves one attack. DoUntoOthers and GrandpaSnuff set their bonuses first so the attacker's
    /// roll can use them. A failed roll is a miss half the time, since Random.Range(0, 100) &gt;=
    /// 50 holds for 50 of 100 values, and a graze otherwise; a miss ends the attack. Even a graze
    /// can still be blocked, which also ends it. A hit or graze then goes to ApplyDamage, where
    /// grazes are halved.
    /// </summary>
    public static void AttackRoll(Unit _attacker, Unit _defender)
    {
        CombatUI.instance.CombatLogEntryAttack(_attacker, _defender);
        bool _missed = false;
        bool _grazed = false;
        DoUntoOthers();
        GrandpaSnuff();
        if (!_attacker.AttackRoll())
        {
            if (Random.Range(0, 100) >= 50)
            {
                _missed = true;
                // A miss or graze against a class 2 defender adds to that defender's NoGumption
                // bonus.
                if (DefendingUnit.classNumber == 2)
                    NoGumption();
                CombatUI.instance.MissMovement(_defender);
                CombatUI.instance.AttackMiss(_attacker);
                CombatUI.instance.CombatLogEntry(3, _attacker, 0);
                return;
            }
            else
            {
                _grazed = true;
                if (DefendingUnit.classNumber == 2)
                    NoGumption();
            }
        }

        bool _blocked = false;
        if (_defender.BlockRoll())
        {
            CombatUI.instance.BlockMovement(_defender);
            _blocked = true;
            CombatUI.instance.BlockImpact(_defender);
            CombatUI.instance.CombatLogEntry(7, _defender, _defender.GetBlockChance());
            return;
        }

        // Only a clean hit with 102 or 202 shows the armor bypass message and log entry.
        if (!_missed && !_grazed)
        {
            if (SelectedAction.actionNumber == 102 || SelectedAction.actionNumber == 202)
            {
                CombatUI.instance.ShowActionMessage(32, CombatUI.instance.CombatUnitList, DefendingUnit);
                CombatUI.instance.CombatLogEntry(8, _attacker, 0);
            }
        }

        if (!_missed && !_blocked)
        {
            ApplyDamage(_attacker, _defender, _grazed);
        }
    }

    /// <summary>
    /// Computes and deals damage in a fixed order: hit damage, halvings (graze, scatter, 101, 141,
    /// 181), flat reductions from the defender's gear and perks, replacement for 184, 204 and 601,
    /// flat additions, a critical roll, fixed values for 244, 1000 and 1001, then armor, with a
    /// floor of 1. Halvings truncate: 15 grazed is 7, halved again for 101 is 3; with 4 armor that
    /// is -1, raised to 1.
    /// </summary>
    public static void ApplyDamage(Unit _attacker, Unit _defender, bool _grazed)
    {
        int damage = _attacker.GetHitDamage();

        if (_grazed)
        {
            damage /= 2;
            CombatUI.instance.CombatLogEntry(4, _attacker, 0);
        }

        if (SelectedAction.actionScatterAttack)
        {
            damage /= 2;
        }

        if (SelectedAction.actionNumber == 101 || SelectedAction.actionNumber == 141 || SelectedAction.actionNumber == 181)
        {
            damage /= 2;
        }

        if (_defender.hasMouthguard)
        {
            damage -= GameData.mouthGuardBonus;
            CombatUI.instance.CombatLogEntry(502, _defender, GameData.mouthGuardBonus);
        }

        if (_attacker.isRanged && _defender.gunningForYouPerkTaken)
        {
            damage -= GameData.gunningForYouBonus;
            CombatUI.instance.CombatLogEntry(207, _defender, GameData.gunningForYouBonus);
        }

        if (!_attacker.isRanged && _defender.shankersHoursPerkTaken)
        {
            damage -= GameData.shankersHoursBonus;
            CombatUI.instance.CombatLogEntry(203, _defender, GameData.shankersHoursBonus);
        }

        // 184 and 204 replace everything computed so far with hit damage less weapon damage; 601
        // takes half of that.
        if (SelectedAction.actionNumber == 184 || SelectedAction.actionNumber == 204)
        {
            damage = AttackingUnit.GetHitDamage() - AttackingUnit.WeaponEquipped[0].GetWeaponDamage();
        }

        if (SelectedAction.actionNumber == 601)
        {
            damage = (AttackingUnit.GetHitDamage() - AttackingUnit.WeaponEquipped[0].GetWeaponDamage()) / 2;
        }

        // Blood scent adds a flat bonus against a bleeding defender, and scatter attacks add the
        // weapon's scatter mod.
        if (_attacker.bloodScentPerkTaken && _defender.isBleeding)
        {
            damage += GameData.bloodScentBonus;
            CombatUI.instance.CombatLogEntry(220, _attacker, 5);
        }

        if (AttackingUnit.WeaponEquipped.Count != 0)
        {
            if (SelectedAction.actionScatterAttack)
                damage += AttackingUnit.WeaponEquipped[0].modScatterBonus;
        }

        // No critical roll for grazes, scatter attacks, defenders with hasSockMonkey or
        // tooStupidToFallPerkTaken, or actions 184, 204 and 601.
        if (!_grazed && !SelectedAction.actionScatterAttack && !_defender.hasSockMonkey && !_defender.tooStupidToFallPerkTaken && SelectedAction.actionNumber != 184 && SelectedAction.actionNumber != 204 && SelectedAction.actionNumber != 601)
        {
            damage = CriticalDamageRoll(_attacker, _defender, damage);
        }

        // Fixed damage for 244, 1000 and 1001 overrides every earlier step but still passes
        // through armor below; trap and artillery add the operation's shrewdness bonus.
        if (SelectedAction.actionNumber == 244)
        {
            damage = GameData.bombVestDamage;
        }

        if (SelectedAction.actionNumber == 1000)
        {
            damage = GameData.trapDamage + Raiders.PlayerOperation.GetShrewdnessBonus();
        }

        if (SelectedAction.actionNumber == 1001)
        {
            damage = GameData.artilleryDamage + Raiders.PlayerOperation.GetShrewdnessBonus();
        }
        
        if (!_defender.armorBypassed)
        {
            damage -= _defender.GetArmorPoints();
            CombatUI.instance.CombatLogEntry(9, _defender, _defender.GetArmorPoints());
        }
        // Every hit that reaches this point deals at least 1.
        if (damage <= 0)   
        {
            damage = 1;
        }

        _defender.storedHitPoints -= damage;
        CombatUI.instance.ActualDamage = damage;
        CombatUI.instance.CombatLogEntry(1, _defender, damage);

        // ISpitAtThee only runs for a defender still standing.
        if(_defender.iSpitAtTheePerkTaken && _defender.storedHitPoints > 0)
            ISpitAtThee(_defender);

        // Hostages are flagged and removed from the organisation; they skip kill rolls and reserve
        // replacement.
        if (_defender.storedHitPoints <= 0)
        {
            if (!_defender.isHumanShield)
            {
            DefeatUnit(_attacker, _defender);
            }
            else
            {
                DefeatHumanShield(_defender);
            }
            CombatUI.instance.DefeatedMovement(_attacker, _defender);
        }
        else
        {
            CombatUI.instance.HitDamageMovement(_attacker, _defender, _grazed);
        }

        CombatUI.instance.AttackImpact(_attacker);
        CombatUI.instance.HurtGrunt(_defender);
    }

    /// <summary>
    /// Marks the defender defeated and decides whether it dies. A taunting defender ends the taunt,
    /// defeat counters rise, and the attacker gains experience and matchDefeats. Random.Range(0, 2)
    /// gives a 1 in 2 kill chance; duels 20 and 21 force a kill and set the defender player-owned,
    /// the fight pits use 5000 so nobody dies, and an animal attacker always kills, even in the
    /// pits, since that test comes last. The defender's side then draws a reserve.
    /// </summary>
    static void DefeatUnit(Unit _attacker, Unit _defender)
    {
        _defender.wasDefeated = true;

        if (tauntCalled && TauntingUnit != null && _defender == TauntingUnit)
        {
            TauntingUnit = null;
            tauntCalled = false;
        }

        if (!_defender.isPlayerOwned)
        {
            playerDefeatsForMatch++;
        }
        else
        {
            computerDefeatsForMatch++;
        }

        _attacker.AddExperiencePoints(GameData.experienceKill);
        _attacker.matchDefeats++;
        
        int random = Random.Range(0,2);
        if (combatType == 20 || combatType == 21)
        {
            _defender.isPlayerOwned = true;
            random = 0;
        }

        if (combatType == 22)
        {
            random = 5000;
        }

        if (_attacker.isAnimal)
        {
            random = 0;
        }

        if (random == 0)
        {
            // Trap and artillery kills give no kill credit to the attacker.
            if (SelectedAction != null && SelectedAction.actionNumber != 1000 && SelectedAction.actionNumber != 1001)
            {
                _attacker.AddKill();
            }
           
            _defender.wasKilled = true;
            CombatUI.instance.CombatLogEntry(90, _defender, 0);

            // A killed player leader ends the fight at once when succession is not allowed.
            if (_defender.isPlayerLeader && !Raiders.MiscGameData.successionAllowed)
            {
                combatOver = true;
                CheckEndCombat();
            }
        }
        else
        {
            CombatUI.instance.CombatLogEntry(91, _defender, 0);
        }
        
        ReplaceDeadUnitFromReserves(_defender);
        
        // Kills by the player side with weapon item numbers 1400 or 1300 unlock achievements.
        if (_attacker.WeaponEquipped.Count != 0)
        {
            if (_attacker.isPlayerOwned || _attacker.isPlayerLeader)
            {
                if (_attacker.WeaponEquipped[0].itemNumber == 1400)
                {
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_12");
                }
                if (_attacker.WeaponEquipped[0].itemNumber == 1300)
                {
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_13");
                }
            }
        }
    }

    /// <summary>
    /// Hostages are only flagged and removed from the organisation here; RemoveUnits later drops
    /// them from both hostage lists.
    /// </summary>
    static void DefeatHumanShield(Unit _defender)
    {
        _defender.wasDefeated = true;
        Raiders.PlayerOperation.RemoveHostageFromOrganization(_defender);
    }

    /// <summary>
    /// On a successful critical roll it adds the attacker's critical damage, quarters the total
    /// against a defender with hasMonacle, then adds flat MasterShredder and WallBanger bonuses
    /// after the quarter, so those are never reduced: 12 + 8 = 20 quarters to 5 before them. The
    /// defender rolls for an injury with the weapon's type, or 0 without a weapon. Without a
    /// critical the damage comes back unchanged.
    /// </summary>
    static int CriticalDamageRoll(Unit _attacker, Unit _defender, int _damage)
    {
        if (_attacker.CriticalRoll())
        {
            criticalHit = true;
            CombatUI.instance.CombatLogEntry(2, _attacker, 0);
            _damage += _attacker.GetCriticalDamage();

            CombatUI.instance.ShowActionMessage(7, CombatUI.instance.CombatUnitList, _defender);

            if (_defender.hasMonacle)
            {
                _damage /= 4;
                CombatUI.instance.CombatLogEntry(503, _defender, 4);
            }

            if (MasterShredder())
            {
                _damage += GameData.masterShredderBonus;
                CombatUI.instance.CombatLogEntry(223, _defender, 5);
            }

            if (WallBanger())
            {
                _damage += GameData.wallBangerBonus;
                CombatUI.instance.CombatLogEntry(224, _defender, 5);
            }

            int _weaponType = 0;

            if (_attacker.WeaponEquipped.Count != 0)
            {
                _weaponType = _attacker.WeaponEquipped[0].weaponType;
            }
            
            _defender.RollForInjury(_weaponType);
        }
        return _damage;
    }

    /// <summary>
    /// Adds healing capped at max HP and floored at 0; the log shows the requested amount, while
    /// HealingReportAmount works out what is actually restored.
    /// </summary>
    static void HealHitPoints(Unit _receivingUnit, int _amount)
    {
        _receivingUnit.storedHitPoints += _amount;
        _receivingUnit.storedHitPoints = Mathf.Clamp(_receivingUnit.storedHitPoints, 0, _receivingUnit.GetHitPoints());
        CombatUI.instance.CombatLogEntry(53, _receivingUnit, _amount);
    }

    /// <summary>
    /// Same pattern for stamina, capped at GetStamina.
    /// </summary>
    static void HealStamina(Unit _receivingUnit, int _amount)
    {
        _receivingUnit.storedStamina += _amount;
        _receivingUnit.storedStamina = Mathf.Clamp(_receivingUnit.storedStamina, 0, _receivingUnit.GetStamina());
        CombatUI.instance.CombatLogEntry(31, _receivingUnit, _amount);
    }

    /// <summary>
    /// Starts an action's cooldown at GameData.cooldownAmount; CountdownCooldowns ticks it each
    /// round, and ChooseAction only draws attack actions whose cooldown is back to 0.
    /// </summary>
    static void ApplyCountdown(Action _action)
    {
        _action.actionCooldown = GameData.cooldownAmount;
    }

    /// <summary>
    /// Hits the target and up to two neighbours in the given list, then waits to end the turn. With
    /// three or more units and the target not first, it hits the target and the units either side;
    /// at the end of the list the missing right neighbour becomes the unit two to the left, so in
    /// four units a target at 3 hits 3, 2 and 1. A first target hits 0, 1 and 2; two units are both
    /// hit, one unit alone.
    /// </summary>
    static void HitMultipleTargets(List<Unit> _list)
    {
        int frontRowOne = 0;
        int frontRowTwo = 0;
        int frontRowThree = 0;
        // attemptMade stops later branches from hitting the same units a second time once one
        // branch has run.
        bool attemptMade = false;

        frontRowOne = FindIndexOfUnit(DefendingUnit, _list);

        if (_list.Count >= 3 && frontRowOne >= 1)
        {
            frontRowTwo = frontRowOne - 1;
            frontRowThree = frontRowOne + 1;
            if (frontRowThree == _list.Count)
                frontRowThree = frontRowOne - 2;
            ApplyDamage(AttackingUnit, _list[frontRowOne], false);
            ApplyDamage(AttackingUnit, _list[frontRowTwo], false);
            ApplyDamage(AttackingUnit, _list[frontRowThree], false);

            attemptMade = true;
        }

        if (_list.Count >= 3 && frontRowOne == 0 && !attemptMade)
        {
            frontRowTwo = 1;
            frontRowThree = 2;
            ApplyDamage(AttackingUnit, _list[frontRowOne], false);
            ApplyDamage(AttackingUnit, _list[frontRowTwo], false);
            ApplyDamage(AttackingUnit, _list[frontRowThree], false);

            attemptMade = true;
        }

        if (_list.Count <= 3 && frontRowOne == 2 && !attemptMade)
        {
            frontRowTwo = 1;
            frontRowThree = 0;
            ApplyDamage(AttackingUnit, _list[frontRowOne], false);
            ApplyDamage(AttackingUnit, _list[frontRowTwo], false);
            ApplyDamage(AttackingUnit, _list[frontRowThree], false);

            attemptMade = true;
        }

        if (_list.Count == 2 && frontRowOne == 0 && !attemptMade)
        {
            frontRowTwo = 1;
            ApplyDamage(AttackingUnit, _list[frontRowOne], false);
            ApplyDamage(AttackingUnit, _list[frontRowTwo], false);
            
            attemptMade = true;
        }

        if (_list.Count == 2 && frontRowOne == 1 && !attemptMade)
        {
            frontRowTwo = 0;
            ApplyDamage(AttackingUnit, _list[frontRowOne], false);
            ApplyDamage(AttackingUnit, _list[frontRowTwo], false);
            
            attemptMade = true;
        }

        if (_list.Count == 1 && !attemptMade)
        {
            ApplyDamage(AttackingUnit, _list[frontRowOne], false);
            attemptMade = true;
        }
        CombatUI.instance.StartCoroutine(CombatUI.instance.WaitToEndTurn());
    }

    /// <summary>
    /// Damages every unit on both sides, the attacker included since it sits in its own side's
    /// list, then marks the attacker defeated and killed. Both loops run from the end so reserves
    /// appended by defeats are not hit by the same blast.
    /// </summary>
    static void HitAllTargets()
    {
        for (int i = EnemyList.Count - 1; i >= 0; i--)
        {
            ApplyDamage(AttackingUnit, EnemyList[i], false);
        }

        for (int i = PlayerList.Count - 1; i >= 0; i--)
        {
            ApplyDamage(AttackingUnit, PlayerList[i], false);
        }
        AttackingUnit.wasDefeated = true;
        AttackingUnit.wasKilled = true;
    }

    /// <summary>
    /// Damages every unit in EnemyList, back to front, for the trap and artillery actions.
    /// </summary>
    static void HitAllEnemyTargets()
    {
        for (int i = EnemyList.Count - 1; i >= 0; i--)
        {
            ApplyDamage(AttackingUnit, EnemyList[i], false); 
        } 
    }

    /// <summary>
    /// True unless a ranged unit with a weapon holds fewer rounds than asked; melee and unarmed
    /// units always pass.
    /// </summary>
    public static bool CheckAmmo(int _ammoRequired)
    {
        bool _response = true;

        if (AttackingUnit.isRanged && AttackingUnit.WeaponEquipped.Count != 0 && AttackingUnit.WeaponEquipped[0].ammo < _ammoRequired)
        {
            _response = false;
        }

        return _response;
    }

    // -------------------------
    // COMBAT ACTIONS
    // -------------------------

    static void HunkerDown()
    {
        // Sets guardsUpBonus to the GameData value; among the resets in this class only
        // ResetAllUnits clears it, so it lasts the fight.
        CombatUI.instance.ShowActionMessage(GameText.action1, AttackingUnit);
        AttackingUnit.guardsUpBonus = GameData.hunkerDownBonus;
        SelectedAction.actionOneTimeWasUsed = true;
        CombatUI.instance.ShowPerkMessage(103, GameData.hunkerDownBonus, 0, AttackingUnit);
        CombatUI.instance.CombatLogEntry(25, AttackingUnit, GameData.hunkerDownBonus);
    }

    static void Inspiration()
    {
        // Grants the inspiration bonus and adds it straight to stored stamina, which is not capped
        // here.
        CombatUI.instance.ShowActionMessage(GameText.action2, AttackingUnit);
        AttackingUnit.inspirationBonus = GameData.inspirationBonus;
        AttackingUnit.storedStamina += AttackingUnit.inspirationBonus;

        if (AttackingUnit.classNumber == GameData.inspirationBonus)
        {
            AttackingUnit.doctorDeathBonus += GameData.doctorDeathBonus;
        }

        CombatUI.instance.ShowPerkMessage(100, GameData.inspirationBonus, 0, AttackingUnit);
        CombatUI.instance.CombatLogEntry(26, AttackingUnit, GameData.inspirationBonus);
    }

    static void BloodPlumber()
    {
        // HealingReportAmount runs before HealHitPoints so it measures the gap from the HP before
        // the heal; a class 2 unit also grows its doctorDeathBonus.
        CombatUI.instance.ShowActionMessage(GameText.action3, AttackingUnit);
        int _healing = GameData.bloodPlumberBonus;
        HealingReportAmount(AttackingUnit, _healing);
        HealHitPoints(AttackingUnit, _healing);
        if (AttackingUnit.classNumber == 2)
        {
            AttackingUnit.doctorDeathBonus += GameData.doctorDeathBonus;
        }
    }

    static void HeavyAttack(int _penalty, int _bonus)
    {
        // Stores the penalty and damage bonus on the attacker; ResetAllUnitsAfterTurn clears both
        // before the next turn.
        AttackingUnit.heavyAttackPenalty = _penalty;
        AttackingUnit.heavyAttackDamageBonus = _bonus;
    }

    static void BangCock()
    {
        // Empties the defender's stamina and sets its penalty to the GameData value plus the
        // attacker's weapon stamina mod; wasBangCocked makes CheckIfTargetValid refuse a repeat.
        int _amount = GameData.bangCockPenalty;
        if (AttackingUnit.WeaponEquipped.Count != 0 && AttackingUnit.WeaponEquipped[0].modStaminaBonus != 0)
        {
            _amount += AttackingUnit.WeaponEquipped[0].modStaminaBonus;
        }
        DefendingUnit.wasBangCocked = true;
        DefendingUnit.storedStamina = 0;
        DefendingUnit.bangCockPenalty = _amount;
        DefendingUnit.storedStamina = Mathf.Clamp(DefendingUnit.storedStamina, 0, DefendingUnit.GetStamina());

        if (CheckIfSameIndex())
        {
            CombatUI.instance.ShowPerkMessage("\n\n", 120, DefendingUnit.bangCockPenalty, 0, DefendingUnit);
        }
        else
        {
            CombatUI.instance.ShowPerkMessage(120, _amount, 0, DefendingUnit);
        }
        CombatUI.instance.CombatLogEntryAttack(AttackingUnit, DefendingUnit);
        CombatUI.instance.CombatLogEntry(27, DefendingUnit, _amount);
    }

    static void KneeCap()
    {
        // Empties the defender's stamina and applies the knee-cap penalty; wasKneeCapped makes
        // CheckIfTargetValid refuse a repeat.
        DefendingUnit.wasKneeCapped = true;
        DefendingUnit.storedStamina = 0;
        DefendingUnit.kneeCapPenalty = GameData.kneeCapPenalty;

        if (CheckIfSameIndex())
        {
            CombatUI.instance.ShowPerkMessage("\n\n", 120, DefendingUnit.kneeCapPenalty, 0, DefendingUnit);
        }
        else
        {
             CombatUI.instance.ShowPerkMessage(120, DefendingUnit.kneeCapPenalty, 0, DefendingUnit);
        }
        CombatUI.instance.CombatLogEntryAttack(AttackingUnit, DefendingUnit);
        CombatUI.instance.CombatLogEntry(27, DefendingUnit, 1);
    }

    static void ArmorPiercing()
    {
        // Sets the attacker's armorPiercingPenalty and flags the defender so ApplyDamage skips its
        // armor; ResetAllUnitsAfterTurn clears both.
        AttackingUnit.armorPiercingPenalty = GameData.pierceArmorPenalty;
        DefendingUnit.armorBypassed = true;
    }

    static void HeadShot()
    {
        // Large penalty and bonus for one attack, cleared by ResetAllUnitsAfterTurn.
        AttackingUnit.headShotPenalty = GameData.heavyAttackPenaltyLarge;
        AttackingUnit.headShotDamageBonus = GameData.heavyAttackBonusLarge;
    }

    static void Cleaveland()
    {
        // Large penalty plus the cleave bonus for one attack, cleared by ResetAllUnitsAfterTurn.
        AttackingUnit.cleavelandPenalty = GameData.heavyAttackPenaltyLarge;
        AttackingUnit.cleavelandBonus = GameData.cleavelandBonus;
    }

    static void HeartStopper()
    {
        // Bonus only, for one attack, cleared by ResetAllUnitsAfterTurn.
        AttackingUnit.heartStopperBonus = GameData.heartStopperBonus;
    }

    static void WreckArmor()
    {
        // On the first use against a defender, the penalty equals its armor points as computed
        // now, so a unit with 6 armor gets a penalty of 6; later uses only show message 31. The
        // message branch reads wasArmorWrecked before the flag is set, so both checks see the same
        // starting state.
        int amount = DefendingUnit.GetArmorPoints();
        int _startingArmor = amount;

        if (!DefendingUnit.wasArmorWrecked)
        {
            if (CheckIfSameIndex())
            {
                CombatUI.instance.ShowPerkMessage("\n\n", 121, _startingArmor, 0, DefendingUnit);
            }
            else
            {
                CombatUI.instance.ShowPerkMessage(121, _startingArmor, 0, DefendingUnit);
            }
        }
        else
        {
            if (CheckIfSameIndex())
            {
                CombatUI.instance.ShowActionMessage("\n\n", 31, CombatUI.instance.CombatUnitList, DefendingUnit);
            }
            else
            {
                CombatUI.instance.ShowActionMessage(31, CombatUI.instance.CombatUnitList, DefendingUnit);
            }  
        }
       
        if (!DefendingUnit.wasArmorWrecked)
        {
            DefendingUnit.wreckArmorPenalty = amount;
            DefendingUnit.wasArmorWrecked = true;
            CombatUI.instance.CombatLogEntryAttack(AttackingUnit, DefendingUnit);
            CombatUI.instance.CombatLogEntry(28, DefendingUnit, amount);
        }
    }

    static void ThroughTheSeams()
    {
        // Small penalty on the attacker and an armor bypass on the defender, both cleared before
        // the next turn.
        AttackingUnit.throughTheSeamsPenalty = GameData.heavyAttackPenaltySmall;
        DefendingUnit.armorBypassed = true;
    }

    static void GrandSlam()
    {
        // Large penalty and bonus for one attack, cleared by ResetAllUnitsAfterTurn.
        AttackingUnit.grandSlamPenalty = GameData.heavyAttackPenaltyLarge;
        AttackingUnit.grandSlamDamageBonus = GameData.heavyAttackBonusLarge;
    }

    static void GuardedStance()
    {
        // Adds to, rather than sets, the guarded stance bonus and restarts its countdown at
        // buffDuration, so repeated use stacks.
        CombatUI.instance.ShowActionMessage(GameText.action122, AttackingUnit);
        AttackingUnit.guardedStanceCountdown = GameData.buffDuration;
        AttackingUnit.guardedStanceCombatBonus += GameData.guardedStanceBonus;
        CombatUI.instance.ShowPerkMessage(104, GameData.guardedStanceBonus, 0, AttackingUnit);
        CombatUI.instance.CombatLogEntry(32, AttackingUnit, GameData.guardedStanceBonus);
    }

    static void ShieldsUp()
    {
        // Adds to the shields up bonus and restarts its countdown, so repeated use stacks; the
        // message and log show the stacked total.
        CombatUI.instance.ShowActionMessage(GameText.action221, AttackingUnit);
        AttackingUnit.shieldsUpCountdown = GameData.buffDuration;
        AttackingUnit.shieldsUpCombatBonus += GameData.shieldsUpBonus;
        CombatUI.instance.ShowPerkMessage(104, AttackingUnit.shieldsUpCombatBonus, 0, AttackingUnit);
        CombatUI.instance.CombatLogEntry(32, AttackingUnit, AttackingUnit.shieldsUpCombatBonus);
    }

    static void SkullCrack()
    {
        // Stuns for buffDuration unless the defender has welding goggles; wasStunned stays set
        // after the stun, so CheckIfTargetValid keeps refusing further stuns.
        if (!DefendingUnit.hasWeldingGoggles)
        {
            DefendingUnit.stunnedCountdown = GameData.buffDuration;
            DefendingUnit.isStunned = true;
            DefendingUnit.wasStunned = true;
            CombatUI.instance.HitSpecialAttack(10, DefendingUnit);
            CombatUI.instance.CombatLogEntry(5, DefendingUnit, 0);
        }
        else
        {
            CombatUI.instance.HitSpecialAttack(11, DefendingUnit);
            CombatUI.instance.CombatLogEntry(504, DefendingUnit, 0);
        }
    }

    static void ShieldBash()
    {
        // Same stun rule as SkullCrack, with a heavy melee sound and an attack log entry.
        if (!DefendingUnit.hasWeldingGoggles)
        {
            CombatUI.instance.HitSpecialAttack(10, DefendingUnit);
            DefendingUnit.stunnedCountdown = GameData.buffDuration;
            DefendingUnit.isStunned = true;
            DefendingUnit.wasStunned = true;

            CombatSounds.instance.PlayHeavyMelee();
            CombatUI.instance.CombatLogEntryAttack(AttackingUnit, DefendingUnit);
            CombatUI.instance.CombatLogEntry(5, DefendingUnit, 0);
        }
        else
        {
            CombatUI.instance.HitSpecialAttack(11, DefendingUnit);
            CombatUI.instance.CombatLogEntryAttack(AttackingUnit, DefendingUnit);
            CombatUI.instance.CombatLogEntry(504, DefendingUnit, 0);
        }
    }

    static void ShieldHook()
    {
        // Only acts on a shielded defender. Random.Range(0, 101) gives 0 to 100, so the hook
        // succeeds for shieldHookChance + 1 of 101 values and calls RemoveShield(true).
        if (DefendingUnit.ShieldEquipped.Count != 0)
        {
            if (Random.Range(0, 101) <= GameData.shieldHookChance)
            {
                DefendingUnit.RemoveShield(true);
                CombatUI.instance.ShowActionMessage(26, CombatUI.instance.CombatUnitList, DefendingUnit);
                CombatUI.instance.CombatLogEntryAttack(AttackingUnit, DefendingUnit);
                CombatUI.instance.CombatLogEntry(120, DefendingUnit, 0);
            }
            else
            {
                CombatUI.instance.ShowActionMessage(25, CombatUI.instance.CombatUnitList, DefendingUnit);
                CombatUI.instance.CombatLogEntryAttack(AttackingUnit, DefendingUnit);
                CombatUI.instance.CombatLogEntry(121, AttackingUnit, 0);
            }
        }
    }

    static void ButcherSmile()
    {
        // Starts bleeding, which BleedUnits applies every round until stopped; wasBled also stops
        // a repeat, and a weapon with a bleed mod makes it the heavier bleed.
        DefendingUnit.isBleeding = true;
        DefendingUnit.wasBled = true;
        if (CheckIfSameIndex())
        {
            CombatUI.instance.ShowActionMessage("\n\n", GameText.bleeding, DefendingUnit);
        }
        else
        {
            CombatUI.instance.ShowActionMessage(GameText.bleeding, DefendingUnit);
        }

        if (AttackingUnit.WeaponEquipped.Count != 0)
        {
            if (AttackingUnit.WeaponEquipped[0].modBleedBonus != 0)
                DefendingUnit.isBleedingMore = true;
        }
        CombatUI.instance.CombatLogEntryAttack(AttackingUnit, DefendingUnit);
        CombatUI.instance.CombatLogEntry(10, DefendingUnit, 0);
    }

    static void Ventilate()
    {
        // Starts bleeding like ButcherSmile, without the heavier-bleed option.
        DefendingUnit.isBleeding = true;
        DefendingUnit.wasBled = true;
        if (CheckIfSameIndex())
        {
            CombatUI.instance.ShowActionMessage("\n\n", GameText.bleeding, DefendingUnit);
        }
        else
        {
            CombatUI.instance.ShowActionMessage(GameText.bleeding, DefendingUnit);
        }
        CombatUI.instance.CombatLogEntryAttack(AttackingUnit, DefendingUnit);
        CombatUI.instance.CombatLogEntry(10, DefendingUnit, 0);
    }

    static void ShearingSwing()
    {
        // Sweeps the opposing active list around the target through HitMultipleTargets;
        // SwingForFences and DeathBlossom below do the same.
        if (AttackingUnit.isPlayerOwned)
        {
            HitMultipleTargets(EnemyList);
        }
        else
        {
            HitMultipleTargets(PlayerList);
        }
    }

    static void SwingForFences()
    {
        if (AttackingUnit.isPlayerOwned)
        {
            HitMultipleTargets(EnemyList);
        }
        else
        {
            HitMultipleTargets(PlayerList);
        }
    }

    static void DeathBlossom()
    {

        if (AttackingUnit.isPlayerOwned)
        {
            HitMultipleTargets(EnemyList);
        }
        else
        {
            HitMultipleTargets(PlayerList);
        }
    }

    static void Reload(Unit _unit)
    {
        // Fills a weapon. A player unit needs capacity minus current ammo: short stock is all
        // taken (capacity 6, ammo 2, stock 3 gives 5 rounds and empty stock), otherwise it fills
        // up and pays from base stock in types 10, 15 and 30, or party stock elsewhere except the
        // pits. A computer unit is refilled for free. WeaponEquipped[0] must exist.
        CombatUI.instance.ShowActionMessage(2, CombatUI.instance.CombatUnitList, AttackingUnit);
        
        if (_unit.isPlayerOwned)
        {
            int amount = _unit.WeaponEquipped[0].GetWeaponAmmoCapacity() - _unit.WeaponEquipped[0].ammo;
            
            if (CheckAvailableAmmo() < amount)
            {
                if (combatType == 10 || combatType == 15 || combatType == 30)
                {
                    _unit.WeaponEquipped[0].ammo += Lists.PlayerBaseList[0].inventoryAmmo;
                    Lists.PlayerBaseList[0].inventoryAmmo = 0;
                }
                else
                {
                    _unit.WeaponEquipped[0].ammo += SelectedPlayerParty.inventoryAmmo;
                    SelectedPlayerParty.inventoryAmmo = 0;
                }
            }
            else
            {
                if (combatType == 10 || combatType == 15 || combatType == 30)
                {
                    _unit.WeaponEquipped[0].ammo = _unit.WeaponEquipped[0].GetWeaponAmmoCapacity();
                    Lists.PlayerBaseList[0].inventoryAmmo -= amount;
                }
                else
                {
                    _unit.WeaponEquipped[0].ammo = _unit.WeaponEquipped[0].GetWeaponAmmoCapacity();
                    if (combatType != 22)
                    {
                        SelectedPlayerParty.inventoryAmmo -= amount;
                    }
                }
            }
        }

        if (!_unit.isPlayerOwned)
        {
            _unit.WeaponEquipped[0].ammo = _unit.WeaponEquipped[0].GetWeaponAmmoCapacity();
        }
    }

    static void LeaderRetreat(Unit _unit)
    {
        // Takes the unit out of the fight by setting hasRetreated, calls AdjustMorale(3, 0) on all
        // player units, shows speech from the rest of the player side, and brings in a reserve as
        // if the unit had fallen. RemoveUnits drops it from the lists at the next check.
        _unit.hasRetreated = true;

        foreach (Unit unit in Lists.PlayerUnits)
        {
            unit.AdjustMorale(3, 0);
        }

        CombatUI.instance.ShowSpeechBubble(11, CombatUI.instance.CombatUnitList, AttackingUnit);
        foreach (Unit unit in PlayerList)
        {
            if (!unit.isPlayerLeader)
            {
                CombatUI.instance.ShowSpeechBubble(12, CombatUI.instance.CombatUnitList, unit);
                CombatUI.instance.ShowActionMessage(130, CombatUI.instance.CombatUnitList, unit);
            }
        }
        ReplaceDeadUnitFromReserves(_unit);
        CombatUI.instance.CombatLogEntry(92, AttackingUnit, 0);
        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_11");
    }

    static void Suppression()
    {
        // Sets the suppression penalty to the GameData value plus the attacker's weapon
        // suppression mod; wasSuppressed makes CheckIfTargetValid refuse a repeat.
        DefendingUnit.wasSuppressed = true;
        DefendingUnit.suppressionPenalty = GameData.goForTheEyesPenalty;

        if (AttackingUnit.WeaponEquipped.Count != 0)
        {
            DefendingUnit.suppressionPenalty += AttackingUnit.WeaponEquipped[0].modSuppressionBonus;
        }

        if (CheckIfSameIndex())
        {
            CombatUI.instance.ShowPerkMessage("\n\n", 122, DefendingUnit.suppressionPenalty, 0, DefendingUnit);
        }
        else
        {
             CombatUI.instance.ShowPerkMessage(122, DefendingUnit.suppressionPenalty, 0, DefendingUnit);
        }
        CombatUI.instance.CombatLogEntryAttack(AttackingUnit, DefendingUnit);
        CombatUI.instance.CombatLogEntry(34, DefendingUnit, DefendingUnit.suppressionPenalty);
    }

    static void StrengthInNumbers()
    {
        // Sets the bonus to the number of units in PlayerList at that moment, 4 with four active
        // player units, and sets isHitBonused.
        CombatUI.instance.ShowActionMessage(GameText.action5, AttackingUnit);
        AttackingUnit.strenghtInNumbersBonus = PlayerList.Count;
        AttackingUnit.isHitBonused = true;
        CombatUI.instance.ShowPerkMessage(105, AttackingUnit.strenghtInNumbersBonus, 0, AttackingUnit);
        CombatUI.instance.CombatLogEntry(33, AttackingUnit, AttackingUnit.strenghtInNumbersBonus);
    }

    static void StaunchBleeding()
    {
        // Random.Range(0, 101) >= 50 holds for 51 of 101 values; on success both bleed flags are
        // cleared, while wasBled stays set.
        if (Random.Range(0, 101) >= 50)
        {
            CombatUI.instance.ShowActionMessage(26, CombatUI.instance.CombatUnitList, AttackingUnit);
            AttackingUnit.isBleeding = false;
            AttackingUnit.isBleedingMore = false;
            CombatUI.instance.CombatLogEntry(50, AttackingUnit, 0);
        }
        else
        {
            CombatUI.instance.ShowActionMessage(25, CombatUI.instance.CombatUnitList, AttackingUnit);
            CombatUI.instance.CombatLogEntry(51, AttackingUnit, 0);
        }
    }

    static void HarshLanguage()
    {
        // Applies the harsh language penalty; wasHarshLanguaged makes CheckIfTargetValid refuse a
        // repeat.
        int _amount = GameData.harshLanguagePenalty;
        DefendingUnit.wasHarshLanguaged = true;
        DefendingUnit.harshLanguagedPenalty = _amount;
        CombatUI.instance.ShowSpeechBubble(13, CombatUI.instance.CombatUnitList, AttackingUnit);

        if (CheckIfSameIndex())
        {
            CombatUI.instance.ShowActionMessage("\n\n", 131, CombatUI.instance.CombatUnitList, DefendingUnit);
        }
        else
        {
            CombatUI.instance.ShowActionMessage(131, CombatUI.instance.CombatUnitList, DefendingUnit);
        }

        CombatUI.instance.CombatLogEntryAttack(AttackingUnit, DefendingUnit);
        CombatUI.instance.CombatLogEntry(34, DefendingUnit, _amount);
    }

    static void Taunt()
    {
        // Makes the actor the taunting unit until it falls; while the taunt lasts, computer
        // attackers are sent to it when their target is chosen.
        CombatUI.instance.ShowSpeechBubble(14, CombatUI.instance.CombatUnitList, AttackingUnit);
        TauntingUnit = AttackingUnit;
        tauntCalled = true;
        CombatUI.instance.CombatLogEntry(54, AttackingUnit, 0);
    }

    static void AidKit()
    {
        // Heals by aidKitBonus up to max HP, showing only the amount actually restored.
        CombatUI.instance.ShowActionMessage(GameText.accessory0ca, AttackingUnit);
        int _healing = GameData.aidKitBonus;
        HealingReportAmount(AttackingUnit, _healing);
        HealHitPoints(AttackingUnit, _healing);
    }

    static void AncientTaser()
    {
        if (!DefendingUnit.hasWeldingGoggles)
        {
            CombatUI.instance.HitSpecialAttack(10, DefendingUnit);
            DefendingUnit.stunnedCountdown = GameData.buffDuration;
            DefendingUnit.isStunned = true;
            DefendingUnit.wasStunned = true;
            CombatUI.instance.CombatLogEntryAttack(AttackingUnit, DefendingUnit);
            CombatUI.instance.CombatLogEntry(5, DefendingUnit, 0);
        }
        else
        {
            CombatUI.instance.HitSpecialAttack(11, DefendingUnit);
            CombatUI.instance.CombatLogEntryAttack(AttackingUnit, DefendingUnit);
            CombatUI.instance.CombatLogEntry(504, DefendingUnit, 0);
        }
    }

    static void SpeedBall()
    {
        // Adds 4 stamina through inhalerBonus; nothing caps stamina here, so it may exceed
        // GetStamina.
        CombatUI.instance.ShowActionMessage(GameText.accessory2ca, AttackingUnit);
        AttackingUnit.inhalerBonus = 4;
        AttackingUnit.storedStamina += AttackingUnit.inhalerBonus;
        CombatUI.instance.ShowPerkMessage(100, AttackingUnit.inhalerBonus, 0, AttackingUnit);
        CombatUI.instance.CombatLogEntry(26, AttackingUnit, 0);
    }

    static void Bugle(List<Unit> _list)
    {
        // Gives every unit in the list the bugle bonus and refreshes its perk bonuses at once,
        // then marks the bugle used for the actor's side.
        CombatUI.instance.ShowActionMessage(GameText.accessory3ca, AttackingUnit);
        if (AttackingUnit.isPlayerOwned)
        {
            bugleUsedPlayer = true;
        }
        else
        {
            bugleUsedEnemy = true;
        }

        foreach (Unit unit in _list)
        {
            unit.bugleBonus = GameData.bugleBonus;
            unit.RefreshPerkBonuses();
            CombatUI.instance.ShowPerkMessage(105, unit.bugleBonus, 0, unit);
            CombatUI.instance.CombatLogEntry(33, unit, unit.bugleBonus);
        }
    }

    static void SuicideVest()
    {
        // Blasts every unit on both sides through HitAllTargets, each taking bombVestDamage less
        // armor, and the wearer ends defeated and killed.
        CombatUI.instance.BombVestExplosion();
        if (AttackingUnit.isPlayerOwned)
        {
            Raiders.MiscGameData.suicideVestUsed = true;
        }
        CombatUI.instance.ShowSpeechBubble(15, CombatUI.instance.CombatUnitList, AttackingUnit);
        CombatUI.instance.DebrisLeft.gameObject.SetActive(true);
        CombatUI.instance.DebrisRight.gameObject.SetActive(true);
        CombatUI.instance.ShowActionMessage(GameText.accessory4ca, AttackingUnit);
        HitAllTargets();
        CombatUI.instance.CombatLogEntry(130, AttackingUnit, 0);
        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_17");
    }

    public static void DetonateExplosiveTrap()
    {
        // Hits every computer-side unit and sets trapDetonated so AddTrapActionIfAvailable will
        // not offer the trap again this fight.
        CombatUI.instance.LargeSideExplosionOn();
        trapDetonated = true;
        CombatUI.instance.DebrisRight.gameObject.SetActive(true);
        HitAllEnemyTargets();
        CombatUI.instance.CombatLogEntry(131, AttackingUnit, 0);
    }

    public static void ArtilleryStrike()
    {
        // Hits every computer-side unit like the trap; ApplyDamage uses artilleryDamage plus the
        // shrewdness bonus only while SelectedAction is 1001.
        CombatUI.instance.LargeSideExplosionOn();
        Raiders.MiscGameData.artilleryUsed = true;
        artilleryCalled = true;
        CombatUI.instance.DebrisRight.gameObject.SetActive(true);
        HitAllEnemyTargets();
        CombatUI.instance.CombatLogEntry(132, AttackingUnit, 0);
    }

    public static void SniperShot()
    {
        // Targets the weakest computer-side unit and runs a new action 0, which ExecuteAction
        // treats as a plain attack; its guard still applies, so nothing happens for a player-owned
        // actor outside a human turn.
        ChooseWeakestUnit(EnemyList);
        SelectedAction = new Action(0);
        ExecuteAction();
    }

    static void IdiotsBellow()
    {
        // Raises stored HP by the bonus without a cap, on top of setting the bonus and penalty.
        AttackingUnit.storedHitPoints += GameData.idiotsBellowBonus;
        AttackingUnit.idiotsBellowBonus = GameData.idiotsBellowBonus;
        AttackingUnit.idiotsBellowPenalty = GameData.idiotsBellowPenalty;
        CombatUI.instance.ShowPerkMessage(0, AttackingUnit.idiotsBellowBonus, AttackingUnit.idiotsBellowPenalty, AttackingUnit);
        CombatUI.instance.CombatLogEntry(35, AttackingUnit, AttackingUnit.idiotsBellowBonus);
        CombatUI.instance.CombatLogEntry(34, AttackingUnit, AttackingUnit.idiotsBellowPenalty);
    }

    static void ShakeItOff()
    {
        // Clears bleeding and the knee-cap, bang cock, harsh language and suppression flags,
        // zeroes the suppression and wreck armor penalties, and refills stamina. isStunned,
        // wasBled and wasStunned are left as they are.
        AttackingUnit.isBleeding = false;
        AttackingUnit.isBleedingMore = false;
        AttackingUnit.wasKneeCapped = false;
        AttackingUnit.wasBangCocked = false;
        AttackingUnit.wasHarshLanguaged = false;
        AttackingUnit.wasSuppressed = false;
        AttackingUnit.suppressionPenalty = 0;
        AttackingUnit.wreckArmorPenalty = 0;
        AttackingUnit.storedStamina = AttackingUnit.GetStamina();
        CombatUI.instance.ShowPerkMessage(2, 0, 0, AttackingUnit);
        CombatUI.instance.CombatLogEntry(52, AttackingUnit, 0);
    }

    static void WalkingBunker()
    {
        // Sets the walking bunker bonus, which lasts until ResetAllUnits.
        AttackingUnit.walkingBunkerBonus = GameData.walkingBunkerBonus;
        CombatUI.instance.ShowPerkMessage(1, AttackingUnit.walkingBunkerBonus, 0, AttackingUnit);
        CombatUI.instance.CombatLogEntry(30, AttackingUnit, AttackingUnit.walkingBunkerBonus);
    }

    static void StrongBack()
    {
        // Raises stored HP by the bonus without a cap and sets the strong back bonus and penalty.
        AttackingUnit.storedHitPoints += GameData.strongBackBonus;
        AttackingUnit.strongBackBonus = GameData.strongBackBonus;
        AttackingUnit.strongBackPenalty = GameData.strongBackPenalty;
        CombatUI.instance.ShowPerkMessage(3, AttackingUnit.strongBackBonus, AttackingUnit.strongBackPenalty, AttackingUnit);
        CombatUI.instance.CombatLogEntry(35, AttackingUnit, AttackingUnit.strongBackBonus);
        CombatUI.instance.CombatLogEntry(37, AttackingUnit, AttackingUnit.strongBackPenalty);
        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_15");
    }

    static void OppositesAttractMasochist(List<Unit> _list, List<Unit> _listTwo)
    {
        // Counts units in the second list whose hit damage reaches the target and gives each perk
        // holder in the first list count times the bonus, which is also added to stored HP: three
        // such opponents and a bonus of 2 give 6.
        int _amount = 0;
        
        foreach (Unit unit in _listTwo)
        {
            if (unit.GetHitDamage() >= GameData.oppositesAttractMasochistTarget)
            {
                _amount++;
            }
        }

        foreach (Unit unit in _list)
        {
            if (unit.oppositesAttractMasochistPerkTaken)
            {
                unit.oppositesAttractMasochistBonus = _amount * GameData.oppositesAttractMasochistBonus;
                unit.storedHitPoints += unit.oppositesAttractMasochistBonus;
                if (unit.oppositesAttractMasochistBonus != 0)
                {
                    CombatUI.instance.ShowPerkMessage(31, unit.oppositesAttractMasochistBonus, 0, AttackingUnit);
                    CombatUI.instance.CombatLogEntry(201, unit, unit.oppositesAttractMasochistBonus);
                }
            }
        }
    }

    static void StubbornBastard(List<Unit> _list)
    {
        // Once per round, each wounded perk holder rolls 0 to 100 and heals stubbornBastardBonus
        // when the roll is at or below the trigger. Every roll is logged, whether it heals or not.
        foreach (Unit unit in _list)
        {
            if (!unit.stubbornBastardPerkTaken)
                continue;

            if (unit.storedHitPoints >= unit.GetHitPoints())
                continue;

            int _rand = Random.Range(0, 101);
            CombatUI.instance.CombatLogEntry(205, unit, 0);
            if (_rand <= GameData.stubbornBastardTrigger)
            {
                HealHitPoints(unit, GameData.stubbornBastardBonus);
                CombatUI.instance.ShowPerkMessage(30, GameData.stubbornBastardBonus, 0, AttackingUnit);
                CombatUI.instance.CombatLogEntry(206, unit, 0);

            }
        }
    }

    static void RiskyBusiness()
    {
        // Sets the bonus and penalty and pays the penalty from stored HP directly; no defeat check
        // follows here.
        AttackingUnit.riskyBusinessBonus = GameData.riskyBusinessBonus;
        AttackingUnit.riskyBusinessPenalty = GameData.riskyBusinessPenalty;
        AttackingUnit.storedHitPoints -= GameData.riskyBusinessPenalty;
        CombatUI.instance.ShowPerkMessage(4, AttackingUnit.riskyBusinessBonus, AttackingUnit.riskyBusinessPenalty, AttackingUnit);
        CombatUI.instance.CombatLogEntry(33, AttackingUnit, AttackingUnit.riskyBusinessBonus);
        CombatUI.instance.CombatLogEntry(28, AttackingUnit, AttackingUnit.riskyBusinessPenalty);
    }

    static void UpTheGut()
    {
        // Shows the up-the-gut perk message; allowAttackingSecondRow is set false as Turn already
        // does at each turn's start.
        allowAttackingSecondRow = false;
        CombatUI.instance.ShowPerkMessage(5, AttackingUnit.strongBackBonus, AttackingUnit.strongBackPenalty, AttackingUnit);
    }

    static void SeeYouInHell()
    {
        // Sets stored HP to the penalty value itself and reports the HP given up: from 40 HP with
        // a value of 1, the amount shown is 39.
        int amount = AttackingUnit.storedHitPoints - GameData.seeYouInHellPenalty;
        AttackingUnit.seeYouInHellBonus = GameData.seeYouInHellBonus;
        AttackingUnit.storedHitPoints = GameData.seeYouInHellPenalty;
        CombatUI.instance.ShowPerkMessage(7, AttackingUnit.seeYouInHellBonus, amount, AttackingUnit);
        CombatUI.instance.CombatLogEntry(227, AttackingUnit, AttackingUnit.seeYouInHellBonus);
        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_14");
    }

    static void HoldMyBeer()
    {
        // Sets stamina to 0, so on the unit's next turn Turn sends it to ResetStamina.
        AttackingUnit.holdMyBeerBonus = GameData.holdMyBeerBonus;
        AttackingUnit.storedStamina = 0;
        CombatUI.instance.ShowPerkMessage(6, AttackingUnit.holdMyBeerBonus, 0, AttackingUnit);
        CombatUI.instance.CombatLogEntry(24, AttackingUnit, 0);
        CombatUI.instance.CombatLogEntry(38, AttackingUnit, AttackingUnit.holdMyBeerBonus);
    }

    static void OppositesAttractHellion(List<Unit> _list, List<Unit> _listTwo)
    {
        // Counts opponents whose max HP reaches the target and gives each perk holder count times
        // the bonus; unlike the masochist perk, it does not add to HP.
        int amount = 0;
        foreach (Unit unit in _listTwo)
        {
            if (unit.GetHitPoints() >= GameData.oppositesAttractHellionTarget)
            {
                amount++;
            }
        }

        foreach (Unit unit in _list)
        {
            if (unit.oppositesAttractHellionPerkTaken)
            {
                unit.oppositesAttractHellionBonus = amount * GameData.oppositesAttractHellionBonus;
                if (unit.oppositesAttractHellionBonus != 0)
                {
                    CombatUI.instance.ShowPerkMessage(32, unit.oppositesAttractHellionBonus, 0, AttackingUnit);
                    CombatUI.instance.CombatLogEntry(228, unit, unit.oppositesAttractHellionBonus);
                }
            }
        }
    }

    static void Dickhead(Unit _unit, bool _report)
    {
        // Recounts from zero on every call: the bonus is dickHeadBonus for each defeated
        // player-owned unit in MasterList, so it grows as the player side loses units;
        // DickheadComputer counts defeated computer units the same way.
        if (!_unit.dickheadPerkTaken)
            return;

        _unit.dickheadBonus = 0;

        foreach (Unit unit in MasterList)
        {
            if (unit.isPlayerOwned && unit.wasDefeated)
            {
                _unit.dickheadBonus += GameData.dickHeadBonus;
            }
        }

        if (_unit.dickheadBonus != 0 && _report == true)
        {
            CombatUI.instance.CombatLogEntry(221, _unit, _unit.dickheadBonus);
        }
    }

    static void DickheadComputer(Unit _unit, bool _report)
    {
        if (!_unit.dickheadPerkTaken)
            return;

        _unit.dickheadBonus = 0;

        foreach (Unit unit in MasterList)
        {
            if (!unit.isPlayerOwned && unit.wasDefeated)
            {
                _unit.dickheadBonus += GameData.dickHeadBonus;
            }
        }

        if (_unit.dickheadBonus != 0 && _report == true)
        {
            CombatUI.instance.CombatLogEntry(221, _unit, _unit.dickheadBonus);
        }
    }

    static void ISpitAtThee(Unit _unit)
    {
        // Resets the bonus, then sets it when stored HP is at or below the trigger; it is
        // re-evaluated after every hit the unit survives.
        if (_unit.storedHitPoints <= 0)
            return;

        _unit.iSpitAtTheeBonus = 0;

        if (_unit.storedHitPoints <= GameData.iSpitAtTheeTrigger)
        {
            _unit.iSpitAtTheeBonus = GameData.iSpitAtTheeBonus;
            if (_unit.iSpitAtTheeBonus != 0)
            {
                CombatUI.instance.CombatLogEntry(222, _unit, _unit.iSpitAtTheeBonus);
            }
        }
    }

    static bool MasterShredder()
    {
        // True when the attacker has the perk and the defender's first armor piece is in item
        // category 4 or 5.
        if (AttackingUnit == null) 
            return false;
            
        bool _rareBonus = false;
        if (AttackingUnit.masterShredderPerkTaken && DefendingUnit.ArmorEquipped.Count != 0)
        {
            if (DefendingUnit.ArmorEquipped[0].itemCategory == 4 || DefendingUnit.ArmorEquipped[0].itemCategory == 5)
            {
                _rareBonus = true;
            }
        }
        return _rareBonus;
    }

    static bool WallBanger()
    {
        // True when the attacker has the perk and the defender's first armor piece is in item
        // category 6 or 7.
        if (AttackingUnit == null) 
            return false;
            
        bool _rareBonus = false;
        if (AttackingUnit.wallBangerPerkTaken && DefendingUnit.ArmorEquipped.Count != 0)
        {
            if (DefendingUnit.ArmorEquipped[0].itemCategory == 6 || DefendingUnit.ArmorEquipped[0].itemCategory == 7)
            {
                _rareBonus = true;
            }
        }
        return _rareBonus;
    }

    static void DoUntoOthers()
    {
        // Resets the bonus, then sets it when the defender's critical chance reaches the trigger;
        // runs before every attack roll.
        if (AttackingUnit == null)
            return;
        AttackingUnit.doUntoOthersBonus = 0;
        if (AttackingUnit.doUntoOthersPerkTaken)
        {
            if (DefendingUnit.GetCriticalChance() >= GameData.doUntoOtherTrigger)
            {
                AttackingUnit.doUntoOthersBonus = GameData.doUntoOtherBonus;
                CombatUI.instance.CombatLogEntry(225, AttackingUnit, 10);
            }
        }
    }

    static void Ganker(Unit _unit, int _killsForMatch, bool _report)
    {
        // Bonus is defeats times gankerBonus, recomputed in RemoveUnits: 3 defeats and a bonus of
        // 2 give 6.
        _unit.gankerBonus = 0;

        if (_unit.gankerPerkTaken)
        {
            _unit.gankerBonus = _killsForMatch * GameData.gankerBonus;
            if (_unit.gankerBonus != 0 && _report == true)
            {
                CombatUI.instance.CombatLogEntry(226, _unit, _unit.gankerBonus);
            }
        }
    }

    static void HowsTheBreath()
    {
        // Refills stamina to full, sets the breath bonus and grows doctorDeathBonus.
        CombatUI.instance.ShowPerkMessage(8, 0, 0, AttackingUnit);
        AttackingUnit.howsTheBreathBonus = GameData.howsTheBreathBonus;
        AttackingUnit.storedStamina = AttackingUnit.GetStamina();
        AttackingUnit.doctorDeathBonus += GameData.doctorDeathBonus;
        CombatUI.instance.CombatLogEntry(26, AttackingUnit, AttackingUnit.howsTheBreathBonus);
        CombatUI.instance.CombatLogEntry(245, AttackingUnit, AttackingUnit.doctorDeathBonus);
    }

    static void RollTheDice()

    {
        // Puts the same bonus on every active unit of both sides, allies and opponents alike;
        // ResetAllUnits clears it.
        CombatUI.instance.ShowPerkMessage(10, 0, 0, AttackingUnit);
        CombatUI.instance.ShowPerkMessage(107, GameData.rollTheDiceBonus, 0, AttackingUnit);

        foreach (Unit player in PlayerList)
        {
            player.rollTheDiceBonus = GameData.rollTheDiceBonus;
        }

        foreach (Unit enemy in EnemyList)
        {
            enemy.rollTheDiceBonus = GameData.rollTheDiceBonus;
        }

        rollTheDiceActivated = true;

        CombatUI.instance.CombatLogEntry(244, AttackingUnit, GameData.rollTheDiceBonus);
    }

    static void PassTheTape()
    {
        // Heals by passTheTapeBonus up to max HP and grows doctorDeathBonus.
        int _healing = GameData.passTheTapeBonus;
        CombatUI.instance.ShowActionMessage(GameText.action321, AttackingUnit);
        HealingReportAmount(AttackingUnit, _healing);
        HealHitPoints(AttackingUnit, _healing);
        AttackingUnit.doctorDeathBonus += GameData.doctorDeathBonus;
        CombatUI.instance.CombatLogEntry(245, AttackingUnit, AttackingUnit.doctorDeathBonus);
    }

    static void PassTheMop()
    {
        // Heals by passTheMopBonus up to max HP and grows doctorDeathBonus.
        int _healing = GameData.passTheMopBonus;
        CombatUI.instance.ShowActionMessage(GameText.action323, AttackingUnit);
        HealingReportAmount(AttackingUnit, _healing);
        HealHitPoints(AttackingUnit, _healing);
        AttackingUnit.doctorDeathBonus += GameData.doctorDeathBonus;
        CombatUI.instance.CombatLogEntry(245, AttackingUnit, AttackingUnit.doctorDeathBonus);
        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_16");
    }

    static void TheDeparted(Unit _unit, bool _report)
    {
        // Bonus is the count of defeated player units in MasterList times theDepartedBonus;
        // TheDepartedComputer counts defeated computer units instead.
        if (!_unit.theDepartedPerkTaken)
            return;

        int _playerDefeatCount = 0;

        foreach (Unit unit in Combat.MasterList)
        {
            if (unit.isPlayerOwned && unit.wasDefeated)
            {
                _playerDefeatCount++;
            }
        }

        _unit.theDepartedBonus = _playerDefeatCount * GameData.theDepartedBonus;

        if (_unit.theDepartedBonus != 0 && _report == true)
        {
            CombatUI.instance.CombatLogEntry(242, _unit, _unit.theDepartedBonus);
        }
    }

    static void TheDepartedComputer(Unit _unit, bool _report)
    {
        if (!_unit.theDepartedPerkTaken)
            return;

        int _computerDefeatCount = 0;

        foreach (Unit unit in Combat.MasterList)
        {
            if (!unit.isPlayerOwned && unit.wasDefeated)
            {
                _computerDefeatCount++;
            }
        }

        _unit.theDepartedBonus = _computerDefeatCount * GameData.theDepartedBonus;

        if (_unit.theDepartedBonus != 0 && _report == true)
        {
            CombatUI.instance.CombatLogEntry(242, _unit, _unit.theDepartedBonus);
        }
    }

    static void RockAndRoll(List<Unit> _list)
    {
        // If any unit on the side has the perk, every unit there carrying a disease gets the bonus
        // added to stored HP; several holders still give it only once.
        bool _rareBonus = false;
        foreach (Unit unit in _list)
        {
            if (unit.rockAndRollPerkTaken)
            {
                _rareBonus = true;
            }
        }

        if (_rareBonus)
        {
            foreach (Unit unit in _list)
            {
                if (unit.DiseaseList.Count != 0)
                {
                    unit.rockAndRollBonus = GameData.rockAndRollBonus;
                    unit.storedHitPoints += unit.rockAndRollBonus;
                    CombatUI.instance.CombatLogEntry(246, unit, unit.rockAndRollBonus);
                }
            }
        }
    }

    static void CorneredTiger(List<Unit> _list)
    {
        // Same pattern as RockAndRoll, for units carrying an injury.
        bool _rareBonus = false;
        foreach (Unit unit in _list)
        {
            if (unit.cornedTigerPerkTaken)
            {
                _rareBonus = true;
            }
        }

        if (_rareBonus)
        {
            foreach (Unit unit in _list)
            {
                if (unit.InjuryList.Count != 0)
                {
                    unit.cornedTigerBonus = GameData.corneredTigerBonus;
                    unit.storedHitPoints += unit.cornedTigerBonus;
                    CombatUI.instance.CombatLogEntry(247, unit, unit.cornedTigerBonus);
                }
            }
        }
    }

    static void WhatsWrong(List<Unit> _listOne, List<Unit> _listTwo)
    {
        // Each perk holder on the first side adds whatsWrongBonus to a penalty on every unit of
        // the second side, clamped to 0 through 5: two holders with a bonus of 3 give 6, cut to 5.
        bool _rareBonus = false;
        int amount = 0;
        foreach (Unit unit in _listOne)
        {
            if (unit.whatsWrongPerkTaken)
            {
                _rareBonus = true;
                amount++;
            }
        }

        if (_rareBonus)
        {
            foreach (Unit unit in _listTwo)
            {
                unit.whatsWrongPenalty = amount * GameData.whatsWrongBonus;
                unit.whatsWrongPenalty = Mathf.Clamp(unit.whatsWrongPenalty, 0, 5);
                CombatUI.instance.CombatLogEntry(248, unit, unit.whatsWrongPenalty);
            }
        }
    }

    static void NoGumption()
    {
        // Adds to the defender's bonus on every miss or graze, so it stacks through the fight
        // until ResetAllUnits.
        DefendingUnit.noGumptionBonus += GameData.noGumptionBonus;
        CombatUI.instance.CombatLogEntry(249, AttackingUnit, DefendingUnit.noGumptionBonus);
    }

    static void ShitDisturber(List<Unit> _list)
    {
        // Counts perk holders on the side; every unit there, holder or not, gets count times the
        // bonus, capped at five times the bonus.
        bool _perkTaken = false;
        int amount = 0;
        foreach (Unit unit in _list)
        {
            if (unit.shitDisturberPerkTaken)
            {
                _perkTaken = true;
                amount++;
            }
        }

        if (_perkTaken)
        {
            foreach (Unit unit in _list)
            {
                unit.shitDisturberBonus = amount * GameData.shitDisturberBonus;
                unit.shitDisturberBonus = Mathf.Clamp(unit.shitDisturberBonus,0, 5 * GameData.shitDisturberBonus);
                CombatUI.instance.CombatLogEntry(250, unit, unit.shitDisturberBonus);
            }
        }
    }

    static void OldSport(List<Unit> _list)
    {
        // If any perk holder on the side is at or below the trigger HP, every unit on that side
        // gets the bonus. Nothing here sets it back to 0; only ResetAllUnits does.
        bool _perkTaken = false;
        
        foreach (Unit unit in _list)
        {
            if (unit.oldSportPerkTaken && unit.storedHitPoints <= GameData.oldSportTrigger)
            {
                _perkTaken = true;
            }
        }

        if (_perkTaken)
        {
            foreach (Unit unit in _list)
            {
                unit.oldSportBonus = GameData.oldSportBonus;
                CombatUI.instance.CombatLogEntry(240, unit, unit.oldSportBonus);
            }
        }
    }

    static void GrandpaSnuff()
    {
        // Resets the bonus, then sets it against defenders of level 20 or more; runs before every
        // attack roll.
        if (AttackingUnit == null)
            return;

        if (AttackingUnit.grandpaSnuffPerkTaken)
        {
            AttackingUnit.grandpaSnuffBonus = 0;
            if (DefendingUnit.level >= 20)
            {
                AttackingUnit.grandpaSnuffBonus = GameData.grandpaSnuffBonus;
                CombatUI.instance.CombatLogEntry(241, AttackingUnit, 10);
            }
        }
    }

    static void HeWasAnAsshole(Unit _unit, List<Unit> _list, bool _report)
    {
        // When a perk holder has fallen, every unit in its list, itself included, gets the bonus.
        // It must run before RemoveUnits drops the fallen holder, or the holder would not be
        // found.
        if (_unit.heWasAnAssholePerkTaken && _unit.wasDefeated)
        {
            foreach (Unit unit in _list)
            {
                unit.heWasAnAssholeBonus = GameData.heWasAnAssholeBonus;
                if (_report == true)
                {
                    CombatUI.instance.CombatLogEntry(240, unit, unit.heWasAnAssholeBonus);
                }
            }
        }
    }


    static void HealingReportAmount(Unit _unit, int _healing)
    {
        // Shows the HP a heal will actually restore: the smaller of the heal and the missing HP,
        // and nothing at full HP. With 50 max, 45 stored and a heal of 10, it shows 5.
        int _healingAmount = 0;

        if (_unit.GetHitPoints() - _unit.storedHitPoints > _healing)
        {
            _healingAmount = _healing;
        }
        else
        {
            _healingAmount = (_unit.GetHitPoints() - _unit.storedHitPoints);
        } 

        if (_unit.GetHitPoints() == _unit.storedHitPoints)
        {
            _healingAmount = 0;
        }

        if (_healingAmount != 0)
        {     
            CombatUI.instance.ShowPerkMessage(101, _healingAmount, 0, _unit); 
        }
    }

    static void AddTrapActionIfAvailable(Unit _unit)
    {
        // In types 10, 15 and 30, gives each player unit the trap action 1000 when the location is
        // trapped and the trap is unused. For type 10, SelectedLocation is pointed at the first
        // player base for the check and set to null afterwards, so no location stays selected.
        if (combatType == 10)
        {
            SelectedLocation = Lists.PlayerBaseList[0];
        }

        if (SelectedLocation != null)
        {
            if (combatType == 10 || combatType == 15 || combatType == 30)
            {
                if (_unit.isPlayerOwned && SelectedLocation.isTrapped && !trapDetonated)
                {
                    _unit.ActionsAvailable.Add(new Action(1000));
                }
            }
        }

        if (combatType == 10)
        {
            SelectedLocation = null;
        }
    }
}
