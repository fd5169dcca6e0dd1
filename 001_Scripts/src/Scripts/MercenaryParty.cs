/*
 * Builds a hostile mercenary party on Awake: a generated name, a leader, units up to the regulator
 * maximum and consumables, mounting every unit when enemyMounted is set, then infamy-based level
 * boosts.
 */
using static Raiders;
using UnityEngine;

/// <summary>
/// This party is adverserial.
/// </summary>
public class MercenaryParty : NPCParty
{
    private void Awake()
    {
        partyName = NameGenerator.PartyName();
        GenerateLeaderUnit(2);
        GenerateUnits(WastelandVigilance.unitMaximumRegulator, 2);
        SetUpInitialConsumables();
        isHostileParty = true;
        partyType = PartyType.Mercenary;

        if (WastelandVigilance.enemyMounted)
            foreach (var unit in UnitsAttached)
                unit.isMounted = true;

        BoostHostilesLevels();
    }
}
