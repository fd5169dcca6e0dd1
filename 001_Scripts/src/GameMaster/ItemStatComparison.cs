using UnityEngine;

// This script is responsible for comparing an item that the player has in the Unit Profile to the item the unit has equipped.
// For example, if a unit's old helmet gave them -2 initiative, but the new helmet gives them -4, this script
// will calculate the difference and return it as a text string. 
public static class ItemStatComparison
{
    // This determines which armor upgrade piece is being worn and then retrieves the Initiative bonus.
    public static string CompareInitiative(Unit _unit, Item _item)
    {
        // Categories 0, 1 and 2 are helmet, shield and armor. Any other category leaves the
        // difference at 0, which is shown as "--".
        int initiativeComparison = 0;
        switch (_item.itemMasterCategory)
        {
            case 0:
                // Only the first item in the slot is compared. An empty slot compares against
                // nothing, so the new item's full value is shown. Old -2 against new -4 gives -4 -
                // (-2) = -2, shown as "-2".
                if (_unit.HelmetEquipped.Count != 0)
                    initiativeComparison = _item.initiativeBonus - _unit.HelmetEquipped[0].initiativeBonus; // Helmet. ( New - Old ) 
                else
                    initiativeComparison = _item.initiativeBonus;
                break;

            case 1:
                if (_unit.ShieldEquipped.Count != 0)
                    initiativeComparison = _item.initiativeBonus - _unit.ShieldEquipped[0].initiativeBonus; // Shield ( New - Old )
                else
                    initiativeComparison = _item.initiativeBonus;
                break;

            case 2:
                if (_unit.ArmorEquipped.Count != 0)
                    initiativeComparison = _item.initiativeBonus - _unit.ArmorEquipped[0].initiativeBonus; // Armor ( New - Old )
                else
                    initiativeComparison = _item.initiativeBonus;
                break;
        }

        return PlusMinus(initiativeComparison);
    }

    // This determines which armor upgrade piece is being worn and then retrieves the Armor Points bonus.
    public static string CompareArmorPoints(Unit _unit, Item _item)
    {
        // Same category mapping as CompareInitiative. Both sides go through GetArmorPoints, so
        // whatever that method adjusts applies equally to the old and the new item.
        int armorPointsComparison = 0;
        switch (_item.itemMasterCategory)
        {
            case 0:
                if (_unit.HelmetEquipped.Count != 0)
                    armorPointsComparison = _item.GetArmorPoints() - _unit.HelmetEquipped[0].GetArmorPoints(); // Helmet. ( New - Old )
                else
                    armorPointsComparison = _item.GetArmorPoints();
                break;

            case 1:
                if (_unit.ShieldEquipped.Count != 0)
                    armorPointsComparison = _item.GetArmorPoints() - _unit.ShieldEquipped[0].GetArmorPoints(); // Shield ( New - Old )
                else
                    armorPointsComparison = _item.GetArmorPoints();
                break;

            case 2:
                if (_unit.ArmorEquipped.Count != 0)
                    armorPointsComparison = _item.GetArmorPoints() - _unit.ArmorEquipped[0].GetArmorPoints(); // Armor ( New - Old )
                else
                    armorPointsComparison = _item.GetArmorPoints();
                break;
        }

        return PlusMinus(armorPointsComparison);
    }

    // This determines which armor upgrade piece is being worn and then retrieves the Hit Points bonus.
    public static string CompareHitPoints(Unit _unit, Item _item)
    {
        // Same category mapping. Both sides use GetHitPoints.
        int hitPointsComparison = 0;

        switch (_item.itemMasterCategory)
        {
            case 0:
                if (_unit.HelmetEquipped.Count != 0)
                    hitPointsComparison = _item.GetHitPoints() - _unit.HelmetEquipped[0].GetHitPoints(); // Helmet. ( New - Old )
                else
                    hitPointsComparison = _item.GetHitPoints();
                break;

            case 1:
                if (_unit.ShieldEquipped.Count != 0)
                    hitPointsComparison = _item.GetHitPoints() - _unit.ShieldEquipped[0].GetHitPoints(); // Shield ( New - Old )
                else
                    hitPointsComparison = _item.GetHitPoints();
                break;

            case 2:
                if (_unit.ArmorEquipped.Count != 0)
                    hitPointsComparison = _item.GetHitPoints() - _unit.ArmorEquipped[0].GetHitPoints(); // Armor ( New - Old )
                else
                    hitPointsComparison = _item.GetHitPoints();
                break;
        }

        return PlusMinus(hitPointsComparison);
    }

    // This determines which armor upgrade piece is being worn and then retrieves the Stamina penalty.
    public static string CompareStaminaPenalty(Unit _unit, Item _item)
    {
        // The raw difference keeps its sign here. PlusMinusInvert flips it for display, because a
        // larger penalty is worse for the unit.
        int staminaPenalty = 0;
        switch (_item.itemMasterCategory)
        {
            case 0:
                if (_unit.HelmetEquipped.Count != 0)
                    staminaPenalty = _item.staminaPenalty - _unit.HelmetEquipped[0].staminaPenalty; // Helmet. ( New - Old )
                else
                    staminaPenalty = _item.staminaPenalty;
                break;

            case 1:
                if (_unit.ShieldEquipped.Count != 0)
                    staminaPenalty = _item.staminaPenalty - _unit.ShieldEquipped[0].staminaPenalty; // Shield ( New - Old )
                else
                    staminaPenalty = _item.staminaPenalty;
                break;

            case 2:
                if (_unit.ArmorEquipped.Count != 0)
                    staminaPenalty = _item.staminaPenalty - _unit.ArmorEquipped[0].staminaPenalty; // Armor ( New - Old )
                else
                    staminaPenalty = _item.staminaPenalty;
                break;
        }

        return PlusMinusInvert(staminaPenalty);
    }

    // This determines which armor upgrade piece is being worn and then retrieves the Hit Critical bonus/~penalty.
    public static string CompareHitCritPenalty(Unit _unit, Item _item)
    {
        // Treated as a penalty like stamina and shown through the inverted formatter. An item
        // whose GetHitCritPenalty rises by 2 is displayed as "-2".
        int hitCritPenalty = 0;
        switch (_item.itemMasterCategory)
        {
            case 0:
                if (_unit.HelmetEquipped.Count != 0)
                    hitCritPenalty = _item.GetHitCritPenalty() - _unit.HelmetEquipped[0].GetHitCritPenalty(); // Helmet. ( New - Old )
                else
                    hitCritPenalty = _item.GetHitCritPenalty();
                break;

            case 1:
                if (_unit.ShieldEquipped.Count != 0)
                    hitCritPenalty = _item.GetHitCritPenalty() - _unit.ShieldEquipped[0].GetHitCritPenalty(); // Shield ( New - Old )
                else
                    hitCritPenalty = _item.GetHitCritPenalty();
                break;

            case 2:
                if (_unit.ArmorEquipped.Count != 0)
                    hitCritPenalty = _item.GetHitCritPenalty() - _unit.ArmorEquipped[0].GetHitCritPenalty(); // Armor ( New - Old )
                else
                    hitCritPenalty = _item.GetHitCritPenalty();
                break;
        }

        return PlusMinusInvert(hitCritPenalty);
    }

    // This checks whether a shield is being compared and then retrieves the Block bonus.
    public static string CompareBlockChance(Unit _unit, Item _item)
    {
        // Only shields carry a block value. Helmets, armor and every other category show "--".
        int blockBonus = 0;

        switch (_item.itemMasterCategory)
        {
            case 1:
                if (_unit.ShieldEquipped.Count != 0)
                    blockBonus = _item.blockBonus - _unit.ShieldEquipped[0].blockBonus; // Shield ( New - Old )
                else
                    blockBonus = _item.blockBonus;
                break;
        }

        return PlusMinus(blockBonus);
    }

    // This compares the Weapon Hit bonus against the equipped weapon.
    public static string CompareHitChanceWeapon(Unit _unit, Item _item)
    {
        // The weapon comparisons do not look at itemMasterCategory. They compare against
        // WeaponEquipped[0] whatever kind of item is passed.
        int hitComparison = 0;
        if (_unit.WeaponEquipped.Count != 0)
            hitComparison = _item.hitChanceBonus - _unit.WeaponEquipped[0].hitChanceBonus; // Weapon ( New - Old )
        else
            hitComparison = _item.hitChanceBonus;

        return PlusMinus(hitComparison);
    }

    // This compares the Weapon Critical bonus against the equipped weapon.
    public static string CompareCriticalChanceWeapon(Unit _unit, Item _item)
    {
        int crticialComparison = 0;
        if (_unit.WeaponEquipped.Count != 0)
            crticialComparison = _item.criticalChanceBonus - _unit.WeaponEquipped[0].criticalChanceBonus; // Weapon ( New - Old )
        else
            crticialComparison = _item.criticalChanceBonus;

        return PlusMinus(crticialComparison);
    }

    // This compares the Weapon Damage bonus against the equipped weapon.
    public static string CompareHitDamageWeapon(Unit _unit, Item _item)
    {
        int hitDamageComparison = 0;
        if (_unit.WeaponEquipped.Count != 0)
            hitDamageComparison = _item.GetWeaponDamage() - _unit.WeaponEquipped[0].GetWeaponDamage(); // Weapon ( New - Old )
        else
            hitDamageComparison = _item.GetWeaponDamage();

        return PlusMinus(hitDamageComparison);
    }

    // This compares the Weapon Critical Damage bonus against the equipped weapon.
    public static string CompareCriticalDamageWeapon(Unit _unit, Item _item)
    {
        // The outer brackets around the call have no effect on the result.
        int criticalDamageComparison = 0;
        if (_unit.WeaponEquipped.Count != 0)
            criticalDamageComparison = _item.GetWeaponCriticalDamage() - _unit.WeaponEquipped[0].GetWeaponCriticalDamage(); // Weapon ( New - Old )
        else
            criticalDamageComparison = _item.GetWeaponCriticalDamage();

        return (PlusMinus(criticalDamageComparison));
    }

    // This compares the Accessory [Initiative] bonus against the equipped accessory.
    public static string CompareInitiativeBonusAccessory(Unit _unit, Item _item)
    {
        // The accessory comparisons likewise ignore the category and always use the first
        // AccessoryEquipped entry.
        int initiativeBonus = 0;
        if (_unit.AccessoryEquipped.Count != 0)
            initiativeBonus = _item.initiativeBonus - _unit.AccessoryEquipped[0].initiativeBonus; // Accessory ( New - Old )
        else
            initiativeBonus = _item.initiativeBonus;

        return PlusMinus(initiativeBonus);
    }

    // This compares the Accessory [Hit Points] bonus against the equipped accessory.
    public static string CompareHitPointBonusAccessory(Unit _unit, Item _item)
    {
        int hitPointBonus = 0;
        if (_unit.AccessoryEquipped.Count != 0)
            hitPointBonus = _item.GetHitPoints() - _unit.AccessoryEquipped[0].GetHitPoints(); // Accessory ( New - Old )
        else
            hitPointBonus = _item.GetHitPoints();

        return PlusMinus(hitPointBonus);
    }

    // This compares the Accessory [Stamina] bonus against the equipped accessory.
    public static string CompareStaminaBonusAccessory(Unit _unit, Item _item)
    {
        int staminaBonus = 0;
        if (_unit.AccessoryEquipped.Count != 0)
            staminaBonus = _item.staminaBonus - _unit.AccessoryEquipped[0].staminaBonus; // Accessory ( New - Old )
        else
            staminaBonus = _item.staminaBonus;

        return PlusMinus(staminaBonus);
    }

    // This compares the Accessory [Hit] bonus against the equipped accessory.
    public static string CompareHitBonusAccessory(Unit _unit, Item _item)
    {
        int hitBonus = 0;
        if (_unit.AccessoryEquipped.Count != 0)
            hitBonus = _item.hitChanceBonus - _unit.AccessoryEquipped[0].hitChanceBonus; // Accessory ( New - Old )
        else
            hitBonus = _item.hitChanceBonus;

        return PlusMinus(hitBonus);
    }

    // This compares the Accessory [Hit Damage] bonus against the equipped accessory.
    public static string CompareHitDamageBonusAccessory(Unit _unit, Item _item)
    {
        int hitDamageBonus = 0;
        if (_unit.AccessoryEquipped.Count != 0)
            hitDamageBonus = _item.hitDamageBonus - _unit.AccessoryEquipped[0].hitDamageBonus; // Accessory ( New - Old )
        else
            hitDamageBonus = _item.hitDamageBonus;

        return PlusMinus(hitDamageBonus);
    }

    // This compares the Accessory [Critical] bonus against the equipped accessory.
    public static string CompareCriticalBonusAccessory(Unit _unit, Item _item)
    {
        int criticalBonus = 0;
        if (_unit.AccessoryEquipped.Count != 0)
            criticalBonus = _item.criticalChanceBonus - _unit.AccessoryEquipped[0].criticalChanceBonus; // Accessory ( New - Old )
        else
            criticalBonus = _item.criticalChanceBonus;

        return PlusMinus(criticalBonus);
    }

    // This compares the Accessory [Critical Damage] bonus against the equipped accessory.
    public static string CompareCriticalDamageBonusAccessory(Unit _unit, Item _item)
    {
        int criticalDamageBonus = 0;
        if (_unit.AccessoryEquipped.Count != 0)
            criticalDamageBonus = _item.criticalDamageBonus - _unit.AccessoryEquipped[0].criticalDamageBonus; // Accessory ( New - Old )
        else
            criticalDamageBonus = _item.criticalDamageBonus;

        return PlusMinus(criticalDamageBonus);
    }


    /// <summary>
    /// Adds "+" to gains only. Negatives keep the minus from the int-to-string conversion. 3
    /// becomes "+3", -2 stays "-2", and 0 becomes "--".
    /// </summary>
    private static string PlusMinus(int _amount)
    {
        string s;
        if (_amount > 0)
            s = "+";
        else
            s = "";

        if (_amount != 0)
            return s + _amount;
        else
            return s = "--";
    }

    /// <summary>
    /// The display sign is the reverse of the value's sign: 3 becomes "-3", -3 becomes "+3", and 0
    /// is still "--".
    /// </summary>
    private static string PlusMinusInvert(int _amount)
    {
        string s;

        if (_amount > 0)
            s = "-";
        else
            s = "+";

        // The sign is already held in s. Without the absolute value, a negative amount would print
        // as "+-3".
        if (_amount < 0)
            _amount = Mathf.Abs(_amount);

        if (_amount != 0)
            return s + _amount;
        else
            return s = "--";
    }
}
