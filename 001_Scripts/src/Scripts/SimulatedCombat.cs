/*
 * Resolves a whole fight in one call without touching the units' own hit points, which are copied
 * into a dictionary. Units act in descending initiative for up to roundLimit rounds, and the
 * winner follows from who still stands and the remaining hit points. Fallen units of both sides
 * get wasKilled, but only the winning party's list drops them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Fights between parties that the player does not take part in. Round after round, each standing unit
// (by initiative) strikes a standing enemy: a hit (hit chance) deals its damage less the target's armour,
// a critical adds its critical damage. The side left standing wins; its fallen are struck off its party.
public class SimulatedCombat : MonoBehaviour
{
    public static SimulatedCombat instance;

    public bool attackersWon;
    public int roundLimit = 50;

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

    public void SetUpSimulatedCombat(NPCParty _attackers, Party _defenders)
    {
        Dictionary<Unit, int> hitPoints = new Dictionary<Unit, int>();
        foreach (Unit unit in _attackers.UnitsAttached.Concat(_defenders.UnitsAttached))
        {
            hitPoints[unit] = unit.GetHitPoints();
        }

        // OrderByDescending is stable, so units with equal initiative keep the concatenated order,
        // attackers first.
        List<Unit> order = hitPoints.Keys.OrderByDescending(unit => unit.GetInitiative()).ToList();
        // The fight ends once either side has no unit above 0 hit points, or after roundLimit
        // rounds (50) with both standing.
        for (int round = 0; round < roundLimit && Standing(_attackers, hitPoints) && Standing(_defenders, hitPoints); round++)
        {
            foreach (Unit unit in order)
            {
                if (hitPoints[unit] <= 0)
                {
                    continue;
                }
                // Enemies are filtered again on every turn, so a unit killed earlier in the same
                // round is never picked as a target.
                List<Unit> enemies = (_attackers.UnitsAttached.Contains(unit) ? _defenders : _attackers).UnitsAttached.Where(enemy => hitPoints[enemy] > 0).ToList();
                if (enemies.Count == 0)
                {
                    // This ends the round; the loop condition then finds that side down and ends
                    // the fight.
                    break;
                }
                Unit target = enemies[Random.Range(0, enemies.Count)];
                if (Random.Range(0, 100) < unit.GetHitChance())
                {
                    // Armour can cut a hit to 1 but not to 0: damage 6 against armour 9 deals 1. A
                    // critical is added after armour, so armour does not reduce it.
                    int damage = System.Math.Max(1, unit.GetHitDamage() - target.GetArmorPoints());
                    if (Random.Range(0, 100) < unit.GetCriticalChance())
                    {
                        damage += unit.GetCriticalDamage();
                    }
                    hitPoints[target] -= damage;
                }
            }
        }

        // && binds tighter than ||. Attackers win if no defender stands, or if both sides stand at
        // the round limit and the attackers' remaining total is strictly greater. An equal total
        // goes to the defenders.
        attackersWon = !Standing(_defenders, hitPoints) || Standing(_attackers, hitPoints) && Strength(_attackers, hitPoints) > Strength(_defenders, hitPoints);

        foreach (KeyValuePair<Unit, int> fighter in hitPoints)
        {
            if (fighter.Value <= 0)
            {
                fighter.Key.wasKilled = true;
            }
        }
        (attackersWon ? _attackers : _defenders).UnitsAttached.RemoveAll(unit => unit.wasKilled);
    }

    bool Standing(Party _party, Dictionary<Unit, int> _hitPoints)
    {
        return _party.UnitsAttached.Any(unit => _hitPoints[unit] > 0);
    }

    int Strength(Party _party, Dictionary<Unit, int> _hitPoints)
    {
        // Negative hit points count as 0, so overkill on one unit does not lower its side's total.
        return _party.UnitsAttached.Sum(unit => System.Math.Max(0, _hitPoints[unit]));
    }
}
