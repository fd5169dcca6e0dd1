/*
 * Holds one market row with two text labels, a cost label, a portrait and three buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using static Raiders;

public class IconTextTwoColumnsButtonsMarket : MonoBehaviour
{
    public Text Label;
    public Text LabelTwo;
    public Text CostLabel;
    public Image Portrait;
    public Button ButtonOne;
    public Button ButtonTwo;
    public Button ButtonThree;
}
