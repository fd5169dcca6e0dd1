/*
 * Holds one inventory item entry and the item it shows. Hovering starts the bandit view's stat
 * comparison for ItemAssigned, and leaving ends it.
 */
using UnityEngine;
using UnityEngine.UI;
using static Raiders;

public class ClickableInventoryBox : MonoBehaviour
{
    public Image ItemImage;
    public Text ItemLabel;
    public Text RarityLabel;
    public Text SpecialDescription;
    public Button EquipButton;
    public IconText[] IconTextArray;
    public IconText[] BonusTextArray;
    public Item ItemAssigned;

    public void MouseOverEquipmentItem()
    {
        OperationWindow.instance.RaidersSubScreen.BanditView.StatComparison(ItemAssigned);
    }

    public void MouseExitEquipmentItem()
    {
        OperationWindow.instance.RaidersSubScreen.BanditView.StatComparisonExit();
    }
}
