/*
 * Builds a body armor item from a category and number given by the caller. InitializeItem fills
 * the identity and recipe fields, lets CreateArmorType set the penalties and roll armor and hit
 * points for the category, adds the crafting bonus when asked, and last multiplies itemCost by
 * armorPoints. The multiply comes after the crafted-bonus step, so it uses armorPoints as they
 * stand after that step.
 */
using System;

/// <summary>
/// Body armor: light, medium, heavy and soldier armor.
/// </summary>
[Serializable]
public class Armor : Item
{
    public void InitializeItem(int _category, int _number, bool isCrafted)
    {
        isCraftedItem = isCrafted; // crafted: rolls the crafting bonus as Weapon and Shield do
        itemMasterCategory = (int)ItemCategoryList.armor;
        itemCategory = _category; // 4 light, 5 medium, 6 heavy, 7 combat fatigues
        itemNumber = _number; // 400-402, 500-502, 600-602, 700-701
        recipeCategory = _category;
        recipeNumber = _number;
        // Example: 501 % 100 = 1 and 700 % 100 = 0, so each category's numbers index its own list
        // from 0.
        iconNumber = itemNumber % 100; // GameSprites.LightArmor, MediumArmor, HeavyArmor, SoldierArmor

        CreateArmorType();

        if (isCraftedItem)
        {
            ApplyCraftedBonus();
        }

        // Whatever itemCost holds here is scaled by the armor roll: a cost of 10 with 6 armor
        // points becomes 60.
        itemCost *= armorPoints;
    }

    void CreateArmorType()
    {
        // A category other than the four leaves the penalties, armorPoints and hitPoints
        // untouched, and the cost multiply then uses whatever armorPoints already held.
        switch (itemCategory)
        {
            case ItemCategories.ArmorLight:
                // Item.GetPenalty reads "None" for light armor
                hitCritPenalty = 0;
                staminaPenalty = 0;
                armorPoints = UnityEngine.Random.Range(GameData.lightArmorPointBonus, GameData.lightArmorPointBonusHigh);
                // Light armor uses the same light hit point range as light helmets.
                hitPoints = UnityEngine.Random.Range(GameData.lightHitpointBonus, GameData.lightHitpointBonusHigh);
                break;

            case ItemCategories.ArmorMedium:
                // Penalties step up with weight: medium uses the small stamina penalty, heavy the
                // medium one, combat fatigues the large one.
                hitCritPenalty = GameData.mediumPenalty;
                staminaPenalty = GameData.staminaPenaltySmall;
                armorPoints = UnityEngine.Random.Range(GameData.mediumArmorPointBonus, GameData.mediumArmorPointBonusHigh);
                hitPoints = UnityEngine.Random.Range(GameData.mediumHitpointBonus, GameData.mediumHitpointBonusHigh);
                break;

            case ItemCategories.ArmorHeavy:
                hitCritPenalty = GameData.heavyPenalty;
                staminaPenalty = GameData.staminaPenaltyMedium;
                armorPoints = UnityEngine.Random.Range(GameData.heavyArmorPointBonus, GameData.heavyArmorPointBonusHigh);
                hitPoints = UnityEngine.Random.Range(GameData.heavyHitpointBonus, GameData.heavyHitpointBonusHigh);
                break;

            // Combat fatigues take the very heavy penalty and the very heavy armor and hit point
            // ranges.
            case ItemCategories.ArmorCombatFatigues:
                hitCritPenalty = GameData.veryHeavyPenalty;
                staminaPenalty = GameData.staminaPenaltyLarge;
                armorPoints = UnityEngine.Random.Range(GameData.veryHeavyArmorPointBonus, GameData.veryHeavyArmorPointBonusHigh);
                hitPoints = UnityEngine.Random.Range(GameData.veryHeavyHitpointBonus, GameData.veryHeavyHitpointBonusHigh);
                break;
        }
    }
}
