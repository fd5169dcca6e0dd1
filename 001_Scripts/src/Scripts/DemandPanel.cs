/*
 * Holds the portrait and label of one demand entry, with add and remove buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using static Raiders;

public class DemandPanel : MonoBehaviour
{
    public Image Portrait;
    public Text Label;
    public Button AddButton;
    public Button RemoveButton;
}
