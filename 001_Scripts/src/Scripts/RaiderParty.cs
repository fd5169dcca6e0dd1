/*
 * Builds a hostile NPC party on Awake: a leader, units up to the vigilance cap, consumables and
 * 200–599 chips. It then raises each unit's level by the vigilance boost.
 */
using UnityEngine;
using static Raiders;

public class RaiderParty : NPCParty
{
    void Awake()
    {
        GenerateLeaderUnit(1);
        GenerateUnits(WastelandVigilance.unitMaximumRaider, 4);
        SetUpInitialConsumables();

        isHostileParty = true;
        inventoryChips = UnityEngine.Random.Range(200, 600);
        partyType = 3;

        foreach (Unit unit in UnitsAttached)
        {
            unit.BoostUnitLevel(WastelandVigilance.GetBoostAmount());
        }
    }
}
