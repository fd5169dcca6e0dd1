/*
 * Sets up and updates a slaver camp. InitializeLocation gives fixed meat, water and beer, random
 * chips and a unit garrison. UpdateSlavers drifts those stocks within 10..300, adds 300..5999
 * chips and 0..5 manpower, and calls GenerateTradesman.
 */
using UnityEngine;

[System.Serializable]
public class Slavers : Location
{
    public void InitializeLocation()
    {
        locationType = 7;
        locationName = GameText.slavers;
        manpower = 30;
        AdjustChips(Random.Range(1000, 3000));
        inventoryMeat = 180;
        inventoryWater = 180;
        inventoryBeer = 100;
        GenerateUnits(7, Raiders.WastelandVigilance.unitMaximumSlavers);
        DetermineRazeAmounts();
    }

    public void UpdateSlavers()
    {
        inventoryWater += Random.Range(-2, 2);
        inventoryWater = Mathf.Clamp(inventoryWater, 10, 300);
        inventoryMeat += Random.Range(-2, 2);
        inventoryMeat = Mathf.Clamp(inventoryMeat, 10, 300);
        inventoryBeer += Random.Range(-2, 2);
        inventoryBeer = Mathf.Clamp(inventoryBeer, 10, 300);
        AdjustChips(Random.Range(300, 6000));
        AdjustManpower(Random.Range(0, 6));
        GenerateTradesman();
    }
}
