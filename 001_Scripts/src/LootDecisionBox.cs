using UnityEngine;
using UnityEngine.UI;

// One decision of the loot window (leave, raze, capture).
public class LootDecisionBox : MonoBehaviour
{
    [Header("Labels")]
    public Text TopLabel;
    public Text BottomLabel;

    [Header("Buttons")]
    public Button DecideButton;

    [Header("Arrays")]
    public IconText[] DecisionLines = new IconText[2];
    public IconText[] ResourceLines = new IconText[2];
}
