/*
 * Holds a small inventory entry: item image and label, button, selection panel, recipe-known
 * image, accessory label, unit portrait and icon lines.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryBoxSmall : MonoBehaviour
{
    public Image ItemImage;
    public Text ItemLabel;
    public Button PanelButton;
    public GameObject SelectPanel;
    public Image RecipeKnownImage;
    public Text AccessoryLabel;
    public Portrait UnitPortrait;
    public IconText[] IconTextArray;
}
