/*
 * Sets up a shield item. The category picks light (8) or heavy (9) stats and the item number picks
 * the icon. An optional crafted bonus follows, then the price is scaled by armor points and two
 * action ids are appended.
 */
using System;

    [Serializable]
    public class Shield : Item
    {
        public void InitializeItem(int _category, int _number, bool isCrafted)
        {
            isCraftedItem = isCrafted; // This is actually marketGenerated, however really any item the player gets outside craft uses this too!
            itemMasterCategory = (int)ItemCategoryList.shield;
            itemCategory = _category; // Field from item, link type
            itemNumber = _number;
            recipeCategory = _category; // Same number as record
            recipeNumber = _number;

            CreateShieldType();

            if (isCraftedItem) // IF IS MARKET GENERATED
            {
                ApplyCraftedBonus();
            }

            // This runs after the crafted bonus, so the price uses armorPoints as they stand then;
            // a cost of 10 with 3 armor points becomes 30.
            itemCost *= armorPoints;
            PopulateActions(220);
            PopulateActions(221);
        }

        void CreateShieldType()
        {
            // A category other than 8 or 9 sets no stats, so the cost is multiplied by whatever
            // armorPoints already holds.
            switch (itemCategory)
            {
                case 8:

                    hitCritPenalty = GameData.lightPenalty;
                    staminaPenalty = GameData.staminaPenaltySmall;
                    armorPoints = GameData.lightShieldArmorPointBonus;
                    // The int Random.Range excludes the upper value, so hit points run from the
                    // low bonus to one below the high one.
                    hitPoints = UnityEngine.Random.Range(GameData.lightHitpointBonus, GameData.lightHitpointBonusHigh);
                    blockBonus = 20;
                    CreateLightShield();
                    break;

                case 9:

                    hitCritPenalty = GameData.heavyPenalty;
                    staminaPenalty = GameData.staminaPenaltySmall;
                    armorPoints = GameData.heavyShieldArmorPointBonus;
                    hitPoints = UnityEngine.Random.Range(GameData.mediumHitpointBonus, GameData.mediumHitpointBonusHigh);
                    blockBonus = 30;
                    CreateHeavyShield();
                    break;
            }
        }

        void CreateLightShield()
        {
            switch (itemNumber)
            {
//Serrated Shield//
                case 800:
                    iconNumber = 0;
                    break;

//Spiked Shield//
                case 801:
                    iconNumber = 1;
                    break;
            }
        }

        void CreateHeavyShield()
        {
            switch (itemNumber)
            {
//Tortoise Shield//
                case 900:
                    iconNumber = 0;
                    break;

//Barricade Shield//
                case 901:
                    iconNumber = 1;
                    break;
            }
        }

        void PopulateActions(int _input)
        {
            ActionsAvailable.Add(new Action(_input));
        }
    }
