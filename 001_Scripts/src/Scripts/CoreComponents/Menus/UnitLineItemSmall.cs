using UnityEngine;
using UnityEngine.UI;

// Unit line item display in trading and buildings

public class UnitLineItemSmall : MonoBehaviour
{

    /// <summary>
    /// This is a minimal row holding only a portrait and a name, set in the Inspector.
    /// </summary>
    public Portrait UnitPortrait;
    public Text UnitLabel;
}
