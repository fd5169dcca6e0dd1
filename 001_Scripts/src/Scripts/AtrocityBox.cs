/*
 * Holds the portrait, title and description of one atrocity entry, plus its deploy button.
 */
using UnityEngine;
using UnityEngine.UI;

public class AtrocityBox : MonoBehaviour
{
    public Image Portrait;
    public Text TitleLabel;
    public Text DescriptionLabel;
    public Button DeployButton;
}
