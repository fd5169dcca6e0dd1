/*
 * Sets up a weapon item from a category and an item number. Categories 14 and 15 become ranged
 * weapons with ammo, and 10 to 13 become melee weapons. Each branch rolls base and critical damage
 * from light or heavy ranges, picks an icon and appends its action ids. Market or crafted items
 * then get a damage bonus, and only after that is the price scaled by damage. Over its life the
 * weapon gains up to 30 kill notches; each adds one stat bonus and prepares text for the next, and
 * a special name is rolled at the tenth.
 */
using System;

	[Serializable]
	public class Weapon : Item
	{
		/// <summary>
		/// The create methods set this to 0 for blunt, 1 for edged and 2 for projectile weapons.
		/// </summary>
		public int weaponType;
		public int ammo;
		/// <summary>
		/// Filled from GameData according to the projectile item number. It stays 0 for melee
		/// weapons and for item numbers the projectile switches don't list.
		/// </summary>
		public int weaponBaseAmmoCapacity;
		public bool isTwoHanded;
		public bool isRanged;

		/// <summary>
		/// Runs from 0 to 30, where AddKillNotch stops. The count drives both the bonus table and
		/// the title tier.
		/// </summary>
		public int killNotches;
		/// <summary>
		/// Describes what the next notch will raise. It is set here for the first notch, then
		/// rewritten by AssignNewBonus.
		/// </summary>
		public string nextLevelBlurb;

		public void InitializeItem(int _category, int _number, bool isCrafted)
		{
			isCraftedItem = isCrafted; // This is actually marketGenerated, however really any item the player gets outside craft uses this too!

			itemMasterCategory = (int)ItemCategoryList.weapon;
			itemCategory = _category;
			itemNumber = _number;
			recipeCategory = _category;
			recipeNumber = _number;

			// Any category other than 14 or 15 takes the melee path, where only 10 to 13 set
			// stats.
			if (itemCategory == 14 || itemCategory == 15) // Set up ammo
			{
				CreateProjectile();
			}
			else
			{
				CreateMelee();
			}

			// This runs before the cost line, so the boosted damage is what sets the price.
			if (isCraftedItem) // IF IS MARKET GENERATED
			{
				ApplyCraftedBonus();
			}

			// Integer division: damage 7 multiplies the cost by 2, damage 9 by 3, and damage under
			// 3 by 0.
			itemCost *= weaponBaseDamage / 3;

			// The preview starts on hit chance because the first notch raises killHitChanceBonus.
			nextLevelBlurb = GameText.hitChance + " (+" + GameData.killNotchBonus + ")";
		}
				
		void CreateMelee()
		{
			isRanged = false;

			// A category outside 10 to 13 sets no damage, icon or actions.
			switch (itemCategory)
			{
				case 10: // One-handed Edged
					CreatedEdgedOneHanded();            
					break;

				case 11: // Two-handed Edged
					CreateEdgedTwoHanded();           
					break;

				case 12: // One-handed Blunt
					CreatedBluntOneHanded();   
					break;

				case 13: // Two-handed Blunt
					CreateBluntTwoHanded();           
					break;
			}
		}

		void CreatedEdgedOneHanded()
		{
			weaponType = 1;
			isTwoHanded = false;
			staminaCost = GameData.actionStaminaCostSmall;
			staminaPenalty = 0;
			// Random.Range with ints excludes the upper value, so damage runs from damageLight to
			// one below damageLightHigh. The other create methods roll the same way.
			weaponBaseDamage = UnityEngine.Random.Range(GameData.damageLight, GameData.damageLightHigh);
			weaponBaseCriticalDamage = UnityEngine.Random.Range(GameData.damageCriticalLight, GameData.damageCriticalLightHigh);

			// Item numbers not listed keep the default icon.
			switch (itemNumber)
			{			
//Katana//
				case 1000:
					iconNumber = 0;
					break;

//Hatchet//
				case 1001:
					iconNumber = 1;
					break;

//Cleaver//
				case 1002:
					iconNumber = 2;
					break;

//Bladed Rebar//
				case 1003:
					iconNumber = 3;
					break;
			}

			// Action ids are appended in this order, and 400 closes every melee set.
			PopulateActions(100);
			PopulateActions(101);
			PopulateActions(102);
			PopulateActions(103);
			PopulateActions(400);
		}

		void CreateEdgedTwoHanded()
		{
			weaponType = 1;
			isTwoHanded = true;
			staminaCost = GameData.actionStaminaCostLarge;
			staminaPenalty = 0;
			weaponBaseDamage = UnityEngine.Random.Range(GameData.damageHeavy, GameData.damageHeavyHigh);
			weaponBaseCriticalDamage = UnityEngine.Random.Range(GameData.damageCriticalHeavy, GameData.damageCriticalHeavyHigh);
			switch (itemNumber)
			{			
//Machete//
				case 1100:
					iconNumber = 0;
					break;

//Katana//
				case 1101:
					iconNumber = 1;
					break;

//Cutting Wire//
				case 1102:
					iconNumber = 2;
					break;
			}

			PopulateActions(120);
			PopulateActions(121);
			PopulateActions(122);
			PopulateActions(123);
			PopulateActions(400);
		}

		void CreatedBluntOneHanded()
		{
			weaponType = 0;
			isTwoHanded = false;
			staminaCost = GameData.actionStaminaCostSmall;
			staminaPenalty = 0;
			weaponBaseDamage = UnityEngine.Random.Range(GameData.damageLight, GameData.damageLightHigh);
			weaponBaseCriticalDamage = UnityEngine.Random.Range(GameData.damageCriticalLight, GameData.damageCriticalLightHigh);

			switch (itemNumber)
			{			
//Crowbar//
				case 1200:
					iconNumber = 0;
					break;

//Hammer//
				case 1201:
					iconNumber = 1;
					break;

//Sledge//
				case 1202:
					iconNumber = 2;
					break;
			}

			PopulateActions(140);
			PopulateActions(141);
			PopulateActions(142);
			PopulateActions(143);
			PopulateActions(400);
		}

		void CreateBluntTwoHanded()
		{
			weaponType = 0;
			isTwoHanded = true;
			staminaCost = GameData.actionStaminaCostLarge;
			staminaPenalty = 0;
			weaponBaseDamage = UnityEngine.Random.Range(GameData.damageHeavy, GameData.damageHeavyHigh);
			weaponBaseCriticalDamage = UnityEngine.Random.Range(GameData.damageCriticalHeavy, GameData.damageCriticalHeavyHigh);

			switch (itemNumber)
			{			
//Cudgel//
				case 1300:
					iconNumber = 0;
					break;

//Stave//
				case 1301:
					iconNumber = 1;
					break;

//Carbinado//
				case 1302:
					iconNumber = 2;
					break;
			}

			PopulateActions(160);
			PopulateActions(161);
			PopulateActions(162);
			PopulateActions(163);
			PopulateActions(400);
		}
		
		void CreateProjectile()
		{
			isRanged = true;

			switch (itemCategory)
			{
				case 14: // One-handed Projectile
					CreatedProjectileOneHanded();
					recipeCategory = 14;
					break;

				case 15: // Two-handed Projectile
					CreateProjectileTwoHanded();
					recipeCategory = 15;
					break;
			}

			// This is loaded only after the type switch has set weaponBaseAmmoCapacity. The weapon
			// therefore starts full at its base capacity, without any mod bonus.
			ammo = weaponBaseAmmoCapacity;
		}

		void CreatedProjectileOneHanded()
		{
			weaponType = 2;
			isTwoHanded = false;
			staminaCost = GameData.actionStaminaCostSmall;
			staminaPenalty = 0;
			weaponBaseDamage = UnityEngine.Random.Range(GameData.damageLight, GameData.damageLightHigh);
			weaponBaseCriticalDamage = UnityEngine.Random.Range(GameData.damageCriticalLight, GameData.damageCriticalLightHigh);

			// The capacity tier depends on the item number. A number not listed leaves both
			// capacity and starting ammo at 0.
			switch (itemNumber)
			{			
//Pistol//
				case 1400:
					weaponBaseAmmoCapacity = GameData.smallAmmo;
					iconNumber = 0;
					break;

//Magnum//
				case 1401:
					weaponBaseAmmoCapacity = GameData.mediumAmmo;
					iconNumber = 1;
					break;

//Raw Beter//
				case 1402:
					weaponBaseAmmoCapacity = GameData.highAmmo;
					iconNumber = 2;
					break;
			}

			PopulateActions(180);
			PopulateActions(181);
			PopulateActions(182);
			PopulateActions(183);
			PopulateActions(400);
			// Ranged weapons get four more action ids after 400, on top of their four
			// type-specific ones.
			PopulateActions(184);
			PopulateActions(500);
			PopulateActions(600);
			PopulateActions(601);
		}

		void CreateProjectileTwoHanded()
		{
			weaponType = 2;
			isTwoHanded = true;
			staminaCost = GameData.actionStaminaCostLarge;
			staminaPenalty = 0;
			weaponBaseDamage = UnityEngine.Random.Range(GameData.damageHeavy, GameData.damageHeavyHigh);
			weaponBaseCriticalDamage = UnityEngine.Random.Range(GameData.damageCriticalHeavy, GameData.damageCriticalHeavyHigh);

			switch (itemNumber)
			{			
//Rifle//
				case 1500:
					weaponBaseAmmoCapacity = GameData.smallAmmo;
					iconNumber = 0;
					break;

//Shotgun//
				case 1501:
					weaponBaseAmmoCapacity = GameData.mediumAmmo;
					iconNumber = 1;
					break;

//Glox Cannon//
				case 1502:
					weaponBaseAmmoCapacity = GameData.smallAmmo;
					iconNumber = 2;
					break;
			}

			PopulateActions(200);
			PopulateActions(201);
			PopulateActions(202);
			PopulateActions(203);
			PopulateActions(400);
			PopulateActions(204);
			PopulateActions(500);
			PopulateActions(600);
			PopulateActions(601);
		}

		//HELPER//
		//Ammo passives//
		public int GetWeaponAmmoCapacity()
		{
			// Capacity is the base from the item number plus modAmmoCapacityBonus; UseAmmo clamps
			// to this total.
			return 0 + weaponBaseAmmoCapacity + modAmmoCapacityBonus;
		}

		void ApplyCraftedBonus()
		{
			// Every market or crafted weapon gets this initial bonus and message first, and the
			// rolls below can only add to it.
			weaponBaseDamage += GameData.damageCraftingInitialBonus;
			weaponBaseCriticalDamage += GameData.damageCriticalCraftingInitialBonus;
			MessageOutput.craftingSuccessMessage = GameText.craftChance1 + ": " + GameText.hitDamage + " (" + weaponBaseDamage + "), " + GameText.criticalDamage + " (" + weaponBaseCriticalDamage + ")";

			// The top tier is rolled first, and the middle tier only when it fails. At most one
			// extra bonus applies, and its message replaces the basic one.
			if (RollSuccess(GameData.craftChance3)) // roll for import bonus success
			{
				weaponBaseDamage += GameData.damageCraftingCriticalBonus;
				weaponBaseCriticalDamage += GameData.damageCriticalCraftingCriticalBonus;
				MessageOutput.craftingSuccessMessage = GameText.craftChance3 + ": " + GameText.hitDamage + " (" + weaponBaseDamage + "), " + GameText.criticalDamage + " (" + weaponBaseCriticalDamage + ")";
			}
			else if (RollSuccess(GameData.craftChance2)) // roll for import bonus success
			{
				weaponBaseDamage += GameData.damageCraftingGoodBonus;
				weaponBaseCriticalDamage += GameData.damageCriticalCraftingGoodBonus;
				MessageOutput.craftingSuccessMessage = GameText.craftChance2 + ": " + GameText.hitDamage + " (" + weaponBaseDamage + "), " + GameText.criticalDamage + " (" + weaponBaseCriticalDamage + ")";
			}
		}

		public void AddKillNotch()
		{
			// Once at 30, further kills change nothing, so the 30th bonus and its achievement fire
			// only once.
			if (killNotches >= 30)
			{
				return;
			}
			
			// The count goes up before AssignNewBonus so the switch sees the new notch; the first
			// kill runs case 1.
			killNotches++;
			AssignNewBonus();
			
			// Notches rise by one and this tests for equality, so the special name is rolled
			// exactly once, when the tenth notch lands.
			if (killNotches == 10)
			{
				weaponSpecial = true;
				GenerateSpecialName();
			}
		}

		public void AssignNewBonus()
		{
			// Every notch adds this same amount; only the bonus that receives it changes.
			int hitBonusAlways = GameData.killNotchBonus;

			// Each case raises one bonus and sets nextLevelBlurb to the stat the following case
			// raises, so the text always previews the next notch. Case 30 shows that there is no
			// next step.
			switch (killNotches)
			{
				case 1:
					killHitChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.hitDamage + " (+" + hitBonusAlways + ")";
					break;
				
				case 2:
					killHitDamageBonus += hitBonusAlways;
					nextLevelBlurb = GameText.criticalDamage + " (+" + hitBonusAlways + ")";
					break;
				
				case 3:
					killCriticalDamageBonus += hitBonusAlways;
					nextLevelBlurb = GameText.criticalChance + " (+" + hitBonusAlways + ")";
					break;

				case 4:
					killCriticalChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.hitChance + " (+" + hitBonusAlways + ")";
					break;
					
				case 5:
					killHitChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.criticalChance + " (+" + hitBonusAlways + ")";
					break;
					
				case 6:
					killCriticalChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.hitChance + " (+" + hitBonusAlways + ")";
					break;
					
				case 7:
					killHitChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.hitDamage + " (+" + hitBonusAlways + ")";
					break;
					
				case 8:
					killHitDamageBonus += hitBonusAlways;
					nextLevelBlurb = GameText.criticalChance + " (+" + hitBonusAlways + ")";
					break;
					
				case 9:
					killCriticalChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.hitChance + " (+" + hitBonusAlways + ")";
					break;
					
				case 10:
					killHitChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.hitDamage + " (+" + hitBonusAlways + ")";
					break;
					
				case 11:
					killHitDamageBonus += hitBonusAlways;
					nextLevelBlurb = GameText.hitChance + " (+" + hitBonusAlways + ")";
					break;
					
				case 12:
					killHitChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.criticalChance + " (+" + hitBonusAlways + ")";
					break;
					
				case 13:
					killCriticalChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.criticalDamage + " (+" + hitBonusAlways + ")";
					break;
					
				case 14:
					killCriticalDamageBonus += hitBonusAlways;
					nextLevelBlurb = GameText.hitChance + " (+" + hitBonusAlways + ")";
					break;
					
				case 15:
					killHitChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.criticalDamage + " (+" + hitBonusAlways + ")";
					break;
					
				case 16:
					killCriticalDamageBonus += hitBonusAlways;
					nextLevelBlurb = GameText.criticalChance + " (+" + hitBonusAlways + ")";
					break;
					
				case 17:
					killCriticalChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.criticalDamage + " (+" + hitBonusAlways + ")";
					break;
					
				case 18:
					killCriticalDamageBonus += hitBonusAlways;
					nextLevelBlurb = GameText.criticalChance + " (+" + hitBonusAlways + ")";
					break;
					
				case 19:
					killCriticalChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.hitChance + " (+" + hitBonusAlways + ")";
					break;
					
				case 20:
					killHitChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.criticalChance + " (+" + hitBonusAlways + ")";
					break;
					
				case 21:
					killCriticalChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.criticalDamage + " (+" + hitBonusAlways + ")";
					break;
					
				case 22:
					killCriticalDamageBonus += hitBonusAlways;
					nextLevelBlurb = GameText.criticalChance + " (+" + hitBonusAlways + ")";
					break;
					
				case 23:
					killCriticalChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.hitDamage + " (+" + hitBonusAlways + ")";
					break;
					
				case 24:
					killHitDamageBonus += hitBonusAlways;
					nextLevelBlurb = GameText.hitChance + " (+" + hitBonusAlways + ")";
					break;
					
				case 25:
					killHitChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.hitDamage + " (+" + hitBonusAlways + ")";
					break;
					
				case 26:
					killHitDamageBonus += hitBonusAlways;
					nextLevelBlurb = GameText.criticalChance + " (+" + hitBonusAlways + ")";
					break;
					
				case 27:
					killCriticalChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.hitChance + " (+" + hitBonusAlways + ")";
					break;
					
				case 28:
					killHitChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.criticalChance + " (+" + hitBonusAlways + ")";
					break;
					
				case 29:
					killCriticalChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.hitChance + " (+" + hitBonusAlways + ")";
					break;
					
				case 30:
					killHitChanceBonus += hitBonusAlways;
					nextLevelBlurb = GameText.nextKill + ": --";
					
					SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_25");
					break;
			}
			// Totals are recalculated after every notch so they include the bonus just added.
			CalculateTotalBonuses();
		}

		public string GetKillNotchBlurb()
		{
			// Checks run from low to high, and each later match overwrites the earlier one. The
			// result is weapon1 at 0 or less, weapon2 at 1 to 9, weapon3 at 10 to 19, weapon4 at
			// 20 to 29 and weapon5 at 30; for example, 15 notches gives weapon3.
			string notchName = "";
			if (killNotches <= 0)
			{
				notchName = GameText.weapon1;
			}
			if (killNotches >= 1)
			{
				notchName = GameText.weapon2;
			}
			if (killNotches >= 10)
			{
				notchName = GameText.weapon3;
			}
			if (killNotches >= 20)
			{
				notchName = GameText.weapon4;
			}
			if (killNotches >= 30)
			{
				notchName = GameText.weapon5;

			}
			return notchName;
		}

		void PopulateActions(int _input)
		{
			// Each id is wrapped in a new Action, so calling order sets the order of
			// ActionsAvailable.
			ActionsAvailable.Add(new Action(_input));
		}

		public void UseAmmo(int _amount)
		{
			// Subtracts, then clamps to the range from 0 to capacity. Using 5 rounds with 3 loaded
			// gives 0, and a negative amount reloads but never past GetWeaponAmmoCapacity.
			ammo -= _amount;
			ammo = UnityEngine.Mathf.Clamp(ammo, 0, GetWeaponAmmoCapacity());
		}

        void GenerateSpecialName()
        {
			// Each category has six name choices, taken from GameText.
			string[] specialName = new string[6];

			switch (itemCategory)
			{
				case 10: // One-handed Edged
					specialName[0] = GameText.s0e;
					specialName[1] = GameText.s1e;
					specialName[2] = GameText.s2e;
					specialName[3] = GameText.s3e;
					specialName[4] = GameText.s4e;
					specialName[5] = GameText.s5e;
					break;
					
				case 11: // Two-handed Edged
					specialName[0] = GameText.s0e2;
					specialName[1] = GameText.s1e2;
					specialName[2] = GameText.s2e2;
					specialName[3] = GameText.s3e2;
					specialName[4] = GameText.s4e2;
					specialName[5] = GameText.s5e2;
					break;

				case 12: // One-handed Blunt
					specialName[0] = GameText.s0b;
					specialName[1] = GameText.s1b;
					specialName[2] = GameText.s2b;
					specialName[3] = GameText.s3b;
					specialName[4] = GameText.s4b;
					specialName[5] = GameText.s5b;
					break;

				case 13: // Two-handed Blunt
					specialName[0] = GameText.s0b2;
					specialName[1] = GameText.s1b2;
					specialName[2] = GameText.s2b2;
					specialName[3] = GameText.s3b2;
					specialName[4] = GameText.s4b2;
					specialName[5] = GameText.s5b2;
					break;

				case 14: // One-handed Projectile
					specialName[0] = GameText.s0p;
					specialName[1] = GameText.s1p;
					specialName[2] = GameText.s2p;
					specialName[3] = GameText.s3p;
					specialName[4] = GameText.s4p;
					specialName[5] = GameText.s5p;
					break;

				case 15: // Two-handed Projectile
					specialName[0] = GameText.s0p2;
					specialName[1] = GameText.s1p2;
					specialName[2] = GameText.s2p2;
					specialName[3] = GameText.s3p2;
					specialName[4] = GameText.s4p2;
					specialName[5] = GameText.s5p2;
					break;
			}
		
			// The int Range excludes the upper value, so the pick is an index from 0 to 5.
			int randomNumber = UnityEngine.Random.Range(0, specialName.Length);
        	weaponSpecialName = specialName[randomNumber];
        }
	}
