/*
 * Holds one roster row: name, level and location labels, a unit portrait, status and rank icons, a
 * selection panel, two buttons and the unit it shows. OpenUnitScreen plays a sub-button sound,
 * opens the operation window and switches it to the raiders view.
 */
using UnityEngine;
using UnityEngine.UI;
using static Raiders;

public class RosterBox : MonoBehaviour
{
    [Header("Text")]
    public Text NameLabel;
    public Text LevelLabel;
    public Text LocationLabel;
    [Header("Portrait")]
    public Portrait UnitPortrait;

    [Header("Icons")]
    public Image SickIcon;
    public Image InjuredIcon;
    public Image DrunkIcon;
    public Image FedIcon;
    public Image WateredIcon;
    public Image DiseasedIcon;
    public Image PermanentlyInjuredIcon;
    public Image UnhappyIcon;
    public Image RankIcon;
    public Image MountedIcon;

    [Header("Selected Panel")]
    public GameObject SelectedPanel;
    [Header("Buttons")]
    public Button PanelButton;
    public Button ActionButton;

    [Header("Misc")]
    public Unit UnitAssigned;

    public void OpenUnitScreen()
    {
        GameSounds.instance.PlaySubButton();
        OperationWindow.instance.Open();
        OperationWindow.instance.ShowRaiders();
    }
}
