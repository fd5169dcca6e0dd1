/*
 * Holds a label and a portrait with add and remove buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconTextWithButtons : MonoBehaviour
{
    public Text Label;
    public Image Portrait;
    public Button AddButton;
    public Button RemoveButton;
}
