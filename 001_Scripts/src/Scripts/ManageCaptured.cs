/*
 * Holds one captured entry: name, portrait, building and trap icons, three buttons, and
 * StatusBlocks, which starts as a four-element array.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManageCaptured : MonoBehaviour
{
    public Text Name;
    public Image Portrait;
    public Image BuildingIcon;
    public Image TrapIcon;
    public Button ViewButton;
    public Button ViewButtonSmall;
    public Button AbandonButton;
    public IconTextTwoColumns[] StatusBlocks = new IconTextTwoColumns[4];
}
