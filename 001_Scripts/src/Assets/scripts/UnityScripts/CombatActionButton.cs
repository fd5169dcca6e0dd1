/*
 * UI button bound to one Action that writes that action's details into the combat command bar's
 * description label. ShowInfo gives the name plus the cooldown while the action is cooling down,
 * otherwise the name, percentage and damage, and both end with the description. ClearInfo empties
 * the label unless Combat.actionSelected is set. SelectButton and DeselectButton tint the button's
 * Image red or white.
 */
using UnityEngine;
using UnityEngine.UI;

public class CombatActionButton : MonoBehaviour
{
    public int actionButtonNumber;
    public Button actionButton;
    public Action ActionAttached;
    public Image ButtonIcon;

    public bool ButtonSelected;

    /// <summary>
    /// ActionAttached must be set, because its getters are called on it directly.
    /// </summary>
    public void ShowInfo()
    {

        if (ActionAttached.actionCooldown != 0)
        {
            CombatUI.instance.CommandBar.ActionDescriptionLabel.text = ActionAttached.GetName() + " ■ " + GameText.cooldown + " (" + ActionAttached.actionCooldown + ")  ■ ";
        }
        else
        { 
            CombatUI.instance.CommandBar.ActionDescriptionLabel.text = ActionAttached.GetName() + " ■ ";
            CombatUI.instance.CommandBar.ActionDescriptionLabel.text += ActionAttached.GetPercentage();
            CombatUI.instance.CommandBar.ActionDescriptionLabel.text += ActionAttached.GetDamage();
        }

        CombatUI.instance.CommandBar.ActionDescriptionLabel.text += ActionAttached.GetActionDescription();
    }

    public void ClearInfo()
    {
        if (!Combat.actionSelected)
        {
            CombatUI.instance.CommandBar.ActionDescriptionLabel.text = "";
        }
    }

    public void SelectButton()
    {
        this.GetComponent<Image>().color = Color.red;
    }

    public void DeselectButton()
    {
        this.GetComponent<Image>().color = Color.white;
    }
}
