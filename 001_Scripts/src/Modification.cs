// Class to hold data about the modifications used on Items.
// Add data for any new Item Modifications to this class.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Describes one item modification by its number: the constructor turns that number into stat
/// bonuses and steel and plastic costs, and the other methods map the same number to a display
/// name, description text and sprite. The number is the only key, so every switch must agree on the
/// numbering. The tens digit groups the item kind and the units digit is the slot within it; for
/// example, 42 is entry 2 of the ranged one-hand group. Marked serializable so Unity can store
/// these public fields inside other serialized data.
/// </summary>
[System.Serializable]
public class Modification
{
    /// <summary>
    /// Key read by every switch in the class. Values outside the listed cases are not rejected:
    /// they fall to each default branch, which leaves the bonuses and costs at 0, the name and
    /// description empty and a passed image unchanged.
    /// </summary>
    public int modificationNumber;
    /// <summary>
    /// Set only by AssignResourcesRequired. For a listed number, one of steel or plastic is 10 and
    /// the other is 30; for a number no case matches, both stay 0.
    /// </summary>
    public int steelRequired;
    public int plasticRequired;
    public bool addedToItem;
    /// <summary>
    /// Of the bonus fields from here down to hitCritBonus, SetModificationBonus sets at most one
    /// per number, to the same value as descriptionBonus. The rest keep the int default of 0, so
    /// summing every bonus field gives just that one bonus.
    /// </summary>
    public int hitBonus;
    public int damageBonus;
    public int bleedBonus;
    public int staminaBonus;
    public int initiativeBonus;
    public int multipleBonus;
    public int suppressionBonus;
    public int ammoBonus;
    public int armorBonus;
    public int hitPointBonus;
    public int hitCritBonus;
    /// <summary>
    /// The magnitude printed by GetModificationDescription. It duplicates whichever stat field the
    /// number set, and the sign shown in the text is chosen there, not stored here.
    /// </summary>
    public int descriptionBonus;


    // Constructor for modifications made in code
    public Modification(int _number)
    {
        // Must be assigned before the two calls below, since both switch on it. If they ran first,
        // they would see the default 0 and fill in the values for modification 0.
        modificationNumber = _number;
        // The two setters write disjoint fields, so their order between themselves does not
        // matter. The GameData values are copied into int fields at construction, so a later
        // change in GameData does not reach an existing instance.
        SetModificationBonus();
        AssignResourcesRequired();
    }

    /// <summary>
    /// Looks up the GameData value for the number and stores it in descriptionBonus and in one stat
    /// field. The weapon groups share sources: every slot 0 gets modHitChance and every slot 1 gets
    /// modDamage. Slot 2 differs by group: bleed for edged one-hand, stamina for blunt one-hand,
    /// suppression for ranged one-hand, and multiple for all three two-hand groups.
    /// </summary>
    private void SetModificationBonus()
    {
        // Held in a local so the same value goes to both descriptionBonus and the stat field in
        // each case.
        var bonus = 0;
        switch(modificationNumber)
        {
            // Edged, 1 hand
            case 0:
                bonus = GameData.modHitChance;
                descriptionBonus = bonus;
                hitBonus = bonus;
                break;
            case 1:
                bonus = GameData.modDamage;
                descriptionBonus = bonus;
                damageBonus = bonus;
                break;
            case 2:
                bonus = GameData.modBleed;
                descriptionBonus = bonus;
                bleedBonus = bonus;
                break;
            // Edged, 2 hand
            case 10:
                bonus = GameData.modHitChance;
                descriptionBonus = bonus;
                hitBonus = bonus;
                break;
            case 11:
                bonus = GameData.modDamage;
                descriptionBonus = bonus;
                damageBonus = bonus;
                break;
            case 12:
                bonus = GameData.modMultiple;
                descriptionBonus = bonus;
                multipleBonus = bonus;
                break;
            // Blunt, 1 hand
            case 20:
                bonus = GameData.modHitChance;
                descriptionBonus = bonus;
                hitBonus = bonus;
                break;
            case 21:
                bonus = GameData.modDamage;
                descriptionBonus = bonus;
                damageBonus = bonus;
                break;
            case 22:
                bonus = GameData.modStamina;
                descriptionBonus = bonus;
                staminaBonus = bonus;
                break;
            // Blunt, 2 hand
            case 30:
                bonus = GameData.modHitChance;
                descriptionBonus = bonus;
                hitBonus = bonus;
                break;
            case 31:
                bonus = GameData.modDamage;
                descriptionBonus = bonus;
                damageBonus = bonus;
                break;
            case 32:
                bonus = GameData.modMultiple;
                descriptionBonus = bonus;
                multipleBonus = bonus;
                break;
            // Ranged, 1 hand
            case 40:
                bonus = GameData.modHitChance;
                descriptionBonus = bonus;
                hitBonus = bonus;
                break;
            case 41:
                bonus = GameData.modDamage;
                descriptionBonus = bonus;
                damageBonus = bonus;
                break;
            case 42:
                bonus = GameData.modSuppression;
                descriptionBonus = bonus;
                suppressionBonus = bonus;
                break;
            case 43:
                // The ammo bonus is a fixed 2 rather than a GameData value, here and in case 53.
                // With descriptionBonus = 2, the description reads "+2 " followed by the GameText
                // entry.
                bonus = 2;
                descriptionBonus = bonus;
                ammoBonus = bonus;
                break;
            // Ranged, 2 hand
            case 50:
                bonus = GameData.modHitChance;
                descriptionBonus = bonus;
                hitBonus = bonus;
                break;
            case 51:
                bonus = GameData.modDamage;
                descriptionBonus = bonus;
                damageBonus = bonus;
                break;
            case 52:
                bonus = GameData.modMultiple;
                descriptionBonus = bonus;
                multipleBonus = bonus;
                break;
            case 53:
                bonus = 2;
                descriptionBonus = bonus;
                ammoBonus = bonus;
                break;
            // Helmet
            case 100:
                // The hit point and armor bonuses come from separate GameData values for helmets
                // and for armor. The hit-crit bonus in 102 and 202 shares modHitCrit.
                bonus = GameData.modHelmetHitPointBonus;
                descriptionBonus = bonus;
                hitPointBonus = bonus;
                break;
            case 101:
                bonus = GameData.modHelmetArmorBonus;
                descriptionBonus = bonus;
                armorBonus = bonus;
                break;
            case 102:
                // GetModificationDescription prints a minus sign before this value, so the text
                // presents it as a reduction. hitCritBonus itself keeps whatever sign
                // GameData.modHitCrit has.
                bonus = GameData.modHitCrit;
                descriptionBonus = bonus;
                hitCritBonus = bonus;
                break;
            // Armor
            case 200:
                bonus = GameData.modArmorHitPointBonus;
                descriptionBonus = bonus;
                hitPointBonus = bonus;
                break;
            case 201:
                bonus = GameData.modArmorArmorBonus;
                descriptionBonus = bonus;
                armorBonus = bonus;
                break;
            case 202:
                bonus = GameData.modHitCrit;
                descriptionBonus = bonus;
                hitCritBonus = bonus;
                break;
            // Numbers 13, 33 and 54 have names, descriptions and sprites elsewhere in the class
            // but no case here or in AssignResourcesRequired. They therefore keep every bonus and
            // both costs at 0, and their description texts carry no number.
            default:
                break;
        }
    }

    /// <summary>
    /// The cost split is set per case and does not follow the bonus type. Hit-chance slots are
    /// steel-heavy in 10 and 40 but plastic-heavy in 0, 20, 30 and 50, so each new number needs its
    /// own entry here.
    /// </summary>
    private void AssignResourcesRequired()
    {
        // Costs are fixed and independent of GameData. Every listed number takes one cheap and one
        // expensive amount, totalling 40; for example, case 0 gives steel 10 and plastic 30.
        var cheapResourceRequired = 10;
        // Derived from the cheap cost, so changing the 10 changes both amounts: 10 * 3 = 30.
        var expensiveResourceRequired = cheapResourceRequired * 3;
        switch (modificationNumber)
        {
            // Edged, 1 hand
            case 0:
                steelRequired = cheapResourceRequired;
                plasticRequired = expensiveResourceRequired;
                break;
            case 1:
                steelRequired = expensiveResourceRequired;
                plasticRequired = cheapResourceRequired;
                break;
            case 2:
                steelRequired = expensiveResourceRequired;
                plasticRequired = cheapResourceRequired;
                break;
            // Edged, 2 hand
            case 10:
                steelRequired = expensiveResourceRequired;
                plasticRequired = cheapResourceRequired;
                break;
            case 11:
                steelRequired = cheapResourceRequired;
                plasticRequired = expensiveResourceRequired;
                break;
            case 12:
                steelRequired = expensiveResourceRequired;
                plasticRequired = cheapResourceRequired;
                break;
            // Blunt, 1 hand
            case 20:
                steelRequired = cheapResourceRequired;
                plasticRequired = expensiveResourceRequired;
                break;
            case 21:
                steelRequired = expensiveResourceRequired;
                plasticRequired = cheapResourceRequired;
                break;
            case 22:
                steelRequired = expensiveResourceRequired;
                plasticRequired = cheapResourceRequired;
                break;
            // Blunt, 2 hand
            case 30:
                steelRequired = cheapResourceRequired;
                plasticRequired = expensiveResourceRequired;
                break;
            case 31:
                steelRequired = expensiveResourceRequired;
                plasticRequired = cheapResourceRequired;
                break;
            case 32:
                steelRequired = expensiveResourceRequired;
                plasticRequired = cheapResourceRequired;
                break;
            // Ranged, 1 hand
            case 40:
                steelRequired = expensiveResourceRequired;
                plasticRequired = cheapResourceRequired;
                break;
            case 41:
                steelRequired = expensiveResourceRequired;
                plasticRequired = cheapResourceRequired;
                break;
            case 42:
                steelRequired = expensiveResourceRequired;
                plasticRequired = cheapResourceRequired;
                break;
            case 43:
                steelRequired = cheapResourceRequired;
                plasticRequired = expensiveResourceRequired;
                break;
            // Ranged, 2 hand
            case 50:
                steelRequired = cheapResourceRequired;
                plasticRequired = expensiveResourceRequired;
                break;
            case 51:
                steelRequired = cheapResourceRequired;
                plasticRequired = expensiveResourceRequired;
                break;
            case 52:
                steelRequired = expensiveResourceRequired;
                plasticRequired = cheapResourceRequired;
                break;
            case 53:
                steelRequired = expensiveResourceRequired;
                plasticRequired = cheapResourceRequired;
                break;
            // Helmet
            case 100:
                steelRequired = cheapResourceRequired;
                plasticRequired = expensiveResourceRequired;
                break;
            case 101:
                steelRequired = expensiveResourceRequired;
                plasticRequired = cheapResourceRequired;
                break;
            case 102:
                steelRequired = expensiveResourceRequired;
                plasticRequired = cheapResourceRequired;
                break;
            // Armor
            case 200:
                steelRequired = cheapResourceRequired;
                plasticRequired = expensiveResourceRequired;
                break;
            case 201:
                steelRequired = expensiveResourceRequired;
                plasticRequired = cheapResourceRequired;
                break;
            case 202:
                steelRequired = expensiveResourceRequired;
                plasticRequired = cheapResourceRequired;
                break;
            // An unlisted number leaves steelRequired and plasticRequired at their default of 0.
            default:
                break;
        }
    }

    // Returns the name of the modification
    public string GetModificationName()
    {
        // Starts empty so an unmatched number returns "" rather than null.
        var name = "";
        switch (modificationNumber)
        {
            case 0:
                name = GameText.e1Mod0;
                break;
            case 1:
                name = GameText.e1Mod1;
                break;
            case 2:
                name = GameText.e1Mod2;
                break;
            case 10:
                name = GameText.e2Mod0;
                break;
            case 11:
                name = GameText.e2Mod1;
                break;
            case 12:
                name = GameText.e2Mod2;
                break;
            case 13:
                name = GameText.e2Mod3;
                break;
            case 20:
                name = GameText.b1Mod0;
                break;
            case 21:
                name = GameText.b1Mod1;
                break;
            case 22:
                name = GameText.b1Mod2;
                break;
            case 30:
                name = GameText.b2Mod0;
                break;
            case 31:
                name = GameText.b2Mod1;
                break;
            case 32:
                name = GameText.b2Mod2;
                break;
            case 33:
                name = GameText.b2Mod3;
                break;
            case 40:
                name = GameText.r1Mod0;
                break;
            case 41:
                name = GameText.r1Mod1;
                break;
            case 42:
                name = GameText.r1Mod2;
                break;
            case 43:
                name = GameText.r1Mod3;
                break;
            case 50:
                name = GameText.r2Mod0;
                break;
            case 51:
                name = GameText.r2Mod1;
                break;
            case 52:
                name = GameText.r2Mod2;
                break;
            case 53:
                name = GameText.r2Mod3;
                break;
            case 54:
                name = GameText.r2Mod4;
                break;
            case 100:
                name = GameText.hMod0;
                break;
            case 101:
                name = GameText.hMod1;
                break;
            case 102:
                name = GameText.hMod2;
                break;
            case 200:
                name = GameText.aMod0;
                break;
            case 201:
                name = GameText.aMod1;
                break;
            case 202:
                name = GameText.aMod2;
                break;
            default:
                break;
        }
        // For callers, "" is the result for any number without a case here, which covers
        // everything outside the 0–54, 100–102 and 200–202 entries listed.
        return name;
    }

    // Returns a preset description of the modification
    public string GetModificationDescription()
    {
        // Uses the same empty default as the name. For most cases the sign and descriptionBonus
        // are joined in front of the GameText entry, so the number shown depends on the
        // constructor having run SetModificationBonus for this modificationNumber.
        var description = "";
        switch (modificationNumber)
        {
            case 0:
                // Worked case: if GameData.modHitChance were 5, descriptionBonus would be 5 and
                // this would yield "+5 " followed by GameText.e1Mod0Desc.
                description = "+" + descriptionBonus + " " + GameText.e1Mod0Desc;
                break;
            case 1:
                description = "+" + descriptionBonus + " " + GameText.e1Mod1Desc;
                break;
            case 2:
                description = "+" + descriptionBonus + " " + GameText.e1Mod2Desc;
                break;
            case 10:
                description = "+" + descriptionBonus + " " + GameText.e2Mod0Desc;
                break;
            case 11:
                description = "+" + descriptionBonus + " " + GameText.e2Mod1Desc;
                break;
            case 12:
                description = "+" + descriptionBonus + " " + GameText.e2Mod2Desc;
                break;
            case 13:
                // No numeric prefix here, consistent with descriptionBonus staying 0 for number
                // 13; the same holds for 33 and 54.
                description = GameText.e2Mod3Desc;
                break;
            case 20:
                description = "+" + descriptionBonus + " " + GameText.b1Mod0Desc;
                break;
            case 21:
                description = "+" + descriptionBonus + " " + GameText.b1Mod1Desc;
                break;
            case 22:
                description = "+" + descriptionBonus + " " + GameText.b1Mod2Desc;
                break;
            case 30:
                description = "+" + descriptionBonus + " " + GameText.b2Mod0Desc;
                break;
            case 31:
                description = "+" + descriptionBonus + " " + GameText.b2Mod1Desc;
                break;
            case 32:
                description = "+" + descriptionBonus + " " + GameText.b2Mod2Desc;
                break;
            case 33:
                description = GameText.b2Mod3Desc;
                break;
            case 40:
                description = "+" + descriptionBonus + " " + GameText.r1Mod0Desc;
                break;
            case 41:
                description = "+" + descriptionBonus + " " + GameText.r1Mod1Desc;
                break;
            case 42:
                description = "+" + descriptionBonus + " " + GameText.r1Mod2Desc;
                break;
            case 43:
                description = "+" + descriptionBonus + " " + GameText.r1Mod3Desc;
                break;
            case 50:
                description = "+" + descriptionBonus + " " + GameText.r2Mod0Desc;
                break;
            case 51:
                description = "+" + descriptionBonus + " " + GameText.r2Mod1Desc;
                break;
            case 52:
                description = "+" + descriptionBonus + " " + GameText.r2Mod2Desc;
                break;
            case 53:
                description = "+" + descriptionBonus + " " + GameText.r2Mod3Desc;
                break;
            case 54:
                description = GameText.r2Mod4Desc;
                break;
            case 100:
                description = "+" + descriptionBonus + " " + GameText.hMod0Desc;
                break;
            case 101:
                description = "+" + descriptionBonus + " " + GameText.hMod1Desc;
                break;
            case 102:
                // Same stored descriptionBonus as the plus cases; only the printed sign differs,
                // as also in case 202.
                description = "-" + descriptionBonus + " " + GameText.hMod2Desc;
                break;
            case 200:
                description = "+" + descriptionBonus + " " + GameText.aMod0Desc;
                break;
            case 201:
                description = "+" + descriptionBonus + " " + GameText.aMod1Desc;
                break;
            case 202:
                description = "-" + descriptionBonus + " " + GameText.aMod2Desc;
                break;
            default:
                break;
        }

        return description;
    }

    // Sets the given image to the modification's sprite
    public void GetModificationPortrait(Image _image)
    {
        // Writes into the passed Image rather than returning a sprite. The units digit is the
        // index into the group's array, so each array needs enough entries: five for
        // RangedTwoHandModifications because 54 reads index 4, four for the edged and blunt
        // two-hand and ranged one-hand arrays, and three for the others. A shorter array throws
        // IndexOutOfRangeException, and GameSprites.instance must be assigned before this runs.
        switch (modificationNumber)
        {
            case 0:
                // _image is dereferenced only inside a matched case, so a null image throws
                // NullReferenceException for listed numbers but passes unnoticed for unlisted
                // ones.
                _image.sprite = GameSprites.instance.EdgedOneHandModifications[0];
                break;
            case 1:
                _image.sprite = GameSprites.instance.EdgedOneHandModifications[1];
                break;
            case 2:
                _image.sprite = GameSprites.instance.EdgedOneHandModifications[2];
                break;
            case 10:
                _image.sprite = GameSprites.instance.EdgedTwoHandModifications[0];
                break;
            case 11:
                _image.sprite = GameSprites.instance.EdgedTwoHandModifications[1];
                break;
            case 12:
                _image.sprite = GameSprites.instance.EdgedTwoHandModifications[2];
                break;
            case 13:
                _image.sprite = GameSprites.instance.EdgedTwoHandModifications[3];
                break;
            case 20:
                _image.sprite = GameSprites.instance.BluntOneHandModifications[0];
                break;
            case 21:
                _image.sprite = GameSprites.instance.BluntOneHandModifications[1];
                break;
            case 22:
                _image.sprite = GameSprites.instance.BluntOneHandModifications[2];
                break;
            case 30:
                _image.sprite = GameSprites.instance.BluntTwoHandModifications[0];
                break;
            case 31:
                _image.sprite = GameSprites.instance.BluntTwoHandModifications[1];
                break;
            case 32:
                _image.sprite = GameSprites.instance.BluntTwoHandModifications[2];
                break;
            case 33:
                _image.sprite = GameSprites.instance.BluntTwoHandModifications[3];
                break;
            case 40:
                _image.sprite = GameSprites.instance.RangedOneHandModifications[0];
                break;
            case 41:
                _image.sprite = GameSprites.instance.RangedOneHandModifications[1];
                break;
            case 42:
                _image.sprite = GameSprites.instance.RangedOneHandModifications[2];
                break;
            case 43:
                _image.sprite = GameSprites.instance.RangedOneHandModifications[3];
                break;
            case 50:
                _image.sprite = GameSprites.instance.RangedTwoHandModifications[0];
                break;
            case 51:
                _image.sprite = GameSprites.instance.RangedTwoHandModifications[1];
                break;
            case 52:
                _image.sprite = GameSprites.instance.RangedTwoHandModifications[2];
                break;
            case 53:
                _image.sprite = GameSprites.instance.RangedTwoHandModifications[3];
                break;
            case 54:
                _image.sprite = GameSprites.instance.RangedTwoHandModifications[4];
                break;
            case 100:
                _image.sprite = GameSprites.instance.HelmetModifications[0];
                break;
            case 101:
                _image.sprite = GameSprites.instance.HelmetModifications[1];
                break;
            case 102:
                _image.sprite = GameSprites.instance.HelmetModifications[2];
                break;
            case 200:
                _image.sprite = GameSprites.instance.ArmorModifications[0];
                break;
            case 201:
                _image.sprite = GameSprites.instance.ArmorModifications[1];
                break;
            case 202:
                _image.sprite = GameSprites.instance.ArmorModifications[2];
                break;
            // An unmatched number leaves the image's current sprite in place, so a reused Image
            // keeps showing whatever it showed before.
            default:
                break;
        }
    }
}
