/*
 * Holds only the portrait image of the smallest fortification entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class FortificationBoxVerySmall : MonoBehaviour
{
    public Image Portrait;
}
