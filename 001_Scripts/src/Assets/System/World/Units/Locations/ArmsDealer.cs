/*
 * Sets up an arms dealer location with fixed manpower, fortifications, chips, supplies and
 * guarding units, then restocks it at once. Each update drifts its supplies, adds chips, and
 * replaces the whole sale stock with newly rolled helmets, armor, weapons, special munitions, ammo
 * and one siege machine.
 */
using UnityEngine;
using static Raiders;

[System.Serializable]
public class ArmsDealer : Location
{
	public void InitializeLocation()
	{
		locationType = (int)LocationType.ArmsDealer;
		locationName = GameText.armsDealer;
		manpower = 10; //10 throughout game as these guys are tough//
		GenerateAvailableFortifications(6);

		// The int Random.Range excludes the upper value, so the starting grant is 10000 to 19999
		// chips; each update adds 2000 to 8999 more.
		AdjustChips(Random.Range(10000, 20000));
		inventoryMeat = 180;
		inventoryWater = 180;
		inventoryAmmo = 500;
		GenerateUnits(2, WastelandVigilance.unitMaximumArmsDealer);
		DetermineRazeAmounts();
		// This runs the first restock, so the ammo set just above is replaced by the 20 to 199
		// roll in AddEquipmentForSale.
		UpdateArmsDealer();
	}

	public void UpdateArmsDealer()
	{
		// Each step shifts a stock by -2 to +1 and clamps it to 10..300, keeping it within those
		// bounds whatever it started at.
		inventoryWater += Random.Range(-2, 2);
		inventoryWater = Mathf.Clamp(inventoryWater, 10, 300);

		inventoryMeat += Random.Range(-2, 2);
		inventoryMeat = Mathf.Clamp(inventoryMeat, 10, 300);

		inventoryBeer += Random.Range(-2, 2);
		inventoryBeer = Mathf.Clamp(inventoryBeer, 10, 300);

		AddEquipmentForSale();

			AdjustChips(Random.Range(2000, 9000));
	}

	public void AddEquipmentForSale()
	{
		// Clearing first means each update replaces the stock rather than adding to it.
		WeaponsForSale.Clear();
		ArmorForSale.Clear();
		HelmetsForSale.Clear();
	
	
		Helmet tempHElmet = new Helmet();
        // Helmets cover categories 0 to 3 with item ranges 0–10, 100–110, 200–205 and 300–303.
        // Every item here is built with the crafted flag off, so no crafted bonus is rolled.
        tempHElmet.InitializeItem(0, UnityEngine.Random.Range(0, 11), false);
		HelmetsForSale.Add(tempHElmet);
		
		tempHElmet = new Helmet();
        tempHElmet.InitializeItem(1, UnityEngine.Random.Range(100, 111), false);
        HelmetsForSale.Add(tempHElmet);
		
		tempHElmet = new Helmet();
        tempHElmet.InitializeItem(2, UnityEngine.Random.Range(200, 206), false);
        HelmetsForSale.Add(tempHElmet);
		
		tempHElmet = new Helmet();
        tempHElmet.InitializeItem(3, UnityEngine.Random.Range(300, 304), false);
        HelmetsForSale.Add(tempHElmet);
		
		

	//SECOND UP BECAUSE PLAYER IS UNLIKELY TO BE ARMED AT START//
		 tempHElmet = new Helmet();
        tempHElmet.InitializeItem(0, UnityEngine.Random.Range(0, 11), false);
		HelmetsForSale.Add(tempHElmet);
		
		tempHElmet = new Helmet();
        tempHElmet.InitializeItem(1, UnityEngine.Random.Range(100, 111), false);
        HelmetsForSale.Add(tempHElmet);
		
		 tempHElmet = new Helmet();
        tempHElmet.InitializeItem(2, UnityEngine.Random.Range(200, 206), false);
        HelmetsForSale.Add(tempHElmet);
		
		tempHElmet = new Helmet();
        tempHElmet.InitializeItem(3, UnityEngine.Random.Range(300, 304), false);
        HelmetsForSale.Add(tempHElmet);
		
		

		// Armor is two pieces from category 4 and one each from categories 5 and 6.
		Armor tempArmor = new Armor();
		tempArmor.InitializeItem(4, UnityEngine.Random.Range(400, 402), false);
		ArmorForSale.Add(tempArmor);
		
		 tempArmor = new Armor();
		tempArmor.InitializeItem(4, UnityEngine.Random.Range(400, 402), false);
		ArmorForSale.Add(tempArmor);
		
		Armor tempArmor2 = new Armor();
        tempArmor2.InitializeItem(5, UnityEngine.Random.Range(500, 503), false);
        ArmorForSale.Add(tempArmor2);
	
		Armor tempArmor3 = new Armor();
		tempArmor3.InitializeItem(6, UnityEngine.Random.Range(600, 603), false);
		ArmorForSale.Add(tempArmor3);
		
		
		// Weapons are two edged one-handed (1000–1003), one blunt one-handed (1200–1202) and one
		// one-handed projectile (1400–1402). Each range matches the item numbers that Weapon's
		// switches list.
		Weapon tempWeapon = new Weapon();
		tempWeapon.InitializeItem(10, UnityEngine.Random.Range(1000, 1004), false);
		WeaponsForSale.Add(tempWeapon);

		 tempWeapon = new Weapon();
		tempWeapon.InitializeItem(10, UnityEngine.Random.Range(1000, 1004), false);
		WeaponsForSale.Add(tempWeapon);
		
		Weapon tempWeapon2 = new Weapon();
        tempWeapon2.InitializeItem(12, UnityEngine.Random.Range(1200, 1203), false);
        WeaponsForSale.Add(tempWeapon2);

		Weapon tempWeaponRanged = new Weapon();
		tempWeaponRanged.InitializeItem(14, UnityEngine.Random.Range(1400, 1403), false);
		WeaponsForSale.Add(tempWeaponRanged);

		// Each special munition comes out as 0 or 1.
		inventoryNapalm = UnityEngine.Random.Range(0, 2);
		inventoryGas = UnityEngine.Random.Range(0, 2);
		inventoryNukes = UnityEngine.Random.Range(0, 2);
		
		inventoryAmmo = UnityEngine.Random.Range(20, 200);

		SiegeMachineForSale.Clear();
		// Building it rolls its attack strength and overwrites the shared crafting message.
		SiegeMachine tempSiege = new SiegeMachine();
		SiegeMachineForSale.Add(tempSiege);
	}
}
