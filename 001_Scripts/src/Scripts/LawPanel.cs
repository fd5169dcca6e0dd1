/*
 * Holds one law choice: portrait, name, description and bonus texts, plus adopt and decline
 * buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class LawPanel : MonoBehaviour
{
    public Image Portrait;
    public Text NameLabel;
    public Text DescriptionLabel;
    public Text BonusLabel;
    public Button AdoptButton;
    public Button DeclineButton;
}
