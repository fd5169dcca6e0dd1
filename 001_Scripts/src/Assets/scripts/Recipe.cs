/*
 * Builds one craftable item recipe and carries out the crafting. InitializeRecipe stores the
 * category, recipe number and icon, fills the stat and flag fields from GameData constants chosen
 * by category, and then copies material amounts out of ResourcesForItem's static fields. After
 * that, callers can ask CheckIfBuildingPresent and CheckEnoughResources whether the first player
 * base can craft it. CraftItem takes the materials from Lists.PlayerBaseList[0] and adds a new
 * helmet, armor, shield, weapon or siege machine to the shared player lists. CraftItem itself
 * calls neither check. GetName, GetDescription and GetPenalty turn the stored numbers into display
 * text.
 */
using static Raiders;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Lets Unity's serializer store the public fields of each Recipe, which includes ActionsAvailable.
/// </summary>
[System.Serializable]
public class Recipe
{
    /// <summary>
    /// Siege = 16 has the same value as the siege machine case in every switch on recipeCategory
    /// below.
    /// </summary>
    public class RecipeTypeList { public enum List { Siege = 16 } }

    /// <summary>
    /// Identifies the specific recipe inside its category. The hundreds block groups the families:
    /// 0–10 light helmets, 100–109 medium helmets, 200–205 heavy helmets, 300–304 full-plate
    /// helmets, 400–702 body armor, 800–901 shields and 1000–1502 weapons, with 160 for the siege
    /// machine. CreateWeaponRecipe, GetName and GetDescription switch on this value, not on the
    /// category.
    /// </summary>
    public int recipeNumber;
    /// <summary>
    /// Selects the item type in every category switch: 0–3 helmets, 4–7 body armor, 8–9 shields,
    /// 10–11 one-handed edged, 12–13 two-handed edged, 14–15 one-handed blunt and 16 siege machine.
    /// No switch has a default case, so any other value leaves stats at their defaults, crafts
    /// nothing and fails the building check.
    /// </summary>
    public int recipeCategory;
    /// <summary>
    /// isArmor is set for categories 0–9. isMeleeWeapon and isRangedWeapon depend on the recipe
    /// number within categories 10–15. isMachine is set only for category 16. A weapon category
    /// paired with a recipe number that matches no case sets none of the four flags.
    /// </summary>
    public bool isArmor;
    public bool isMeleeWeapon;
    public bool isRangedWeapon;
    public bool isMachine;
    /// <summary>
    /// itemPenalty is set for categories 0–15 and itemStaminaPenalty is set to 0 or to one of
    /// GameData's stamina penalties. GetPenalty prints both values with a leading minus sign, so
    /// they hold positive magnitudes.
    /// </summary>
    public int itemPenalty;
    public int itemStaminaPenalty;
    /// <summary>
    /// Each pair of fields is a low/high range. For categories 10–15 both ends come from GameData
    /// and then get the same crafting bonus. Category 16 sets no base damage, so its range ends up
    /// as the bonus alone.
    /// </summary>
    public int weaponDamage;
    public int weaponDamageHigh;
    public int weaponCriticalDamage;
    public int weaponCriticalDamageHigh;
    public int weaponStaminaCost;
    /// <summary>
    /// Helmets and body armor set both ends of each range. Shields set only armorPoints and
    /// hitPointBonus, so their High fields hold just the crafting bonus added in
    /// AddArmorCraftingBonus.
    /// </summary>
    public int armorPoints;
    public int armorPointsHigh;
    public int hitPointBonus;
    public int hitPointBonusHigh;
    /// <summary>
    /// Set only for projectile recipe numbers 1400–1502. Every other recipe keeps its default of 0.
    /// </summary>
    public int ammoCapacity;
    /// <summary>
    /// Stored by InitializeRecipe and not read anywhere in this class.
    /// </summary>
    public int iconNumber;

    /// <summary>
    /// Each field is the amount of one material taken from the first player base by
    /// ConsumeResources. AssignResourcesRequired fills only the materials listed for the category,
    /// and the rest keep their current value, 0 for a new instance.
    /// </summary>
    public int steelRequired;
    public int clothRequired;
    public int leatherRequired;
    public int plasticRequired;
    public int rubberRequired;
    public int saltpeterRequired;
    public int camelsRequired;
    /// <summary>
    /// No method in this class assigns woodRequired. ConsumeResources and CheckEnoughResources
    /// still read it like the other seven materials.
    /// </summary>
    public int woodRequired;

    /// <summary>
    /// Entry point that turns a bare instance into a usable recipe. The category and number must be
    /// stored first because both later steps switch on them. Calling it a second time on the same
    /// instance appends the actions to ActionsAvailable again. For category 16 it also adds the
    /// weapon crafting bonus on top of the first one, since that path never resets the damage
    /// fields.
    /// </summary>
    public void InitializeRecipe(int _recipeCategory, int _recipeNumber, int _iconNumber)
    {
        recipeNumber = _recipeNumber;
        recipeCategory = _recipeCategory;
        iconNumber = _iconNumber;

        // Stats and flags are filled first and material costs second. The two steps write disjoint
        // fields, so their order only matters to the shared ResourcesForItem state, which is
        // touched only by the second step.
        CreateRecipe();
        AssignResourcesRequired();
    }
    /// <summary>
    /// Chooses base stats by category and then hands off to a per-type helper that sets the flag,
    /// adds actions and applies the crafting bonus. The base values are assigned with '=' before
    /// the helper adds its bonus with '+=', so for categories 0–15 the result is recomputed on each
    /// call rather than accumulated.
    /// </summary>
    void CreateRecipe()
    {
        switch (recipeCategory)
        {
            #region **HELMET RECIPES**
            // Helmet tiers: 0 light, 1 medium, 2 heavy, 3 very heavy. Only the two heavier tiers
            // carry a stamina penalty, and both use the small one.
            case 0:
                armorPoints = GameData.lightHelmetArmorPointBonus;
                armorPointsHigh = GameData.lightHelmetArmorPointBonusHigh;
                hitPointBonus = GameData.lightHitpointBonus;
                hitPointBonusHigh = GameData.lightHitpointBonusHigh;
                itemPenalty = GameData.lightPenalty;
                itemStaminaPenalty = 0;
                CreateHelmetRecipe();
                break;
            case 1:
                armorPoints = GameData.mediumHelmetArmorPointBonus;
                armorPointsHigh = GameData.mediumHelmetArmorPointBonusHigh;
                hitPointBonus = GameData.mediumHitpointBonus;
                hitPointBonusHigh = GameData.mediumHitpointBonusHigh;
                itemPenalty = GameData.mediumPenalty;
                itemStaminaPenalty = 0;
                CreateHelmetRecipe();
                break;
            case 2:
                armorPoints = GameData.heavyHelmetArmorPointBonus;
                armorPointsHigh = GameData.heavyHelmetArmorPointBonusHigh;
                hitPointBonus = GameData.heavyHitpointBonus;
                hitPointBonusHigh = GameData.heavyHitpointBonusHigh;
                itemPenalty = GameData.heavyPenalty;
                itemStaminaPenalty = GameData.staminaPenaltySmall;
                CreateHelmetRecipe();
                break;
            case 3:
                armorPoints = GameData.veryHeavyHelmetArmorPointBonus;
                armorPointsHigh = GameData.veryHeavyHelmetArmorPointBonusHigh;
                hitPointBonus = GameData.veryHeavyHitpointBonus;
                hitPointBonusHigh = GameData.veryHeavyHitpointBonusHigh;
                itemPenalty = GameData.veryHeavyPenalty;
                itemStaminaPenalty = GameData.staminaPenaltySmall;
                CreateHelmetRecipe();
                break;
            #endregion
            #region **ARMOR RECIPES**
            // Body armor scales its stamina penalty with the tier: none for 4, small for 5, medium
            // for 6 and large for 7.
            case 4:
                itemPenalty = GameData.lightPenalty;
                itemStaminaPenalty = 0;
                armorPoints = GameData.lightArmorPointBonus;
                armorPointsHigh = GameData.lightArmorPointBonusHigh;
                hitPointBonus = GameData.lightHitpointBonus;
                hitPointBonusHigh = GameData.lightHitpointBonusHigh;
                CreateArmorRecipe();
                break;
            case 5:
                itemPenalty = GameData.mediumPenalty;
                itemStaminaPenalty = GameData.staminaPenaltySmall;
                armorPoints = GameData.mediumArmorPointBonus;
                armorPointsHigh = GameData.mediumArmorPointBonusHigh;
                hitPointBonus = GameData.mediumHitpointBonus;
                hitPointBonusHigh = GameData.mediumHitpointBonusHigh;
                CreateArmorRecipe();
                break;
            case 6:
                itemPenalty = GameData.heavyPenalty;
                itemStaminaPenalty = GameData.staminaPenaltyMedium;
                armorPoints = GameData.heavyArmorPointBonus;
                armorPointsHigh = GameData.heavyArmorPointBonusHigh;
                hitPointBonus = GameData.heavyHitpointBonus;
                hitPointBonusHigh = GameData.heavyHitpointBonusHigh;
                CreateArmorRecipe();
                break;
            case 7:
                itemPenalty = GameData.veryHeavyPenalty;
                itemStaminaPenalty = GameData.staminaPenaltyLarge;
                armorPoints = GameData.veryHeavyArmorPointBonus;
                armorPointsHigh = GameData.veryHeavyArmorPointBonusHigh;
                hitPointBonus = GameData.veryHeavyHitpointBonus;
                hitPointBonusHigh = GameData.veryHeavyHitpointBonusHigh;
                CreateArmorRecipe();
                break;
            #endregion
            #region **SHIELD RECIPES**
            // Shields fill only the low end of armor and hit point bonus and never set High
            // values. Case 9 takes the heavy shield armor value with the medium hit point bonus.
            case 8:
                itemPenalty = GameData.lightPenalty;
                itemStaminaPenalty = GameData.staminaPenaltySmall;
                armorPoints = GameData.lightShieldArmorPointBonus;
                hitPointBonus = GameData.lightHitpointBonus;
                CreateShieldRecipe();
                break;
            case 9:
                itemPenalty = GameData.mediumPenalty;
                itemStaminaPenalty = GameData.staminaPenaltySmall;
                armorPoints = GameData.heavyShieldArmorPointBonus;
                hitPointBonus = GameData.mediumHitpointBonus;
                CreateShieldRecipe();
                break;
            #endregion
            #region **ONE HANDED EDGED**
            // Every weapon pair follows the same pattern. The even category (10, 12, 14) uses the
            // light damage ranges with the small action stamina cost and no stamina penalty, and
            // the odd category (11, 13, 15) uses the heavy ranges with the large action cost and
            // the small stamina penalty. Edged and blunt therefore share identical numbers, and
            // only the actions picked by recipe number differ.
            case 10:
                itemPenalty = GameData.lightPenalty;
                itemStaminaPenalty = 0;
                weaponDamage = GameData.damageLight;
                weaponDamageHigh = GameData.damageLightHigh;
                weaponCriticalDamage = GameData.damageCriticalLight;
                weaponCriticalDamageHigh = GameData.damageCriticalLightHigh;
                weaponStaminaCost = GameData.actionStaminaCostSmall;
                CreateWeaponRecipe();
                break;
            case 11:
                itemPenalty = GameData.mediumPenalty;
                itemStaminaPenalty = GameData.staminaPenaltySmall;
                weaponDamage = GameData.damageHeavy;
                weaponDamageHigh = GameData.damageHeavyHigh;
                weaponCriticalDamage = GameData.damageCriticalHeavy;
                weaponCriticalDamageHigh = GameData.damageCriticalHeavyHigh;
                weaponStaminaCost = GameData.actionStaminaCostLarge;
                CreateWeaponRecipe();
                break;
            #endregion
            #region **TWO HANDED EDGED**
            case 12:
                itemPenalty = GameData.lightPenalty;
                itemStaminaPenalty = 0;
                weaponDamage = GameData.damageLight;
                weaponDamageHigh = GameData.damageLightHigh;
                weaponCriticalDamage = GameData.damageCriticalLight;
                weaponCriticalDamageHigh = GameData.damageCriticalLightHigh;
                weaponStaminaCost = GameData.actionStaminaCostSmall;
                CreateWeaponRecipe();
                break;
            case 13:
                itemPenalty = GameData.mediumPenalty;
                itemStaminaPenalty = GameData.staminaPenaltySmall;
                weaponDamage = GameData.damageHeavy;
                weaponDamageHigh = GameData.damageHeavyHigh;
                weaponCriticalDamage = GameData.damageCriticalHeavy;
                weaponCriticalDamageHigh = GameData.damageCriticalHeavyHigh;
                weaponStaminaCost = GameData.actionStaminaCostLarge;
                CreateWeaponRecipe();
                break;
            #endregion
            #region **ONE HANDED BLUNT**
            case 14:
                itemPenalty = GameData.lightPenalty;
                itemStaminaPenalty = 0;
                weaponDamage = GameData.damageLight;
                weaponDamageHigh = GameData.damageLightHigh;
                weaponCriticalDamage = GameData.damageCriticalLight;
                weaponCriticalDamageHigh = GameData.damageCriticalLightHigh;
                weaponStaminaCost = GameData.actionStaminaCostSmall;
                CreateWeaponRecipe();
                break;
            case 15:
                itemPenalty = GameData.mediumPenalty;
                itemStaminaPenalty = GameData.staminaPenaltySmall;
                weaponDamage = GameData.damageHeavy;
                weaponDamageHigh = GameData.damageHeavyHigh;
                weaponCriticalDamage = GameData.damageCriticalHeavy;
                weaponCriticalDamageHigh = GameData.damageCriticalHeavyHigh;
                weaponStaminaCost = GameData.actionStaminaCostLarge;
                CreateWeaponRecipe();
                break;
            #endregion
            #region **SIEGE MACHINE**
            // No penalties or base stats are set here, so a siege machine's penalties stay 0 and
            // its damage comes only from the crafting bonus.
            case 16:
                CreateSiegeMachineRecipe();
                break;
                #endregion
        }
    }
    /// <summary>
    /// Works out the material list for this recipe from the shared ResourcesForItem tables.
    /// </summary>
    void AssignResourcesRequired()
    {
        // Writes the static amount fields of ResourcesForItem for this category and number. The
        // switch below must read them straight away, because the next recipe to initialize
        // overwrites the same static fields.
        ResourcesForItem.AssignResourceAmount(recipeCategory, recipeNumber);

        // Each category copies only the materials it uses. For example, category 0 copies cloth
        // and plastic, so even if AssignResourceAmount left a nonzero leatherAmount, a light
        // helmet still requires no leather.
        switch (recipeCategory)
        {
            #region **HELMET RECIPES**
            case 0:
                clothRequired = ResourcesForItem.clothAmount;
                plasticRequired = ResourcesForItem.plasticAmount;
                break;
            case 1:
                clothRequired = ResourcesForItem.clothAmount;
                leatherRequired = ResourcesForItem.leatherAmount;
                plasticRequired = ResourcesForItem.plasticAmount;
                break;
            case 2:
                clothRequired = ResourcesForItem.clothAmount;
                leatherRequired = ResourcesForItem.leatherAmount;
                plasticRequired = ResourcesForItem.plasticAmount;
                steelRequired = ResourcesForItem.steelAmount;
                break;
            case 3:
                clothRequired = ResourcesForItem.clothAmount;
                leatherRequired = ResourcesForItem.leatherAmount;
                plasticRequired = ResourcesForItem.plasticAmount;
                steelRequired = ResourcesForItem.steelAmount;
                break;
            #endregion
            #region **ARMOR RECIPES**
            case 4:
                clothRequired = ResourcesForItem.clothAmount;
                leatherRequired = ResourcesForItem.leatherAmount;
                plasticRequired = ResourcesForItem.plasticAmount;
                steelRequired = ResourcesForItem.steelAmount;
                break;
            case 5:
                clothRequired = ResourcesForItem.clothAmount;
                leatherRequired = ResourcesForItem.leatherAmount;
                plasticRequired = ResourcesForItem.plasticAmount;
                steelRequired = ResourcesForItem.steelAmount;
                break;
            case 6:
                clothRequired = ResourcesForItem.clothAmount;
                leatherRequired = ResourcesForItem.leatherAmount;
                plasticRequired = ResourcesForItem.plasticAmount;
                steelRequired = ResourcesForItem.steelAmount;
                break;
            case 7:
                clothRequired = ResourcesForItem.clothAmount;
                leatherRequired = ResourcesForItem.leatherAmount;
                plasticRequired = ResourcesForItem.plasticAmount;
                steelRequired = ResourcesForItem.steelAmount;
                break;
            #endregion
            #region **SHIELD RECIPES**
            // Shields never take cloth. Category 8 also skips plastic, which category 9 adds.
            case 8:
                leatherRequired = ResourcesForItem.leatherAmount;
                steelRequired = ResourcesForItem.steelAmount;
                break;
            case 9:
                leatherRequired = ResourcesForItem.leatherAmount;
                plasticRequired = ResourcesForItem.plasticAmount;
                steelRequired = ResourcesForItem.steelAmount;
                break;
            #endregion
            #region **ONE HANDED EDGED**
            case 10:
                leatherRequired = ResourcesForItem.leatherAmount;
                plasticRequired = ResourcesForItem.plasticAmount;
                steelRequired = ResourcesForItem.steelAmount;
                break;
            case 11:
                leatherRequired = ResourcesForItem.leatherAmount;
                plasticRequired = ResourcesForItem.plasticAmount;
                steelRequired = ResourcesForItem.steelAmount;
                break;
            #endregion
            #region **TWO HANDED EDGED**
            case 12:
                leatherRequired = ResourcesForItem.leatherAmount;
                plasticRequired = ResourcesForItem.plasticAmount;
                steelRequired = ResourcesForItem.steelAmount;
                break;
            case 13:
                leatherRequired = ResourcesForItem.leatherAmount;
                plasticRequired = ResourcesForItem.plasticAmount;
                steelRequired = ResourcesForItem.steelAmount;
                break;
            #endregion
            #region **ONE HANDED BLUNT**
            case 14:
                leatherRequired = ResourcesForItem.leatherAmount;
                plasticRequired = ResourcesForItem.plasticAmount;
                steelRequired = ResourcesForItem.steelAmount;
                break;
            case 15:
                leatherRequired = ResourcesForItem.leatherAmount;
                plasticRequired = ResourcesForItem.plasticAmount;
                steelRequired = ResourcesForItem.steelAmount;
                break;
            #endregion
            #region **SIEGE MACHINE**
            // The siege machine is the only recipe that takes camels, rubber and saltpeter, and it
            // takes no cloth or leather.
            case 16:
                camelsRequired = ResourcesForItem.camelsAmount;
                plasticRequired = ResourcesForItem.plasticAmount;
                steelRequired = ResourcesForItem.steelAmount;
                rubberRequired = ResourcesForItem.rubberAmount;
                saltpeterRequired = ResourcesForItem.saltpeterAmount;
                break;
                #endregion
        }
    }
    /// <summary>
    /// Helmets and body armor differ only in their base stats from CreateRecipe. Both set the armor
    /// flag and add the same crafting bonus.
    /// </summary>
    void CreateHelmetRecipe()
    {
        isArmor = true;
        AddArmorCraftingBonus();
    }
    void CreateArmorRecipe()
    {
        isArmor = true;
        AddArmorCraftingBonus();
    }
    /// <summary>
    /// Shields are the only armor type that contributes actions, ids 220 and 221 in that order,
    /// before the bonus is applied.
    /// </summary>
    void CreateShieldRecipe()
    {
        isArmor = true;
        PopulateActions(220);
        PopulateActions(221);
        AddArmorCraftingBonus();
    }
    /// <summary>
    /// Picks the weapon's actions and type flag from the recipe number rather than the category.
    /// Each family gets four consecutive action ids: 100–103 one-handed edged, 120–123 two-handed
    /// edged, 140–143 one-handed blunt, 160–163 two-handed blunt, 180–183 one-handed projectile and
    /// 200–203 two-handed projectile. This method is reached only from categories 10–15, so a
    /// matching recipe number must be paired with one of those categories.
    /// </summary>
    void CreateWeaponRecipe()
    {
        switch (recipeNumber)
        {
            #region **ONE HANDED EDGED RECIPES**
            // The four one-handed edged recipes 1000–1003 are identical here. They differ only in
            // the base stats their category supplies and in their text.
            case 1000:
                isMeleeWeapon = true;
                PopulateActions(100);
                PopulateActions(101);
                PopulateActions(102);
                PopulateActions(103);
                break;
            case 1001:
                isMeleeWeapon = true;
                PopulateActions(100);
                PopulateActions(101);
                PopulateActions(102);
                PopulateActions(103);
                break;
            case 1002:
                isMeleeWeapon = true;
                PopulateActions(100);
                PopulateActions(101);
                PopulateActions(102);
                PopulateActions(103);
                break;
            case 1003:
                isMeleeWeapon = true;
                PopulateActions(100);
                PopulateActions(101);
                PopulateActions(102);
                PopulateActions(103);
                break;
            #endregion
            #region **TWO HANDED EDGED RECIPES**
            case 1100:
                isMeleeWeapon = true;
                PopulateActions(120);
                PopulateActions(121);
                PopulateActions(122);
                PopulateActions(123);
                break;
            case 1101:
                isMeleeWeapon = true;
                PopulateActions(120);
                PopulateActions(121);
                PopulateActions(122);
                PopulateActions(123);
                break;
            case 1102:
                isMeleeWeapon = true;
                PopulateActions(120);
                PopulateActions(121);
                PopulateActions(122);
                PopulateActions(123);
                break;
            #endregion
            #region **ONE HANDED BLUNT RECIPES**
            case 1200:
                isMeleeWeapon = true;
                PopulateActions(140);
                PopulateActions(141);
                PopulateActions(142);
                PopulateActions(143);
                break;
            case 1201:
                isMeleeWeapon = true;
                PopulateActions(140);
                PopulateActions(141);
                PopulateActions(142);
                PopulateActions(143);
                break;
            case 1202:
                isMeleeWeapon = true;
                PopulateActions(140);
                PopulateActions(141);
                PopulateActions(142);
                PopulateActions(143);
                break;
            #endregion
            #region **TWO HANDED BLUNT RECIPES**
            case 1300:
                isMeleeWeapon = true;
                PopulateActions(160);
                PopulateActions(161);
                PopulateActions(162);
                PopulateActions(163);
                break;
            case 1301:
                isMeleeWeapon = true;
                PopulateActions(160);
                PopulateActions(161);
                PopulateActions(162);
                PopulateActions(163);
                break;
            case 1302:
                isMeleeWeapon = true;
                PopulateActions(160);
                PopulateActions(161);
                PopulateActions(162);
                PopulateActions(163);
                break;
            #endregion
            #region **ONE HANDED PROJECTILE RECIPES**
            // The ammo capacity varies within a family: 1400 small, 1401 medium, 1402 high. The
            // two-handed family uses 1500 small, 1501 medium, 1502 small.
            case 1400:
                isRangedWeapon = true;
                ammoCapacity = GameData.smallAmmo;
                PopulateActions(180);
                PopulateActions(181);
                PopulateActions(182);
                PopulateActions(183);
                break;
            case 1401:
                isRangedWeapon = true;
                ammoCapacity = GameData.mediumAmmo;
                PopulateActions(180);
                PopulateActions(181);
                PopulateActions(182);
                PopulateActions(183);
                break;
            case 1402:
                isRangedWeapon = true;
                ammoCapacity = GameData.highAmmo;
                PopulateActions(180);
                PopulateActions(181);
                PopulateActions(182);
                PopulateActions(183);
                break;
            #endregion
            #region **TWO HANDED PROJECTILE RECIPES**
            case 1500:
                isRangedWeapon = true;
                ammoCapacity = GameData.smallAmmo;
                PopulateActions(200);
                PopulateActions(201);
                PopulateActions(202);
                PopulateActions(203);
                break;
            case 1501:
                isRangedWeapon = true;
                ammoCapacity = GameData.mediumAmmo;
                PopulateActions(200);
                PopulateActions(201);
                PopulateActions(202);
                PopulateActions(203);
                break;
            case 1502:
                isRangedWeapon = true;
                ammoCapacity = GameData.smallAmmo;
                PopulateActions(200);
                PopulateActions(201);
                PopulateActions(202);
                PopulateActions(203);
                break;
                #endregion
        }

        // Applied after the switch, so the weapon bonus is added even when no recipe number
        // matched. In that case the weapon has no actions and no type flag.
        AddWeaponCraftingBonus();
    }
    /// <summary>
    /// Marks the recipe as a machine and gives it only the weapon crafting bonus. It adds no
    /// actions and sets no ammo capacity.
    /// </summary>
    void CreateSiegeMachineRecipe()
    {
        isMachine = true;

        AddWeaponCraftingBonus();
    }
    /// <summary>
    /// Raises both ends of each range by the same amount, so the width of the range is unchanged.
    /// For example, armor of 3–5 with a bonus of 1 becomes 4–6. For shields the High fields start
    /// at 0 and end up equal to the bonus.
    /// </summary>
    void AddArmorCraftingBonus()
    {
        armorPoints += GameData.armorPointCraftingInitialBonus;
        armorPointsHigh += GameData.armorPointCraftingInitialBonus;
        hitPointBonus += GameData.armorHitPointCraftingInitialBonus;
        hitPointBonusHigh += GameData.armorHitPointCraftingInitialBonus;
    }
    /// <summary>
    /// Same shift for weapon ranges: damage 2–4 with a bonus of 1 would become 3–5. Critical damage
    /// uses its own bonus constant.
    /// </summary>
    void AddWeaponCraftingBonus()
    {
        weaponDamage += GameData.damageCraftingInitialBonus;
        weaponDamageHigh += GameData.damageCraftingInitialBonus;
        weaponCriticalDamage += GameData.damageCriticalCraftingInitialBonus;
        weaponCriticalDamageHigh += GameData.damageCriticalCraftingInitialBonus;
    }
    /// <summary>
    /// Removes the materials and creates the item in one call. Building and resource checks are
    /// left to the caller. The new item is built from the recipe's category and number, not from
    /// the stat fields stored in this Recipe.
    /// </summary>
    public void CraftItem()
    {

        // Runs before the switch and for every category, so a category that matches no case still
        // loses its materials and produces nothing.
        ConsumeResources();
        switch (recipeCategory)
        {
            #region **CRAFT HELMET**
            case 0:
                Helmet newLightHelmet0 = new Helmet();
                // Passes the same category and number as this recipe, with isCrafted: true, so the
                // item can build itself for this recipe. It is then appended to the
                // organization-wide list for its type.
                newLightHelmet0.InitializeItem(recipeCategory, recipeNumber, isCrafted: true);
                PlayerOperation.OrganizationHelmets.Add(newLightHelmet0);
                break;
            case 1:
                Helmet newLightHelmet1 = new Helmet();
                newLightHelmet1.InitializeItem(recipeCategory, recipeNumber, isCrafted: true);
                PlayerOperation.OrganizationHelmets.Add(newLightHelmet1);
                break;
            case 2:
                Helmet newLightHelmet2 = new Helmet();
                newLightHelmet2.InitializeItem(recipeCategory, recipeNumber, isCrafted: true);
                PlayerOperation.OrganizationHelmets.Add(newLightHelmet2);
                break;
            case 3:
                Helmet newLightHelmet3 = new Helmet();
                newLightHelmet3.InitializeItem(recipeCategory, recipeNumber, isCrafted: true);
                PlayerOperation.OrganizationHelmets.Add(newLightHelmet3);
                break;
            #endregion
            #region **CRAFT ARMOR**
            case 4:
                Armor newLightArmor0 = new Armor();
                newLightArmor0.InitializeItem(recipeCategory, recipeNumber, isCrafted: true);
                PlayerOperation.OrganizationArmor.Add(newLightArmor0);
                break;
            case 5:
                Armor newLightArmor1 = new Armor();
                newLightArmor1.InitializeItem(recipeCategory, recipeNumber, isCrafted: true);
                PlayerOperation.OrganizationArmor.Add(newLightArmor1);
                break;
            case 6:
                Armor newLightArmor2 = new Armor();
                newLightArmor2.InitializeItem(recipeCategory, recipeNumber, isCrafted: true);
                PlayerOperation.OrganizationArmor.Add(newLightArmor2);
                break;
            case 7:
                Armor newLightArmor3 = new Armor();
                newLightArmor3.InitializeItem(recipeCategory, recipeNumber, isCrafted: true);
                PlayerOperation.OrganizationArmor.Add(newLightArmor3);
                break;
            #endregion
            #region **CRAFT SHIELD**
            case 8:
                Shield newShield0 = new Shield();
                newShield0.InitializeItem(recipeCategory, recipeNumber, isCrafted: true);
                PlayerOperation.OrganizationShields.Add(newShield0);
                break;
            case 9:
                Shield newShield1 = new Shield();
                newShield1.InitializeItem(recipeCategory, recipeNumber, isCrafted: true);
                PlayerOperation.OrganizationShields.Add(newShield1);
                break;
            #endregion
            #region **CRAFT ONE HANDED EDGED WEAPON**
            // All six weapon categories go into the single OrganizationWeapons list. Their type is
            // carried by the category and number passed to InitializeItem.
            case 10:
                Weapon newWeapon0 = new Weapon();
                newWeapon0.InitializeItem(recipeCategory, recipeNumber, isCrafted: true);
                PlayerOperation.OrganizationWeapons.Add(newWeapon0);
                break;
            case 11:
                Weapon newWeapon1 = new Weapon();
                newWeapon1.InitializeItem(recipeCategory, recipeNumber, isCrafted: true);
                PlayerOperation.OrganizationWeapons.Add(newWeapon1);
                break;
            #endregion
            #region **CRAFT TWO HANDED EDGED WEAPON**
            case 12:
                Weapon newWeapon2 = new Weapon();
                newWeapon2.InitializeItem(recipeCategory, recipeNumber, isCrafted: true);
                PlayerOperation.OrganizationWeapons.Add(newWeapon2);
                break;
            case 13:
                Weapon newWeapon3 = new Weapon();
                newWeapon3.InitializeItem(recipeCategory, recipeNumber, isCrafted: true);
                PlayerOperation.OrganizationWeapons.Add(newWeapon3);
                break;
            #endregion
            #region **CRAFT ONE HANDED BLUNT**
            case 14:
                Weapon newWeapon4 = new Weapon();
                newWeapon4.InitializeItem(recipeCategory, recipeNumber, isCrafted: true);
                PlayerOperation.OrganizationWeapons.Add(newWeapon4);
                break;
            case 15:
                Weapon newWeapon5 = new Weapon();
                newWeapon5.InitializeItem(recipeCategory, recipeNumber, isCrafted: true);
                PlayerOperation.OrganizationWeapons.Add(newWeapon5);
                break;
            #endregion
            #region **CRAFT SIEGE MACHINE**
            case 16:
                // A siege machine is created with its parameterless constructor and none of this
                // recipe's values. It is attached to the first player party, so
                // Lists.PlayerPartyList must hold at least one party.
                Lists.PlayerPartyList[0].SiegeMachinesAttached.Add(new SiegeMachine());
                break;
                #endregion
        }
    }
    /// <summary>
    /// Subtracts every required amount from the first player base, with no lower bound. Without a
    /// passing CheckEnoughResources first, a base with 3 steel crafting a recipe needing 5 ends at
    /// -2. Materials with a requirement of 0 leave their inventory unchanged.
    /// </summary>
    public void ConsumeResources()
    {
        Lists.PlayerBaseList[0].inventorySteel -= steelRequired;
        Lists.PlayerBaseList[0].inventoryLeather -= leatherRequired;
        Lists.PlayerBaseList[0].inventoryCloth -= clothRequired;
        Lists.PlayerBaseList[0].inventoryPlastic -= plasticRequired;
        Lists.PlayerBaseList[0].inventoryWood -= woodRequired;
        Lists.PlayerBaseList[0].inventoryRubber -= rubberRequired;
        Lists.PlayerBaseList[0].inventorySaltpeter -= saltpeterRequired;
        Lists.PlayerBaseList[0].inventoryCamels -= camelsRequired;
    }
    /// <summary>
    /// Returns true only when the first player base covers all eight material requirements.
    /// </summary>
    public bool CheckEnoughResources()
    {
        // All eight checks read from this one base, the same Lists.PlayerBaseList[0] that
        // ConsumeResources subtracts from.
        RaiderHideout playerBase = Lists.PlayerBaseList[0];
        bool hasEnoughSteel = false;
        bool hasEnoughCloth = false;
        bool hasEnoughLeather = false;
        bool hasEnoughPlastic = false;
        bool hasEnoughWood = false;
        bool hasEnoughRubber = false;
        bool hasEnoughSaltpeter = false;
        bool hasEnoughCamels = false;

        // A material passes if the stock meets the requirement or the requirement is 0. The second
        // test matters only when a stock has gone negative: a stock of -2 with a requirement of 0
        // still passes, so an unused material never blocks crafting.
        if (playerBase.inventorySteel >= steelRequired || steelRequired == 0)
        {
            hasEnoughSteel = true;
        }
        if (playerBase.inventoryCloth >= clothRequired || clothRequired == 0)
        {
            hasEnoughCloth = true;
        }
        if (playerBase.inventoryLeather >= leatherRequired || leatherRequired == 0)
        {
            hasEnoughLeather = true;
        }
        if (playerBase.inventoryPlastic >= plasticRequired || plasticRequired == 0)
        {
            hasEnoughPlastic = true;
        }
        if (playerBase.inventoryWood >= woodRequired || woodRequired == 0)
        {
            hasEnoughWood = true;
        }
        if (playerBase.inventoryRubber >= rubberRequired || rubberRequired == 0)
        {
            hasEnoughRubber = true;
        }
        if (playerBase.inventorySaltpeter >= saltpeterRequired || saltpeterRequired == 0)
        {
            hasEnoughSaltpeter = true;
        }
        if (playerBase.inventoryCamels >= camelsRequired || camelsRequired == 0)
        {
            hasEnoughCamels = true;
        }

        // A single material short is enough to return false, and the caller is not told which one.
        if (hasEnoughSteel && hasEnoughCloth && hasEnoughLeather && hasEnoughPlastic && hasEnoughWood && hasEnoughRubber && hasEnoughSaltpeter && hasEnoughCamels)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Maps each category to the workshop the first player base must own. Categories 0–9 need the
    /// armorsmith, 10–13 the weaponsmith, 14–15 the metal press and 16 the siege factory.
    /// </summary>
    public bool CheckIfBuildingPresent()
    {
        RaiderHideout playerBase = Lists.PlayerBaseList[0];
        // Starts false, so any category without a case reports the building as missing.
        bool buildingIsPresent = false;

        // Each case copies one building flag of the base into the result. Recipes of the same
        // group always agree with each other.
        switch (recipeCategory)
        {
            #region **HELMET RECIPES REQUIRE ARMORSMITH'S**
            case 0:
                if (playerBase.hasArmorsmithBuilding)
                {
                    buildingIsPresent = true;
                }
                else
                {
                    buildingIsPresent = false;
                }
                break;
            case 1:
                if (playerBase.hasArmorsmithBuilding)
                {
                    buildingIsPresent = true;
                }
                else
                {
                    buildingIsPresent = false;
                }
                break;
            case 2:
                if (playerBase.hasArmorsmithBuilding)
                {
                    buildingIsPresent = true;
                }
                else
                {
                    buildingIsPresent = false;
                }
                break;
            case 3:
                if (playerBase.hasArmorsmithBuilding)
                {
                    buildingIsPresent = true;
                }
                else
                {
                    buildingIsPresent = false;
                }
                break;
            #endregion
            #region **ARMOR RECIPES REQUIRE ARMORSMITH'S**
            case 4:
                if (playerBase.hasArmorsmithBuilding)
                {
                    buildingIsPresent = true;
                }
                else
                {
                    buildingIsPresent = false;
                }
                break;
            case 5:
                if (playerBase.hasArmorsmithBuilding)
                {
                    buildingIsPresent = true;
                }
                else
                {
                    buildingIsPresent = false;
                }
                break;
            case 6:
                if (playerBase.hasArmorsmithBuilding)
                {
                    buildingIsPresent = true;
                }
                else
                {
                    buildingIsPresent = false;
                }
                break;
            case 7:
                if (playerBase.hasArmorsmithBuilding)
                {
                    buildingIsPresent = true;
                }
                else
                {
                    buildingIsPresent = false;
                }
                break;
            #endregion
            #region **SHIELD RECIPES REQUIRE ARMORSMITH'S**
            case 8:
                if (playerBase.hasArmorsmithBuilding)
                {
                    buildingIsPresent = true;
                }
                else
                {
                    buildingIsPresent = false;
                }
                break;
            case 9:
                if (playerBase.hasArmorsmithBuilding)
                {
                    buildingIsPresent = true;
                }
                else
                {
                    buildingIsPresent = false;
                }
                break;
            #endregion
            #region **ONE HANDED EDGED REQUIRE WEAPONSMITH**
            case 10:
                if (playerBase.hasWeaponsmithBuilding)
                {
                    buildingIsPresent = true;
                }
                else
                {
                    buildingIsPresent = false;
                }
                break;
            case 11:
                if (playerBase.hasWeaponsmithBuilding)
                {
                    buildingIsPresent = true;
                }
                else
                {
                    buildingIsPresent = false;
                }
                break;
            #endregion
            #region **TWO HANDED EDGED REQUIRE WEAPONSMITH**
            case 12:
                if (playerBase.hasWeaponsmithBuilding)
                {
                    buildingIsPresent = true;
                }
                else
                {
                    buildingIsPresent = false;
                }
                break;
            case 13:
                if (playerBase.hasWeaponsmithBuilding)
                {
                    buildingIsPresent = true;
                }
                else
                {
                    buildingIsPresent = false;
                }
                break;
            #endregion
            #region **ONE HANDED BLUNT REQUIRE METAL PRESS**
            // One-handed blunt weapons need the metal press rather than the weaponsmith that the
            // edged categories use.
            case 14:
                if (playerBase.hasMetalPressBuilding)
                {
                    buildingIsPresent = true;
                }
                else
                {
                    buildingIsPresent = false;
                }
                break;
            case 15:
                if (playerBase.hasMetalPressBuilding)
                {
                    buildingIsPresent = true;
                }
                else
                {
                    buildingIsPresent = false;
                }
                break;
            #endregion
            #region **SIEGE MACHINE REQUIRES SIEGE FACTORY**
            case 16:
                if (playerBase.hasSiegeFactory)
                {
                    buildingIsPresent = true;
                }
                else
                {
                    buildingIsPresent = false;
                }
                break;
                #endregion
        }

        return buildingIsPresent;
    }
    /// <summary>
    /// Filled by PopulateActions while CreateRecipe runs. Each instance starts with its own empty
    /// list.
    /// </summary>
    public List<Action> ActionsAvailable = new List<Action>();
    /// <summary>
    /// Wraps an action id in a new Action and appends it, so the order of the calls in the Create
    /// methods sets the order in the list.
    /// </summary>
    void PopulateActions(int _input)
    {
        ActionsAvailable.Add(new Action(_input));
    }




    /// <summary>
    /// Looks up display text by recipe number alone, so the category plays no part. A number that
    /// matches no case returns the initial empty name.
    /// </summary>
    public string GetName()
    {
        string name = "";

        switch (recipeNumber)
        {
            #region **LIGHT HELMET RECIPES**
            case 0:
                name = GameText.lHelmet0;
                break;
            case 1:
                name = GameText.lHelmet1;
                break;
            case 2:
                name = GameText.lHelmet2;
                break;
            case 3:
                name = GameText.lHelmet3;
                break;
            case 4:
                name = GameText.lHelmet4;
                break;
            case 5:
                name = GameText.lHelmet5;
                break;
            case 6:
                name = GameText.lHelmet6;
                break;
            case 7:
                name = GameText.lHelmet7;
                break;
            case 8:
                name = GameText.lHelmet8;
                break;
            case 9:
                name = GameText.lHelmet9;
                break;
            case 10:
                name = GameText.lHelmet10;
                break;
            #endregion
            #region **MEDIUM HELMET RECIPES**
            case 100:
                name = GameText.mHelmet0;
                break;
            case 101:
                name = GameText.mHelmet1;
                break;
            case 102:
                name = GameText.mHelmet2;
                break;
            case 103:
                name = GameText.mHelmet3;
                break;
            case 104:
                name = GameText.mHelmet4;
                break;
            case 105:
                name = GameText.mHelmet5;
                break;
            case 106:
                name = GameText.mHelmet6;
                break;
            case 107:
                name = GameText.mHelmet7;
                break;
            case 108:
                name = GameText.mHelmet8;
                break;
            case 109:
                name = GameText.mHelmet9;
                break;
            #endregion
            #region **SIEGE MACHINE RECIPES**
            // The siege machine name sits among the helmet numbers, so a siege recipe gets this
            // text only if its recipeNumber is 160.
            case 160:
                name = GameText.siegeMachine;
                break;
            #endregion
            #region **HEAVY HELMET RECIPES**
            case 200:
                name = GameText.hHelmet0;
                break;
            case 201:
                name = GameText.hHelmet1;
                break;
            case 202:
                name = GameText.hHelmet2;
                break;
            case 203:
                name = GameText.hHelmet3;
                break;
            case 204:
                name = GameText.hHelmet4;
                break;
            case 205:
                name = GameText.hHelmet5;
                break;
            #endregion
            #region **FULL-PLATE HELMET RECIPES**
            case 300:
                name = GameText.fHelmet0;
                break;
            case 301:
                name = GameText.fHelmet1;
                break;
            case 302:
                name = GameText.fHelmet2;
                break;
            case 303:
                name = GameText.fHelmet3;
                break;
            case 304:
                name = GameText.fHelmet4;
                break;
            #endregion
            #region **LIGHT ARMOR RECIPES**
            case 400:
                name = GameText.lArmor0;
                break;
            case 401:
                name = GameText.lArmor1;
                break;
            case 402:
                name = GameText.lArmor2;
                break;
            #endregion
            #region **MEDIUM ARMOR RECIPES**
            case 500:
                name = GameText.mArmor0;
                break;
            case 501:
                name = GameText.mArmor1;
                break;
            case 502:
                name = GameText.mArmor2;
                break;
            #endregion
            #region **HEAVY ARMOR RECIPES**
            case 600:
                name = GameText.hArmor0;
                break;
            case 601:
                name = GameText.hArmor1;
                break;
            case 602:
                name = GameText.hArmor2;
                break;
            #endregion
            #region **FULL-PLATE ARMOR RECIPES**
            case 700:
                name = GameText.fArmor0;
                break;
            case 701:
                name = GameText.fArmor1;
                break;
            #endregion
            #region **SHIELD RECIPES**
            // The shield numbers come in two pairs, 800–801 and 900–901, which fall in the
            // hundreds blocks of the two shield categories 8 and 9.
            case 800:
                name = GameText.shield0;
                break;
            case 801:
                name = GameText.shield1;
                break;
            case 900:
                name = GameText.shield10;
                break;
            case 901:
                name = GameText.shield11;
                break;
            #endregion
            #region **MELEE EDGED ONE-HANDED WEAPON**
            case 1000:
                name = GameText.edgedOneHanded0;
                break;
            case 1001:
                name = GameText.edgedOneHanded1;
                break;
            case 1002:
                name = GameText.edgedOneHanded2;
                break;
            case 1003:
                name = GameText.edgedOneHanded3;
                break;
            #endregion
            #region **MELEE EDGED TWO-HANDED WEAPON**
            case 1100:
                name = GameText.edgedTwoHanded0;
                break;
            case 1101:
                name = GameText.edgedTwoHanded1;
                break;
            case 1102:
                name = GameText.edgedTwoHanded2;
                break;
            #endregion
            #region **MELEE BLUNT ONE-HANDED WEAPON**
            case 1200:
                name = GameText.bluntOneHanded0;
                break;
            case 1201:
                name = GameText.bluntOneHanded1;
                break;
            case 1202:
                name = GameText.bluntOneHanded2;
                break;
            #endregion
            #region **MELEE BLUNT TWO-HANDED WEAPON**
            case 1300:
                name = GameText.bluntTwoHanded0;
                break;
            case 1301:
                name = GameText.bluntTwoHanded1;
                break;
            case 1302:
                name = GameText.bluntTwoHanded2;
                break;
            #endregion
            #region **PROJECTILE ONE-HANDED WEAPON**
            case 1400:
                name = GameText.projectileOneHanded0;
                break;
            case 1401:
                name = GameText.projectileOneHanded1;
                break;
            case 1402:
                name = GameText.projectileOneHanded2;
                break;
            #endregion
            #region **PROJECTILE TWO-HANDED WEAPON**
            case 1500:
                name = GameText.projectileTwoHanded0;
                break;
            case 1501:
                name = GameText.projectileTwoHanded1;
                break;
            case 1502:
                name = GameText.projectileTwoHanded2;
                break;
                #endregion
        }
        return name;
    }
    /// <summary>
    /// Uses the same recipe-number mapping as GetName. When a case is added to one, adding it to
    /// the other keeps a recipe's name and description in step.
    /// </summary>
    public string GetDescription()
    {
        string description = "";

        // A number that matches no case returns the initial empty description.
        switch (recipeNumber)
        {
            #region **LIGHT HELMET RECIPES**
            case 0:
                description = GameText.lHelmet0Desc;
                break;
            case 1:
                description = GameText.lHelmet1Desc;
                break;
            case 2:
                description = GameText.lHelmet2Desc;
                break;
            case 3:
                description = GameText.lHelmet3Desc;
                break;
            case 4:
                description = GameText.lHelmet4Desc;
                break;
            case 5:
                description = GameText.lHelmet5Desc;
                break;
            case 6:
                description = GameText.lHelmet6Desc;
                break;
            case 7:
                description = GameText.lHelmet7Desc;
                break;
            case 8:
                description = GameText.lHelmet8Desc;
                break;
            case 9:
                description = GameText.lHelmet9Desc;
                break;
            case 10:
                description = GameText.lHelmet10Desc;
                break;
            #endregion
            #region **MEDIUM HELMET RECIPES**
            case 100:
                description = GameText.mHelmet0Desc;
                break;
            case 101:
                description = GameText.mHelmet1Desc;
                break;
            case 102:
                description = GameText.mHelmet2Desc;
                break;
            case 103:
                description = GameText.mHelmet3Desc;
                break;
            case 104:
                description = GameText.mHelmet4Desc;
                break;
            case 105:
                description = GameText.mHelmet5Desc;
                break;
            case 106:
                description = GameText.mHelmet6Desc;
                break;
            case 107:
                description = GameText.mHelmet7Desc;
                break;
            case 108:
                description = GameText.mHelmet8Desc;
                break;
            case 109:
                description = GameText.mHelmet9Desc;
                break;
            #endregion
            #region **SIEGE MACHINE RECIPES**
            case 160:
                description = GameText.siegeMachineDesc;
                break;
            #endregion
            #region **HEAVY HELMET RECIPES**
            case 200:
                description = GameText.hHelmet0Desc;
                break;
            case 201:
                description = GameText.hHelmet1Desc;
                break;
            case 202:
                description = GameText.hHelmet2Desc;
                break;
            case 203:
                description = GameText.hHelmet3Desc;
                break;
            case 204:
                description = GameText.hHelmet4Desc;
                break;
            case 205:
                description = GameText.hHelmet5Desc;
                break;
            #endregion
            #region **FULL-PLATE HELMET RECIPES**
            case 300:
                description = GameText.fHelmet0Desc;
                break;
            case 301:
                description = GameText.fHelmet1Desc;
                break;
            case 302:
                description = GameText.fHelmet2Desc;
                break;
            case 303:
                description = GameText.fHelmet3Desc;
                break;
            case 304:
                description = GameText.fHelmet4Desc;
                break;
            #endregion
            #region **LIGHT ARMOR RECIPES**
            case 400:
                description = GameText.lArmor0Desc;
                break;
            case 401:
                description = GameText.lArmor1Desc;
                break;
            case 402:
                description = GameText.lArmor2Desc;
                break;
            #endregion
            #region **MEDIUM ARMOR RECIPES**
            case 500:
                description = GameText.mArmor0Desc;
                break;
            case 501:
                description = GameText.mArmor1Desc;
                break;
            case 502:
                description = GameText.mArmor2Desc;
                break;
            #endregion
            #region **HEAVY ARMOR RECIPES**
            case 600:
                description = GameText.hArmor0Desc;
                break;
            case 601:
                description = GameText.hArmor1Desc;
                break;
            case 602:
                description = GameText.hArmor2Desc;
                break;
            #endregion
            #region **FULL-PLATE ARMOR RECIPES**
            case 700:
                description = GameText.fArmor0Desc;
                break;
            case 701:
                description = GameText.fArmor1Desc;
                break;
            #endregion
            #region **SHIELD RECIPES**
            case 800:
                description = GameText.shield0Desc;
                break;
            case 801:
                description = GameText.shield1Desc;
                break;
            case 900:
                description = GameText.shield10Desc;
                break;
            case 901:
                description = GameText.shield11Desc;
                break;
            #endregion
            #region **MELEE EDGED ONE-HANDED WEAPON**
            case 1000:
                description = GameText.edgedOneHanded0Desc;
                break;
            case 1001:
                description = GameText.edgedOneHanded1Desc;
                break;
            case 1002:
                description = GameText.edgedOneHanded2Desc;
                break;
            case 1003:
                description = GameText.edgedOneHanded3Desc;
                break;
            #endregion
            #region **MELEE EDGED TWO-HANDED WEAPON**
            case 1100:
                description = GameText.edgedTwoHanded0Desc;
                break;
            case 1101:
                description = GameText.edgedTwoHanded1Desc;
                break;
            case 1102:
                description = GameText.edgedTwoHanded2Desc;
                break;
            #endregion
            #region **MELEE BLUNT ONE-HANDED WEAPON**
            case 1200:
                description = GameText.bluntOneHanded0Desc;
                break;
            case 1201:
                description = GameText.bluntOneHanded1Desc;
                break;
            case 1202:
                description = GameText.bluntOneHanded2Desc;
                break;
            #endregion
            #region **MELEE BLUNT TWO-HANDED WEAPON**
            case 1300:
                description = GameText.bluntTwoHanded0Desc;
                break;
            case 1301:
                description = GameText.bluntTwoHanded1Desc;
                break;
            case 1302:
                description = GameText.bluntTwoHanded2Desc;
                break;
            #endregion
            #region **PROJECTILE ONE-HANDED WEAPON**
            case 1400:
                description = GameText.projectileOneHanded0Desc;
                break;
            case 1401:
                description = GameText.projectileOneHanded1Desc;
                break;
            case 1402:
                description = GameText.projectileOneHanded2Desc;
                break;
            #endregion
            #region **PROJECTILE TWO-HANDED WEAPON**
            case 1500:
                description = GameText.projectileTwoHanded0Desc;
                break;
            case 1501:
                description = GameText.projectileTwoHanded1Desc;
                break;
            case 1502:
                description = GameText.projectileTwoHanded2Desc;
                break;
                #endregion
        }
        return description;
    }
    /// <summary>
    /// Formats the penalties by category. The stamina part is appended for exactly the categories
    /// where CreateRecipe assigns a GameData stamina penalty instead of 0: 2, 3, 5–9, 11, 13 and
    /// 15. Category 16 has no case and returns an empty string.
    /// </summary>
    public string GetPenalty()
    {
        string penalty = "";

        switch (recipeCategory)
        {
            #region **HELMET RECIPES**
            case 0:
                // With itemPenalty 2, this produces "(-2) " followed by the itemPenalty text from
                // GameText.
                penalty = "(-" + itemPenalty + ") " + GameText.itemPenalty;
                break;
            case 1:
                penalty = "(-" + itemPenalty + ") " + GameText.itemPenalty;
                break;
            case 2:
                // With itemPenalty 2 and itemStaminaPenalty 1, this produces "(-2) ", the penalty
                // text, then ", (-1) " and the stamina text.
                penalty = "(-" + itemPenalty + ") " + GameText.itemPenalty + ", (-" + itemStaminaPenalty + ") " + GameText.stamina;
                break;
            case 3:
                penalty = "(-" + itemPenalty + ") " + GameText.itemPenalty + ", (-" + itemStaminaPenalty + ") " + GameText.stamina;
                break;
            #endregion
            #region **ARMOR RECIPES**
            case 4:
                penalty = "(-" + itemPenalty + ") " + GameText.itemPenalty;
                break;
            case 5:
                penalty = "(-" + itemPenalty + ") " + GameText.itemPenalty + ", (-" + itemStaminaPenalty + ") " + GameText.stamina;
                break;
            case 6:
                penalty = "(-" + itemPenalty + ") " + GameText.itemPenalty + ", (-" + itemStaminaPenalty + ") " + GameText.stamina;
                break;
            case 7:
                penalty = "(-" + itemPenalty + ") " + GameText.itemPenalty + ", (-" + itemStaminaPenalty + ") " + GameText.stamina;
                break;
            #endregion
            #region **SHIELD RECIPES**
            case 8:
                penalty = "(-" + itemPenalty + ") " + GameText.itemPenalty + ", (-" + itemStaminaPenalty + ") " + GameText.stamina;
                break;
            case 9:
                penalty = "(-" + itemPenalty + ") " + GameText.itemPenalty + ", (-" + itemStaminaPenalty + ") " + GameText.stamina;
                break;
            #endregion
            #region **ONE HANDED EDGED**
            case 10:
                penalty = "(-" + itemPenalty + ") " + GameText.itemPenalty;
                break;
            case 11:
                penalty = "(-" + itemPenalty + ") " + GameText.itemPenalty + ", (-" + itemStaminaPenalty + ") " + GameText.stamina;
                break;
            #endregion
            #region **TWO HANDED EDGED**
            case 12:
                penalty = "(-" + itemPenalty + ") " + GameText.itemPenalty;
                break;
            case 13:
                penalty = "(-" + itemPenalty + ") " + GameText.itemPenalty + ", (-" + itemStaminaPenalty + ") " + GameText.stamina;
                break;
            #endregion
            #region **ONE HANDED BLUNT**
            case 14:
                penalty = "(-" + itemPenalty + ") " + GameText.itemPenalty;
                break;
            case 15:
                penalty = "(-" + itemPenalty + ") " + GameText.itemPenalty + ", (-" + itemStaminaPenalty + ") " + GameText.stamina;
                break;
                #endregion
        }
        return penalty;
    }
}
