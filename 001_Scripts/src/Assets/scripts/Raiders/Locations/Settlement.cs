/*
 * Models a settlement. InitializeLocation names it from an index, rolls manpower, chips and goods,
 * and fills in equipment for sale, units, recruits, fortification slots, a tradesman and a
 * hostage. UpdateSettlement drifts food, beer and rubber stocks and chips while the settlement is
 * uncaptured, then taxes the population. SettlementCrafting converts raw goods into finished ones,
 * and ReplenishCaravans may spawn a caravan whose home is this settlement. Once the settlement is
 * captured, AddCapturedResources hands its stock to the player's first base.
 */
using UnityEngine;

[System.Serializable]
public class Settlement : Location
{
    public void InitializeLocation(int _input)
    {
        locationType = 1;        
        GenerateName(_input);        
        // Integer Random.Range excludes its maximum, so manpower is 30..49 and the raw goods are
        // 0..29.
        manpower = Random.Range(30, 50);
        AdjustChips(Random.Range(5000, 15000));
        inventorySteel = Random.Range(0, 30);
        inventorySaltpeter = Random.Range(0, 30);
        inventoryBarley = Random.Range(0, 30);         
        inventoryWood = Random.Range(0, 30);
        inventoryScrap = Random.Range(0, 30);
        inventoryPlastic = Random.Range(0, 30);
        inventoryLeather = Random.Range(0, 30);
        inventoryGarbage = Random.Range(0, 30);
        inventoryHide = Random.Range(0, 30);
        // Finished goods start higher, at 30..199.
        inventoryBeer = Random.Range(30, 200);
        inventoryWater = Random.Range(30, 200);
        inventoryMeat = Random.Range(30, 200);
        inventoryAmmo = Random.Range(30, 200);
        inventoryRubber = Random.Range(30, 200);
        inventoryCamels = 5;        
        taxRate = GameData.startingTaxRate;
        chanceOfUprising = 0;
        AddEquipmentForSale();
        GenerateUnits(Raiders.WastelandVigilance.unitQuality, Raiders.WastelandVigilance.unitMaximumSettlement);        
        GenerateRecruits(GameData.raidersAvailableToRecruit);        
        GenerateAvailableFortifications(6);        
        GenerateTradesman();        
        GenerateHostage();        
        DetermineRazeAmounts();
    }

    /// <summary>
    /// Indexes 0 to 6 select the seven town names; any other index leaves locationName unchanged.
    /// </summary>
    public void GenerateName(int _input)
    {
        switch(_input)
        {
            default:

                break;
            case 0:
                this.locationName = GameText.town1;
                break;
            case 1:
                this.locationName = GameText.town2;
                break;
            case 2:
                this.locationName = GameText.town3;
                break;
            case 3:
                this.locationName = GameText.town4;
                break;
            case 4:
                this.locationName = GameText.town5;
                break;
            case 5:
                this.locationName = GameText.town6;
                break;
            case 6:
                this.locationName = GameText.town7;
                break;
        }
    }

    public void UpdateSettlement()
    {
        // Manpower grows by 0 or 1 per call, whether or not the settlement is captured.
        AdjustManpower(Random.Range(0, 2));

        if (!isCaptured)
        {
            // Random.Range(-2, 2) yields -2..1, so each stock tends to drift down before clamping.
            // For example, water at 20 minus 2 clamps back to 20.
            inventoryWater += Random.Range(-2, 2);
            inventoryWater = Mathf.Clamp(inventoryWater, 20, 300);

            inventoryMeat += Random.Range(-2, 2);
            inventoryMeat = Mathf.Clamp(inventoryMeat, 20, 300);

            inventoryBeer += Random.Range(-2, 2);
            inventoryBeer = Mathf.Clamp(inventoryBeer, 10, 300);

            inventoryRubber += Random.Range(-2, 2);
            inventoryRubber = Mathf.Clamp(inventoryRubber, 10, 300);

            // Chips change by -10..59 per call.
            AdjustChips(Random.Range(-10, 60));
        }

        // Taxation runs whether or not the settlement is captured.
        TaxPopulation();

    }

    public void ReplenishCaravans()
    {
        // A 1-in-10 roll gates the whole check on each call.
        if (Random.Range(0, 10) == 0)
        {
            int temp = 0;
            foreach (Industry ind in Lists.IndustryList)
            {
                // An industry qualifies when it is uncaptured; under governor play every industry
                // qualifies. If none qualify, no caravan is spawned.
                if(!ind.isCaptured || Raiders.PlayerOperation.isGovernor)
                {
                    temp++;
                }
            }

            if(temp == 0)
            {
                return;
            }

            int temp2 = 0;
            foreach (Caravan car in Lists.CaravanList)
            {
                // Counts caravans whose home target is this settlement, to hold them under
                // GameData.caravanLimitSettlement.
                if (car.ThisPartyPathing.HomeTarget == this)
                {
                    temp2++;
                }
            }

            if (temp2 < GameData.caravanLimitSettlement && !GameData.isLoading)
            {
                Transform ThisTransform = Raiders.instance.GameMapHex.MapArea.transform;
                GenerateAsset.instance.GenerateCaravan(this, 0, ThisTransform);
                News.AddSpyNews(9, 0, this.locationName, null);
            }
        }
    }

    public void SettlementCrafting()
    {
        // Each batch turns 10 input into 2 output, with at most 10 batches per resource per call.
        // For example, 35 saltpeter becomes 5 saltpeter and 6 more ammo.
        int inputAmount = 10;
        int outputAmount = 2;
        int craftLimit = 0;

        while (inventorySaltpeter >= inputAmount)
        {
            inventorySaltpeter -= inputAmount;
            inventoryAmmo += outputAmount;
            craftLimit++;
            if (craftLimit == 10)
            {
                break;
            }
        }
        // The counter is reset before each resource, so every conversion gets its own limit of ten
        // batches.
        craftLimit = 0;
        while (inventoryBarley >= inputAmount)
        {
            inventoryBarley -= inputAmount;
            inventoryBeer += outputAmount;
            craftLimit++;
            if (craftLimit == 10)
            {
                break;
            }
        }
        craftLimit = 0;
        while (inventoryCattle >= inputAmount)
        {
            inventoryCattle -= inputAmount;
            inventoryMeat += outputAmount;
            craftLimit++;
            if (craftLimit == 10)
            {
                break;
            }
        }
        craftLimit = 0;
        while (inventoryCotton >= inputAmount)
        {
            inventoryCotton -= inputAmount;
            inventoryCloth += outputAmount;
            craftLimit++;
            if (craftLimit == 10)
            {
                break;
            }
        }
        craftLimit = 0;
        while (inventoryGarbage >= inputAmount)
        {
            inventoryGarbage -= inputAmount;
            inventoryPlastic += outputAmount;
            craftLimit++;
            if (craftLimit == 10)
            {
                break;
            }
        }
        craftLimit = 0;
        while (inventoryHide >= inputAmount)
        {
            inventoryHide -= inputAmount;
            inventoryLeather += outputAmount;
            craftLimit++;
            if (craftLimit == 10)
            {
                break;
            }
        }
        craftLimit = 0;
        while (inventoryScrap >= inputAmount)
        {
            inventoryScrap -= inputAmount;
            inventorySteel += outputAmount;
            craftLimit++;
            if (craftLimit == 10)
            {
                break;
            }
        }
    }

    public void AddEquipmentForSale()
    {
        // The three lists are cleared first, so each call replaces the stock instead of adding to
        // it.
        WeaponsForSale.Clear();
        ArmorForSale.Clear();
        HelmetsForSale.Clear();

        // Eight helmets in total, two for each first argument 0 to 3. Each second argument is
        // drawn from a band of the matching hundreds, for example 100..110 for argument 1.
        Helmet helmet = new Helmet();
        helmet.InitializeItem(0, Random.Range(0, 11), false);
        HelmetsForSale.Add(helmet);

        Helmet Helmet2 = new Helmet();
        Helmet2.InitializeItem(1, Random.Range(100, 111), false);
        HelmetsForSale.Add(Helmet2);

        Helmet Helmet3 = new Helmet();
        Helmet3.InitializeItem(2, Random.Range(200, 206), false);
        HelmetsForSale.Add(Helmet3);

        Helmet Helmet4 = new Helmet();
        Helmet4.InitializeItem(3, Random.Range(300, 304), false);
        HelmetsForSale.Add(Helmet4);

        Helmet Helmet5 = new Helmet();
        Helmet5.InitializeItem(0, Random.Range(0, 11), false);
        HelmetsForSale.Add(Helmet5);

        Helmet Helmet6 = new Helmet();
        Helmet6.InitializeItem(1, Random.Range(100, 111), false);
        HelmetsForSale.Add(Helmet6);

        Helmet Helmet7 = new Helmet();
        Helmet7.InitializeItem(2, Random.Range(200, 206), false);
        HelmetsForSale.Add(Helmet7);

        Helmet Helmet8 = new Helmet();
        Helmet8.InitializeItem(3, Random.Range(300, 304), false);
        HelmetsForSale.Add(Helmet8);

        // Four armors and, below, four weapons follow the same pattern, with each item's second
        // argument drawn from a band tied to its first argument.
        Armor Armor = new Armor();
        Armor.InitializeItem(4, Random.Range(400, 402), false);
        ArmorForSale.Add(Armor);

        Armor Armor2 = new Armor();
        Armor2.InitializeItem(4, Random.Range(400, 402), false);
        ArmorForSale.Add(Armor2);

        Armor Armor3 = new Armor();
        Armor3.InitializeItem(5, Random.Range(500, 503), false);
        ArmorForSale.Add(Armor3);

        Armor Armor4 = new Armor();
        Armor4.InitializeItem(6, Random.Range(600, 603), false);
        ArmorForSale.Add(Armor4);

        Weapon Weapon = new Weapon();
        Weapon.InitializeItem(10, Random.Range(1000, 1004), false);
        WeaponsForSale.Add(Weapon);

        Weapon Weapon2 = new Weapon();
        Weapon2.InitializeItem(10, Random.Range(1000, 1004), false);
        WeaponsForSale.Add(Weapon2);

        Weapon Weapon3 = new Weapon();
        Weapon3.InitializeItem(12, Random.Range(1200, 1203), false);
        WeaponsForSale.Add(Weapon3);

        Weapon Weapon4 = new Weapon();
        Weapon4.InitializeItem(14, Random.Range(1400, 1403), false);
        WeaponsForSale.Add(Weapon4);

    }

    public void AddCapturedResources()
    {
        // Resources move only from a captured settlement, and only while the player's first base
        // is not itself captured.
        if(isCaptured)
        {
            if (!Lists.PlayerBaseList[0].isCaptured)
            {
                Raiders.PlayerOperation.TransferToAllResourceTypeToBaseFromCaptured(this);
            }
        }
    }
}
