/*
 * Holds one ledger row: a text label, a line image and an amount label.
 */
using UnityEngine;
using UnityEngine.UI;

public class LedgerRow : MonoBehaviour
{
    public Text TextLabel;
    public Image LineImage;
    public Text AmountLabel;
}
