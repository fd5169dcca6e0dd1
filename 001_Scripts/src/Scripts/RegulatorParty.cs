/*
 * Builds a hostile NPC party on Awake with a generated name, a leader, units up to the vigilance
 * cap, consumables and a specialist. If enemyMounted is set, every unit is mounted, and then
 * levels are boosted.
 */
using UnityEngine;
using static Raiders;

public class RegulatorParty : NPCParty
{
    void Awake()
    {
        partyName = NameGenerator.PartyName();
        GenerateLeaderUnit(3);
        GenerateUnits(WastelandVigilance.unitMaximumRegulator, 3);
        SetUpInitialConsumables();

        isHostileParty = true;
        GenerateSpecialist();
        partyType = 2;

        if (WastelandVigilance.enemyMounted)
        {
            foreach (Unit unit in UnitsAttached)
            {
                unit.isMounted = true;
            }
        }

        BoostHostilesLevels();
    }
}
