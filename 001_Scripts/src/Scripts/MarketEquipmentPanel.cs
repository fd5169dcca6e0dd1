/*
 * Holds one market equipment entry: portrait, cost and name labels, buy and sell buttons, and icon
 * lines.
 */
using UnityEngine;
using UnityEngine.UI;
using static Raiders;

public class MarketEquipmentPanel : MonoBehaviour
{
    public Image Portrait;
    public Text CostLabel;
    public Text Label;
    public Button BuyButton;
    public Button SellButton;
    public IconText[] IconTextArray;
}
