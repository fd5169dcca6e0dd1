/*
 * Component that only exposes an Image field, Portrait, for other code to set.
 */
using UnityEngine;
using UnityEngine.UI;

public class CasualtyPortrait : MonoBehaviour
{

    public Image Portrait;
}
