/*
 * Holds one equipment piece as a serializable set of stat fields, and carries out the game actions
 * on it. Breaking an item down first may return resources to the first player base, depending on a
 * law roll. It then adds a recipe to one of four recipe lists, unless one with a matching number
 * already exists. Bonuses build in layers: CalculateModBonuses sums the attached modifications
 * into the mod fields and then calls CalculateTotalBonuses, which rebuilds the totals from the mod
 * and kill fields; getters such as GetArmorPoints add those totals to the base values. Names,
 * descriptions, penalty lines and accessory texts are looked up in GameText by itemNumber or
 * itemCategory. Shared state lives in static holders (Lists, GameData, ResourcesForItem,
 * Raiders.PlayerOperation), so results depend on what those hold at call time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The attribute lets Unity store instances of this class inside other serialized objects through
/// their public fields, so renaming a public field here stops an already saved value from loading
/// into it.
/// </summary>
[Serializable]
public class Item
{
    /// <summary>
    /// The key that GetName, GetDescription and GetAccessoryBonusDescriptionForLoot switch on, and
    /// that CheckIfAlreadyOwnRecipe compares with each Recipe.recipeNumber. The values come in
    /// bands: 0–10, 100–110, 200–206 and 300–304 are helmets, 400–701 body armour, 800–901 shields,
    /// 1000–1502 weapons, 5000–5505 accessories and 6000 the machine entry.
    /// </summary>
    public int itemNumber;
    /// <summary>
    /// Coarse group read by UpgradeItem, UpgradeHostileItem and CalculateTotalBonuses. Only 0
    /// (head), 2 (body) and 3 (weapon) have cases; any other value gets no upgrade stats, although
    /// isUpgraded is still set.
    /// </summary>
    public int itemMasterCategory;
    /// <summary>
    /// Fine category that picks the recipe list, the resources returned, the roll bonus, the
    /// penalty text and the allowed mods: 0–3 helmets, 4–7 body, 8–9 shields, 10–15 weapons. 16 and
    /// 20 appear only in RollSuccess and ReturnResources. A value with no case in a switch changes
    /// nothing in that switch.
    /// </summary>
    public int itemCategory;
    public bool isBrokenDown;
    public bool isUpgraded;
    public bool isCrown;
    /// <summary>
    /// Passed with recipeCategory and iconNumber to Recipe.InitializeRecipe when the item is broken
    /// down. The ownership check compares recipes with itemNumber, not with this field.
    /// </summary>
    public int recipeNumber;
    public int recipeCategory;
    public int iconNumber;
    public bool isEquipped;
    public bool isCraftedItem;
    /// <summary>
    /// Set by ReturnResources, and kept as double so that division by the breakdown divisor keeps
    /// its fraction until the final rounding. Each category overwrites only the resources it uses.
    /// </summary>
    public double steelReturned;
    public double clothReturned;
    public double leatherReturned;
    public double plasticReturned;
    /// <summary>
    /// Base values that GetWeaponDamage and GetWeaponCriticalDamage add to the rebuilt total
    /// bonuses.
    /// </summary>
    public int weaponBaseDamage;
    public int weaponBaseCriticalDamage;
    /// <summary>
    /// When true, GetName returns weaponSpecialName in place of the table text.
    /// </summary>
    public bool weaponSpecial;
    public string weaponSpecialName;
    /// <summary>
    /// Shown in the penalty text for weapon categories 10–15.
    /// </summary>
    public int staminaCost;
    /// <summary>
    /// Base armour. Crafting and upgrades add to it directly, so it survives CalculateTotalBonuses,
    /// while armorBonus is added only when GetArmorPoints reads it.
    /// </summary>
    public int armorPoints;
    /// <summary>
    /// GetHitCritPenalty subtracts hitCritBonus from this: a penalty of 5 with a bonus of 2 is
    /// shown as "(-3)".
    /// </summary>
    public int hitCritPenalty;
    /// <summary>
    /// Shown as it is, with no bonus taken off, in the penalty text for categories 2, 3 and 5–8.
    /// </summary>
    public int staminaPenalty;
    public int hitPoints;
    public int blockBonus;
    /// <summary>
    /// CalculateTotalBonuses overwrites the totals from here to hitCritBonus, staminaBonus
    /// excepted, from the mod and kill fields. A value written straight into one of them, as
    /// UpgradeItem does for weapons, lasts only until the next recalculation.
    /// </summary>
    public int hitChanceBonus;
    public int hitDamageBonus;
    public int criticalChanceBonus;
    public int criticalDamageBonus;
    public int armorBonus;
    public int hitPointsBonus;
    public int initiativeBonus;
    public int staminaBonus;
    public int hitCritBonus;
    /// <summary>
    /// Sums over ModificationsAttached, zeroed and rebuilt by every CalculateModBonuses call. Only
    /// hit chance, hit damage, armour, hit points, initiative and hitCrit feed the totals; bleed,
    /// stamina, scatter, suppression and ammo capacity stay only in their own fields.
    /// </summary>
    public int modHitChanceBonus;
    public int modHitDamageBonus;
    public int modBleedBonus;
    public int modStaminaBonus;
    public int modScatterBonus;
    public int modSuppressionBonus;
    public int modAmmoCapacityBonus;
    public int modHitPointBonus;
    public int modArmorBonus;
    public int modInitiativeBonus;
    public int modHitCritBonus;
    /// <summary>
    /// Kill-based bonuses that CalculateTotalBonuses adds into the totals; no method in this class
    /// changes them. They are the only source of the critical chance and critical damage totals.
    /// </summary>
    public int killHitChanceBonus;
    public int killCriticalChanceBonus;
    public int killHitDamageBonus;
    public int killCriticalDamageBonus;
    public string ownerName;
    public int ownerPortraitNumber;
    public bool ownerIsMale;
    public bool ownerIsTribal;
    /// <summary>
    /// Every new instance starts at 500; no method here changes it.
    /// </summary>
    public int itemCost = 500;
    public List<Action> ActionsAvailable = new List<Action>();
    /// <summary>
    /// Starts empty, so CalculateModBonuses on a new item gives all zeros. Adding to this list
    /// changes no stat until CalculateModBonuses runs again.
    /// </summary>
    public List<Modification> ModificationsAttached = new List<Modification>();

   

    /// <summary>
    /// Scraps the item in two independent steps: resources come back through ReturnResources, and
    /// then the item's recipe is learned if no recipe with the same number exists. The recipe step
    /// runs even when the law roll withholds the resources.
    /// </summary>
    public void BreakDownItem()
    {
        // Once law 16 is adopted, the resource return depends on a roll; without the law it always
        // happens.
        if (Raiders.PlayerOperation.CheckLawAdopted(16))
        {
            // The integer Range excludes its upper bound, so the roll is 0..100 inclusive, 101
            // values. If GameData.lp16 were 30, rolls 30..100 would succeed: 71 of 101, about 70%.
            if (UnityEngine.Random.Range(0, 101) >= GameData.lp16)
            {
                ReturnResources();
            }
        }
        else
        {
            // With the law not adopted the resources are always returned.
            ReturnResources();
        }
        // A matching recipe adds nothing, so breaking down a second copy of a known item yields
        // only resources.
        if (CheckIfAlreadyOwnRecipe())
        {

        }
        else
        {
            // A Recipe is built on every pass through this branch, but it is added only when
            // itemCategory is between 0 and 15.
            Recipe rec = new Recipe();
            // Categories map to lists: 0–3 go to HelmetRecipes, 4–7 to ArmorRecipes, 8–9 to
            // ShieldRecipes and 10–15 to WeaponRecipes. Every case initialises the recipe with the
            // same three fields.
            switch (itemCategory)
            {
                case 0:
                    rec.InitializeRecipe(recipeCategory, recipeNumber, iconNumber);
                    Lists.HelmetRecipes.Add(rec);
                    break;
                case 1:
                    rec.InitializeRecipe(recipeCategory, recipeNumber, iconNumber);
                    Lists.HelmetRecipes.Add(rec);
                    break;
                case 2:
                    rec.InitializeRecipe(recipeCategory, recipeNumber, iconNumber);
                    Lists.HelmetRecipes.Add(rec);
                    break;
                case 3:
                    rec.InitializeRecipe(recipeCategory, recipeNumber, iconNumber);
                    Lists.HelmetRecipes.Add(rec);
                    break;
                case 4:
                    rec.InitializeRecipe(recipeCategory, recipeNumber, iconNumber);
                    Lists.ArmorRecipes.Add(rec);
                    break;
                case 5:
                    rec.InitializeRecipe(recipeCategory, recipeNumber, iconNumber);
                    Lists.ArmorRecipes.Add(rec);
                    break;
                case 6:
                    rec.InitializeRecipe(recipeCategory, recipeNumber, iconNumber);
                    Lists.ArmorRecipes.Add(rec);
                    break;
                case 7:
                    rec.InitializeRecipe(recipeCategory, recipeNumber, iconNumber);
                    Lists.ArmorRecipes.Add(rec);
                    break;
                case 8:
                    rec.InitializeRecipe(recipeCategory, recipeNumber, iconNumber);
                    Lists.ShieldRecipes.Add(rec);
                    break;
                case 9:
                    rec.InitializeRecipe(recipeCategory, recipeNumber, iconNumber);
                    Lists.ShieldRecipes.Add(rec);
                    break;
                case 10:
                    rec.InitializeRecipe(recipeCategory, recipeNumber, iconNumber);
                    Lists.WeaponRecipes.Add(rec);
                    break;
                case 11:
                    rec.InitializeRecipe(recipeCategory, recipeNumber, iconNumber);
                    Lists.WeaponRecipes.Add(rec);
                    break;
                case 12:
                    rec.InitializeRecipe(recipeCategory, recipeNumber, iconNumber);
                    Lists.WeaponRecipes.Add(rec);
                    break;
                case 13:
                    rec.InitializeRecipe(recipeCategory, recipeNumber, iconNumber);
                    Lists.WeaponRecipes.Add(rec);
                    break;
                case 14:
                    rec.InitializeRecipe(recipeCategory, recipeNumber, iconNumber);
                    Lists.WeaponRecipes.Add(rec);
                    break;
                case 15:
                    rec.InitializeRecipe(recipeCategory, recipeNumber, iconNumber);
                    Lists.WeaponRecipes.Add(rec);
                    break;
            }
            // Runs after each learned recipe, and also when itemCategory matched no case and
            // nothing was added.
            Lists.SortRecipesLists();
        }

       
    }

    /// <summary>
    /// Finds how much of each resource the item gives back, scales the amounts down, and credits
    /// them to the first player base, clamped to storage capacity.
    /// </summary>
    private void ReturnResources()
    {
        // Must run before the switch: it fills the static amount fields on ResourcesForItem that
        // the cases below read, for this category and item number.
        ResourcesForItem.AssignResourceAmount(itemCategory, itemNumber);
        // Resources by category: helmet 0 gives cloth and plastic, helmet 1 adds leather,
        // categories 2–7 and 20 give all four, shield 8 gives leather and steel, shield 9 and
        // weapons 10–15 give leather, plastic and steel. Weapons never give cloth.
        switch (itemCategory)
        {
            case 0://head
                clothReturned = ResourcesForItem.clothAmount;
                plasticReturned = ResourcesForItem.plasticAmount;
                break;
            case 1://head
                clothReturned = ResourcesForItem.clothAmount;
                leatherReturned = ResourcesForItem.leatherAmount;
                plasticReturned = ResourcesForItem.plasticAmount;
                break;
            case 2://head
                clothReturned = ResourcesForItem.clothAmount;
                leatherReturned = ResourcesForItem.leatherAmount;
                plasticReturned = ResourcesForItem.plasticAmount;
                steelReturned = ResourcesForItem.steelAmount;
                break;
            case 3://head
                clothReturned = ResourcesForItem.clothAmount;
                leatherReturned = ResourcesForItem.leatherAmount;
                plasticReturned = ResourcesForItem.plasticAmount;
                steelReturned = ResourcesForItem.steelAmount;
                break;
            case 4:
                clothReturned = ResourcesForItem.clothAmount;
                leatherReturned = ResourcesForItem.leatherAmount;
                plasticReturned = ResourcesForItem.plasticAmount;
                steelReturned = ResourcesForItem.steelAmount;
                break;
            case 5:
                clothReturned = ResourcesForItem.clothAmount;
                leatherReturned = ResourcesForItem.leatherAmount;
                plasticReturned = ResourcesForItem.plasticAmount;
                steelReturned = ResourcesForItem.steelAmount;
                break;
            case 6:
                clothReturned = ResourcesForItem.clothAmount;
                leatherReturned = ResourcesForItem.leatherAmount;
                plasticReturned = ResourcesForItem.plasticAmount;
                steelReturned = ResourcesForItem.steelAmount;
                break;
            case 7:
                clothReturned = ResourcesForItem.clothAmount;
                leatherReturned = ResourcesForItem.leatherAmount;
                plasticReturned = ResourcesForItem.plasticAmount;
                steelReturned = ResourcesForItem.steelAmount;
                break;
            case 8:
                leatherReturned = ResourcesForItem.leatherAmount;
                steelReturned = ResourcesForItem.steelAmount;
                break;
            case 9:
                leatherReturned = ResourcesForItem.leatherAmount;
                plasticReturned = ResourcesForItem.plasticAmount;
                steelReturned = ResourcesForItem.steelAmount;
                break;
            case 10:
                leatherReturned = ResourcesForItem.leatherAmount;
                plasticReturned = ResourcesForItem.plasticAmount;
                steelReturned = ResourcesForItem.steelAmount;
                break;
            case 11:
                leatherReturned = ResourcesForItem.leatherAmount;
                plasticReturned = ResourcesForItem.plasticAmount;
                steelReturned = ResourcesForItem.steelAmount;
                break;
            case 12:
                leatherReturned = ResourcesForItem.leatherAmount;
                plasticReturned = ResourcesForItem.plasticAmount;
                steelReturned = ResourcesForItem.steelAmount;
                break;
            case 13:
                leatherReturned = ResourcesForItem.leatherAmount;
                plasticReturned = ResourcesForItem.plasticAmount;
                steelReturned = ResourcesForItem.steelAmount;
                break;
            case 14:
                leatherReturned = ResourcesForItem.leatherAmount;
                plasticReturned = ResourcesForItem.plasticAmount;
                steelReturned = ResourcesForItem.steelAmount;
                break;
            case 15:
                leatherReturned = ResourcesForItem.leatherAmount;
                plasticReturned = ResourcesForItem.plasticAmount;
                steelReturned = ResourcesForItem.steelAmount;
                break;
            case 20://help in lieu of mod attached
                clothReturned = ResourcesForItem.clothAmount;
                leatherReturned = ResourcesForItem.leatherAmount;
                plasticReturned = ResourcesForItem.plasticAmount;
                steelReturned = ResourcesForItem.steelAmount;
                break;
        }


        // The divisor is an int, but the returned amounts are doubles, so the division keeps its
        // fraction: 7 leather with a divisor of 2 gives 3.5.
        int returnDiv = ResourcesForItem.breakdownDivisor;
        // A resource that came out as zero skips both the division and the law 16 addition, so a
        // category with no leather never receives law16Bonus as leather.
        if (leatherReturned != 0)
        {
            leatherReturned /= returnDiv;
            //discount for Law 16's failure
            leatherReturned += Raiders.PlayerOperation.law16Bonus;
        }
        if (plasticReturned != 0)
        {
            plasticReturned /= returnDiv;
            //discount for Law 16's failure
            plasticReturned += Raiders.PlayerOperation.law16Bonus;
        }
        if (steelReturned != 0)
        {
            steelReturned /= returnDiv;
            //discount for Law 16's failure
            steelReturned += Raiders.PlayerOperation.law16Bonus;
        }
        if (clothReturned != 0)
        {
            clothReturned /= returnDiv;
            //discount for Law 16's failure
            clothReturned += Raiders.PlayerOperation.law16Bonus;
        }
        // Every resource goes to the base at index 0 of PlayerBaseList, which must therefore hold
        // at least one base.
        RaiderHideout baseUsed = Lists.PlayerBaseList[0];
        // Math.Round rounds midpoints to the nearest even number by default: 3.5 becomes 4 and 2.5
        // becomes 2. The results are truncated to int after rounding.
        baseUsed.inventoryLeather += (int)Math.Round(leatherReturned);
        baseUsed.inventoryPlastic += (int)Math.Round(plasticReturned);
        baseUsed.inventorySteel += (int)Math.Round(steelReturned);
        baseUsed.inventoryCloth += (int)Math.Round(clothReturned);
        // Each inventory is held between 0 and the current capacity, and any amount above the
        // capacity is dropped. CalculateResourceCapacity is called once for each resource.
        baseUsed.inventoryLeather = Mathf.Clamp(baseUsed.inventoryLeather, 0, Raiders.PlayerOperation.CalculateResourceCapacity());
        baseUsed.inventoryPlastic = Mathf.Clamp(baseUsed.inventoryPlastic, 0, Raiders.PlayerOperation.CalculateResourceCapacity());
        baseUsed.inventorySteel = Mathf.Clamp(baseUsed.inventorySteel, 0, Raiders.PlayerOperation.CalculateResourceCapacity());
        baseUsed.inventoryCloth = Mathf.Clamp(baseUsed.inventoryCloth, 0, Raiders.PlayerOperation.CalculateResourceCapacity());
    }

    /// <summary>
    /// Reports whether any of the four recipe lists holds a recipe whose recipeNumber equals this
    /// item's itemNumber. Each break leaves only its own loop, so the later lists are still
    /// scanned, but the flag never goes back to false. Four empty lists give false.
    /// </summary>
    public bool CheckIfAlreadyOwnRecipe()
    {
        bool doIOwn = false;
        foreach (Recipe check in Lists.HelmetRecipes)
        {
            if (check.recipeNumber == itemNumber)
            {
                doIOwn = true;
                break;
            }
        }
        foreach (Recipe check in Lists.ArmorRecipes)
        {
            if (check.recipeNumber == itemNumber)
            {
                doIOwn = true;
                break;
            }
        }
        foreach (Recipe check in Lists.ShieldRecipes)
        {
            if (check.recipeNumber == itemNumber)
            {
                doIOwn = true;
                break;
            }
        }
        foreach (Recipe check in Lists.WeaponRecipes)
        {
            if (check.recipeNumber == itemNumber)
            {
                doIOwn = true;
                break;
            }
        }
        return doIOwn;
    }

    /// <summary>
    /// Rolls 0..99 (the integer Range excludes 100), adds a bonus chosen by itemCategory, and
    /// succeeds when the total reaches _rollMinimum. With a minimum of 80 and a bonus of 10, raw
    /// rolls 70..99 succeed, which is 30%. A minimum at or below the bonus always succeeds.
    /// </summary>
    public bool RollSuccess(int _rollMinimum)
    {
        bool success = false;
        int roll = UnityEngine.Random.Range(0, 100);
        // Categories 0–9 take the armour bonus, 10–13 the melee bonus, 14–15 the ranged bonus and
        // 16 the machine bonus. Any other category rolls with no bonus.
        switch (itemCategory)
        {
            case 0:
                roll += Raiders.PlayerOperation.CalculateArmorSuccessBonus();
                break;
            case 1:
                roll += Raiders.PlayerOperation.CalculateArmorSuccessBonus();
                break;
            case 2:
                roll += Raiders.PlayerOperation.CalculateArmorSuccessBonus();
                break;
            case 3:
                roll += Raiders.PlayerOperation.CalculateArmorSuccessBonus();
                break;
            case 4:
                roll += Raiders.PlayerOperation.CalculateArmorSuccessBonus();
                break;
            case 5:
                roll += Raiders.PlayerOperation.CalculateArmorSuccessBonus();
                break;
            case 6:
                roll += Raiders.PlayerOperation.CalculateArmorSuccessBonus();
                break;
            case 7:
                roll += Raiders.PlayerOperation.CalculateArmorSuccessBonus();
                break;
            case 8:
                roll += Raiders.PlayerOperation.CalculateArmorSuccessBonus();
                break;
            case 9:
                roll += Raiders.PlayerOperation.CalculateArmorSuccessBonus();
                break;
            case 10:
                roll += Raiders.PlayerOperation.CalculateMeleeWeaponSuccessBonus();
                break;
            case 11:
                roll += Raiders.PlayerOperation.CalculateMeleeWeaponSuccessBonus();
                break;
            case 12:
                roll += Raiders.PlayerOperation.CalculateMeleeWeaponSuccessBonus();
                break;
            case 13:
                roll += Raiders.PlayerOperation.CalculateMeleeWeaponSuccessBonus();
                break;
            case 14:
                roll += Raiders.PlayerOperation.CalculateRangedWeaponSuccessBonus();
                break;
            case 15:
                roll += Raiders.PlayerOperation.CalculateRangedWeaponSuccessBonus();
                break;
            case 16://machine
                roll += Raiders.PlayerOperation.CalculateMachineSuccessBonus();
                break;
        }
        if (roll >= _rollMinimum)
        {
            success = true;
        }
        
        return success;
    }

    /// <summary>
    /// Adds the base damage to the total hitDamageBonus (mod plus kill, plus the upgrade bonus for
    /// upgraded weapons). With a base of 10, a mod bonus of 2 and a kill bonus of 1, it returns 13
    /// once CalculateTotalBonuses has run.
    /// </summary>
    public int GetWeaponDamage()
    {

        return 0 + weaponBaseDamage + hitDamageBonus;
    }

    /// <summary>
    /// criticalDamageBonus comes only from killCriticalDamageBonus, so mods never change this
    /// value.
    /// </summary>
    public int GetWeaponCriticalDamage()
    {
        return 0 + weaponBaseCriticalDamage + criticalDamageBonus;
    }

    /// <summary>
    /// Looks up the display name by itemNumber. A number with no case gives an empty string.
    /// </summary>
    public string GetName()
    {
        string n = "";
        switch (itemNumber)
        {
            case 0:
                //helmet
                n = GameText.lHelmet0;
                break;
            case 1:
                //helmet
                n = GameText.lHelmet1;
                break;
            case 2:
                //helmet
                n = GameText.lHelmet2;
                break;
            case 3:
                //helmet
                n = GameText.lHelmet3;
                break;
            case 4:
                //helmet
                n = GameText.lHelmet4;
                break;
            case 5:
                //helmet
                n = GameText.lHelmet5;
                break;
            case 6:
                //helmet
                n = GameText.lHelmet6;
                break;
            case 7:
                //helmet
                n = GameText.lHelmet7;
                break;
            case 8:
                //helmet
                n = GameText.lHelmet8;
                break;
            case 9:
                //helmet
                n = GameText.lHelmet9;
                break;
            case 10:
                //helmet
                n = GameText.lHelmet10;
                break;
            case 100:
                //helmet
                n = GameText.mHelmet0;
                break;
            case 101:
                //helmet
                n = GameText.mHelmet1;
                break;
            case 102:
                //helmet
                n = GameText.mHelmet2;
                break;
            case 103:
                //helmet
                n = GameText.mHelmet3;
                break;
            case 104:
                //helmet
                n = GameText.mHelmet4;
                break;
            case 105:
                //helmet
                n = GameText.mHelmet5;
                break;
            case 106:
                //helmet
                n = GameText.mHelmet6;
                break;
            case 107:
                //helmet
                n = GameText.mHelmet7;
                break;
            case 108:
                //helmet
                n = GameText.mHelmet8;
                break;
            case 109:
                //helmet
                n = GameText.mHelmet9;
                break;
            case 110:
                //helmet
                n = GameText.mHelmet10;
                break;
            case 200:
                //helmet
                n = GameText.hHelmet0;
                break;
            case 201:
                //helmet
                n = GameText.hHelmet1;
                break;
            case 202:
                //helmet
                n = GameText.hHelmet2;
                break;
            case 203:
                //helmet
                n = GameText.hHelmet3;
                break;
            case 204:
                //helmet
                n = GameText.hHelmet4;
                break;
            case 205:
                //helmet
                n = GameText.hHelmet5;
                break;
            case 206:
                //helmet
                n = GameText.hHelmet6;
                break;
            case 300:
                //helmet
                n = GameText.fHelmet0;
                break;
            case 301:
                //helmet
                n = GameText.fHelmet1;
                break;
            case 302:
                //helmet
                n = GameText.fHelmet2;
                break;
            case 303:
                //helmet
                n = GameText.fHelmet3;
                break;
            case 304:
                //helmet
                n = GameText.fHelmet4;
                break;
            case 400:
                //body
                n = GameText.lArmor0;
                break;
            case 401:
                //body
                n = GameText.lArmor1;
                break;
            case 402:
                //body
                n = GameText.lArmor2;
                break;
            case 500:
                //body
                n = GameText.mArmor0;
                break;
            case 501:
                //body
                n = GameText.mArmor1;
                break;
            case 502:
                //body
                n = GameText.mArmor2;
                break;
            case 600:
                //body
                n = GameText.hArmor0;
                break;
            case 601:
                //body
                n = GameText.hArmor1;
                break;
            case 602:
                //body
                n = GameText.hArmor2;
                break;
            case 700:
                //body
                n = GameText.fArmor0;
                break;
            case 701:
                //body
                n = GameText.fArmor1;
                break;
            case 800:
                //shield
                n = GameText.shield0;
                break;
            case 801:
                //shield
                n = GameText.shield1;
                break;
            case 900:
                //shield
                n = GameText.shield10;
                break;
            case 901:
                //shield
                n = GameText.shield11;
                break;
            case 1000:
                //one hand edge
                n = GameText.edgedOneHanded0;
                break;
            case 1001:
                //one hand edge
                n = GameText.edgedOneHanded1;
                break;
            case 1002:
                //one hand edge
                n = GameText.edgedOneHanded2;
                break;
            case 1003:
                //one hand edge
                n = GameText.edgedOneHanded3;
                break;
            case 1100:
                //two hand edge
                n = GameText.edgedTwoHanded0;
                break;
            case 1101:
                //two hand edge
                n = GameText.edgedTwoHanded1;
                break;
            case 1102:
                //two hand edge
                n = GameText.edgedTwoHanded2;
                break;
            case 1200:
                //one hand blunt
                n = GameText.bluntOneHanded0;
                break;
            case 1201:
                //one hand blunt
                n = GameText.bluntOneHanded1;
                break;
            case 1202:
                //one hand blunt
                n = GameText.bluntOneHanded2;
                break;
            case 1300:
                //two hand blunt
                n = GameText.bluntTwoHanded0;
                break;
            case 1301:
                //two hand blunt
                n = GameText.bluntTwoHanded1;
                break;
            case 1302:
                //two hand blunt
                n = GameText.bluntTwoHanded2;
                break;
            case 1400:
                //one hand prox
                n = GameText.projectileOneHanded0;
                break;
            case 1401:
                //one hand prox
                n = GameText.projectileOneHanded1;
                break;
            case 1402:
                //one hand prox
                n = GameText.projectileOneHanded2;
                break;
            case 1500:
                //two hand prox
                n = GameText.projectileTwoHanded0;
                break;
            case 1501:
                //two hand prox
                n = GameText.projectileTwoHanded1;
                break;
            case 1502:
                //two hand prox
                n = GameText.projectileTwoHanded2;
                break;
            case 5000:
                n = GameText.accessory0cp;
                break;
            case 5001:
                n = GameText.accessory1cp;
                break;
            case 5002:
                n = GameText.accessory2cp;
                break;
            case 5003:
                n = GameText.accessory3cp;
                break;
            case 5004:
                n = GameText.accessory4cp;
                break;
            case 5005:
                n = GameText.accessory5cp;
                break;
            case 5006:
                n = GameText.accessory6cp;
                break;
            case 5007:
                n = GameText.accessory7cp;
                break;
            case 5008:
                n = GameText.accessory8cp;
                break;
            case 5009:
                n = GameText.accessory9cp;
                break;
            case 5010:
                n = GameText.accessory10cp;
                break;
            case 5011:
                n = GameText.accessory11cp;
                break;
            case 5012:
                n = GameText.accessory12cp;
                break;
            case 5013:
                n = GameText.accessory13cp;
                break;
            case 5014:
                n = GameText.accessory14cp;
                break;
            case 5015:
                n = GameText.accessory15cp;
                break;
            case 5020:
                n = GameText.accessory0ca;
                break;
            case 5021:
                n = GameText.accessory1ca;
                break;
            case 5022:
                n = GameText.accessory2ca;
                break;
            case 5023:
                n = GameText.accessory3ca;
                break;
            case 5024:
                n = GameText.accessory4ca;
                break;
            case 5025:
                n = GameText.accessory5ca;
                break;
            case 5500:
                n = GameText.accessory0oc;
                break;
            case 5501:
                n = GameText.accessory1oc;
                break;
            case 5502:
                n = GameText.accessory2oc;
                break;
            case 5503:
                n = GameText.accessory3oc;
                break;
            case 5504:
                n = GameText.accessory4oc;
                break;
            case 5505:
                n = GameText.accessory5oc;
                break;
            case 6000:
                n = GameText.siegeMachine;
                break;
        }
        // A special weapon's own name replaces whatever the table gave, an empty result included.
        if (weaponSpecial)
        {
            n = weaponSpecialName;
        }
        return n;
    }

    /// <summary>
    /// Looks up the long description by itemNumber and has no special-name override. Numbers that
    /// GetName knows but this table lacks, such as 206, 5000–5505 and any unmatched value, give an
    /// empty string; accessory text comes from GetAccessoryBonusDescriptionForLoot.
    /// </summary>
    public string GetDescription()
    {
        string desc = "";
        switch (itemNumber)
        {
            case 0:
                //helmet
                desc = GameText.lHelmet0Desc;
                break;
            case 1:
                //helmet
                desc = GameText.lHelmet1Desc;
                break;
            case 2:
                //helmet
                desc = GameText.lHelmet2Desc;
                break;
            case 3:
                //helmet
                desc = GameText.lHelmet3Desc;
                break;
            case 4:
                //helmet
                desc = GameText.lHelmet4Desc;
                break;
            case 5:
                //helmet
                desc = GameText.lHelmet5Desc;
                break;
            case 6:
                //helmet
                desc = GameText.lHelmet6Desc;
                break;
            case 7:
                //helmet
                desc = GameText.lHelmet7Desc;
                break;
            case 8:
                //helmet
                desc = GameText.lHelmet8Desc;
                break;
            case 9:
                //helmet
                desc = GameText.lHelmet9Desc;
                break;
            case 10:
                //helmet
                desc = GameText.lHelmet10Desc;
                break;
            case 100:
                //helmet
                desc = GameText.mHelmet0Desc;
                break;
            case 101:
                //helmet
                desc = GameText.mHelmet1Desc;
                break;
            case 102:
                //helmet
                desc = GameText.mHelmet2Desc;
                break;
            case 103:
                //helmet
                desc = GameText.mHelmet3Desc;
                break;
            case 104:
                //helmet
                desc = GameText.mHelmet4Desc;
                break;
            case 105:
                //helmet
                desc = GameText.mHelmet5Desc;
                break;
            case 106:
                //helmet
                desc = GameText.mHelmet6Desc;
                break;
            case 107:
                //helmet
                desc = GameText.mHelmet7Desc;
                break;
            case 108:
                //helmet
                desc = GameText.mHelmet8Desc;
                break;
            case 109:
                //helmet
                desc = GameText.mHelmet9Desc;
                break;
            case 110:
                //helmet
                desc = GameText.mHelmet10Desc;
                break;
            case 200:
                //helmet
                desc = GameText.hHelmet0Desc;
                break;
            case 201:
                //helmet
                desc = GameText.hHelmet1Desc;
                break;
            case 202:
                //helmet
                desc = GameText.hHelmet2Desc;
                break;
            case 203:
                //helmet
                desc = GameText.hHelmet3Desc;
                break;
            case 204:
                //helmet
                desc = GameText.hHelmet4Desc;
                break;
            case 205:
                //helmet
                desc = GameText.hHelmet5Desc;
                break;
            case 300:
                //helmet
                desc = GameText.fHelmet0Desc;
                break;
            case 301:
                //helmet
                desc = GameText.fHelmet1Desc;
                break;
            case 302:
                //helmet
                desc = GameText.fHelmet2Desc;
                break;
            case 303:
                //helmet
                desc = GameText.fHelmet3Desc;
                break;
            case 304:
                //helmet
                desc = GameText.fHelmet4Desc;
                break;
            case 400:
                //body
                desc = GameText.lArmor0Desc;
                break;
            case 401:
                //body
                desc = GameText.lArmor1Desc;
                break;
            case 402:
                //body
                desc = GameText.lArmor2Desc;
                break;
            case 500:
                //body
                desc = GameText.mArmor0Desc;
                break;
            case 501:
                //body
                desc = GameText.mArmor1Desc;
                break;
            case 502:
                //body
                desc = GameText.mArmor2Desc;
                break;
            case 600:
                //body
                desc = GameText.hArmor0Desc;
                break;
            case 601:
                //body
                desc = GameText.hArmor1Desc;
                break;
            case 602:
                //body
                desc = GameText.hArmor2Desc;
                break;
            case 700:
                //body
                desc = GameText.fArmor0Desc;
                break;
            case 701:
                //body
                desc = GameText.fArmor1Desc;
                break;
            case 800:
                //shield
                desc = GameText.shield0Desc;
                break;
            case 801:
                //shield
                desc = GameText.shield1Desc;
                break;
            case 900:
                //shield
                desc = GameText.shield10Desc;
                break;
            case 901:
                //shield
                desc = GameText.shield11Desc;
                break;
            case 1000:
                //one hand edge
                desc = GameText.edgedOneHanded0Desc;
                break;
            case 1001:
                //one hand edge
                desc = GameText.edgedOneHanded1Desc;
                break;
            case 1002:
                //one hand edge
                desc = GameText.edgedOneHanded2Desc;
                break;
            case 1003:
                //one hand edge
                desc = GameText.edgedOneHanded3Desc;
                break;
            case 1100:
                //two hand edge
                desc = GameText.edgedTwoHanded0Desc;
                break;
            case 1101:
                //two hand edge
                desc = GameText.edgedTwoHanded1Desc;
                break;
            case 1102:
                //two hand edge
                desc = GameText.edgedTwoHanded2Desc;
                break;
            case 1200:
                //one hand blunt
                desc = GameText.bluntOneHanded0Desc;
                break;
            case 1201:
                //one hand blunt
                desc = GameText.bluntOneHanded1Desc;
                break;
            case 1202:
                //one hand blunt
                desc = GameText.bluntOneHanded2Desc;
                break;
            case 1300:
                //two hand blunt
                desc = GameText.bluntTwoHanded0Desc;
                break;
            case 1301:
                //two hand blunt
                desc = GameText.bluntTwoHanded1Desc;
                break;
            case 1302:
                //two hand blunt
                desc = GameText.bluntTwoHanded2Desc;
                break;
            case 1400:
                //one hand prox
                desc = GameText.projectileOneHanded0Desc;
                break;
            case 1401:
                //one hand prox
                desc = GameText.projectileOneHanded1Desc;
                break;
            case 1402:
                //one hand prox
                desc = GameText.projectileOneHanded2Desc;
                break;
            case 1500:
                //two hand prox
                desc = GameText.projectileTwoHanded0Desc;
                break;
            case 1501:
                //two hand prox
                desc = GameText.projectileTwoHanded1Desc;
                break;
            case 1502:
                //two hand prox
                desc = GameText.projectileTwoHanded2Desc;
                break;
            case 6000:
                desc = GameText.siegeMachineDesc;
                break;
        }
        return desc;
    }


    /// <summary>
    /// Builds the penalty line from itemCategory. Helmets 0–1 show only the hit/crit penalty; 2, 3
    /// and 5–8 also show staminaPenalty; 4 shows GameText.none; weapons 10–15 show their stamina
    /// cost. Category 9 and any other value give an empty string. Example: category 5 with
    /// hitCritPenalty 4, hitCritBonus 1 and staminaPenalty 2 yields "(-3) ", the penalty text, ",
    /// (-2) " and the stamina text.
    /// </summary>
    public string GetPenalty()
    {
        string pen = "";
        switch (itemCategory)
        {
            case 0://head
                pen = "(-" + GetHitCritPenalty() + ") " + GameText.itemPenalty;
                break;
            case 1://head
                pen = "(-" + GetHitCritPenalty() + ") " + GameText.itemPenalty;
                break;
            case 2://head
                pen = "(-" + GetHitCritPenalty() + ") " + GameText.itemPenalty + ", (-"+staminaPenalty+") " + GameText.stamina;
                break;
            case 3://head
                pen = "(-" + GetHitCritPenalty() + ") " + GameText.itemPenalty + ", (-" + staminaPenalty + ") " + GameText.stamina;
                break;
            case 4:
                pen = GameText.none;
                break;
            case 5:
                pen = "(-" + GetHitCritPenalty() + ") " + GameText.itemPenalty + ", (-" + staminaPenalty + ") " + GameText.stamina;
                break;
            case 6:
                pen = "(-" + GetHitCritPenalty() + ") " + GameText.itemPenalty + ", (-" + staminaPenalty + ") " + GameText.stamina;
                break;
            case 7:
                pen = "(-" + GetHitCritPenalty() + ") " + GameText.itemPenalty + ", (-" + staminaPenalty + ") " + GameText.stamina;
                break;
            case 8:
                pen = "(-" + GetHitCritPenalty() + ") " + GameText.itemPenalty + ", (-" + staminaPenalty + ") " + GameText.stamina;
                break;
            case 10:
                pen = GameText.staminaCost + " (" + staminaCost + ")";
                break;
            case 11:
                pen = GameText.staminaCost + " (" + staminaCost + ")";
                break;
            case 12:
                pen = GameText.staminaCost + " (" + staminaCost + ")";
                break;
            case 13:
                pen = GameText.staminaCost + " (" + staminaCost + ")";
                break;
            case 14:
                pen = GameText.staminaCost + " (" + staminaCost + ")";
                break;
            case 15:
                pen = GameText.staminaCost + " (" + staminaCost + ")";
                break;
        }
        return pen;
    }

    //attaching Modifications
    public bool CheckModificationMatch(Modification _mod)
    {
        // _mod must not be null, because its number is read first. A mod fits when its number lies
        // in the range for this category: 10 takes 0–2, 11 takes 10–13, 12 takes 20–22, 13 takes
        // 30–33, 14 takes 40–43, 15 takes 50–54, helmets 0–3 take 100–104, body 4–7 takes 200–204.
        // Shields 8–9 take none. Example: category 13 with mod 31 matches; mod 34 does not. Mods
        // already attached are not checked.
        bool itemMatch = false;
        int modNumber = _mod.modificationNumber;
        if (itemCategory == 10 && modNumber >= 0 && modNumber <= 2)
        {
            itemMatch = true;
        }
        if (itemCategory == 11 && modNumber >= 10 && modNumber <= 13)
        {
            itemMatch = true;
        }
        if (itemCategory == 12 && modNumber >= 20 && modNumber <= 22)
        {
            itemMatch = true;
        }
        if (itemCategory == 13 && modNumber >= 30 && modNumber <= 33)
        {
            itemMatch = true;
        }
        if (itemCategory == 14 && modNumber >= 40 && modNumber <= 43)
        {
            itemMatch = true;
        }
        if (itemCategory == 15 && modNumber >= 50 && modNumber <= 54)
        {
            itemMatch = true;
        }
        if (itemCategory == 0 || itemCategory == 1 || itemCategory == 2 || itemCategory == 3)
        {
            if (modNumber >= 100 && modNumber <= 104)
            {
                itemMatch = true;
            }
        }
        if (itemCategory == 4 || itemCategory == 5 || itemCategory == 6 || itemCategory == 7)
        {
            if (modNumber >= 200 && modNumber <= 204)
            {
                itemMatch = true;
            }
        }
        return itemMatch;
    }

    /// <summary>
    /// Zeroes each mod field before summing, so repeated calls do not count any mod twice. Two
    /// attached mods with hit bonuses 3 and 2 leave modHitChanceBonus at 5; an empty list leaves
    /// every field at zero.
    /// </summary>
    public void CalculateModBonuses()
    {
        modHitChanceBonus = 0;
        modHitDamageBonus = 0;
        modBleedBonus = 0;
        modStaminaBonus = 0;
        modScatterBonus = 0;
        modSuppressionBonus = 0;
        modAmmoCapacityBonus = 0;
        modHitPointBonus = 0;
        modArmorBonus = 0;
        modInitiativeBonus = 0;
        modHitCritBonus = 0;

        foreach (Modification mod in ModificationsAttached)
        {
            modHitChanceBonus += mod.hitBonus;
            modHitDamageBonus += mod.damageBonus;
            modBleedBonus += mod.bleedBonus;
            modStaminaBonus += mod.staminaBonus;
            // Scatter is fed from the modification's multipleBonus field.
            modScatterBonus += mod.multipleBonus;
            modSuppressionBonus += mod.suppressionBonus;
            modAmmoCapacityBonus += mod.ammoBonus;
            modHitPointBonus += mod.hitPointBonus;
            modArmorBonus += mod.armorBonus;
            modInitiativeBonus += mod.initiativeBonus;
            modHitCritBonus += mod.hitCritBonus;
        }
        // Chained so that the totals always follow fresh mod sums; calling only
        // CalculateTotalBonuses would reuse whatever mod sums were last stored.
        CalculateTotalBonuses();
    }

    /// <summary>
    /// Rebuilds the totals from the mod and kill fields, and then adds the weapon upgrade bonus
    /// again. Because the totals are overwritten, the weapon bonus that UpgradeItem adds directly
    /// is counted once, not twice. Helmet and body upgrades change base hitPoints and armorPoints
    /// instead, so they are not lost here. staminaBonus is never touched.
    /// </summary>
    public void CalculateTotalBonuses()
    {
        hitChanceBonus = 0;
        hitDamageBonus = 0;
        criticalChanceBonus = 0;
        criticalDamageBonus = 0;
        hitPointsBonus = 0;
        armorBonus = 0;
        hitCritBonus = 0;
        //mod stats + kill stats
        hitChanceBonus = modHitChanceBonus + killHitChanceBonus;
        hitDamageBonus = modHitDamageBonus + killHitDamageBonus;
        criticalChanceBonus = killCriticalChanceBonus;
        criticalDamageBonus = killCriticalDamageBonus;
        armorBonus = modArmorBonus;
        hitPointsBonus = modHitPointBonus;
        initiativeBonus = modInitiativeBonus;
        hitCritBonus = modHitCritBonus;
        //upgrade stats
        if (isUpgraded && itemMasterCategory == 3)
        {
            // Example: mod hit chance 2 and kill hit chance 3 on an upgraded weapon add
            // GameData.upgradeHitChanceBonus on top; with an upgrade value of 5 the total becomes
            // 10.
            hitChanceBonus += GameData.upgradeHitChanceBonus;
            hitDamageBonus += GameData.upgradeHitDamageBonus;
        }
    }

    // The crafting bonus of an armour piece (shield, armor, helmet): its first roll, then a good or a critical one
    protected void ApplyCraftedBonus()
    {
        // The initial bonus is always applied first. Then a critical roll against craftChance3 is
        // made, and only if it fails a second, separate roll against craftChance2. The tiers do
        // not stack: at most one extra bonus is added. If the thresholds were 90 and 70 with no
        // bonus, the critical tier would come up 10% of the time and the good tier 90% × 30% =
        // 27%.
        armorPoints += GameData.armorPointCraftingInitialBonus;
        hitPoints += GameData.armorHitPointCraftingInitialBonus;
        // Built after the additions, through the getters, so the message shows totals that include
        // armorBonus and hitPointsBonus. A successful later tier replaces it.
        MessageOutput.craftingSuccessMessage = GameText.craftChance1 + ": " + GameText.armor + " (" + GetArmorPoints() + "), " + GameText.hitPoints + " (" + GetHitPoints() + ")";

        if (RollSuccess(GameData.craftChance3)) // roll for import bonus success
        {
            armorPoints += GameData.armorPointCraftingCriticalBonus;
            hitPoints += GameData.armorHitPointCraftingCritialBonus;
            MessageOutput.craftingSuccessMessage = GameText.craftChance3 + ": " + GameText.armor + " (" + GetArmorPoints() + "), " + GameText.hitPoints + " (" + GetHitPoints() + ")";
        }
        else if (RollSuccess(GameData.craftChance2)) // roll for import bonus success
        {
            armorPoints += GameData.armorPointCraftingGoodBonus;
            hitPoints += GameData.armorHitPointCraftingGoodBonus;
            MessageOutput.craftingSuccessMessage = GameText.craftChance2 + ": " + GameText.armor + " (" + GetArmorPoints() + "), " + GameText.hitPoints + " (" + GetHitPoints() + ")";
        }
    }

    //UPGRADING
    public void UpgradeItem()
    {
        // Upgrade stats and costs depend on itemMasterCategory. Head and body add to base
        // hitPoints and armorPoints; weapons add to the total bonuses that CalculateTotalBonuses
        // rebuilds. Costs come out of the first base's inventory without any check or clamp, and
        // calling this twice applies stats and costs twice.
        switch (itemMasterCategory)
        {
            case 0://head - light/medium/heavy
                hitPoints += GameData.upgradeHitPointBonus;
                armorPoints += GameData.upgradeArmorBonus;
                Lists.PlayerBaseList[0].inventoryPlastic -= GameData.helmetUpgradePlastic;
                Lists.PlayerBaseList[0].inventoryLeather -= GameData.helmetUpgradeLeather;
                Lists.PlayerBaseList[0].inventoryCloth -= GameData.helmetUpgradeCloth;
                break;
            case 2://body - light/medium/heavy
                hitPoints += GameData.upgradeHitPointBonus;
                armorPoints += GameData.upgradeArmorBonus;
                Lists.PlayerBaseList[0].inventoryPlastic -= GameData.armorUpgradePlastic;
                Lists.PlayerBaseList[0].inventoryLeather -= GameData.armorUpgradeLeather;
                Lists.PlayerBaseList[0].inventoryCloth -= GameData.armorUpgradeCloth;
                break;
            case 3://weapon
                hitChanceBonus += GameData.upgradeHitChanceBonus;
                hitDamageBonus += GameData.upgradeHitDamageBonus;
                Lists.PlayerBaseList[0].inventoryPlastic -= GameData.weaponUpgradePlastic;
                Lists.PlayerBaseList[0].inventoryLeather -= GameData.weaponUpgradeLeather;
                Lists.PlayerBaseList[0].inventorySteel -= GameData.weaponUpgradeSteel;
                break;
            // Other master categories get neither stats nor costs, but still fall through to the
            // flag below.
            default:
               
                break;
        }

        // CalculateTotalBonuses reads this flag to put the weapon upgrade bonus back after each
        // rebuild.
        isUpgraded = true;
    }

    /// <summary>
    /// Applies the same stat gains as UpgradeItem but takes no resources and never touches
    /// PlayerBaseList.
    /// </summary>
    public void UpgradeHostileItem()
    {
        switch (itemMasterCategory)
        {
            case 0://head - light/medium/heavy
                hitPoints += GameData.upgradeHitPointBonus;
                armorPoints += GameData.upgradeArmorBonus;
                break;
            case 2://body - light/medium/heavy
                hitPoints += GameData.upgradeHitPointBonus;
                armorPoints += GameData.upgradeArmorBonus;
                break;
            case 3://weapon
                hitChanceBonus += GameData.upgradeHitChanceBonus;
                hitDamageBonus += GameData.upgradeHitDamageBonus;
                break;
            default:
                break;
        }
        isUpgraded = true;
    }

    /// <summary>
    /// The total armour: base points plus the armorBonus from mods, which is current only after
    /// CalculateTotalBonuses.
    /// </summary>
    public int GetArmorPoints()
    {
        return armorPoints + armorBonus;
    }

    /// <summary>
    /// The total hit points: base points plus the hitPointsBonus from mods.
    /// </summary>
    public int GetHitPoints()
    {
        return hitPoints + hitPointsBonus;
    }

    /// <summary>
    /// hitCritBonus from mods lowers the penalty shown by GetPenalty.
    /// </summary>
    public int GetHitCritPenalty()
    {
        return hitCritPenalty - hitCritBonus;
    }

    /// <summary>
    /// Builds the loot text for accessories by itemNumber. Most entries from 5000 to 5015 put "(+N)
    /// " in front, with N taken from a GameData value; 5008 uses "(-N%) " and 5009 uses "(-N) ".
    /// Entries 5012, 5013 and 5020–5025 show the text alone, and 5500–5505 or any other number give
    /// an empty string. With a bonus value of 3, an entry reads "(+3) " followed by its text.
    /// </summary>
    public string GetAccessoryBonusDescriptionForLoot()
    {
        string s = "";
        switch (itemNumber)
        {
            case 5000:
                s = "(+" + GameData.shadesBonus + ") " + GameText.accessory0cpDesc;
                break;
            case 5001:
                s = "(+" + GameData.eyePatchBonus + ") " + GameText.accessory1cpDesc;
                break;
            case 5002:
                s = "(+" + GameData.diceBonus + ") " + GameText.accessory2cpDesc;
                break;
            case 5003:
                s = "(+" + GameData.drumBonus + ") " + GameText.accessory3cpDesc;
                break;
            case 5004:
                s = "(+" + GameData.dustMaskBonus + ") " + GameText.accessory4cpDesc;
                break;
            case 5005:
                s = "(+" + GameData.brassKnucklesBonus + ") " + GameText.accessory5cpDesc;
                break;
            case 5006:
                s = "(+" + GameData.filtrationMaskBonus + ") " + GameText.accessory6cpDesc;
                break;
            case 5007:
                s = "(+" + GameData.boneBraceletBonus + ") " + GameText.accessory7cpDesc;
                break;
            case 5008:
                s = "(-" + GameData.monacleBonus + "%) " + GameText.accessory8cpDesc;
                break;
            case 5009:
                s = "(-" + GameData.mouthGuardBonus + ") " + GameText.accessory9cpDesc;
                break;
            case 5010:
                s = "(+" + GameData.luckyCharmBonus + ") " + GameText.accessory10cpDesc;
                break;
            case 5011:
                s = "(+" + GameData.eyePatchTwoBonus + ") " + GameText.accessory11cpDesc;
                break;
            case 5012:
                s = GameText.accessory12cpDesc;
                break;
            case 5013:
                s = GameText.accessory13cpDesc;
                break;
            case 5014:
                s = "(+" + GameData.groinPlateBonus + ") " + GameText.accessory14cpDesc;
                break;
            case 5015:
                s = "(+" + GameData.skullCupBonus + ") " + GameText.accessory15cpDesc;
                break;
            case 5020:
                s = GameText.accessory0caDesc;
                break;
            case 5021:
                s = GameText.accessory1caDesc;
                break;
            case 5022:
                s = GameText.accessory2caDesc;
                break;
            case 5023:
                s = GameText.accessory3caDesc;
                break;
            case 5024:
                s = GameText.accessory4caDesc;
                break;
            case 5025:
                s = GameText.accessory5caDesc;
                break;
            default:
                break;
        }
        return s;
    }
}
