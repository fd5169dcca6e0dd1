/*
 * Holds one perk entry: label, image, locked image and button.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerkPanel : MonoBehaviour
{
    public Text PerkLabel;
    public Image PerkImage;
    public Image PerkLockedImage;
    public Button PerkButton;
}
