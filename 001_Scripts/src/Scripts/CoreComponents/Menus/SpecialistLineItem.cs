using UnityEngine;
using UnityEngine.UI;

// Specialist resource line item display

public class SpecialistLineItem : MonoBehaviour
{

    /// <summary>
    /// These UI references are set in the Inspector, and the class holds no logic.
    /// </summary>
    public Portrait UnitPortrait;
    public Text UnitLabel;
}
