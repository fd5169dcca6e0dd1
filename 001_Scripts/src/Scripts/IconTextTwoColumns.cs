/*
 * Holds two text labels, a portrait and a tooltip trigger for one row.
 */
using UnityEngine;
using UnityEngine.UI;
public class IconTextTwoColumns : MonoBehaviour
{
    public Text Label;
    public Text LabelTwo;
    public Image Portrait;
    public TooltipTrigger ToolTrigger;
}
