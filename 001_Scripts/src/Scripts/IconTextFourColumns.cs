/*
 * Despite its name, holds six text labels along with a portrait and a tooltip trigger.
 */
using UnityEngine;
using UnityEngine.UI;
public class IconTextFourColumns : MonoBehaviour
{
    public Text Label;
    public Text LabelOne;
    public Text LabelTwo;
    public Text LabelThree;
    public Text LabelFour;
    public Text LabelFive;
    public Image Portrait;
    public TooltipTrigger ToolTrigger;
}
