/*
 * UI references for one unit row: portrait, labels, button and weapon image.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnitLineItem : MonoBehaviour
{

    public Portrait UnitPortrait;
    public Text UnitLabel;
    public Text LevelLabel;
    public Button UnitButton;
    public Image WeaponPortrait;

}
