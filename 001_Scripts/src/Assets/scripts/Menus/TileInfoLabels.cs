using UnityEngine;
using UnityEngine.UI;
using SavegameProScripts;
using Raiders;

public class TileInfoLabels : MonoBehaviour
{
    public Text TileName;

    public Image TileNamePanel;
}
