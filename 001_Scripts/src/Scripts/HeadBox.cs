/*
 * Holds the portrait and name label of one head entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeadBox : MonoBehaviour
{
    public Image Portrait;
    public Text NameLabel;
}
