/*
 * Holds a compact fortification entry: portrait, defeated image, labels, and unit amount and
 * damage lines.
 */
using UnityEngine;
using UnityEngine.UI;

public class FortificationBoxSmall : MonoBehaviour
{
    public Image Portrait;
    public Image Defeated;
    public Text NameLabel;
    public Text DescriptionLabel;
    public IconText UnitAmount;
    public IconText UnitDamage;
}
