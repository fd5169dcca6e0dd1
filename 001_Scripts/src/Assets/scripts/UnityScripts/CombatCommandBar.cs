/*
 * Holds references to a description Text, a command grid and a skip-turn Button.
 */
using UnityEngine;
using UnityEngine.UI;

public class CombatCommandBar : MonoBehaviour
{

    public Text ActionDescriptionLabel;
    public GridLayoutGroup CombatCommandGrid;
    public Button SkipTurnButton;
}
