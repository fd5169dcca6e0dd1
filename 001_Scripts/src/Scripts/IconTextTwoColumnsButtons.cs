/*
 * Holds one row with two text labels, a portrait and three buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using static Raiders;

public class IconTextTwoColumnsButtons : MonoBehaviour
{
    public Text Label;
    public Text LabelTwo;
    public Image Portrait;
    public Button ButtonOne;
    public Button ButtonTwo;
    public Button ButtonThree;
}
