/*
 * Holds one land sail entry: item image, label, description, a "none" label, build button and icon
 * lines.
 */
using UnityEngine;
using UnityEngine.UI;

public class LandSailBox : MonoBehaviour
{
    public Image ItemImage;
    public Text ItemLabel;
    public Text ItemDescription;
    public Text NoneLabel;
    public Button BuildButton;
    public IconText[] IconTextArray;
}
