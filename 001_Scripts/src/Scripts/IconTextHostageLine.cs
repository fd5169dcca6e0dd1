/*
 * Holds one hostage line: three text labels, two images and an action button.
 */
using UnityEngine;
using static Raiders;
using UnityEngine.UI;

public class IconTextHostageLine : MonoBehaviour
{
    public Text Label;
    public Text LabelTwo;
    public Text LabelThree;
    public Image Portrait;
    public Image PortraitTwo;
    public Button ActionButton;
}
