/*
 * Holds one class choice: its image, name and description, a select button and a selection panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSelectionPanel : MonoBehaviour
{
    public Image ClassImage;
    public Text ClassNameLabel;
    public Text ClassDescriptionLabel;
    public Button SelectButton;
    public GameObject SelectPanel;
}
