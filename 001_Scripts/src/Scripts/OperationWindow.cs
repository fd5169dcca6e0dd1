/*
 * Each action button opens its screen through OpenScreen, which goes through Open, hides every
 * screen, shows the one chosen and disables its tab. Open marks UIStatus.operationWindowOpen,
 * takes the map's menu buttons away and pauses time, but only when nothing else had paused it.
 * Close reverses this and unpauses only when Open did the pausing; pausedByWindow carries that
 * fact from one to the other. Awake wires every button of the window and its screens once, then
 * leaves the window with no screen, image or close button shown.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Raiders;

// The organisation: the map's action buttons (roster, party, formation, captives, laws, hostages, captured places,
// ledger, news, the Arrival, crafting) and the window they open, one screen at a time. While the window is open the
// buttons stay on as its tabs, the one of the screen shown disabled.
public class OperationWindow : MonoBehaviour
{
    public static OperationWindow instance;

    /// <summary>
    /// Set only by Open when it pauses time, and cleared by Close. If the player had paused time
    /// before opening the window, it stays false, so closing the window leaves time paused.
    /// </summary>
    private bool pausedByWindow;

    [Header("Buttons")]
    public Button RaidersButton;
    public Button PartyButton;
    public Button FormationButton;
    public Button CaptivesButton;
    public Button LawsButton;
    public Button HostagesButton;
    public Button CapturedButton;
    public Button LedgerButton;
    public Button NewsButton;
    public Button JournalButton;
    public Button CraftingButton;
    public Button CloseButton;
    /// <summary>
    /// Shown only by ShowJournal and hidden again by HideScreens, so it never appears over any
    /// other screen.
    /// </summary>
    public Button GovernorshipButton;

    [Header("Image")]
    public Image ScreenImage;

    [Header("Screens")]
    public RaiderScreen RaidersSubScreen;
    public PartyScreen PartySubScreen;
    public FormationScreen FormationSubScreen;
    public PartyCaptivesScreen CaptivesSubScreen;
    public LawsScreen LawsSubScreen;
    public HostagesScreen HostagesSubScreen;
    public CapturedScreen CapturedSubScreen;
    public LedgerScreen LedgerSubScreen;
    public NewsScreen NewsSubScreen;
    public JournalScreen JournalSubScreen;
    public CraftingScreen CraftingSubScreen;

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

        RaidersButton.onClick.AddListener(ShowRaiders);
        PartyButton.onClick.AddListener(ShowParty);
        FormationButton.onClick.AddListener(ShowFormation);
        CaptivesButton.onClick.AddListener(ShowCaptives);
        LawsButton.onClick.AddListener(ShowLaws);
        HostagesButton.onClick.AddListener(ShowHostages);
        CapturedButton.onClick.AddListener(ShowCaptured);
        LedgerButton.onClick.AddListener(ShowLedger);
        NewsButton.onClick.AddListener(ShowNews);
        JournalButton.onClick.AddListener(ShowJournal);
        CraftingButton.onClick.AddListener(ShowCrafting);
        CloseButton.onClick.AddListener(Close);
        GovernorshipButton.onClick.AddListener(DeclareGovernorship);

        // Listeners are added once, here; calling WireScreens again would stack a second copy of
        // each, and a single click would then run its action twice.
        WireScreens();

        // The window starts with no screen, image or close button; only the action buttons stay on
        // the map.
        HideScreens();
        ScreenImage.gameObject.SetActive(false);
        CloseButton.gameObject.SetActive(false);
    }

    // The buttons of the screens this window holds
    void WireScreens()
    {
        RaidersSubScreen.CurrentButton.onClick.AddListener(RaidersSubScreen.ToggleCurrentRaiders);
        RaidersSubScreen.DeadButton.onClick.AddListener(RaidersSubScreen.TogglePastRaiders);

        RaiderViewScreen _view = RaidersSubScreen.BanditView;
        _view.RetireButton.onClick.AddListener(_view.RetireLeader);
        _view.PromoteButton.onClick.AddListener(_view.OpenPromotePanel);
        _view.DemoteUnitButton.onClick.AddListener(_view.DemoteRaider);
        _view.PromoteUnitButton.onClick.AddListener(_view.PromoteRaider);
        _view.ButcherButton.onClick.AddListener(_view.ButcherRaider);
        _view.ReleaseButton.onClick.AddListener(_view.ReleaseRaider);
        _view.LeadershipButton.onClick.AddListener(_view.OpenLeadershipPanel);
        _view.ViewItemButton.onClick.AddListener(_view.OpenKillNotchPanel);
        _view.PerkButton.onClick.AddListener(_view.OpenPerksPanel);
        _view.PerksPanel.CloseButton.onClick.AddListener(_view.ClosePerksPanel);
        Button[] _toggles = { _view.WeaponsButton, _view.ArmorButton, _view.HelmetsButton, _view.ShieldsButton, _view.OtherButton };
        for (int i = 0; i < _toggles.Length; i++)
        {
            // The loop variable is copied so each delegate keeps its own index. Capturing i itself
            // would leave every toggle passing the final value of i, which is one past the last
            // index.
            int _select = i;
            _toggles[i].onClick.AddListener(delegate { _view.SelectToggle(_select); });
        }
        for (int i = 0; i < _view.LevelButtons.Length; i++)
        {
            // The same per-iteration copy gives each level button its own stat index.
            int _stat = i;
            _view.LevelButtons[i].onClick.AddListener(delegate { _view.LevelUpStats(_stat); });
        }
        for (int i = 0; i < _view.LeadershipLines.Length; i++)
        {
            // Each leadership line's second button levels up the line at its own index.
            int _level = i;
            _view.LeadershipLines[i].ButtonTwo.onClick.AddListener(delegate { _view.LevelUpLeadership(_level); });
        }

        PartySubScreen.UnitsButton.onClick.AddListener(PartySubScreen.OpenUnits);
        PartySubScreen.OtherButton.onClick.AddListener(PartySubScreen.OpenOther);
        PartyOtherScreen _other = PartySubScreen.PartyOtherSubScreen;
        for (int i = 0; i < _other.DumpButtons.Length; i++)
        {
            // Each dump button passes its own index to DumpResource.
            int _index = i;
            _other.DumpButtons[i].onClick.AddListener(delegate { _other.DumpResource(_index); });
        }
        _other.ReleaseCaptivesButton.onClick.AddListener(_other.ReleaseCaptives);
        _other.ButcherCaptivesButton.onClick.AddListener(_other.ButcherCaptives);
        _other.MountAllButton.onClick.AddListener(_other.MountAll);
        _other.DismountAllButton.onClick.AddListener(_other.DismountAll);
        _other.NapalmButton.onClick.AddListener(delegate { _other.DropTrap(0); });
        _other.GasButton.onClick.AddListener(delegate { _other.DropTrap(1); });
        _other.NukeButton.onClick.AddListener(delegate { _other.DropTrap(2); });

        FormationSubScreen.BackButton.onClick.AddListener(FormationSubScreen.FlipToPreviousList);
        FormationSubScreen.ForwardButton.onClick.AddListener(FormationSubScreen.FlipToNextList);

        CaptivesSubScreen.ReleaseCaptivesButton.onClick.AddListener(CaptivesSubScreen.ReleaseCaptives);
        CaptivesSubScreen.ButcherCaptivesButton.onClick.AddListener(CaptivesSubScreen.ButcherCaptives);

        LawsSubScreen.AdoptedButton.onClick.AddListener(LawsSubScreen.ToggleAdopted);
        LawsSubScreen.WheelButton.onClick.AddListener(LawsSubScreen.ToggleWheel);
        LawsSubScreen.SpinButton.onClick.AddListener(LawsSubScreen.SpinWheel);
        // The laws screen's own close button closes the whole window, not just the screen.
        LawsSubScreen.CloseButton.onClick.AddListener(Close);

        LedgerSubScreen.LedgerButton.onClick.AddListener(LedgerSubScreen.ToggleLedger);
        LedgerSubScreen.TransactionsButton.onClick.AddListener(LedgerSubScreen.ToggleTransactions);
        LedgerSubScreen.AddButton.onClick.AddListener(LedgerSubScreen.IncreaseProfitShare);
        LedgerSubScreen.ReduceButton.onClick.AddListener(LedgerSubScreen.DecreaseProfitShare);

        NewsSubScreen.AllButton.onClick.AddListener(NewsSubScreen.ShowAll);
        NewsSubScreen.NewsButton.onClick.AddListener(NewsSubScreen.ShowNews);
        NewsSubScreen.JournalButton.onClick.AddListener(NewsSubScreen.ShowJournal);
        NewsSubScreen.SpyButton.onClick.AddListener(NewsSubScreen.ShowSpyNetwork);

        JournalSubScreen.ChallengeButton.onClick.AddListener(JournalSubScreen.IssueChallenge);
    }

    // The window over the map; the screen is then chosen by one of the Show methods
    public void Open()
    {
        // Worked out before operationWindowOpen is set below, or it would always be false.
        // OpenScreen calls Open again on each tab switch. By then the flag is already true, so
        // _pause is false and pausedByWindow keeps the value from the first call.
        bool _pause = !UIStatus.mapWindowOpen && !UIStatus.operationWindowOpen && !UIStatus.utilityWindowOpen && !TimePanel.instance.timePaused;
        gameObject.SetActive(true);
        UIStatus.operationWindowOpen = true;
        // Takes away the map's menu and Raiderpedia buttons while the window covers the map.
        ScreenController.instance.DeactivateButtons();
        ScreenImage.gameObject.SetActive(true);
        CloseButton.gameObject.SetActive(true);
        // Every tab is enabled again, so the tab disabled for the previous screen comes back
        // before OpenScreen disables the new one.
        ShowAllButtons();
        if (_pause)
        {
            TimePanel.instance.PauseTime();
            pausedByWindow = true;
        }
    }

    public void Close()
    {
        // HideScreens also hides the governorship button.
        HideScreens();
        ScreenImage.gameObject.SetActive(false);
        CloseButton.gameObject.SetActive(false);
        UIStatus.operationWindowOpen = false;
        GameSounds.instance.PlayCloseButton();
        Tooltip.instance.HideToolTip();
        // Gives back the menu and Raiderpedia buttons and, if the party stands on a tile with
        // something left to take, the scavenge box.
        ScreenController.instance.ActivateButtons();
        // Unpauses only if this window paused time and time is still paused; if the player
        // unpaused it meanwhile, nothing changes. The flag is cleared either way.
        if (pausedByWindow && TimePanel.instance.timePaused)
        {
            TimePanel.instance.UnPauseTime();
        }
        pausedByWindow = false;
    }

    // The leader retired: the window and its buttons give way to the end of the game
    public void CloseForRetireScreen()
    {
        // Unlike Close, this plays no sound, leaves the map buttons and time as they are, and
        // switches off the window object itself.
        HideScreens();
        ScreenImage.gameObject.SetActive(false);
        UIStatus.operationWindowOpen = false;
        Tooltip.instance.HideToolTip();
        gameObject.SetActive(false);
    }

    // The action buttons on the map (and the window's tabs); those without a party to show stay off
    public void ShowAllButtons()
    {
        gameObject.SetActive(true);
        foreach (Button _button in ActionButtons())
        {
            ToggleButtons.ShowButton(_button);
        }
        // Every tab was just shown, so these hide only the ones without a party: with an empty
        // PlayerPartyList, party, formation and captives end up disabled.
        if (Lists.PlayerPartyList.Count == 0)
        {
            ToggleButtons.HideButton(PartyButton);
            ToggleButtons.HideButton(FormationButton);
            ToggleButtons.HideButton(CaptivesButton);
        }
        // With no base in PlayerBaseList, the captured and crafting tabs are disabled.
        if (Lists.PlayerBaseList.Count == 0)
        {
            ToggleButtons.HideButton(CapturedButton);
            ToggleButtons.HideButton(CraftingButton);
        }
        ToggleButtons.ShowButton(CloseButton);
    }

    // Also the window's close button: nothing leaves the window while the wheel of laws spins
    public void HideAllButtons()
    {
        foreach (Button _button in ActionButtons())
        {
            ToggleButtons.HideButton(_button);
        }
        ToggleButtons.HideButton(CloseButton);
    }

    /// <summary>
    /// The eleven tabs only; the close and governorship buttons are handled on their own.
    /// </summary>
    IEnumerable<Button> ActionButtons()
    {
        return new[] { RaidersButton, PartyButton, FormationButton, CaptivesButton, LawsButton, HostagesButton, CapturedButton,
            LedgerButton, NewsButton, JournalButton, CraftingButton };
    }

    public void ShowRaiders()
    {
        // The last argument is the tutorial index passed to Tutorial.OpenTutorial.
        OpenScreen(RaidersSubScreen.gameObject, RaidersButton, 22);
        RaidersSubScreen.Open();
    }

    public void ShowParty()
    {
        // -1 means no tutorial, because OpenScreen only opens one for an index of 0 or more.
        OpenScreen(PartySubScreen.gameObject, PartyButton, -1);
        PartySubScreen.Open();
    }

    public void ShowFormation()
    {
        OpenScreen(FormationSubScreen.gameObject, FormationButton, -1);
        FormationSubScreen.Open();
    }

    public void ShowCaptives()
    {
        OpenScreen(CaptivesSubScreen.gameObject, CaptivesButton, 11);
        CaptivesSubScreen.Open();
    }

    public void ShowLaws()
    {
        OpenScreen(LawsSubScreen.gameObject, LawsButton, 10);
        LawsSubScreen.Open();
    }

    public void ShowHostages()
    {
        OpenScreen(HostagesSubScreen.gameObject, HostagesButton, 12);
        HostagesSubScreen.Open();
    }

    public void ShowCaptured()
    {
        OpenScreen(CapturedSubScreen.gameObject, CapturedButton, 16);
        CapturedSubScreen.Open();
    }

    public void ShowLedger()
    {
        OpenScreen(LedgerSubScreen.gameObject, LedgerButton, 13);
        LedgerSubScreen.Open();
    }

    public void ShowNews()
    {
        OpenScreen(NewsSubScreen.gameObject, NewsButton, 14);
        NewsSubScreen.Open();
    }

    // The Arrival; once the citadel is the player's, the declaration of governorship
    public void ShowJournal()
    {
        OpenScreen(JournalSubScreen.gameObject, JournalButton, 17);
        JournalSubScreen.Open();

        // Visible only while the player is not governor and the first citadel is captured. The
        // count check comes first, so an empty CitadelList leaves the button off without indexing
        // it.
        GovernorshipButton.gameObject.SetActive(!PlayerOperation.isGovernor && Lists.CitadelList.Count != 0 && Lists.CitadelList[0].isCaptured);
        // Whether it can be clicked is decided apart from whether it is visible. Both thresholds
        // must be met: enough chips, and at least locationsRequiredForGovernorship captured main
        // locations. Otherwise the button shows disabled, with a tooltip listing both
        // requirements.
        if (PlayerOperation.chips >= GameData.chipsRequiredForGovernorship
            && Lists.MainLocationList.Count(l => l.isCaptured) >= GameData.locationsRequiredForGovernorship)
        {
            ToggleButtons.ShowButton(GovernorshipButton);
            GovernorshipButton.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.proceedWithDeclaration);
        }
        else
        {
            ToggleButtons.HideButton(GovernorshipButton);
            // "n0" writes the chip count with group separators and no decimals, so 25000 reads
            // "25,000" under an English culture.
            GovernorshipButton.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.tt271 + " (" + GameData.chipsRequiredForGovernorship.ToString("n0")
                + ") ■ " + GameText.tt272 + " (" + GameData.locationsRequiredForGovernorship + ")");
        }
    }

    public void DeclareGovernorship()
    {
        GameSounds.instance.PlayHorn();
        // The button is hidden before the declaration. ShowJournal then runs again with isGovernor
        // set, which keeps it off and refreshes the journal screen.
        GovernorshipButton.gameObject.SetActive(false);
        PlayerOperation.DeclareGovernorship();
        HeaderPanel.instance.UpdateStats();
        ShowJournal();
    }

    // Crafting at the hideout
    public void ShowCrafting()
    {
        OpenScreen(CraftingSubScreen.gameObject, CraftingButton, 18);
        CraftingSubScreen.Open();
    }

    // One screen shown, its tab disabled, the others available
    void OpenScreen(GameObject _screen, Button _button, int _tutorial)
    {
        // Called on every screen switch; its pausing only happens when the window was not open
        // yet.
        Open();
        // Clears whichever screen was shown before, so only one is ever active at a time.
        HideScreens();
        _screen.SetActive(true);
        // The tab stays disabled until the next Open re-enables every tab.
        ToggleButtons.HideButton(_button);
        GameSounds.instance.PlaySubButton();
        Tooltip.instance.HideToolTip();
        // A tutorial opens only when tutorials are turned on and the screen has one.
        if (MiscGameData.showTutorials && _tutorial >= 0)
        {
            Tutorial.instance.OpenTutorial(_tutorial);
        }
    }

    void HideScreens()
    {
        RaidersSubScreen.gameObject.SetActive(false);
        PartySubScreen.gameObject.SetActive(false);
        FormationSubScreen.gameObject.SetActive(false);
        CaptivesSubScreen.gameObject.SetActive(false);
        LawsSubScreen.gameObject.SetActive(false);
        HostagesSubScreen.gameObject.SetActive(false);
        CapturedSubScreen.gameObject.SetActive(false);
        LedgerSubScreen.gameObject.SetActive(false);
        NewsSubScreen.gameObject.SetActive(false);
        JournalSubScreen.gameObject.SetActive(false);
        CraftingSubScreen.gameObject.SetActive(false);
        GovernorshipButton.gameObject.SetActive(false);
    }
}
