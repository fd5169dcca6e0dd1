/*
 * Holds a portrait, a label and a description text.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconTextWithDescription : MonoBehaviour
{
    public Image Portrait;
    public Text Label;
    public Text Description;
}
