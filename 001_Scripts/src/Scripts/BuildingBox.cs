/*
 * Holds one building entry: name and built labels, icon lines, a portrait, a button, a lock icon,
 * a highlight and resource-cost lines.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingBox : MonoBehaviour
{
    public Text NameLabel;
    public Text BuiltLabel;
    public IconText RequirementSection;
    public IconText HowManyUnitsSection;
    public IconText InjurySection;
    public Image Portrait;
    public Button ButtonRegular;
    public Image LockIcon;
    public GameObject HighlightBackground;
    public IconTextTwoColumns[] ResourcesNeeded;
}
