using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The combat screen: it opens the fights the player takes part in and shows them.
public class CombatUI : MonoBehaviour
{
    const string Pending = "Combat: CombatUI and every fight the player takes part in";

    public static CombatUI instance;

    [HideInInspector]
    public List<CombatUnit> CombatUnitList;
    [HideInInspector]
    public Unit HighlightedUnit;
    [HideInInspector]
    public int ActualDamage;
    [HideInInspector]
    public bool combatCloseUpActivated;

    [Header("Labels")]
    public Text ChooseTargetLabel;

    [Header("Buttons")]
    public Button StartCombatButton;
    public Button EndCombatButton;

    [Header("Bars")]
    public CombatCommandBar CommandBar;
    public GameObject CommandDescriptionBar;
    public GameObject InitiativeBar;
    public CombatLog CombatLog;

    [Header("Panels")]
    public GameObject PlayerReserves;
    public GameObject EnemyReserves;
    public GameObject PartyAmmoPanel;
    public CombatUnitProfilePanel UnitProfilePanelAttack;
    public CombatUnitProfilePanel UnitProfilePanelDefend;

    [Header("Debris")]
    public GameObject DebrisLeft;
    public GameObject DebrisRight;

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
    }

    public void OpenPartyCombat(NPCParty _enemy, Party _party)
    {
        throw new NotImplementedException(Pending);
    }

    public void OpenArenaCombat(Unit _raiderOne, Unit _raiderTwo, Party _party)
    {
        throw new NotImplementedException(Pending);
    }

    public void OpenSettlementFightPitCombat(Unit _raider, List<Unit> _enemies)
    {
        throw new NotImplementedException(Pending);
    }

    public void OpenBaseDefenseCombat(RaiderHideout _base, NPCParty _enemy)
    {
        throw new NotImplementedException(Pending);
    }

    public void OpenBaseAttackCombat(RaiderHideout _base, Party _party)
    {
        throw new NotImplementedException(Pending);
    }

    public void OpenLocationDefenseCombat(Location _location, NPCParty _enemy)
    {
        throw new NotImplementedException(Pending);
    }

    public void PopulateUnitGrids(List<Unit> _playerList, List<Unit> _enemyList)
    {
        throw new NotImplementedException(Pending);
    }

    public void PopulateInitiativeGrid()
    {
        throw new NotImplementedException(Pending);
    }

    public void PopulateCommandBar()
    {
        throw new NotImplementedException(Pending);
    }

    public void PopulatePlayerAmmo()
    {
        throw new NotImplementedException(Pending);
    }

    public void PopulateUnitReserves()
    {
        throw new NotImplementedException(Pending);
    }

    public void PopulateUnitAttackProfilePanel()
    {
        throw new NotImplementedException(Pending);
    }

    public void PopulateUnitDefendProfilePanel(Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public void ShowReservePortrait(Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public IEnumerator WaitToHideReservePortraits()
    {
        throw new NotImplementedException(Pending);
    }

    public IEnumerator WaitToEndTurn()
    {
        throw new NotImplementedException(Pending);
    }

    public void PrepareToAttackMovement()
    {
        throw new NotImplementedException(Pending);
    }

    public void AttackMovement(Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public void NonAttackMovement(Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public void SpecialAttackMovement(Unit _unit, bool _attack)
    {
        throw new NotImplementedException(Pending);
    }

    public void ArtilleryMovement(Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public void BleedingMovement(Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public void ExhaustedMovement(Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public void StunnedMovement(Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public void RetreatMovement(Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public void MissMovement(Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public void BlockMovement(Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public void AttackMiss(Unit _attacker)
    {
        throw new NotImplementedException(Pending);
    }

    public void AttackImpact(Unit _attacker)
    {
        throw new NotImplementedException(Pending);
    }

    public void BlockImpact(Unit _defender)
    {
        throw new NotImplementedException(Pending);
    }

    public void HurtGrunt(Unit _defender)
    {
        throw new NotImplementedException(Pending);
    }

    public void DefeatedMovement(Unit _attacker, Unit _defender)
    {
        throw new NotImplementedException(Pending);
    }

    public void HitDamageMovement(Unit _attacker, Unit _defender, bool _grazed)
    {
        throw new NotImplementedException(Pending);
    }

    public void HitSpecialAttack(int _attack, Unit _defender)
    {
        throw new NotImplementedException(Pending);
    }

    public void BombVestExplosion()
    {
        throw new NotImplementedException(Pending);
    }

    public void LargeSideExplosionOn()
    {
        throw new NotImplementedException(Pending);
    }

    public void LargeSideExplosionOff()
    {
        throw new NotImplementedException(Pending);
    }

    public void RegularCursor()
    {
        throw new NotImplementedException(Pending);
    }

    public void CombatLogEntry(int _entry, Unit _unit, int _amount)
    {
        throw new NotImplementedException(Pending);
    }

    public void CombatLogEntryAttack(Unit _attacker, Unit _defender)
    {
        throw new NotImplementedException(Pending);
    }

    public void CombatLogEntryAction(int _entry, Unit _unit, string _action, int _amount)
    {
        throw new NotImplementedException(Pending);
    }

    public void CombatLogEntryAction(string _entry)
    {
        throw new NotImplementedException(Pending);
    }

    public void ShowActionMessage(int _message, List<CombatUnit> _combatUnits, Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public void ShowActionMessage(string _message, Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public void ShowActionMessage(string _prefix, int _message, List<CombatUnit> _combatUnits, Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public void ShowActionMessage(string _prefix, string _message, Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public void ShowPerkMessage(int _perk, int _bonus, int _penalty, Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public void ShowPerkMessage(string _prefix, int _perk, int _bonus, int _penalty, Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public void ShowSpeechBubble(int _speech, List<CombatUnit> _combatUnits, Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }
}
