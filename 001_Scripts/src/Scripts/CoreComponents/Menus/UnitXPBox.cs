using UnityEngine;
using UnityEngine.UI;

// unit line item display in victory screen

public class UnitXPBox : MonoBehaviour
{

    /// <summary>
    /// These labels are filled by whatever builds the victory screen, not here.
    /// </summary>
    public Portrait UnitPortrait;

    public Text NameLabel;
    public Text LevelLabel;
    public Text XPLabel;
    public Text NewLevelLabel;
    public Text DefeatsLabel;
}
