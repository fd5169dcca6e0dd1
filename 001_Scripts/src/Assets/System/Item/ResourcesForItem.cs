/*
 * Works out how much of each raw material a build needs by filling shared static counters from
 * fixed lookup tables for gear and weapons, land sails, artillery and accessories. A caller picks
 * the method for the kind of thing being built, passes its category or schematic number, and then
 * reads the counters. Each call first zeroes the counters it manages, so the values hold only
 * until the next call. Gear costs use tiers of 50, 100 and 150, and the utility category hands off
 * to a private accessory table keyed by item number.
 */
using UnityEngine;
using static Raiders;
public static class ResourcesForItem
{
	/// <summary>
	/// Output counters: the Assign methods below set them and callers read them afterwards. Every
	/// caller shares them, and each call overwrites them.
	/// </summary>
	public static int steelAmount;
	public static int clothAmount;
	public static int leatherAmount;
	public static int plasticAmount;
	public static int woodAmount;
	public static int rubberAmount;
	public static int saltpeterAmount;
	
	//VEHICLES//
	public static int breakdownDivisor = 10; //formulae for vehicle breakdown penalty
	
	/// <summary>
	/// Only the vehicle case in AssignResourceAmount sets this, and it counts camels rather than a
	/// material.
	/// </summary>
	public static int camelsAmount; //HQ camels usage

    //WEAPONRY RESOURCES//
    public static void AssignResourceAmount(int _recipeCategory, int _accessoryNumber)
    {
		// These tier sizes are shared by every gear case below, so changing one rescales every
		// recipe that uses that tier.
		int resourceSmall = 50;
		int resourceMedium = 100;
		int resourceLarge = 150;
		
        // Zeroing first means each case only sets the materials it uses. A category with no
        // assignments, such as 17 to 19 or an unknown number, asks for none of these five.
        steelAmount = 0;
        clothAmount = 0;
        leatherAmount = 0;
        plasticAmount = 0;
        woodAmount = 0;
	
		// Categories 0 to 15 take a fixed mix of tiers, 16 adds the law penalty, 17 to 19 cost
		// nothing, and 20 looks up the accessory number instead.
		switch (_recipeCategory)
		{
			case 0: //Light Armor
				clothAmount = resourceMedium;
				plasticAmount = resourceSmall;
				break;
				
			case 1: //Medium Armor
				clothAmount = resourceMedium;
				leatherAmount = resourceSmall;
				plasticAmount = resourceSmall;
				break;
				
			case 2: //Heavy Armor
				clothAmount = resourceMedium;
				leatherAmount = resourceSmall;
				plasticAmount = resourceMedium;
				steelAmount = resourceSmall;
				break;

			case 3: //Ranged Armor
				clothAmount = resourceMedium;
				leatherAmount = resourceSmall;
				plasticAmount = resourceMedium;
				steelAmount = resourceSmall;
				break;

			case 4: //Melee Armor
				clothAmount = resourceMedium;
				leatherAmount = resourceSmall;
				plasticAmount = resourceSmall;
				steelAmount = resourceSmall;
				break;

			case 5: //Resilient Armor //
				clothAmount = resourceMedium;
				leatherAmount = resourceMedium;
				plasticAmount = resourceSmall;
				steelAmount = resourceSmall;
				break;

			case 6: //Juggernaut Armor
				clothAmount = resourceSmall;
				leatherAmount = resourceSmall;
				plasticAmount = resourceLarge;
				steelAmount = resourceLarge;
				break;


			case 7: //Paladin Armor
				clothAmount = resourceMedium;
				leatherAmount = resourceMedium;
				plasticAmount = resourceLarge;
				steelAmount = resourceLarge;
				break;

			case 8: //Small Shield
				leatherAmount = resourceSmall;
				steelAmount = resourceMedium;
				break;

			case 9: //Large Shield
				leatherAmount = resourceSmall;
				plasticAmount = resourceSmall;
				steelAmount = resourceLarge;
				break;
				
				
			case 10: //Edged One-Handed
				leatherAmount = resourceSmall;
				plasticAmount = resourceSmall;
				steelAmount = resourceMedium;
				break;

			case 11: //Edged Two-Handed
				leatherAmount = resourceSmall;
				plasticAmount = resourceSmall;
				steelAmount = resourceMedium;
				break;

			case 12: //Blunt One-Handed
				leatherAmount = resourceSmall;
				plasticAmount = resourceSmall;
				steelAmount = resourceMedium;
				break;

			case 13: //Blunt Two-Handed
				leatherAmount = resourceSmall;
				plasticAmount = resourceSmall;
				steelAmount = resourceMedium;
				break;

			case 14://Projectile One-Handed
				leatherAmount = resourceSmall;
				plasticAmount = resourceSmall;
				steelAmount = resourceMedium;
				break;

			case 15: //Projectile Two-Handed
				leatherAmount = resourceSmall;
				plasticAmount = resourceSmall;
				steelAmount = resourceMedium;
				break;


			case 16: //Vehicles
				// The same penalty is added to every vehicle amount, camels included. With a
				// penalty of 10 the cost is 210 saltpeter, 110 plastic, 210 steel, 110 rubber and
				// 15 camels.
				saltpeterAmount = 200 + PlayerOperation.law25Penalty;
				plasticAmount = resourceMedium + PlayerOperation.law25Penalty;
				steelAmount = 200 + PlayerOperation.law25Penalty;
				rubberAmount = resourceMedium + PlayerOperation.law25Penalty;
				camelsAmount = 5 + PlayerOperation.law25Penalty;
				break;

			case 17: //Head
			case 18: //Chest
			case 19: //Back
				break;

			case 20: //Utility
				// The accessory table only writes the materials it needs and relies on the zeroing
				// above for the rest, so it has to be reached through this case.
				AssignResourceAmountAccessory(_accessoryNumber);
				break;
		}
    }

	
	
	
	//LANDSAILS//
	public static void AssignResourceAmountLandSail(int _schematicNumber)
	{	
		// Zeroes six counters so each schematic only sets what it uses. An unknown schematic
		// number leaves all six at zero.
		clothAmount = 0;
		woodAmount = 0;
		steelAmount = 0;
		plasticAmount = 0;
		leatherAmount = 0;
		rubberAmount = 0;
		
		switch (_schematicNumber)
		{
			case 0: //Wind Rider
				woodAmount = 100;
				clothAmount = 300;
				plasticAmount = 100;
				rubberAmount = 100;
				break;

			case 1: //Raider
				woodAmount = 200;
				plasticAmount = 200;
				steelAmount = 200;
				rubberAmount = 100;
				break;

			case 2: //Dreadnought
				woodAmount = 200;
				plasticAmount = 200;
				steelAmount = 200;
				rubberAmount = 200;
				break;

			case 3: //Outrigger
				plasticAmount = 200;
				steelAmount = 200;
				rubberAmount = 100;
				leatherAmount = 100;
				break;
			
			case 4: //Cutter
				clothAmount = 100;
				plasticAmount = 200;
				steelAmount = 200;
				rubberAmount = 100;
				break;

			case 5: //Ironsail
				clothAmount = 200;
				plasticAmount = 200;
				steelAmount = 200;
				leatherAmount = 200;
				break;
		}
	}
	
	
	
	public static void AssignResourceAmountArtillery(int _schematicNumber)
	{	
		// This is the same reset as the land sail method. Artillery costs are flat amounts of
		// steel, plastic and rubber only.
		clothAmount = 0;
		woodAmount = 0;
		steelAmount = 0;
		plasticAmount = 0;
		leatherAmount = 0;
		rubberAmount = 0;
		
		switch (_schematicNumber)
		{
			case 0: //cannon
				steelAmount = 200;
				plasticAmount = 100;
				break;
			
			case 1: //ram
				steelAmount = 200;
				plasticAmount = 100;
				break;
			
			case 2: //trebuchet
				steelAmount = 200;
				plasticAmount = 100;
				rubberAmount = 100;
				break;
			
			case 3: //ballista
				steelAmount = 200;
				rubberAmount = 100;
				break;
			
			case 4: //slingshot
				steelAmount = 100;
				rubberAmount = 200;
				break;
			
			case 5: //horologist's bomb
				steelAmount = 200;
				plasticAmount = 200;
				break;
		}
	}
	
	
	//ACCESSORIES//
	
	//NOTE:if resource is needed, set it to amount, start with a basic value!//
	private static void AssignResourceAmountAccessory(int _accessoryNumber)
	{
		// These repeat the caller's 50 and 100; accessories have no large tier.
		int resourceSmall = 50;
		int resourceMedium = 100;
		
		// Numbers run in blocks 5000–5014, 5020–5025 and 5500–5505. Any other number, like 5014
		// itself, leaves the counters as the caller zeroed them.
		switch (_accessoryNumber)
		{
//Headgear//
//Welder
			case 5000:
				plasticAmount = resourceMedium;
				steelAmount = resourceSmall;
				break;
//Rebreather//
			case 5001:
				clothAmount = resourceMedium;
				leatherAmount = resourceSmall;
				break;
//Safety Goggles
			case 5002:
				clothAmount = resourceMedium;
				leatherAmount = resourceSmall;
				break;
//Riot
			case 5003:
				plasticAmount = resourceMedium;
				steelAmount = resourceMedium;
				break;
//Scuba Mask
			case 5004:
				clothAmount = resourceMedium;
				leatherAmount = resourceSmall;
				break;

//Chest Wear//
//Abseiling//
			case 5005:
				plasticAmount = resourceSmall;
				steelAmount = resourceMedium;
				break;
//Grappling
			case 5006:
				clothAmount = resourceMedium;
				leatherAmount = resourceSmall;
				break;
//Gliding
			case 5007:
				leatherAmount = resourceSmall;
				plasticAmount = resourceMedium;
				break;
//Parachuting
			case 5008:
				plasticAmount = resourceMedium;
				steelAmount = resourceSmall;
				break;
//Diving
			case 5009:
				clothAmount = resourceMedium;
				plasticAmount = resourceMedium;
				break;

//Back//
//Ammo Pack//
			case 5010:
				plasticAmount = resourceMedium;
				steelAmount = resourceSmall;
				break;
//Anti-tank
			case 5011:
				clothAmount = resourceMedium;
				leatherAmount = resourceSmall;
				break;
//Flame
			case 5012:
				leatherAmount = resourceSmall;
				plasticAmount = resourceMedium;
				break;
//Rocket
			case 5013:
				clothAmount = resourceMedium;
				leatherAmount = resourceSmall;
				break;
//Treasure Chest
			case 5014:
				break;

//Utility//
//Amplifier
			case 5020:
				clothAmount = resourceMedium;
				leatherAmount = resourceMedium;
				plasticAmount = resourceSmall;
				steelAmount = resourceSmall;
				break;
//Compass
			case 5021:
				plasticAmount = resourceSmall;
				steelAmount = resourceSmall;
				break;
//Marker
			case 5022:
				clothAmount = resourceMedium;
				plasticAmount = resourceSmall;
				break;
				
//Remote Detonator
			case 5023:
				plasticAmount = resourceSmall;
				steelAmount = resourceSmall;
				break;

//Signaler
			case 5024:
				clothAmount = resourceMedium;
				leatherAmount = resourceMedium;
				plasticAmount = resourceSmall;
				steelAmount = resourceSmall;
				break;

//Radar
			case 5025:
				plasticAmount = resourceMedium;
				steelAmount = resourceMedium;
				break;
	
//NEW//
//Diplomat Kit
			case 5500:
				// Kits 5500 to 5504 all share this same small plastic and steel cost; only 5505
				// differs.
				plasticAmount = resourceSmall;
				steelAmount = resourceSmall;
				break;

//Engineering Kit
			case 5501:
				plasticAmount = resourceSmall;
				steelAmount = resourceSmall;
				break;

//Insurgent Kit
			case 5502:
				plasticAmount = resourceSmall;
				steelAmount = resourceSmall;
				break;

//Recon Kit
			case 5503:
				plasticAmount = resourceSmall;
				steelAmount = resourceSmall;
				break;

//Science Kit
			case 5504:
				plasticAmount = resourceSmall;
				steelAmount = resourceSmall;
				break;

//Chute Kit
			case 5505:
				clothAmount = resourceMedium;
				plasticAmount = resourceSmall;
				break;
		}
	}
}
