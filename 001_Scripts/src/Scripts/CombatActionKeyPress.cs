/*
 * Each frame while keyPressAllowed is set, maps number keys 1 to 9 onto the action buttons found
 * under the combat command bar, and invokes the first interactable one whose key went down this
 * frame. The buttons are looked up anew every frame, so their order is the current child order of
 * the bar.
 */
using UnityEngine;

// Number keys 1-9 press the action buttons of the combat command bar, in their order, while allowed.
public class CombatActionKeyPress : MonoBehaviour
{
    public static CombatActionKeyPress instance;

    public bool keyPressAllowed;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {
        if (keyPressAllowed == false)
        {
            return;
        }

        CombatActionButton[] actionButtons = CombatUI.instance.CommandBar.GetComponentsInChildren<CombatActionButton>();
        for (int i = 0; i < actionButtons.Length && i < 9; i++)
        {
            if (Input.GetKeyDown(KeyCode.Alpha1 + i) && actionButtons[i].actionButton.interactable)
            {
                actionButtons[i].actionButton.onClick.Invoke();
                // At most one action fires per frame: returning here stops a second number key
                // pressed in the same frame from firing too.
                return;
            }
        }
    }
}
