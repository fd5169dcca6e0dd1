/*
 * Open rebuilds the whole screen from the raider's state. Every class choice and every perk
 * purchase calls it again, so the points label, panels and buttons show the raider's updated
 * values. Only classSelected decides which of the two sections shows.
 */
using UnityEngine;
using UnityEngine.UI;

// The perks of a raider (a panel of the raider sheet): first the class to choose, then the perks of that class's tree,
// bought with the perk points each level brings. A perk needs its cost in points and, past the first tier, enough
// points already spent on the tiers before it.
public class PerksWindow : MonoBehaviour
{
    /// <summary>
    /// Set by Open and read by every later handler, so Open must run before any panel button is
    /// clicked.
    /// </summary>
    Unit ManagedRaider;

    [Header("Labels")]
    public Text ScreenLabel;
    public Text PointsLabel;

    [Header("Classes")]
    public GameObject ClassSection;
    public ClassSelectionPanel[] ClassPanels;

    [Header("Perks")]
    public GameObject PerkSection;
    public PerkPanel[] PerkPanels;

    [Header("Buttons")]
    public Button CloseButton;

    public void Open(Unit _unit)
    {
        ManagedRaider = _unit;
        ScreenLabel.text = GameText.perks;
        PointsLabel.text = GameText.perkPointsAvailable + ": " + ManagedRaider.perkPointsAvailable;

        ClassSection.SetActive(!ManagedRaider.classSelected);
        PerkSection.SetActive(ManagedRaider.classSelected);

        if (!ManagedRaider.classSelected)
        {
            PopulateClasses();
            // The tutorial that opens matches the section shown, class choice here and perks
            // below.
            if (Raiders.MiscGameData.showTutorials)
            {
                Tutorial.instance.OpenTutorial(23);
            }
        }
        else
        {
            PopulatePerks();
            if (Raiders.MiscGameData.showTutorials)
            {
                Tutorial.instance.OpenTutorial(24);
            }
        }
    }

    void PopulateClasses()
    {
        // Both arrays and GameSprites.Classes are read with the panel index, so ClassPanels needs
        // no more entries than these three names.
        string[] _names = { GameText.masochist, GameText.hellion, GameText.brutician };
        string[] _descriptions = { GameText.masochistDescription, GameText.hellionDescription, GameText.bruticianDescription };

        for (int i = 0; i < ClassPanels.Length; i++)
        {
            // Each delegate captures its own copy of the index. Capturing i itself would give
            // every button the value it holds after the loop ends.
            int _class = i;
            ClassSelectionPanel _panel = ClassPanels[i];
            _panel.ClassImage.sprite = GameSprites.instance.Classes[i];
            _panel.ClassNameLabel.text = _names[i];
            _panel.ClassDescriptionLabel.text = _descriptions[i];
            _panel.SelectPanel.SetActive(false);
            // Open runs again after every choice, so old listeners are removed first. Without this
            // they would stack up and one click would act several times.
            _panel.SelectButton.onClick.RemoveAllListeners();
            _panel.SelectButton.onClick.AddListener(delegate { SelectClass(_class); });
        }
    }

    // 0 masochist, 1 hellion, 2 brutician
    public void SelectClass(int _class)
    {
        GameSounds.instance.PlaySmallButton();
        ManagedRaider.CreateClass(_class);
        Open(ManagedRaider);
    }

    void PopulatePerks()
    {
        for (int i = 0; i < PerkPanels.Length; i++)
        {
            PerkPanel _panel = PerkPanels[i];
            // Panels past the raider's perk list are hidden. For example, 12 panels and 9 perks
            // hide the last 3.
            if (i >= ManagedRaider.PerksAvailable.Count)
            {
                _panel.gameObject.SetActive(false);
                continue;
            }
            Perk _perk = ManagedRaider.PerksAvailable[i];
            _panel.gameObject.SetActive(true);
            _panel.PerkLabel.text = _perk.GetName();
            _panel.PerkImage.GetComponent<TooltipTrigger>().CustomTooltipMessage(_perk.GetName() + _perk.GetActivated() + " ■ " + _perk.GetDescription()
                + "\n" + GameText.perkPointsRequired + ": " + _perk.perkCost);
            // The lock shows only on a perk that is neither owned nor affordable.
            _panel.PerkLockedImage.gameObject.SetActive(!_perk.perkAcquired && !CheckCanAcquirePerk(_perk));

            _panel.PerkButton.onClick.RemoveAllListeners();
            _panel.PerkButton.onClick.AddListener(delegate { AcquirePerk(_perk); });
            if (CheckCanAcquirePerk(_perk))
            {
                ToggleButtons.ShowButton(_panel.PerkButton);
            }
            else
            {
                ToggleButtons.HideButton(_panel.PerkButton);
            }
        }
    }

    bool CheckCanAcquirePerk(Perk _perk)
    {
        // For example, 2 points available, a cost of 1, 3 points spent and a spent cost of 5 gives
        // false, because 3 is less than 5.
        return !_perk.perkAcquired && ManagedRaider.perkPointsAvailable >= _perk.perkCost && ManagedRaider.perkPointsSpent >= _perk.perkSpentCost;
    }

    public void AcquirePerk(Perk _perk)
    {
        // The check is repeated because AcquirePerk is public. A refused perk plays the cancel
        // sound and changes nothing.
        if (!CheckCanAcquirePerk(_perk))
        {
            GameSounds.instance.PlayCancel();
            return;
        }
        GameSounds.instance.PlaySmallButton();
        _perk.ActivatePerk(ManagedRaider);
        Open(ManagedRaider);
    }
}
