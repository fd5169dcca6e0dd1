/*
 * Holds one rank choice: rank, special label and description, a selection panel, a select button
 * and two-column lines.
 */
using UnityEngine;
using UnityEngine.UI;
using static Raiders;

public class RankBox : MonoBehaviour
{
    public Text RankLabel;
    public Text SpecialLabel;
    public Text SpecialDescription;
    public GameObject SelectPanel;
    public Button SelectButton;

    [Header("Array")]
    public IconTextTwoColumns[] IconTextLines;
}
