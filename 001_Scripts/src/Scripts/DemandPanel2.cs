/*
 * Holds the portrait and label of one demand entry, with a loot button.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemandPanel2 : MonoBehaviour
{
    public Image Portrait;
    public Text Label;
    public Button LootButton;
}
