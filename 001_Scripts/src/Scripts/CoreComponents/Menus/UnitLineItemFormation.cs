using UnityEngine;
using UnityEngine.UI;

// Unit line item display in world map

public class UnitLineItemFormation : MonoBehaviour
{

    /// <summary>
    /// These are Inspector references, and the move buttons are wired elsewhere.
    /// </summary>
    public Portrait UnitPortrait;
    public Text UnitLabel;
    public Text LevelLabel;
    public Button UnitButton;
    public Button MoveUpButton;
    public Button MoveDownButton;
    public Image WeaponPortrait;
}
