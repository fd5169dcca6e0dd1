/*
 * Builds a non-hostile caravan on Awake, with units, consumables and infamy-scaled levels;
 * AssignCaravanDuty later names it, gives it chips and rolls a captive.
 */
using System;
using static Raiders;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// This class handles caravan behavior. They carry raw materials.
/// </summary>
public class Caravan : NPCParty
{
    public int generateCaravanType;

    private void Awake()
    {
        GenerateUnits(WastelandVigilance.unitMaximumCaravan, 0);
        SetUpInitialConsumables();
        isHostileParty = false;
        partyType = PartyType.Caravan;
        BoostHostilesLevels();
        WastelandVigilance.UpdateCaravanEquipment();
    }

    public void AssignCaravanDuty()
    {
        partyName = GameText.produceHauler;
        // Random.Range with ints excludes the top, so chips land in 400–699.
        inventoryChips = Random.Range(400, 700);
        GenerateCaptive();
    }
}
