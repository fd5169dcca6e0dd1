/*
 * Pairs a text label and an image with a tooltip trigger; many panels here reuse it.
 */
using UnityEngine;
using UnityEngine.UI;
public class IconText : MonoBehaviour
{
    public Text Label;
    public Image Portrait;
    public TooltipTrigger ToolTrigger;
}
