/*
 * Builds a producing industry location from a produce type index, then updates it over time.
 * InitializeLocation sets the type through IndustryType, which picks the name, produce cost and
 * weight per unit, then seeds stock, chips, defenders and fortifications. While uncaptured,
 * UpdateIndustryConsumablesAndManpower lets supplies drift within bounds.
 * UpdateIndustryProducePerDay adds output to a capped store. Once captured, AddCapturedResources
 * moves its resources to the first player base unless that base is destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class Industry : Location
{
    public void InitializeLocation(int _type)
    {
        locationType = 0;
        // IndustryType runs first so produceType, cost and weight are already set when production
        // is calculated; the returned amount is not kept here.
        IndustryType(_type);
        CalculateProductionPerDay();

        manpower = 5;
        AdjustChips(UnityEngine.Random.Range(100, 2000));

        inventoryBeer = UnityEngine.Random.Range(10, 50);
        inventoryWater = UnityEngine.Random.Range(10, 50);
        inventoryMeat = UnityEngine.Random.Range(10, 50);

        produceStored = UnityEngine.Random.Range(20, 40);

        GenerateUnits(Raiders.WastelandVigilance.unitQuality, Raiders.WastelandVigilance.unitMaximumIndustry);
        GenerateAvailableFortifications(4);
        DetermineRazeAmounts();
    }

    public void IndustryType(int _type)
    {
        // An index outside 0 to 8 matches no case, so only produceType changes and the name, cost
        // and weight keep their earlier values.
        produceType = _type;

        switch (_type)
        {
            case 0:
                locationName = GameText.cottonGrowers;
                produceName = ProduceUtility.ProduceName(produceType);
                produceCost = GameData.cottonCost;
                weightPerProduceUnit = GameData.cottonWeight;
                break;
            case 1:
                locationName = GameText.woodScavengers;
                produceName = ProduceUtility.ProduceName(produceType);
                produceCost = GameData.woodCost;
                weightPerProduceUnit = GameData.woodWeight;
                break;
            case 2:
                locationName = GameText.barleyGrowers;
                produceName = ProduceUtility.ProduceName(produceType);
                produceCost = GameData.barleyCost;
                weightPerProduceUnit = GameData.barleyWeight;
                break;
            case 3:
                locationName = GameText.saltpeterMine;
                produceName = ProduceUtility.ProduceName(produceType);
                produceCost = GameData.saltpeterCost;
                weightPerProduceUnit = GameData.saltpeterWeight;
                break;
            case 4:
                locationName = GameText.plasticScavengers;
                produceName = ProduceUtility.ProduceName(produceType);
                produceCost = GameData.garbageCost;
                weightPerProduceUnit = GameData.garbageWeight;
                break;
            case 5:
                locationName = GameText.skinners;
                produceName = ProduceUtility.ProduceName(produceType);
                produceCost = GameData.hideCost;
                weightPerProduceUnit = GameData.hideWeight;
                break;
            case 6:
                locationName = GameText.scrapScavengers;
                produceName = ProduceUtility.ProduceName(produceType);
                produceCost = GameData.scrapCost;
                weightPerProduceUnit = GameData.scrapWeight;
                break;
            case 7:
                locationName = GameText.cattleRanch;
                produceName = ProduceUtility.ProduceName(produceType);
                produceCost = GameData.cattleCost;
                break;
            case 8:
                locationName = GameText.camelBreeders;
                produceName = ProduceUtility.ProduceName(produceType);
                produceCost = GameData.camelCost;
                break;
        }
    }

    public void UpdateIndustryConsumablesAndManpower()
    {
        // Captured industries skip this drift entirely.
        if (!isCaptured)
        {
            // Adjust Manpower to keep consistent
            AdjustManpower(UnityEngine.Random.Range(0, 2));

            // Water
            inventoryWater += UnityEngine.Random.Range(-2, 2);
            // The Range above yields -2 to 1, so stock drifts slightly downward on average; the
            // clamp holds it within 10 to 300, so 10 minus 2 returns to 10.
            inventoryWater = Mathf.Clamp(inventoryWater, 10, 300);

            // Food
            inventoryMeat += UnityEngine.Random.Range(-2, 2);
            inventoryMeat = Mathf.Clamp(inventoryMeat, 10, 300);

            // Beer
            inventoryBeer += UnityEngine.Random.Range(-2, 2);
            inventoryBeer = Mathf.Clamp(inventoryBeer, 10, 300);

            // Chips change by -10 to 9 per call.
            AdjustChips(UnityEngine.Random.Range(-10, 10));
        }
    }

    public void UpdateIndustryProducePerDay()
    {
        int incomeFromProduce = CalculateProductionPerDay();
        produceStored += incomeFromProduce;
        // The news reports the full output before the clamp, so with 190 stored and 25 produced it
        // reports 25 although only 10 fit under the 200 cap.
        News.AddSpyNews(3, incomeFromProduce, produceName, locationName);
        produceStored = Mathf.Clamp(produceStored, 0, 200);
    }
    public void AddCapturedResources()
    {
        if (isCaptured)
        {
            // Does the playerBase still exist
            if (!Lists.PlayerBaseList[0].isDestroyed)
            {
                // Only the base at index 0 of PlayerBaseList is checked; if it is destroyed,
                // nothing is transferred.
                Raiders.PlayerOperation.TransferToAllResourceTypeToBaseFromCaptured(this);
            }
        }
    }
}
