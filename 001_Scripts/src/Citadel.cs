/*
 * Sets up the citadel with fixed stores, rich chips, boosted defenders, recruits and two hostages,
 * and can spawn a regulator party when asked.
 */
using System;
using UnityEngine;

[Serializable]
public class Citadel : Location
{
    public void InitializeLocation()
    {
        locationType = 6;
        locationName = GameText.theCitadel;
        AdjustChips(UnityEngine.Random.Range(30000, 50000));

        inventoryMeat = 200;
        inventoryWater = 200;
        inventoryBeer = 200;
        
        manpower = 40;

        GenerateAvailableFortifications(6);
        GenerateUnits(3, Raiders.WastelandVigilance.unitMaximumCitadel);
        GenerateRecruits(GameData.raidersAvailableToRecruit);
        foreach(Unit unit in UnitsAttached) unit.BoostUnitLevel(25);
        GenerateHostage();
        GenerateHostage();
    }

    public void GenerateRegulatorParty()
    {
        // Integer Range excludes its upper bound, so a chance setting of 10 spawns a party on one
        // call in 10.
        if (UnityEngine.Random.Range(0, GameData.chanceOfRegulatorPartySpawning) == 0) GenerateAsset.instance.GenerateRegulatorParty(this);
    }
}
