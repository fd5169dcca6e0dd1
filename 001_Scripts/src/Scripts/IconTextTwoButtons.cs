/*
 * Holds two text labels, a portrait and two buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconTextTwoButtons : MonoBehaviour
{
    public Text Label;
    public Text LabelTwo;
    public Image Portrait;
    public Button SmallButton;
    public Button LargeButton;
}
