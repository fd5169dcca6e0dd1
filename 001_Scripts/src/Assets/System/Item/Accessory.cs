using System;

/// <summary>
/// Accessories: the organisation's six non-combat slots, combat accessories and the governor's crown.
/// </summary>
[Serializable]
public class Accessory : Item
{
    public string rarityLabel;

    // Combat accessories by rarity (Item.GetName: 5000-5015 passive, 5020-5025 activated)
    static readonly int[] CommonAccessories = { 5000, 5002, 5004, 5006, 5009, 5011 };
    static readonly int[] RareAccessories = { 5001, 5003, 5005, 5007, 5008, 5010, 5014, 5020, 5022 };
    static readonly int[] LegendaryAccessories = { 5012, 5013, 5015, 5021, 5023, 5024, 5025 };
    const int CommonChance = 60;
    const int RareChance = 30;

    // The six slots of the organisation (Raiders.GameStart): 5500 Water Purifier ... 5505 Toothbrush
    public void InitializeNonCombatAccessory(int _slot)
    {
        CreateAccessory(5500 + _slot);
        rarityLabel = GameText.uniqueAccessory;
    }

    // A rarity is rolled, then an accessory of that rarity (worn by hostiles, looted after combat)
    public void InitializeCombatAccessory()
    {
        int[] _pool;
        int _roll = UnityEngine.Random.Range(0, 100);

        if (_roll < CommonChance)
        {
            _pool = CommonAccessories;
            rarityLabel = GameText.common;
        }
        else if (_roll < CommonChance + RareChance)
        {
            _pool = RareAccessories;
            rarityLabel = GameText.rare;
        }
        else
        {
            _pool = LegendaryAccessories;
            rarityLabel = GameText.legendary;
        }

        CreateAccessory(_pool[UnityEngine.Random.Range(0, _pool.Length)]);
    }

    // The governor's crown (PlayerOrganization.AddItems): named by Item.GetName as The Crown (206)
    public void InitializeCrown()
    {
        CreateAccessory(206);
        isCrown = true;
        iconNumber = 28; // GameSprites.Accessories: after the 28 accessories of Item.GetName
        rarityLabel = GameText.legendary;
    }

    void CreateAccessory(int _number)
    {
        itemMasterCategory = (int)ItemCategoryList.accessory;
        itemCategory = ItemCategories.Accessory;
        itemNumber = _number;
        recipeCategory = itemCategory;
        recipeNumber = _number;

        // GameSprites.Accessories: 5000-5015 -> 0-15, 5020-5025 -> 16-21, 5500-5505 -> 22-27
        if (itemNumber >= 5500)
        {
            iconNumber = itemNumber - 5500 + 22;
        }
        else if (itemNumber >= 5020)
        {
            iconNumber = itemNumber - 5020 + 16;
        }
        else if (itemNumber >= 5000)
        {
            iconNumber = itemNumber - 5000;
        }

        switch (itemNumber)
        {
//Shades//
            case 5000:
                hitDamageBonus = GameData.shadesBonus;
                break;
//Eye Patch (Right)//
            case 5001:
                criticalDamageBonus = GameData.eyePatchBonus;
                break;
//Car Dice//
            case 5002:
                hitChanceBonus = GameData.diceBonus;
                break;
//Drum//
            case 5003:
                initiativeBonus = GameData.drumBonus;
                break;
//Dust Mask//
            case 5004:
                staminaBonus = GameData.dustMaskBonus;
                break;
//Brass Knuckles//
            case 5005:
                hitDamageBonus = GameData.brassKnucklesBonus;
                break;
//Filtration Mask//
            case 5006:
                staminaBonus = GameData.filtrationMaskBonus;
                break;
//Bone Bracelet//
            case 5007:
                initiativeBonus = GameData.boneBraceletBonus;
                break;
//Lucky Charm//
            case 5010:
                hitPointsBonus = GameData.luckyCharmBonus;
                break;
//Eye Patch (Left)//
            case 5011:
                hitDamageBonus = GameData.eyePatchTwoBonus;
                break;
//Groin Plate//
            case 5014:
                hitPointsBonus = GameData.groinPlateBonus;
                break;
//Skull Cup//
            case 5015:
                hitPointsBonus = GameData.skullCupBonus;
                break;
//Monocle, Mouthguard, Welding Goggles, Sock Monkey and the organisation's accessories: Unit.AddAccessoryBonus sets their flags//

//Aid Kit, Taser, Inhaler, Bugle, Suicide Vest//
            case 5020:
                PopulateActions(240);
                break;
            case 5021:
                PopulateActions(241);
                break;
            case 5022:
                PopulateActions(242);
                break;
            case 5023:
                PopulateActions(243);
                break;
            case 5024:
                PopulateActions(244);
                break;
//Radio: Artillery Strike//
            case 5025:
                PopulateActions(1001);
                break;
        }
    }

    public string GetBonusDescription()
    {
        string s = "";

        if (isCrown)
        {
            return GameText.none;
        }

        switch (itemNumber)
        {
            case 5500:
                s = "(+" + GameData.waterBonus + ") " + GameText.accessory0ocDesc;
                break;
            case 5501:
                s = "(+" + GameData.campingLanternBonus + ") " + GameText.accessory1ocDesc;
                break;
            case 5502:
                s = "(+" + GameData.metalDetectorBonus + ") " + GameText.accessory2ocDesc;
                break;
            case 5503:
                s = "(+" + GameData.woodSawBonus + ") " + GameText.accessory3ocDesc;
                break;
            case 5504:
                s = GameText.accessory4ocDesc;
                break;
            case 5505:
                s = "(+" + GameData.toothBrushBonus + ") " + GameText.accessory5ocDesc;
                break;
            default:
                s = GetAccessoryBonusDescriptionForLoot();
                break;
        }
        return s;
    }

    void PopulateActions(int _input)
    {
        ActionsAvailable.Add(new Action(_input));
    }
}
