/*
 * Draws and clears one equipment slot of a raider on the raider view screen. boxIndex picks the
 * slot: 1 is helmet, 3 is weapon, 4 is armor, 5 is shield or a two-handed weapon, and 7 is
 * accessory; the remaining indexes draw nothing. Open stores the screen and calls GetPortrait.
 * GetPortrait hides the icon and tooltip, then shows them again only if the slot holds an item.
 * RemoveItem unequips that item, hides the icon and calls ViewScreen.Open with the same raider.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickableEquippedBox : MonoBehaviour
{
    /// <summary>
    /// Read by both switches; for 0, 2, 6 and 8 the cases are empty, so the box stays blank and
    /// RemoveItem only hides the icon and reopens the screen.
    /// </summary>
    public int boxIndex;
    public Image itemImage;
    public bool isEquipped;
    [HideInInspector]
    public Unit RaiderToEquip;
    [HideInInspector]
    RaiderViewScreen ViewScreen;
    TooltipTrigger _tool;

    public void Open(RaiderViewScreen _screen)
    {
        ViewScreen = _screen;
        // The TooltipTrigger sits on the itemImage GameObject itself, so this also hides the icon
        // until GetPortrait decides whether to show it.
        itemImage.GetComponent<TooltipTrigger>().gameObject.SetActive(false);
        GetPortrait();
    }

    public void RemoveItem()
    {
        // Each case checks its list count before removing anything, so a click on an empty slot
        // plays no sound and hides no tooltip.
        switch (boxIndex)
        {
            case 0:
                break;
            case 1:
                if (RaiderToEquip.HelmetEquipped.Count != 0)
                {
                    RaiderToEquip.RemoveHelmet(false);
                    Tooltip.instance.HideToolTip();
                    GameSounds.instance.PlayOther(2);
                }
                // The subscreen's helmet and accessory lists are refreshed even when nothing was
                // removed.
                OperationWindow.instance.RaidersSubScreen.UpdateHelmets();
                OperationWindow.instance.RaidersSubScreen.UpdateAccessories();
                break;
            case 2:
                break;
            case 3:
                if (RaiderToEquip.WeaponEquipped.Count != 0)
                {
                    RaiderToEquip.RemoveWeapon(false);
                    Tooltip.instance.HideToolTip();
                    GameSounds.instance.PlayOther(3);
                }
                break;
            case 4:
                if (RaiderToEquip.ArmorEquipped.Count != 0)
                {
                    RaiderToEquip.RemoveArmor(false);
                    Tooltip.instance.HideToolTip();
                    GameSounds.instance.PlayOther(2);
                }
                break;
            case 5:
                if(RaiderToEquip.ShieldEquipped.Count != 0)
                {
                    RaiderToEquip.RemoveShield(false);
                    Tooltip.instance.HideToolTip();
                    GameSounds.instance.PlayOther(2);
                }
                // GetPortrait draws a two-handed weapon in this slot, so clearing the slot also
                // unequips that weapon; this check comes after the shield check, so one click can
                // remove both.
                if (RaiderToEquip.WeaponEquipped.Count != 0 && RaiderToEquip.WeaponEquipped[0].isTwoHanded == true)
                {
                    RaiderToEquip.RemoveWeapon(false);
                    Tooltip.instance.HideToolTip();
                    GameSounds.instance.PlayOther(3);
                }
                break;
            case 6:
                break;
            case 7:
                if (RaiderToEquip.AccessoryEquipped.Count != 0)
                {
                    RaiderToEquip.RemoveAccessory(false);
                    Tooltip.instance.HideToolTip();
                    GameSounds.instance.PlayOther(2);
                }
                OperationWindow.instance.RaidersSubScreen.UpdateHelmets();
                OperationWindow.instance.RaidersSubScreen.UpdateAccessories();
                break;
            case 8:
                break;
            default:
                break;
        }
        // Runs for every slot, including the empty cases, before the view screen is reopened for
        // the same raider.
        itemImage.GetComponent<TooltipTrigger>().gameObject.SetActive(false);
        ViewScreen.Open(RaiderToEquip);
    }

    public void GetPortrait()
    {
        // Icon and tooltip start hidden, and each case enables them only when its list is
        // non-empty, so an empty slot stays blank.
        itemImage.gameObject.SetActive(false);
        TooltipTrigger _tool = itemImage.GetComponent<TooltipTrigger>();
        _tool.gameObject.SetActive(false);
        switch (boxIndex)
        {
            case 0:
                break;
            case 1:
                if (RaiderToEquip.HelmetEquipped.Count != 0)
                {
                    itemImage.gameObject.SetActive(true);
                    GameSprites.instance.GetHelmetIcon(RaiderToEquip.HelmetEquipped[0], itemImage);
                    _tool.gameObject.SetActive(true);
                    _tool.CustomTooltipMessage(RaiderToEquip.HelmetEquipped[0].GetName() + " ■ " + RaiderToEquip.HelmetEquipped[0].GetArmorPoints() + " " + GameText.armor);
                }
              break;
            case 2:
                break;
            case 3:
                if (RaiderToEquip.WeaponEquipped.Count != 0)
                {
                    itemImage.gameObject.SetActive(true);
                    GameSprites.instance.GetWeaponIcon(itemImage, RaiderToEquip.WeaponEquipped[0]);
                    _tool.gameObject.SetActive(true);
                    // Example: damage 10, critical 5 and stamina cost 3 give "Name ■ <hitDamage>:
                    // 10 (+5) <staminaCost>: 3", where the labels come from GameText.
                    string _message = (RaiderToEquip.WeaponEquipped[0].GetName() + " ■ "
                            + GameText.hitDamage + ": " + RaiderToEquip.WeaponEquipped[0].GetWeaponDamage()
                            + " (+" + RaiderToEquip.WeaponEquipped[0].GetWeaponCriticalDamage() + ") "
                            + GameText.staminaCost + ": " + RaiderToEquip.WeaponEquipped[0].staminaCost);
                    // Bonus parts are added only when they are nonzero, and ammo capacity only for
                    // ranged weapons; for example, a hitChanceBonus of 5 appends " ■ <hitChance>:
                    // +5%".
                    if (RaiderToEquip.WeaponEquipped[0].hitChanceBonus != 0)
                    {
                        _message += " ■ " + GameText.hitChance + ": +" + RaiderToEquip.WeaponEquipped[0].hitChanceBonus + "%";
                    }
                    if (RaiderToEquip.WeaponEquipped[0].criticalChanceBonus != 0)
                    {
                        _message += " ■ " + GameText.criticalChance + ": +" + RaiderToEquip.WeaponEquipped[0].criticalChanceBonus + "%";
                    }
                    if (RaiderToEquip.WeaponEquipped[0].isRanged)
                    {
                        _message += " ■ " + GameText.ammoCapacity + ": " + RaiderToEquip.WeaponEquipped[0].GetWeaponAmmoCapacity();
                    }
                    _tool.CustomTooltipMessage(_message);
                }
                break;
            case 4:
                if (RaiderToEquip.ArmorEquipped.Count != 0)
                {
                    itemImage.gameObject.SetActive(true);
                    GameSprites.instance.GetArmorIcon(RaiderToEquip.ArmorEquipped[0], itemImage);
                    _tool.gameObject.SetActive(true);
                    _tool.CustomTooltipMessage(RaiderToEquip.ArmorEquipped[0].GetName() + " ■ " + RaiderToEquip.ArmorEquipped[0].GetArmorPoints() + " " + GameText.armor);
                }
                break;
            case 5:
                if (RaiderToEquip.ShieldEquipped.Count != 0)
                {
                    itemImage.gameObject.SetActive(true);
                    // The tint is reset to white because the Image keeps the red tint from an
                    // earlier two-handed weapon draw.
                    itemImage.GetComponent<Image>().color = Color.white;
                    // Category 8 takes its sprite from ShieldsLight and any other category from
                    // ShieldsHeavy; iconNumber indexes the chosen array.
                    if (RaiderToEquip.ShieldEquipped[0].itemCategory == 8)
                    {
                        itemImage.sprite = GameSprites.instance.ShieldsLight[RaiderToEquip.ShieldEquipped[0].iconNumber];
                    }
                    else
                    {
                        itemImage.sprite = GameSprites.instance.ShieldsHeavy[RaiderToEquip.ShieldEquipped[0].iconNumber];
                    }
                    _tool.gameObject.SetActive(true);
                    _tool.CustomTooltipMessage(RaiderToEquip.ShieldEquipped[0].GetName() + " ■ " + RaiderToEquip.ShieldEquipped[0].GetArmorPoints() + " " + GameText.armor + " ■ " + GameText.blockChance + ": " + RaiderToEquip.ShieldEquipped[0].blockBonus + "%");
                }
                // This runs after the shield branch, so an equipped two-handed weapon overwrites
                // the shield's icon and tooltip and shows red-tinted, with the same tooltip text
                // as slot 3.
                if (RaiderToEquip.WeaponEquipped.Count != 0 && RaiderToEquip.WeaponEquipped[0].isTwoHanded == true)
                {
                    itemImage.gameObject.SetActive(true);
                    itemImage.GetComponent<Image>().color = Color.red;
                    GameSprites.instance.GetWeaponIcon(itemImage, RaiderToEquip.WeaponEquipped[0]);
                    _tool.gameObject.SetActive(true);
                    string _message = (RaiderToEquip.WeaponEquipped[0].GetName() + " ■ "
                                                  + GameText.hitDamage + ": " + RaiderToEquip.WeaponEquipped[0].GetWeaponDamage()
                                                  + " (+" + RaiderToEquip.WeaponEquipped[0].GetWeaponCriticalDamage() + ") "
                                                  + GameText.staminaCost + ": " + RaiderToEquip.WeaponEquipped[0].staminaCost);
                    if (RaiderToEquip.WeaponEquipped[0].hitChanceBonus != 0)
                    {
                        _message += " ■ " + GameText.hitChance + ": +" + RaiderToEquip.WeaponEquipped[0].hitChanceBonus + "%";
                    }
                    if (RaiderToEquip.WeaponEquipped[0].criticalChanceBonus != 0)
                    {
                        _message += " ■ " + GameText.criticalChance + ": +" + RaiderToEquip.WeaponEquipped[0].criticalChanceBonus + "%";
                    }
                    if (RaiderToEquip.WeaponEquipped[0].isRanged)
                    {
                        _message += " ■ " + GameText.ammoCapacity + ": " + RaiderToEquip.WeaponEquipped[0].GetWeaponAmmoCapacity();
                    }
                    _tool.CustomTooltipMessage(_message);
                }
                break;
            case 6:
                break;
            case 7:
                if (RaiderToEquip.AccessoryEquipped.Count != 0)
                {
                    itemImage.gameObject.SetActive(true);
                    itemImage.sprite = GameSprites.instance.Accessories[RaiderToEquip.AccessoryEquipped[0].iconNumber];
                    _tool.gameObject.SetActive(true);
                    // The accessory tooltip is its name, a colon, then its bonus description.
                    _tool.CustomTooltipMessage(RaiderToEquip.AccessoryEquipped[0].GetName() + ": " + RaiderToEquip.AccessoryEquipped[0].GetBonusDescription());
                }
                break;
            case 8:
                break;
            default:
                break;
        }
    }
}
