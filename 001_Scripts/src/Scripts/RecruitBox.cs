/*
 * Holds one recruit entry: name, details, portrait, recruit button and upfront cost line.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecruitBox : MonoBehaviour
{
    public Text NameLabel;
    public Text DetailsLabel;
    public Portrait UnitPortrait;
    public Button RecruitButton;
    public IconTextTwoColumns UpfrontCostLabel;
}
