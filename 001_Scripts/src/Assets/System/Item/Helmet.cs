/*
 * Builds a helmet from a category and number given by the caller, in the same order as Armor.
 * InitializeItem fills the identity fields, lets CreateHelmetType roll the stats and set the
 * penalties for the category, marks number 206 as the crown, adds the crafting bonus when asked,
 * and last scales itemCost by armorPoints. The crown flag only marks the item; its stats come from
 * whatever category it is created with.
 */
using System;

/// <summary>
/// Head gear: light, medium, heavy and very heavy helmets.
/// </summary>
[Serializable]
public class Helmet : Item
{
    public void InitializeItem(int _category, int _number, bool isCrafted)
    {
        isCraftedItem = isCrafted; // crafted (and the governor's crown): rolls the crafting bonus as Weapon and Shield do
        itemMasterCategory = (int)ItemCategoryList.helmet;
        itemCategory = _category; // 0 light, 1 medium, 2 heavy, 3 very heavy
        itemNumber = _number; // 0-10, 100-110, 200-206, 300-304
        recipeCategory = _category;
        recipeNumber = _number;
        // 206 % 100 = 6, so the crown uses icon 6 of its category's list.
        iconNumber = itemNumber % 100; // GameSprites.LightHelmets, MediumHelmets, HeavyHelmets, VeryHeavyHelmets

        CreateHelmetType();

        // Checked on itemNumber alone, whatever the category.
        if (itemNumber == 206) // The Crown
        {
            isCrown = true;
        }

        if (isCraftedItem)
        {
            ApplyCraftedBonus();
        }

        // Runs last, so the cost uses armorPoints as they stand after the crafted-bonus step.
        itemCost *= armorPoints;
    }

    void CreateHelmetType()
    {
        // An unknown category leaves the penalties and rolls untouched before the cost multiply.
        switch (itemCategory)
        {
            case ItemCategories.HelmetLight:
                // Unlike light armor, a light helmet carries a hit/crit penalty, lightPenalty.
                hitCritPenalty = GameData.lightPenalty;
                // Light and medium helmets have no stamina penalty, and heavy and very heavy both
                // use staminaPenaltySmall, where Armor steps up with each category.
                staminaPenalty = 0;
                // Helmets roll their own armor point ranges but reuse Armor's hit point range for
                // each weight class.
                armorPoints = UnityEngine.Random.Range(GameData.lightHelmetArmorPointBonus, GameData.lightHelmetArmorPointBonusHigh);
                hitPoints = UnityEngine.Random.Range(GameData.lightHitpointBonus, GameData.lightHitpointBonusHigh);
                break;

            case ItemCategories.HelmetMedium:
                hitCritPenalty = GameData.mediumPenalty;
                staminaPenalty = 0;
                armorPoints = UnityEngine.Random.Range(GameData.mediumHelmetArmorPointBonus, GameData.mediumHelmetArmorPointBonusHigh);
                hitPoints = UnityEngine.Random.Range(GameData.mediumHitpointBonus, GameData.mediumHitpointBonusHigh);
                break;

            case ItemCategories.HelmetHeavy:
                hitCritPenalty = GameData.heavyPenalty;
                staminaPenalty = GameData.staminaPenaltySmall;
                armorPoints = UnityEngine.Random.Range(GameData.heavyHelmetArmorPointBonus, GameData.heavyHelmetArmorPointBonusHigh);
                hitPoints = UnityEngine.Random.Range(GameData.heavyHitpointBonus, GameData.heavyHitpointBonusHigh);
                break;

            case ItemCategories.HelmetVeryHeavy:
                hitCritPenalty = GameData.veryHeavyPenalty;
                staminaPenalty = GameData.staminaPenaltySmall;
                armorPoints = UnityEngine.Random.Range(GameData.veryHeavyHelmetArmorPointBonus, GameData.veryHeavyHelmetArmorPointBonusHigh);
                hitPoints = UnityEngine.Random.Range(GameData.veryHeavyHitpointBonus, GameData.veryHeavyHitpointBonusHigh);
                break;
        }
    }
}
