using UnityEngine;
using UnityEngine.UI;

// this controls tradesmen in the menu

public class TradesmanBox : MonoBehaviour
{

    /// <summary>
    /// These are Inspector-assigned display fields with no behaviour in this class.
    /// </summary>
    public Text NameLabel;
    public Text InfoLabel;

    public Image Portrait;
}
