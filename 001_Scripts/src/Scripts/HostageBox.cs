/*
 * Holds one hostage entry: name, portrait, human-shield toggle and hostage action lines.
 */
using UnityEngine;
using UnityEngine.UI;
using static Raiders;

public class HostageBox : MonoBehaviour
{
    public Text NameLabel;
    public Image Portrait;
    public Toggle HumanShieldToggle;
    public IconTextHostageLine[] HostageLines;
}
