using static Raiders;
using UnityEngine;

/// <summary>
/// This class handles expeditionary parties, a hostile band of mounted raiders.
/// </summary>
public class ExpeditionaryParty : NPCParty
{
    private void Awake()
    {
        partyName = GameText.expeditionaryParty;
        GenerateLeaderUnit(4);
        GenerateUnits(GameData.expeditionaryUnits, 8);
        SetUpInitialConsumables();
        inventoryAmmo = 200;
        isHostileParty = true;
        partyType = PartyType.Expeditionary;
        // All attached units ride mounted; the level boost of 25 comes after generation, so the
        // leader and the eight generated units all receive it.
        foreach (var unit in UnitsAttached) unit.isMounted = true;
        foreach (var unit in UnitsAttached) unit.BoostUnitLevel(25);
        inventoryAmmo = 200;
    }
}
