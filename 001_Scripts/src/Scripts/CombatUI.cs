/*
 * Each Open method clears Combat's selections, records the sides and the combat type, and passes
 * both unit lists to OpenCombat, which resets Combat's shared flags, builds the fight lists and
 * redraws every panel. During the fight Combat calls the public movement, message and log methods;
 * the longer movements run as coroutines, most closing through WaitToEndTurn, which hands the next
 * turn to Combat.EndTurn. CombatUnitList ties each Unit to its drawn CombatUnit and is searched by
 * FindCombatUnit. EndCombat works only after Combat.combatOver is set: it clears the battlefield
 * and sends each combat type to its aftermath and loot call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The combat screen: it opens the fights the player takes part in and shows them.
// Combat holds the rules; this screen sets the sides and the kind of fight (Combat.combatType), draws a CombatUnit for
// each fighter on the battlefield (a click on one reaches CombatUnit.OnMouseDown), plays the movements as short
// coroutines, writes the combat log and ends the fight into CombatAftermath and the LootWindow.
public class CombatUI : MonoBehaviour
{
    public static CombatUI instance;

    /// <summary>
    /// Holds every CombatUnit drawn on the battlefield. PopulateUnitGrids adds and removes entries,
    /// and ClearBattlefield destroys them all.
    /// </summary>
    [HideInInspector]
    public List<CombatUnit> CombatUnitList = new List<CombatUnit>();
    [HideInInspector]
    public Unit HighlightedUnit;
    /// <summary>
    /// Read by the damage and bleeding texts, so it must hold the latest damage before
    /// HitDamageMovement or BleedingMovement runs. This class only reads it.
    /// </summary>
    [HideInInspector]
    public int ActualDamage;
    [HideInInspector]
    public bool combatCloseUpActivated;

    [Header("Labels")]
    public Text ChooseTargetLabel;
    public Text MessageLabel;
    public Text PartyAmmoLabel;
    public Text ReserveLabel;

    [Header("Buttons")]
    public Button StartCombatButton;
    public Button EndCombatButton;
    public Button CombatLogButton;

    [Header("Bars")]
    public CombatCommandBar CommandBar;
    public GameObject CommandDescriptionBar;
    public GameObject InitiativeBar;
    public GridLayoutGroup InitiativeGrid;
    public CombatLog CombatLog;

    [Header("Panels")]
    public GameObject PlayerReserves;
    public GameObject EnemyReserves;
    public GameObject PartyAmmoPanel;
    public CombatUnitProfilePanel UnitProfilePanelAttack;
    public CombatUnitProfilePanel UnitProfilePanelDefend;
    public CombatInjuryBox InjuryBox;
    public Portrait ReservePortrait;
    public LootWindow LootScreen;

    [Header("Battlefield")]
    public Transform Battlefield;
    public GridLayoutGroup PlayerCasualties;
    public GridLayoutGroup EnemyCasualties;

    [Header("Explosions")]
    public GameObject SideExplosion;
    public GameObject VestExplosion;

    [Header("Debris")]
    public GameObject DebrisLeft;
    public GameObject DebrisRight;

    [Header("Cursors")]
    public Texture2D TargetCursor;

    // Seconds a pose is held, and the pause before the next fighter's turn
    const float movementTime = 0.4f;
    const float turnEndTime = 0.6f;
    /// <summary>
    /// Sets how many seconds the reserve portrait and its label stay up after a fighter joins, in
    /// WaitToHideReservePortraits.
    /// </summary>
    const float reservePortraitTime = 1.5f;

    // Where the rows stand on the battlefield: x of each row, y of the first place and the step between places
    const float playerBackRowX = -6f;
    const float playerFrontRowX = -3.5f;
    const float humanShieldRowX = -1.5f;
    const float enemyFrontRowX = 3.5f;
    const float enemyBackRowX = 6f;
    const float firstPlaceY = 3f;
    /// <summary>
    /// Example: the third place in a row (place 2) sits at y = 3 - 2 * 2 = -1, and a fourth place
    /// at -3.
    /// </summary>
    const float placeStep = 2f;

    /// <summary>
    /// Stores, per reserve panel, the unit numbers last drawn there, so PopulateReserves rebuilds a
    /// panel only when its list changes. ClearBattlefield empties it, so a new fight always
    /// redraws.
    /// </summary>
    readonly Dictionary<GameObject, string> reservesShown = new Dictionary<GameObject, string>();

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        // Listeners are added once, in Awake. StartCombat, EndCombat, SkipTurn and SelectAction
        // each check Combat's state themselves, so a click at the wrong moment does nothing.
        StartCombatButton.onClick.AddListener(StartCombat);
        EndCombatButton.onClick.AddListener(EndCombat);
        CombatLogButton.onClick.AddListener(ToggleCombatLog);
        CommandBar.SkipTurnButton.onClick.AddListener(SkipTurn);
    }

    // -------------------------
    // OPENING A FIGHT
    // -------------------------

    // The player's party against a party met on the map (a caravan, refugees or a hostile party), or the two leaders
    // alone when the parley ended in a duel (Combat.partyDuel)
    public void OpenPartyCombat(NPCParty _enemy, Party _party)
    {
        // A duel takes the arena path: the leader shown by UnitIndexToShow against the enemy's
        // first unit. SelectedEnemyParty is set before the call because OpenArenaCombat saves it
        // before clearing the sides.
        if (Combat.partyDuel)
        {
            Combat.SelectedEnemyParty = _enemy;
            OpenArenaCombat(_party.UnitsAttached[Raiders.PlayerOperation.UnitIndexToShow(_party.UnitsAttached)], _enemy.UnitsAttached[0], _party);
            return;
        }

        ResetSides();
        Combat.SelectedPlayerParty = _party;
        Combat.SelectedEnemyParty = _enemy;
        // Caravans fight as type 2, party type 5 as type 4 (which EndCombat closes with
        // CombatConcludedVsRefugees), and any other party as type 3.
        switch (_enemy.partyType)
        {
            case PartyType.Caravan: Combat.combatType = 2; break;
            case 5: Combat.combatType = 4; break;
            default: Combat.combatType = 3; break;
        }
        OpenCombat(_party.UnitsAttached, _enemy.UnitsAttached);
    }

    // The player's party attacking a location: the kind of fight is the location's type (industry, settlement, tribe,
    // citadel, slavers, arms dealer); raiders hurt by its fortifications or by a weapon of mass destruction are shown first
    public void OpenLocationCombat(Location _location, Party _party)
    {
        ResetSides();
        // The location's type number doubles as the combat type. EndCombat maps types 0, 1 and 5
        // to 8 back to the location aftermath and loot.
        Combat.combatType = _location.locationType;
        Combat.SelectedLocation = _location;
        Combat.SelectedPlayerParty = _party;
        OpenCombat(_party.UnitsAttached, _location.UnitsAttached);

        // The injury box opens once for the whole party as soon as any unit carries either flag.
        // It runs after OpenCombat because OpenCombat hides the box.
        foreach (Unit unit in _party.UnitsAttached)
        {
            if (unit.wasInjuredByFortification || unit.wasInjuredByWMD)
            {
                InjuryBox.gameObject.SetActive(true);
                InjuryBox.Open(_party);
                break;
            }
        }
    }

    // Two fighters alone: two of the player's raiders in the hideout's fight pit (the second fights on the other side
    // until the end), or, after a parley (Combat.partyDuel, Combat.SelectedEnemyParty), the player's leader against
    // the other party's leader
    public void OpenArenaCombat(Unit _raiderOne, Unit _raiderTwo, Party _party)
    {
        // The enemy party is saved before ResetSides clears it, so a duel still has it for the
        // aftermath and loot.
        NPCParty duelParty = Combat.SelectedEnemyParty;
        ResetSides();
        Combat.SelectedPlayerParty = _party;
        Combat.SelectedPlayerUnit = _raiderOne;
        Combat.SelectedEnemyUnit = _raiderTwo;
        if (Combat.partyDuel)
        {
            Combat.partyDuel = false;
            // Type 20 closes with CombatConcludedVsUnit. Clearing the flag here keeps the next
            // call to OpenPartyCombat from taking the duel path again.
            Combat.combatType = 20;
            Combat.SelectedEnemyParty = duelParty;
        }
        else
        {
            // the hideout's fight pit: two of the player's raiders, a bout nobody dies of, as in a settlement's pit
            Combat.combatType = 22;
            // Dropping player ownership puts the second raider on the enemy side. If it falls,
            // Fallen puts its portrait among the enemy casualties.
            _raiderTwo.isPlayerOwned = false;
        }
        OpenCombat(new List<Unit> { _raiderOne }, new List<Unit> { _raiderTwo });
    }

    // The player's party against what guards a tile (an event's fight)
    public void OpenTileCombat(Tile _tile, Party _party)
    {
        ResetSides();
        Combat.combatType = 100;
        Combat.SelectedCombatTile = _tile;
        Combat.SelectedPlayerParty = _party;
        OpenCombat(_party.UnitsAttached, _tile.UnitsAttached);
    }

    // One raider against the settlement's fighters, for the player's bet; nobody dies in the pit and the pit lends the ammo
    public void OpenSettlementFightPitCombat(Unit _raider, List<Unit> _enemies)
    {
        ResetSides();
        Combat.combatType = 22;
        Combat.SelectedPlayerUnit = _raider;
        OpenCombat(new List<Unit> { _raider }, _enemies);
    }

    // The hideout's garrison against an attacking party
    public void OpenBaseDefenseCombat(RaiderHideout _base, NPCParty _enemy)
    {
        ResetSides();
        Combat.combatType = 10;
        Combat.SelectedRaiderBase = _base;
        Combat.SelectedEnemyParty = _enemy;
        // Here the hideout's garrison stands in the player's lists and the attacking party in the
        // enemy's, which EndCombat's type 10 case relies on when it loots against the enemy party.
        OpenCombat(_base.UnitsAttached, _enemy.UnitsAttached);
    }

    // The player's party against the garrison of an enemy hideout
    public void OpenBaseAttackCombat(RaiderHideout _base, Party _party)
    {
        ResetSides();
        Combat.combatType = 11;
        Combat.SelectedRaiderBase = _base;
        Combat.SelectedPlayerParty = _party;
        OpenCombat(_party.UnitsAttached, _base.UnitsAttached);
    }

    // The garrison of a captured location against an attacking party
    public void OpenLocationDefenseCombat(Location _location, NPCParty _enemy)
    {
        ResetSides();
        Combat.combatType = 15;
        Combat.SelectedLocation = _location;
        Combat.SelectedEnemyParty = _enemy;
        OpenCombat(_location.UnitsAttached, _enemy.UnitsAttached);
    }

    static void ResetSides()
    {
        // Clears every selection so a value from an earlier fight cannot reach this fight's
        // aftermath. After this call, each Open method sets only the selections its type uses.
        Combat.SelectedPlayerParty = null;
        Combat.SelectedEnemyParty = null;
        Combat.SelectedLocation = null;
        Combat.SelectedCombatTile = null;
        Combat.SelectedRaiderBase = null;
        Combat.SelectedPlayerUnit = null;
        Combat.SelectedEnemyUnit = null;
    }

    // Shows the screen with both sides drawn; the fight starts with the start button
    void OpenCombat(List<Unit> _playerList, List<Unit> _enemyList)
    {
        // The screen is switched on before anything is drawn. The music fades over two seconds
        // while the fight is set up.
        UIStatus.OpenWindowProtocols();
        MusicSounds.instance.FadeOutMusic(2f);
        gameObject.SetActive(true);

        // Hit points are filled in before the atrocity damage below, so that damage is taken from
        // full fight hit points rather than from an unset value.
        AssignCombatants(_playerList);
        AssignCombatants(_enemyList);

        // the fires, gas or fallout of a weapon of mass destruction used on the location hurt both sides before the
        // first round: the player's attack after the player's atrocity, or a party's attack on a captured location
        if (Combat.SelectedLocation != null && Combat.SelectedLocation.atrocityCountdown > 0)
        {
            Combat.InflictAtrocityDamageOnAll(Combat.combatType == 15);
        }

        // Combat's turn state is static and still holds the previous fight's values, so it is
        // reset before the fight lists are built. Number keys stay off until the fight starts
        // giving turns.
        Combat.combatStarted = false;
        Combat.combatOver = false;
        Combat.humanWon = false;
        Combat.humanTurn = false;
        Combat.actionSelected = false;
        Combat.tauntCalled = false;
        Combat.TauntingUnit = null;
        Combat.AttackingUnit = null;
        Combat.DefendingUnit = null;
        Combat.SelectedAction = null;
        Combat.turn = 0;
        CombatActionKeyPress.instance.keyPressAllowed = false;

        // The Populate calls below read Combat.PlayerList, EnemyList, the rows, the reserve lists
        // and InitiativeList, so the fight lists must be built first.
        Combat.BuildFightLists(_playerList, _enemyList);

        // Also empties reservesShown, so both reserve panels are drawn afresh for this fight.
        ClearBattlefield();
        CombatLog.CombatLogMessages.Clear();
        CombatLog.gameObject.SetActive(false);
        CombatLogButton.GetComponentInChildren<Text>().text = GameText.openCombatLog;
        MessageLabel.text = "";
        ChooseTargetLabel.gameObject.SetActive(false);
        EndCombatButton.gameObject.SetActive(false);
        CommandBar.gameObject.SetActive(false);
        CommandDescriptionBar.gameObject.SetActive(false);
        UnitProfilePanelAttack.gameObject.SetActive(false);
        UnitProfilePanelDefend.gameObject.SetActive(false);
        ReservePortrait.gameObject.SetActive(false);
        ReserveLabel.gameObject.SetActive(false);
        InjuryBox.gameObject.SetActive(false);
        DebrisLeft.gameObject.SetActive(false);
        DebrisRight.gameObject.SetActive(false);
        LargeSideExplosionOff();
        InitiativeBar.gameObject.SetActive(true);

        PopulateUnitGrids(Combat.PlayerList, Combat.EnemyList);
        PopulateInitiativeGrid();
        PopulateUnitReserves();
        PopulatePlayerAmmo();
        StartCombatButton.gameObject.SetActive(true);
    }

    // Up to four melee fighters (front row) and four ranged fighters (back row) of a side fight, in the side's order
    // (the order the formation screen sets); the others wait in the reserves. A unit's hit points in a fight are kept
    // in storedHitPoints, set full again after each fight (and lowered before one by fortifications): a unit that has
    // never fought comes in with all of them.
    static void AssignCombatants(List<Unit> _list)
    {
        // Counts per row. A unit is taken while its row has fewer than Combat.rowMax assigned, in
        // list order. Example with rowMax 4 and six melee units: the first four are assigned, and
        // the fifth and sixth stay in reserve.
        int melee = 0;
        int ranged = 0;
        foreach (Unit unit in _list)
        {
            // A value of 0 or less is read as unset and replaced with full hit points. A unit
            // already lowered, by fortifications for example, keeps its lowered value.
            if (unit.storedHitPoints <= 0)
            {
                unit.storedHitPoints = unit.GetHitPoints();
            }
            // The flag is cleared first so an assignment left from an earlier fight does not carry
            // over.
            unit.isAssignedToCombat = false;
            if (unit.isRanged && ranged < Combat.rowMax)
            {
                unit.isAssignedToCombat = true;
                ranged++;
            }
            if (!unit.isRanged && melee < Combat.rowMax)
            {
                unit.isAssignedToCombat = true;
                melee++;
            }
        }
    }

    public void StartCombat()
    {
        // Once the fight runs, a second press of the start button is ignored.
        if (Combat.combatStarted)
        {
            return;
        }
        StartCombatButton.gameObject.SetActive(false);
        GameSounds.instance.PlayHorn();
        Combat.StartCombat();
    }

    // -------------------------
    // ENDING A FIGHT
    // -------------------------

    // The end button: the aftermath of the kind of fight, then the loot (or the defeat) window
    public void EndCombat()
    {
        // The end button does nothing until Combat marks the fight over.
        if (!Combat.combatOver)
        {
            return;
        }
        EndCombatButton.gameObject.SetActive(false);
        Combat.combatStarted = false;
        CombatActionKeyPress.instance.keyPressAllowed = false;
        // Stops any pose or turn-end coroutine still waiting, so none of them runs against the
        // cleared battlefield.
        StopAllCoroutines();
        RegularCursor();
        ClearBattlefield();
        gameObject.SetActive(false);
        LootScreen.gameObject.SetActive(true);

        // Each case first runs the aftermath for its kind of fight, then opens the loot if the
        // player won, or the loss window if not. The loot call's arguments follow which side was
        // the player's.
        switch (Combat.combatType)
        {
            case 0:
            case 1:
            case 5:
            case 6:
            case 7:
            case 8:
                CombatAftermath.CombatConcludedVsLocation();
                if (Combat.humanWon)
                    LootScreen.Open(Combat.SelectedLocation, Combat.SelectedPlayerParty, Combat.combatType);
                else
                    LootScreen.OpenLoss();
                break;

            case 2:
            case 3:
                CombatAftermath.CombatConcludedVsParty();
                if (Combat.humanWon)
                    LootScreen.Open(Combat.SelectedPlayerParty, Combat.SelectedEnemyParty);
                else
                    LootScreen.OpenLoss();
                break;

            case 4:
                CombatAftermath.CombatConcludedVsRefugees();
                if (Combat.humanWon)
                    LootScreen.Open(Combat.SelectedPlayerParty, Combat.SelectedEnemyParty);
                else
                    LootScreen.OpenLoss();
                break;

            case 10:
                CombatAftermath.CombatConcludedVsRaiderBaseDefend();
                if (Combat.humanWon)
                    LootScreen.Open(Combat.SelectedRaiderBase, Combat.SelectedEnemyParty);
                else
                    LootScreen.OpenLoss();
                break;

            case 11:
                CombatAftermath.CombatConcludedVsRaiderBaseAttack();
                if (Combat.humanWon)
                    LootScreen.Open(Combat.SelectedRaiderBase, Combat.SelectedPlayerParty);
                else
                    LootScreen.OpenLoss();
                break;

            // Type 15 reuses the location aftermath but loots against the attacking party, since
            // the player's units are the defenders here.
            case 15:
                CombatAftermath.CombatConcludedVsLocation();
                if (Combat.humanWon)
                    LootScreen.Open(Combat.SelectedLocation, Combat.SelectedEnemyParty);
                else
                    LootScreen.OpenLoss();
                break;

            case 20:
                CombatAftermath.CombatConcludedVsUnit();
                if (Combat.humanWon)
                    LootScreen.Open(Combat.SelectedPlayerParty);
                else
                    LootScreen.OpenLoss();
                break;

            case 100:
                CombatAftermath.CombatConcludedVsTile();
                if (Combat.humanWon)
                    LootScreen.Open(Combat.SelectedCombatTile, Combat.SelectedPlayerParty);
                else
                    LootScreen.OpenLoss();
                break;

            // Both pit openings, OpenArenaCombat and OpenSettlementFightPitCombat, use type 22 and
            // share this aftermath.
            case 22:
                CombatAftermath.CombatConcludedArena();
                if (Combat.humanWon)
                    LootScreen.Open(Combat.SelectedPlayerParty);
                else
                    LootScreen.OpenLoss();
                break;
        }
    }

    void ClearBattlefield()
    {
        foreach (CombatUnit combatUnit in CombatUnitList)
        {
            Destroy(combatUnit.gameObject);
        }
        CombatUnitList.Clear();
        HighlightedUnit = null;
        ClearGrid(PlayerCasualties.transform);
        ClearGrid(EnemyCasualties.transform);
        ClearGrid(InitiativeGrid.transform);
        ClearGrid(CommandBar.CombatCommandGrid.transform);
        ClearGrid(PlayerReserves.transform);
        ClearGrid(EnemyReserves.transform);
        reservesShown.Clear();
    }

    /// <summary>
    /// Destroy takes effect only at the end of the frame, so childCount stays the same during the
    /// loop and every child is reached by index. The old children stay visible until then.
    /// </summary>
    static void ClearGrid(Transform _grid)
    {
        for (int i = 0; i < _grid.childCount; i++)
        {
            Destroy(_grid.GetChild(i).gameObject);
        }
    }

    // -------------------------
    // THE PLAYER'S TURN
    // -------------------------

    // An action button: an action on an opponent waits for a click on the target, any other is carried out at once
    public void SelectAction(CombatActionButton _button)
    {
        // Ignored outside the player's turn, after the fight ends, or while keys are locked, so a
        // stray click during a movement does nothing.
        if (!Combat.humanTurn || Combat.combatOver || !CombatActionKeyPress.instance.keyPressAllowed)
        {
            return;
        }
        GameSounds.instance.PlaySmallButton();
        // Every button is deselected first, so only the one just chosen can show as selected.
        foreach (CombatActionButton button in CommandBar.CombatCommandGrid.GetComponentsInChildren<CombatActionButton>())
        {
            button.ButtonSelected = false;
            button.DeselectButton();
        }

        Combat.SelectedAction = _button.ActionAttached;
        // actionSelected is true only while an action waits for a target click. Any other action
        // runs at once through Combat.ExecuteAction.
        Combat.actionSelected = false;
        _button.ShowInfo();

        if (_button.ActionAttached.actionRequiresTarget)
        {
            _button.ButtonSelected = true;
            _button.SelectButton();
            Combat.actionSelected = true;
            ChooseTargetLabel.text = GameText.chooseTarget;
            ChooseTargetLabel.gameObject.SetActive(true);
            // The target cursor stays until RegularCursor is called. EndCombat calls it when the
            // fight closes.
            Cursor.SetCursor(TargetCursor, Vector2.zero, CursorMode.Auto);
        }
        else
        {
            ChooseTargetLabel.gameObject.SetActive(false);
            Combat.ExecuteAction();
        }
    }

    public void SkipTurn()
    {
        if (!Combat.humanTurn || Combat.combatOver || !CombatActionKeyPress.instance.keyPressAllowed)
        {
            return;
        }
        GameSounds.instance.PlaySmallButton();
        // Keys are locked before Combat.SkipTurn, so a repeated press cannot skip a second turn.
        CombatActionKeyPress.instance.keyPressAllowed = false;
        Combat.actionSelected = false;
        Combat.SkipTurn();
    }

    public void ToggleCombatLog()
    {
        GameSounds.instance.PlaySmallButton();
        // The button text follows the state after the toggle. The log is rebuilt either way.
        CombatLog.gameObject.SetActive(!CombatLog.gameObject.activeSelf);
        if (CombatLog.gameObject.activeSelf)
            CombatLogButton.GetComponentInChildren<Text>().text = GameText.closeCombatLog;
        else
            CombatLogButton.GetComponentInChildren<Text>().text = GameText.openCombatLog;
        CombatLog.BuildCombatLog();
    }

    // -------------------------
    // POPULATE
    // -------------------------

    // The fighters on the battlefield: a CombatUnit for each unit of the rows, placed by row and place; those no longer
    // fighting (defeated, retreated) leave it
    public void PopulateUnitGrids(List<Unit> _playerList, List<Unit> _enemyList)
    {
        // Walking from the end lets RemoveAt drop entries without skipping the next one. A unit
        // stays drawn while it is in either side's list or in the human shield row.
        for (int i = CombatUnitList.Count - 1; i >= 0; i--)
        {
            Unit unit = CombatUnitList[i].UnitContained;
            if (!_playerList.Contains(unit) && !_enemyList.Contains(unit) && !Combat.HumanShieldRow.Contains(unit))
            {
                Destroy(CombatUnitList[i].gameObject);
                CombatUnitList.RemoveAt(i);
            }
        }

        // Rows are placed after the removals, so places are counted among the remaining units
        // only. An existing CombatUnit is moved rather than recreated.
        PlaceRow(Combat.PlayerBackRow, _playerList, playerBackRowX, false);
        PlaceRow(Combat.PlayerFrontRow, _playerList, playerFrontRowX, false);
        // The human shield row serves as both the row and its own side list, so all of its units
        // are placed, at humanShieldRowX, marked as human shields when first created.
        PlaceRow(Combat.HumanShieldRow, Combat.HumanShieldRow, humanShieldRowX, true);
        PlaceRow(Combat.EnemyFrontRow, _enemyList, enemyFrontRowX, false);
        PlaceRow(Combat.EnemyBackRow, _enemyList, enemyBackRowX, false);
    }

    void PlaceRow(List<Unit> _row, List<Unit> _side, float _x, bool _humanShield)
    {
        // place counts only the units actually drawn, so a row member missing from its side list
        // leaves no gap. Example: if the second of three front-row units has left the side list,
        // the third moves up to y = 3 - 2 = 1.
        int place = 0;
        foreach (Unit unit in _row)
        {
            if (!_side.Contains(unit))
            {
                continue;
            }
            CombatUnit combatUnit = FindCombatUnit(unit, CombatUnitList);
            if (combatUnit == null)
            {
                combatUnit = CreateCombatUnit(unit, _humanShield);
            }
            combatUnit.transform.localPosition = new Vector3(_x, firstPlaceY - placeStep * place, 0);
            combatUnit.UnitName.text = unit.unitName;
            combatUnit.UnitHealthBar.UpdateLevelBar();
            combatUnit.UpdateStatusBar();
            place++;
        }
    }

    CombatUnit CreateCombatUnit(Unit _unit, bool _humanShield)
    {
        // The prefab is loaded by name from a Resources folder for each new unit. Parenting with
        // worldPositionStays false makes the localPosition set in PlaceRow relative to
        // Battlefield.
        GameObject newObject = Instantiate(Resources.Load("UI-CombatUnit")) as GameObject;
        newObject.transform.SetParent(Battlefield, false);
        CombatUnit combatUnit = newObject.GetComponent<CombatUnit>();
        combatUnit.UnitContained = _unit;
        combatUnit.isHumanShield = _humanShield;
        combatUnit.UnitHealthBar.ThisCombatUnit = combatUnit;
        // The bar's maximum is the unit's full hit points, set once when the CombatUnit is
        // created.
        combatUnit.UnitHealthBar.HealthSlider.maxValue = _unit.GetHitPoints();
        combatUnit.ActionText.text = "";
        combatUnit.HitChanceLabel.gameObject.SetActive(false);
        combatUnit.UnitSpeechBubble.gameObject.SetActive(false);
        combatUnit.Explosion.gameObject.SetActive(false);
        combatUnit.UnitSlot.gameObject.SetActive(false);
        IdlePose(combatUnit);
        CombatUnitList.Add(combatUnit);
        return combatUnit;
    }

    public void PopulateInitiativeGrid()
    {
        // The grid is redrawn whole on each call. The old portraits are destroyed only at the end
        // of the frame.
        ClearGrid(InitiativeGrid.transform);
        foreach (Unit unit in Combat.InitiativeList)
        {
            GameObject newObject = Instantiate(Resources.Load("UI-InitiativePortrait")) as GameObject;
            newObject.transform.SetParent(InitiativeGrid.transform, false);
            newObject.transform.localPosition = Vector3.zero;
            InitiativePortrait initiativePortrait = newObject.GetComponent<InitiativePortrait>();
            initiativePortrait.UnitPortrait.BuildPortrait(unit);
            initiativePortrait.ToolTrigger.CustomTooltipMessage(unit.unitName);
        }
    }

    // The actions of the fighter whose turn it is, one button each (keys 1-9 press the first nine)
    public void PopulateCommandBar()
    {
        ClearGrid(CommandBar.CombatCommandGrid.transform);
        CommandBar.ActionDescriptionLabel.text = "";
        ChooseTargetLabel.gameObject.SetActive(false);
        Combat.actionSelected = false;

        // Combat.AttackingUnit must be set before this call. Its actions give the buttons in
        // order, and button i answers key i + 1.
        Unit unit = Combat.AttackingUnit;
        for (int i = 0; i < unit.ActionsAvailable.Count; i++)
        {
            Action action = unit.ActionsAvailable[i];
            GameObject newObject = Instantiate(Resources.Load("UI-CombatActionButton")) as GameObject;
            newObject.transform.SetParent(CommandBar.CombatCommandGrid.transform, false);
            newObject.transform.localPosition = Vector3.zero;
            CombatActionButton button = newObject.GetComponent<CombatActionButton>();
            button.actionButtonNumber = i;
            button.ActionAttached = action;
            button.ButtonSelected = false;
            button.DeselectButton();
            // Labels are numbered from 1 to match the key that presses them: action 0 shows as
            // "1.".
            button.actionButton.GetComponentInChildren<Text>().text = (i + 1) + ". " + action.GetName();
            button.actionButton.interactable = CheckActionAvailable(unit, action);
            // Old listeners are removed first. The lambda captures button, which is declared
            // inside the loop, so each listener calls SelectAction with its own button.
            button.actionButton.onClick.RemoveAllListeners();
            button.actionButton.onClick.AddListener(() => SelectAction(button));
        }
    }

    // What the player may not choose: an action cooling down or used up, one without the ammo it fires, a reload with
    // nothing to reload, the bomb vest in a duel, an attack on several targets with fewer than three to aim at (no
    // target would be taken: Combat.CheckIfTargetValid)
    static bool CheckActionAvailable(Unit _unit, Action _action)
    {
        // An action with any cooldown left, or a one-time action already used, is off.
        if (_action.actionCooldown != 0 || _action.actionOneTimeWasUsed)
        {
            return false;
        }

        if (_action.actionScatterAttack && Combat.EnemyList.Count < 3)
        {
            return false;
        }

        // Ammo is checked only for a ranged unit holding a weapon; melee units skip this block.
        if (_unit.isRanged && _unit.WeaponEquipped.Count != 0)
        {
            int ammoRequired = _action.actionAmmoCost;
            // Actions 0 and 400 need one round whatever their listed cost. Any other action needs
            // its actionAmmoCost, and a cost of 0 skips the check.
            if (_action.actionNumber == 0 || _action.actionNumber == 400)
            {
                ammoRequired = 1;
            }
            if (ammoRequired != 0 && !Combat.CheckAmmo(ammoRequired))
            {
                return false;
            }
        }

        // Action 500 is off with no weapon, when the first weapon's ammo is already at its
        // capacity (6 of 6, say), or when no ammo is available.
        if (_action.actionNumber == 500)
        {
            if (_unit.WeaponEquipped.Count == 0 || _unit.WeaponEquipped[0].ammo >= _unit.WeaponEquipped[0].GetWeaponAmmoCapacity() || Combat.CheckAvailableAmmo() <= 0)
            {
                return false;
            }
        }

        if (_action.actionNumber == 244 && (Combat.combatType == 20 || Combat.combatType == 21 || Combat.combatType == 22))
        {
            return false;
        }

        return true;
    }

    public void PopulatePlayerAmmo()
    {
        bool rangedFighter = false;
        foreach (Unit unit in Combat.PlayerList)
        {
            if (unit.isRanged)
            {
                rangedFighter = true;
            }
        }

        // The ammo panel appears when at least one unit of PlayerList is ranged. The count shown
        // is Combat's available ammo.
        PartyAmmoPanel.gameObject.SetActive(rangedFighter);
        PartyAmmoLabel.text = GameText.ammo + ": " + Combat.CheckAvailableAmmo();
    }

    public void PopulateUnitReserves()
    {
        PopulateReserves(PlayerReserves, Combat.PlayerReserveList);
        PopulateReserves(EnemyReserves, Combat.EnemyReserveList);
    }

    void PopulateReserves(GameObject _panel, List<Unit> _list)
    {
        // A panel with no reserves is hidden, but its string is still compared below, so it
        // refreshes as soon as its units change.
        _panel.gameObject.SetActive(_list.Count != 0);

        // The key is each unit number followed by a space: units 3 and 12 give "3 12 ". The same
        // units in another order give another string and a redraw.
        string shown = "";
        foreach (Unit unit in _list)
        {
            shown += unit.unitNumber + " ";
        }
        // If the same units come in the same order as last time, the panel is left as it is and
        // nothing is destroyed or recreated.
        if (reservesShown.TryGetValue(_panel, out string before) && before == shown)
        {
            return;
        }
        reservesShown[_panel] = shown;

        ClearGrid(_panel.transform);
        foreach (Unit unit in _list)
        {
            GameObject newObject = Instantiate(Resources.Load("UI-UnitLineItemSmall")) as GameObject;
            newObject.transform.SetParent(_panel.transform, false);
            newObject.transform.localPosition = Vector3.zero;
            UnitLineItemSmall item = newObject.GetComponent<UnitLineItemSmall>();
            item.UnitPortrait.BuildPortrait(unit);
            item.UnitLabel.text = unit.unitName;
        }
    }

    public void PopulateUnitAttackProfilePanel()
    {
        PopulateProfilePanel(UnitProfilePanelAttack, Combat.AttackingUnit);
    }

    public void PopulateUnitDefendProfilePanel(Unit _unit)
    {
        PopulateProfilePanel(UnitProfilePanelDefend, _unit);
    }

    static void PopulateProfilePanel(CombatUnitProfilePanel _panel, Unit _unit)
    {
        _panel.gameObject.SetActive(true);
        _panel.UnitPortrait.BuildPortrait(_unit);
        _panel.NameLabel.text = _unit.unitName;
        _panel.LevelLabel.text = _unit.level.ToString();
        // classNumber indexes GameSprites' Classes array directly.
        _panel.ClassImage.sprite = GameSprites.instance.Classes[_unit.classNumber];

        // Stat slots are fixed by index, 0 to 6. Hit points and stamina show the fight value over
        // the maximum, for example 12/20.
        _panel.Stats[0].Label.text = GameText.hitPoints + ": " + _unit.storedHitPoints + "/" + _unit.GetHitPoints();
        _panel.Stats[1].Label.text = GameText.stamina + ": " + _unit.storedStamina + "/" + _unit.GetStamina();
        _panel.Stats[2].Label.text = GameText.armor + ": " + _unit.GetArmorPoints();
        _panel.Stats[3].Label.text = GameText.hitChance + ": " + _unit.GetHitChance() + "%";
        _panel.Stats[4].Label.text = GameText.hitDamage + ": " + _unit.GetHitDamage();
        _panel.Stats[5].Label.text = GameText.criticalChance + ": " + _unit.GetCriticalChance() + "%";
        // Slot 6 appears only for a ranged unit with a weapon and shows its first weapon's ammo
        // against its capacity.
        if (_unit.isRanged && _unit.WeaponEquipped.Count != 0)
        {
            _panel.Stats[6].gameObject.SetActive(true);
            _panel.Stats[6].Label.text = GameText.ammo + ": " + _unit.WeaponEquipped[0].ammo + "/" + _unit.WeaponEquipped[0].GetWeaponAmmoCapacity();
        }
        else
        {
            _panel.Stats[6].gameObject.SetActive(false);
        }
        _panel.UpdateStatusBar(_unit);
    }

    // A fighter from the reserves takes a fallen one's place
    public void ShowReservePortrait(Unit _unit)
    {
        ReservePortrait.gameObject.SetActive(true);
        ReservePortrait.BuildPortrait(_unit);
        ReserveLabel.gameObject.SetActive(true);
        ReserveLabel.text = _unit.unitName + " " + GameText.joinsFromReserves;
        // Refreshes the reserve panels so a unit that has left its reserve list is no longer drawn
        // there. The string check redraws only a side whose list changed.
        PopulateUnitReserves();
    }

    public IEnumerator WaitToHideReservePortraits()
    {
        yield return new WaitForSeconds(reservePortraitTime);
        ReservePortrait.gameObject.SetActive(false);
        ReserveLabel.gameObject.SetActive(false);
    }

    // -------------------------
    // MOVEMENTS
    // -------------------------

    // The end of an action: the poses go back to idle, then the next fighter's turn (unless the fight is over or the
    // turn already ended)
    public IEnumerator WaitToEndTurn()
    {
        // The turn number is read before the wait. Example: an attack reaches this point on turn
        // 5; if Combat.turn becomes 6 during the 0.6-second wait, the check below fails and
        // EndTurn is not called a second time.
        int turn = Combat.turn;
        yield return new WaitForSeconds(turnEndTime);

        foreach (CombatUnit combatUnit in CombatUnitList)
        {
            combatUnit.UnitSpeechBubble.gameObject.SetActive(false);
            combatUnit.HitChanceLabel.gameObject.SetActive(false);
            // Defeated units keep their fallen look instead of going back to idle.
            if (!combatUnit.UnitContained.wasDefeated)
            {
                IdlePose(combatUnit);
            }
        }

        if (!Combat.combatOver && Combat.turn == turn)
        {
            Combat.EndTurn();
        }
    }

    public void PrepareToAttackMovement()
    {
        foreach (CombatUnit combatUnit in CombatUnitList)
        {
            // The slot marker shows on the attacker only; every other unit's marker is switched
            // off.
            combatUnit.UnitSlot.gameObject.SetActive(combatUnit.UnitContained == Combat.AttackingUnit);
        }
        CombatUnit attacker = FindCombatUnit(Combat.AttackingUnit, CombatUnitList);
        if (attacker != null)
        {
            attacker.PrepareToAttackMovement();
        }
    }

    // A weapon attack: the attacker swings or fires, then the attack roll against the target; the attacks on several
    // targets have dealt their damage already
    public void AttackMovement(Unit _unit)
    {
        // For a single-target attack both flags are true: roll, then end the turn. For a scatter
        // attack both are false, so this coroutine only plays the pose and leaves the turn open.
        StartCoroutine(Attack(_unit, !Combat.SelectedAction.actionScatterAttack, !Combat.SelectedAction.actionScatterAttack));
    }

    // A special attack on a target: its effect is applied already; Go For The Eyes and Wreck Armor also strike
    public void SpecialAttackMovement(Unit _unit, bool _attack)
    {
        if (_attack)
        {
            int action = Combat.SelectedAction.actionNumber;
            // This pose always ends the turn here. Only actions 101 and 181 also roll against the
            // defender.
            StartCoroutine(Attack(_unit, action == 101 || action == 181, true));
        }
        else
        {
            StartCoroutine(Shield(_unit));
        }
    }

    /// <summary>
    /// The pose comes first. After movementTime the roll uses Combat's attacking and defending
    /// units, not _attacker, and then the turn closes inside this coroutine.
    /// </summary>
    IEnumerator Attack(Unit _attacker, bool _roll, bool _endTurn)
    {
        CombatUnit attacker = FindCombatUnit(_attacker, CombatUnitList);
        if (attacker != null)
        {
            if (_attacker.isAnimal)
                attacker.AssignAttackSpriteAnimal();
            else
                attacker.AssignAttackSprites(false);
            // The speech bubble is 1 when the defender is a human shield and 0 otherwise. Animals
            // get no bubble.
            if (!_attacker.isAnimal)
                attacker.ActivateSpeechBubble(Combat.DefendingUnit != null && Combat.DefendingUnit.isHumanShield ? 1 : 0);
        }
        yield return new WaitForSeconds(movementTime);

        if (_roll)
        {
            Combat.AttackRoll(Combat.AttackingUnit, Combat.DefendingUnit);
        }
        if (_endTurn)
        {
            // Yielding the enumerator runs WaitToEndTurn inside this coroutine, so
            // StopAllCoroutines in EndCombat stops both.
            yield return WaitToEndTurn();
        }
    }

    // Shield bash, shields up, the taser, harsh language: the fighter's stance, then the turn ends
    IEnumerator Shield(Unit _unit)
    {
        CombatUnit combatUnit = FindCombatUnit(_unit, CombatUnitList);
        if (combatUnit != null && !_unit.isAnimal && _unit.ShieldEquipped.Count != 0)
        {
            // Only a non-animal with a shield takes the block pose; action 220 passes true. The
            // others just wait before the turn ends.
            combatUnit.AssignBlockSprites(Combat.SelectedAction.actionNumber == 220);
        }
        yield return new WaitForSeconds(movementTime);
        yield return WaitToEndTurn();
    }

    // An action on the fighter itself (or on all), then the turn ends
    public void NonAttackMovement(Unit _unit)
    {
        StartCoroutine(EndAfterMovement(_unit, ""));
    }

    public void RetreatMovement(Unit _unit)
    {
        StartCoroutine(Retreat(_unit));
    }

    IEnumerator Retreat(Unit _unit)
    {
        CombatUnit combatUnit = FindCombatUnit(_unit, CombatUnitList);
        // The unit vanishes only after the pause. Its object is hidden, not destroyed, so it stays
        // in CombatUnitList until PopulateUnitGrids or ClearBattlefield removes it.
        yield return new WaitForSeconds(movementTime);
        if (combatUnit != null)
        {
            combatUnit.gameObject.SetActive(false);
        }
        yield return WaitToEndTurn();
    }

    public void ArtilleryMovement(Unit _unit)
    {
        StartCoroutine(Artillery());
    }

    IEnumerator Artillery()
    {
        // Waits twice the movement time, 0.8 seconds, before Combat resolves the strike, then the
        // turn closes.
        yield return new WaitForSeconds(movementTime * 2);
        Combat.ArtilleryStrike();
        yield return WaitToEndTurn();
    }

    // A stunned fighter loses the turn
    public void StunnedMovement(Unit _unit)
    {
        StartCoroutine(EndAfterMovement(_unit, GameText.stunned));
    }

    // An exhausted fighter rests for the turn (Combat has restored the stamina)
    public void ExhaustedMovement(Unit _unit)
    {
        StartCoroutine(EndAfterMovement(_unit, GameText.exhausted));
    }

    IEnumerator EndAfterMovement(Unit _unit, string _message)
    {
        CombatUnit combatUnit = FindCombatUnit(_unit, CombatUnitList);
        // An empty message, as NonAttackMovement passes, shows no text. Health and status bars of
        // every unit are refreshed either way.
        if (combatUnit != null && _message != "")
        {
            combatUnit.ActionText.text = _message;
            combatUnit.PlayActionText();
        }
        RefreshUnits();
        yield return new WaitForSeconds(movementTime);
        yield return WaitToEndTurn();
    }

    public void BleedingMovement(Unit _unit)
    {
        CombatUnit combatUnit = FindCombatUnit(_unit, CombatUnitList);
        if (combatUnit == null)
        {
            return;
        }
        // DamageMovement gets no attacker here. The text uses ActualDamage, which must already
        // hold the bleed amount: 3 shows the bleeding label followed by " -3".
        combatUnit.DamageMovement(null);
        combatUnit.ActionText.text = GameText.bleeding + " -" + ActualDamage;
        combatUnit.PlayActionText();
        combatUnit.UnitHealthBar.UpdateLevelBar();
        // A bleed that leaves 0 or fewer hit points makes the unit fall here, with no separate
        // defeat call.
        if (_unit.storedHitPoints <= 0)
        {
            Fallen(combatUnit);
        }
    }

    public void MissMovement(Unit _unit)
    {
        ShowUnitText(_unit, GameText.missed);
    }

    public void BlockMovement(Unit _unit)
    {
        CombatUnit combatUnit = FindCombatUnit(_unit, CombatUnitList);
        if (combatUnit != null && !_unit.isAnimal)
        {
            combatUnit.AssignBlockSprites(false);
        }
        ShowUnitText(_unit, GameText.blocked);
    }

    public void AttackMiss(Unit _attacker)
    {
        CombatUnit combatUnit = FindCombatUnit(_attacker, CombatUnitList);
        if (combatUnit != null)
        {
            combatUnit.UpdateStatusBar();
        }
    }

    // The blow lands on the defender's guard: the attacker's weapon shows the impact
    public void BlockImpact(Unit _defender)
    {
        CombatUnit attacker = FindCombatUnit(Combat.AttackingUnit, CombatUnitList);
        if (attacker != null && !Combat.AttackingUnit.isAnimal)
        {
            // true picks the impact version of the attack sprites. The heavy melee sound plays
            // even when the attacker is an animal.
            attacker.AssignAttackSprites(true);
        }
        CombatSounds.instance.PlayHeavyMelee();
    }

    public void AttackImpact(Unit _attacker)
    {
        RefreshUnits();
    }

    public void HurtGrunt(Unit _defender)
    {
        CombatUnit combatUnit = FindCombatUnit(_defender, CombatUnitList);
        if (combatUnit != null)
        {
            combatUnit.UnitHealthBar.UpdateLevelBar();
            combatUnit.UpdateStatusBar();
        }
    }

    public void HitDamageMovement(Unit _attacker, Unit _defender, bool _grazed)
    {
        CombatUnit combatUnit = FindCombatUnit(_defender, CombatUnitList);
        if (combatUnit == null)
        {
            return;
        }
        combatUnit.DamageMovement(_attacker);
        string damage = "-" + ActualDamage;
        // criticalHit is read from Combat and must describe this hit when the method is called. A
        // critical hit for 14 shows the critical label before "-14".
        if (Combat.criticalHit)
        {
            damage = GameText.criticalHit + " " + damage;
        }
        combatUnit.ActionText.text = damage;
        combatUnit.PlayActionText();
        combatUnit.UnitHealthBar.UpdateLevelBar();
    }

    public void DefeatedMovement(Unit _attacker, Unit _defender)
    {
        CombatUnit combatUnit = FindCombatUnit(_defender, CombatUnitList);
        if (combatUnit == null)
        {
            return;
        }
        combatUnit.DamageMovement(_attacker);
        Fallen(combatUnit);
    }

    // A fallen fighter is tinted and joins the casualties of its side
    void Fallen(CombatUnit _combatUnit)
    {
        Unit unit = _combatUnit.UnitContained;
        // The CombatUnit stays in place, tinted. PopulateUnitGrids removes it once the unit leaves
        // the side lists.
        _combatUnit.TintUnit();
        _combatUnit.ActionText.text = GameText.defeated;
        _combatUnit.PlayActionText();
        _combatUnit.UnitHealthBar.UpdateLevelBar();

        GameObject newObject = Instantiate(Resources.Load("UI-CasualtyPortrait")) as GameObject;
        // The casualty goes to the grid of the unit's owner at the moment it falls, so a pit
        // raider made non-player in OpenArenaCombat lands among the enemy casualties.
        newObject.transform.SetParent(unit.isPlayerOwned ? PlayerCasualties.transform : EnemyCasualties.transform, false);
        newObject.transform.localPosition = Vector3.zero;
        CasualtyPortrait casualty = newObject.GetComponent<CasualtyPortrait>();
        // The portrait set is chosen by tribal first, then by sex, and portraitNumber indexes that
        // array.
        if (unit.isTribal)
            casualty.Portrait.sprite = GameSprites.instance.TribalPortraits[unit.portraitNumber];
        else if (unit.isMale)
            casualty.Portrait.sprite = GameSprites.instance.MalePortraits[unit.portraitNumber];
        else
            casualty.Portrait.sprite = GameSprites.instance.FemalePortraits[unit.portraitNumber];
    }

    // 10: stunned; 11: the welding goggles keep the stun off
    public void HitSpecialAttack(int _attack, Unit _defender)
    {
        CombatUnit combatUnit = FindCombatUnit(_defender, CombatUnitList);
        if (combatUnit == null)
        {
            return;
        }
        // Code 10 plays the hit and shows the stun. Any other code shows the stun as failed,
        // without the hit movement.
        if (_attack == 10)
        {
            combatUnit.DamageMovement(Combat.AttackingUnit);
            combatUnit.ActionText.text = GameText.stunned;
        }
        else
        {
            combatUnit.ActionText.text = GameText.stunned + " ■ " + GameText.failed;
        }
        combatUnit.PlayActionText();
        combatUnit.UpdateStatusBar();
    }

    public void BombVestExplosion()
    {
        VestExplosion.gameObject.SetActive(true);
        // The vest explosion covers the field and also appears on the attacker's own unit.
        // LargeSideExplosionOff clears the first and IdlePose the second.
        CombatUnit combatUnit = FindCombatUnit(Combat.AttackingUnit, CombatUnitList);
        if (combatUnit != null)
        {
            combatUnit.Explosion.gameObject.SetActive(true);
        }
    }

    public void LargeSideExplosionOn()
    {
        SideExplosion.gameObject.SetActive(true);
    }

    public void LargeSideExplosionOff()
    {
        SideExplosion.gameObject.SetActive(false);
        VestExplosion.gameObject.SetActive(false);
    }

    public void RegularCursor()
    {
        // A null texture brings back the system cursor.
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    void IdlePose(CombatUnit _combatUnit)
    {
        // Animals have a single body sprite instead of the idle set. The unit's explosion is
        // hidden in either case.
        if (_combatUnit.UnitContained.isAnimal)
            _combatUnit.AssignBodyAnimal();
        else
            _combatUnit.AssignIdleSprites();
        _combatUnit.Explosion.gameObject.SetActive(false);
    }

    void RefreshUnits()
    {
        foreach (CombatUnit combatUnit in CombatUnitList)
        {
            combatUnit.UnitHealthBar.UpdateLevelBar();
            combatUnit.UpdateStatusBar();
        }
    }

    void ShowUnitText(Unit _unit, string _text)
    {
        CombatUnit combatUnit = FindCombatUnit(_unit, CombatUnitList);
        if (combatUnit != null)
        {
            combatUnit.ActionText.text = _text;
            combatUnit.PlayActionText();
        }
    }

    /// <summary>
    /// Linear search by reference. A null unit or a unit with no drawn CombatUnit returns null, and
    /// each caller in this class checks for that.
    /// </summary>
    static CombatUnit FindCombatUnit(Unit _unit, List<CombatUnit> _combatUnits)
    {
        if (_unit == null)
        {
            return null;
        }
        foreach (CombatUnit combatUnit in _combatUnits)
        {
            if (combatUnit.UnitContained == _unit)
            {
                return combatUnit;
            }
        }
        return null;
    }

    // -------------------------
    // COMBAT LOG
    // -------------------------

    public void CombatLogEntry(int _entry, Unit _unit, int _amount)
    {
        // A null unit gives an empty name, for entries such as the end of a round that name
        // nobody.
        string name = _unit != null ? _unit.unitName : "";
        string entry = "";

        // Entry codes choose the wording, and several codes share a text. An unknown code of 200
        // or more falls back to a damage bonus: code 210 with amount 4 writes the name, then
        // "(+4)" and the damage label. An unknown code below 200 gives an empty line, which
        // AddLogLine drops.
        switch (_entry)
        {
            case 1: entry = name + " " + GameText.takes + " " + _amount + " " + GameText.damage; break;
            case 2: entry = name + " " + GameText.landsCriticalHit; break;
            case 3: entry = name + " " + GameText.misses; break;
            case 4: entry = name + " " + GameText.grazesTarget; break;
            case 5: entry = name + ": " + GameText.stunned; break;
            case 7: entry = name + " " + GameText.blocksTheAttack + " (" + _amount + "%)"; break;
            case 8: entry = name + " " + GameText.bypassesArmor; break;
            case 9: entry = name + ": " + GameText.armor + " (" + _amount + ")"; break;
            case 10: entry = name + ": " + GameText.bleeding; break;
            case 23: entry = name + ": " + GameText.bleeding + " (-" + _amount + " " + GameText.hitPoints + ")"; break;
            case 24: entry = name + ": " + GameText.stamina + " (0)"; break;
            case 25:
            case 30: entry = name + ": (+" + _amount + ") " + GameText.armor; break;
            case 26:
            case 31: entry = name + ": (+" + _amount + ") " + GameText.stamina; break;
            case 27: entry = name + ": (-" + _amount + ") " + GameText.stamina; break;
            case 28: entry = name + ": (-" + _amount + ") " + GameText.armor; break;
            case 32: entry = name + ": (+" + _amount + "%) " + GameText.blockChance; break;
            case 33: entry = name + ": (+" + _amount + ") " + GameText.hitChance; break;
            case 34: entry = name + ": (-" + _amount + ") " + GameText.penalty; break;
            case 35:
            case 53: entry = name + ": (+" + _amount + ") " + GameText.hitPoints; break;
            case 37: entry = name + ": (-" + _amount + "%) " + GameText.criticalChance; break;
            case 38: entry = name + ": (+" + _amount + ") " + GameText.damage; break;
            case 40: entry = name + ": " + GameText.exhausted; break;
            case 50: entry = name + ": " + GameText.action4 + " ■ " + GameText.success; break;
            case 51: entry = name + ": " + GameText.action4 + " ■ " + GameText.failed; break;
            case 52: entry = name + ": " + GameText.action301; break;
            case 54: entry = name + ": " + GameText.action6; break;
            case 90: entry = name + " " + GameText.wasKilled; break;
            case 91: entry = name + " " + GameText.wasKnockedOut; break;
            case 92: entry = name + ": " + GameText.action501; break;
            // Code 93 words a death by bleeding as a knockout in the pit (type 22) and as a
            // killing everywhere else.
            case 93: entry = name + " " + (Combat.combatType == 22 ? GameText.wasKnockedOut : GameText.wasKilled) + " (" + GameText.bleeding + ")"; break;
            // The round number is read from Combat.round at the moment of the call.
            case 101: entry = GameText.endOfRound + " " + Combat.round; break;
            case 102: entry = name + " " + GameText.skipsTurn; break;
            case 103: entry = GameText.combatBegins; break;
            case 104: entry = name + " " + GameText.joinsFromReserves; break;
            case 120: entry = name + ": " + GameText.action163 + " ■ " + GameText.success; break;
            case 121: entry = name + ": " + GameText.action163 + " ■ " + GameText.failed; break;
            case 130: entry = name + ": " + GameText.action244; break;
            case 131: entry = name + ": " + GameText.action1000; break;
            case 132: entry = name + ": " + GameText.action1001; break;
            case 205: entry = name + ": " + GameText.perk13; break;
            case 201:
            case 206:
            case 246:
            case 247: entry = name + ": (+" + _amount + ") " + GameText.hitPoints; break;
            case 203:
            case 207:
            case 248:
            case 502: entry = name + ": (-" + _amount + ") " + GameText.damage; break;
            case 221:
            case 223:
            case 224:
            case 226: entry = name + ": (+" + _amount + ") " + GameText.criticalDamage; break;
            case 225: entry = name + ": (+" + _amount + "%) " + GameText.hitChance; break;
            case 244: entry = name + ": (+" + _amount + "%) " + GameText.criticalChance; break;
            case 503: entry = name + ": (/" + _amount + ") " + GameText.criticalDamage; break;
            case 504: entry = name + ": " + GameText.stunned + " ■ " + GameText.failed; break;
            // Code 1000 writes the separator that AddLogLine treats as the start of an action.
            case 1000: entry = "-"; break;
            default:
                if (_entry >= 200)
                    entry = name + ": (+" + _amount + ") " + GameText.damage;
                break;
        }

        AddLogLine(entry);
    }

    public void CombatLogEntryAttack(Unit _attacker, Unit _defender)
    {
        AddLogLine(_attacker.unitName + " " + GameText.attacks + " " + _defender.unitName);
    }

    // 0: the fighter's action
    public void CombatLogEntryAction(int _entry, Unit _unit, string _action, int _amount)
    {
        // Only the unit's name and the action text go into the line; the entry code and amount do
        // not change it.
        AddLogLine(_unit.unitName + ": " + _action);
    }

    public void CombatLogEntryAction(string _entry)
    {
        AddLogLine(_entry);
    }

    // A separator begins each action: the message label shows the lines since the last one, the log keeps them all
    // (newest first), with one separator between actions however many are written
    void AddLogLine(string _line)
    {
        // Empty lines are dropped, so unknown entry codes leave no trace in the label or the log.
        if (_line == "")
        {
            return;
        }
        if (_line == "-")
        {
            MessageLabel.text = "";
            // Index 0 holds the newest line. A separator directly after another is skipped, so
            // actions that wrote nothing leave a single separator between the others.
            if (CombatLog.CombatLogMessages.Count != 0 && CombatLog.CombatLogMessages[0] == "-")
            {
                return;
            }
        }
        else
        {
            // Lines since the last separator collect in the label, one per row.
            MessageLabel.text = MessageLabel.text == "" ? _line : MessageLabel.text + "\n" + _line;
        }
        CombatLog.CombatLogMessages.Insert(0, _line);
        // The log view is rebuilt for every added line, whether it is open or not.
        CombatLog.BuildCombatLog();
    }

    // -------------------------
    // MESSAGES
    // -------------------------

    public void ShowActionMessage(int _message, List<CombatUnit> _combatUnits, Unit _unit)
    {
        // The shorter overloads pass an empty prefix.
        ShowActionMessage("", _message, _combatUnits, _unit);
    }

    public void ShowActionMessage(string _message, Unit _unit)
    {
        ShowActionMessage("", _message, _unit);
    }

    public void ShowActionMessage(string _prefix, int _message, List<CombatUnit> _combatUnits, Unit _unit)
    {
        CombatUnit combatUnit = FindCombatUnit(_unit, _combatUnits);
        if (combatUnit == null)
        {
            return;
        }
        // An unknown message code gives empty text after the prefix.
        combatUnit.ActionText.text = _prefix + GetActionMessage(_message);
        combatUnit.PlayActionText();
    }

    public void ShowActionMessage(string _prefix, string _message, Unit _unit)
    {
        ShowUnitText(_unit, _prefix + _message);
    }

    /// <summary>
    /// Codes 17 and 103 share the no-shield text, and 19 and 27 share the bleeding one. Any other
    /// unlisted code returns an empty string.
    /// </summary>
    static string GetActionMessage(int _message)
    {
        switch (_message)
        {
            case 2: return GameText.reloading;
            case 7: return GameText.criticalHit;
            case 8: return GameText.alreadyAffected + " (" + GameText.action600 + ")";
            case 15: return GameText.alreadyAffected + " (" + GameText.stunned + ")";
            case 16: return GameText.alreadyAffected + " (" + GameText.action143 + ")";
            case 17: return GameText.noShield;
            case 18: return GameText.alreadyAffected + " (" + GameText.action182 + ")";
            case 19:
            case 27: return GameText.alreadyAffected + " (" + GameText.bleeding + ")";
            case 20: return GameText.alreadyAffected + " (" + GameText.action101 + ")";
            case 25: return GameText.failed;
            case 26: return GameText.success;
            case 31: return GameText.alreadyAffected + " (" + GameText.action181 + ")";
            case 32: return GameText.armorBypassed;
            case 100: return GameText.outOfReach;
            case 101: return GameText.protectedByFrontRow;
            case 102: return GameText.notInCombat;
            case 103: return GameText.noShield;
            case 130: return GameText.action501 + "!";
            case 131: return GameText.insulted;
        }
        return "";
    }

    public void ShowPerkMessage(int _perk, int _bonus, int _penalty, Unit _unit)
    {
        ShowPerkMessage("", _perk, _bonus, _penalty, _unit);
    }

    public void ShowPerkMessage(string _prefix, int _perk, int _bonus, int _penalty, Unit _unit)
    {
        ShowUnitText(_unit, _prefix + GetPerkMessage(_perk, _bonus, _penalty));
    }

    static string GetPerkMessage(int _perk, int _bonus, int _penalty)
    {
        // Amounts are shown as given. Perks 120 to 122 show _bonus as a penalty: 120 with bonus 5
        // gives "(-5)" and the stamina label.
        switch (_perk)
        {
            case 0: return Bonus(_bonus, GameText.hitPoints) + " ■ " + Penalty(_penalty, GameText.hitChance);
            case 1:
            case 103: return Bonus(_bonus, GameText.armor);
            case 2: return GameText.action301;
            case 3: return Bonus(_bonus, GameText.hitPoints) + " ■ " + Penalty(_penalty, GameText.criticalChance);
            case 4: return Bonus(_bonus, GameText.criticalChance) + " ■ " + Penalty(_penalty, GameText.armor);
            case 5: return GameText.action311;
            case 6:
            case 32: return Bonus(_bonus, GameText.damage);
            case 7: return Bonus(_bonus, GameText.damage) + " ■ " + Penalty(_penalty, GameText.hitPoints);
            case 8: return GameText.action320;
            case 10: return GameText.action322;
            case 30:
            case 31:
            case 101: return Bonus(_bonus, GameText.hitPoints);
            case 100: return Bonus(_bonus, GameText.stamina);
            case 104: return Bonus(_bonus, GameText.blockChance);
            case 105: return Bonus(_bonus, GameText.hitChance);
            case 107: return Bonus(_bonus, GameText.criticalChance);
            case 120: return Penalty(_bonus, GameText.stamina);
            case 121: return Penalty(_bonus, GameText.armor);
            case 122: return Penalty(_bonus, GameText.hitChance);
        }
        return "";
    }

    /// <summary>
    /// Example: 3 with the hit points label gives "(+3) " followed by the label.
    /// </summary>
    static string Bonus(int _amount, string _stat)
    {
        return "(+" + _amount + ") " + _stat;
    }

    static string Penalty(int _amount, string _stat)
    {
        return "(-" + _amount + ") " + _stat;
    }

    public void ShowSpeechBubble(int _speech, List<CombatUnit> _combatUnits, Unit _unit)
    {
        CombatUnit combatUnit = FindCombatUnit(_unit, _combatUnits);
        if (combatUnit != null)
        {
            combatUnit.ActivateSpeechBubble(_speech);
        }
    }
}
