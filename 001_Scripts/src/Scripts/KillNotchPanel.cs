/*
 * Holds a blurb label and two arrays of two-column lines, both shown under the same "Stats Array"
 * header.
 */
using UnityEngine;
using UnityEngine.UI;

public class KillNotchPanel : MonoBehaviour
{
    [Header("Labels")]
    public Text BlurbLabel;
    [Header("Stats Array")]
    public IconTextTwoColumns[] StatArray;
    [Header("Stats Array")]
    public IconTextTwoColumns[] LevelArray;
}
