/*
 * Sets up and updates a tribe. InitializeLocation gives fixed meat and water, 50..199 chips, units
 * and recruits. UpdateTribe drifts meat and water by -2..1 per call within 10..300, and chips by
 * -10..9.
 */
using UnityEngine;

[System.Serializable]
public class Tribe : Location
{
    public void InitializeLocation()
    {
        locationType = 5;
        manpower = 10;
        AdjustChips(Random.Range(50, 200));
        inventoryMeat = 180;
        inventoryWater = 180;
        GenerateUnits(5, Raiders.WastelandVigilance.unitMaximumTribe);
        GenerateRecruits(GameData.raidersAvailableToRecruit);
        DetermineRazeAmounts();
    }

    public void UpdateTribe()
    {
        inventoryWater += Random.Range(-2, 2);
        inventoryWater = Mathf.Clamp(inventoryWater, 10, 300);
        inventoryMeat += Random.Range(-2, 2);
        inventoryMeat = Mathf.Clamp(inventoryMeat, 10, 300);
        AdjustChips(Random.Range(-10, 10));
        AdjustManpower(Random.Range(0, 1));
    }
}
