/*
 * Holds one modification entry: item image, label, description, a button and a selection panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModificationBox : MonoBehaviour
{
    public Image ItemImage;
    public Text ItemLabel;
    public Text ItemDescription;
    public Button PanelButton;
    public GameObject SelectPanel;
}
