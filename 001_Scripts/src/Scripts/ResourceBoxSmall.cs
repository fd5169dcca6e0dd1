/*
 * Holds a small resource entry: portrait, label, price and amount lines, description and a
 * selection panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResourceBoxSmall : MonoBehaviour
{
    public Image Portrait;
    public Text Label;
    public IconTextTwoColumns Price;
    public IconTextTwoColumns Amount;
    public Text Description;

    public GameObject SelectedPanel;
}
