/*
 * Holds the crafting detail panel: portrait, label, description, penalty and chance texts, plus
 * arrays of stat lines and resource lines.
 */
using UnityEngine;
using UnityEngine.UI;

public class CraftingPanel : MonoBehaviour
{
    public Image Portrait;
    public Text Label;
    public Text Description;
    public Text PenaltyDescription;
    public Text ChanceDescription;

    [Header("Stats Array")]
    public IconText[] StatTextArray;
    [Header("Resources Array")]
    public IconTextTwoColumns[] ResourceTextArray;
}
