/*
 * Sets up a non-hostile refugee party on Awake with random chips (100–299), water (5–9) and wood
 * (10–29).
 */
using UnityEngine;
using static Raiders;

public class RefugeeParty : NPCParty
{
    void Awake()
    {
        partyName = GameText.refugees;
        inventoryChips = UnityEngine.Random.Range(100, 300);
        inventoryWater = UnityEngine.Random.Range(5, 10);
        inventoryWood = UnityEngine.Random.Range(10, 30);

        isHostileParty = false;
        partyType = 5;
    }
}
