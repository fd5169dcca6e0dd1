/*
 * Holds an adopted law's portrait along with its name, description and bonus texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class LawPanelAdopted : MonoBehaviour
{
    public Image Portrait;
    public Text NameLabel;
    public Text DescriptionLabel;
    public Text BonusLabel;
}
