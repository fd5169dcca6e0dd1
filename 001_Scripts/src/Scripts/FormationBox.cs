/*
 * Holds one formation slot: a unit portrait, a label and a button.
 */
using UnityEngine;
using UnityEngine.UI;

public class FormationBox : MonoBehaviour
{
    public Portrait UnitPortrait;
    public Text UnitLabel;
    public Button UnitButton;
}
