/*
 * Holds the modification detail panel: portrait, label, equipped label, description, unit portrait
 * and stat lines.
 */
using UnityEngine;
using UnityEngine.UI;
using static Raiders;

public class ModificationPanel : MonoBehaviour
{
    public Image Portrait;
    public Text Label;
    public Text EquippedLabel;
    public Text Description;
    public Portrait UnitPortrait;

    [Header("Stats Array")]
    public IconText[] StatTextArray;
}
