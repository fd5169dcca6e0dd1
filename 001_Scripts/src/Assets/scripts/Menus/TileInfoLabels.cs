/*
 * Holds inspector references to a tile's name text and its background panel.
 */
using UnityEngine;
using UnityEngine.UI;
using static Raiders;

public class TileInfoLabels : MonoBehaviour
{
    public Text TileName;

    public Image TileNamePanel;
}
