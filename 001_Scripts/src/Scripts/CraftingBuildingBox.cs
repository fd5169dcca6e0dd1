/*
 * Holds one crafting building entry: name, portrait, extra label, input and output lines and a
 * manpower line with buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class CraftingBuildingBox : MonoBehaviour
{
    public Text BuildingName;
    public Image Portrait;
    public Text ExtraLabel;
    public IconTextTwoColumns InputLabel;
    public IconTextTwoColumns OutputLabel;
    public IconTextTwoColumnsButtons ManPowerLine;
}
