/*
 * Holds public references to a player-side and an enemy-side CombatUnit.
 */
using UnityEngine;

public class CombatCloseUp : MonoBehaviour {
    public CombatUnit PlayerUnit;
    public CombatUnit EnemyUnit;
}
