/*
 * Holds a text label, a button and an icon line; its mouse-down handler does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickableText : MonoBehaviour
{
    public Text TextLabel;
    public Button LeftButton;
    public IconText BottomLabel;

    private void OnMouseDown()
    {
    }
}
