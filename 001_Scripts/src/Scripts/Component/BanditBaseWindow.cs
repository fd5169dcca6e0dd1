/*
 * Runs the single hideout window. Awake wires the top buttons and every sub-screen's buttons once.
 * Open then decides from its arguments whether the window shows a fight or the player's own
 * screens. Open stores the hideout, the party and the right-click flag in fields that every later
 * tab reads, so a tab always works on the hideout last opened. Each tab goes through ShowScreen,
 * which hides every sub-screen, shows its own, re-enables the top buttons and disables the one
 * just chosen. A fight goes through ShowCombat instead, which takes away the top buttons and the
 * close button until Close or the next Open.
 */
using UnityEngine;
using UnityEngine.UI;

// The window of a hideout. At the player's own hideout: its overview, garrison, resources, fortifications, buildings,
// manpower and fight pit, one screen at a time under the top buttons. At an enemy's hideout: the attack (or the
// destruction of an empty one). When an enemy party raids the player's hideout: its defence.
public class BanditBaseWindow : MonoBehaviour
{
    public static BanditBaseWindow instance;

    /// <summary>
    /// Null when the window is opened from afar; the screens receive it as it stands.
    /// </summary>
    [HideInInspector]
    public Party SelectedPlayerParty;
    /// <summary>
    /// Stays true from the Open that sets it until Close clears it. It is handed to the garrison,
    /// resources and manpower screens, and to the overview as its no-visit flag.
    /// </summary>
    [HideInInspector]
    public bool rightClicked;
    [HideInInspector]
    public RaiderHideout SelectedRaiderBase;

    [Header("Labels")]
    public Text NameLabel;

    [Header("Buttons")]
    public Button MainButton;
    public Button GarrisonButton;
    public Button ResourcesButton;
    public Button FortifyButton;
    public Button BuildButton;
    public Button ManpowerButton;
    public Button CloseButton;

    [Header("Image")]
    public Image ScreenImage;

    [Header("Screens")]
    public BaseMainScreen BaseMainSubScreen;
    public BaseGarrisonScreen BaseGarrisonSubScreen;
    public BaseResourcesScreen BaseResourcesSubScreen;
    public BaseFortifyScreen BaseFortifySubScreen;
    public BaseBuildScreen BaseBuildSubScreen;
    public BaseManpowerScreen BaseManpowerSubScreen;
    public ArenaScreen ArenaSubScreen;
    public BaseCombatScreen BaseCombatSubScreen;

    void Awake()
    {
        // The first window to wake becomes the shared instance; any later copy destroys its own
        // object.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        // The main button gets the parameterless OpenMain, so a tab click never counts as a visit.
        MainButton.onClick.AddListener(OpenMain);
        GarrisonButton.onClick.AddListener(OpenGarrison);
        ResourcesButton.onClick.AddListener(OpenResources);
        FortifyButton.onClick.AddListener(OpenFortify);
        BuildButton.onClick.AddListener(OpenBuild);
        ManpowerButton.onClick.AddListener(OpenManpower);
        // Closing by this button plays the close sound first; Close called from code plays none.
        CloseButton.onClick.AddListener(delegate { GameSounds.instance.PlayCloseButton(); Close(); });

        WireScreens();
    }

    // The buttons of the screens this window holds
    void WireScreens()
    {
        BaseMainSubScreen.RevealButton.onClick.AddListener(BaseMainSubScreen.LeakBaseLocation);

        BaseGarrisonSubScreen.PartyButton.onClick.AddListener(BaseGarrisonSubScreen.GenerateNewParty);
        // The arena button goes through this window rather than the garrison screen, so the other
        // sub-screens are hidden first.
        BaseGarrisonSubScreen.ArenaButton.onClick.AddListener(OpenArena);

        BaseFortifySubScreen.TrapButton.onClick.AddListener(BaseFortifySubScreen.BuildTrap);

        BaseManpowerSubScreen.AddManpowerButton.onClick.AddListener(BaseManpowerSubScreen.AddManpower);
        BaseManpowerSubScreen.RemoveManpowerButton.onClick.AddListener(BaseManpowerSubScreen.RemoveManpower);
        BaseManpowerSubScreen.PartyButcherButton.onClick.AddListener(BaseManpowerSubScreen.ButcherPartyCaptive);
        BaseManpowerSubScreen.BaseButcherButton.onClick.AddListener(BaseManpowerSubScreen.ButcherBaseCaptive);

        // Small buttons move one (ten with shift), large buttons move all of a kind
        for (int i = 0; i < BaseResourcesSubScreen.PartyConsumables.Length; i++)
        {
            // A fresh copy for each pass: a C# for loop shares one i across passes, so a delegate
            // capturing i would see its final value, Length, on every button.
            int _type = i;
            BaseResourcesSubScreen.PartyConsumables[i].SmallButton.onClick.AddListener(delegate { BaseResourcesSubScreen.TransferConsumableToBase(_type); });
            BaseResourcesSubScreen.PartyConsumables[i].LargeButton.onClick.AddListener(delegate { BaseResourcesSubScreen.TransferToAllConsumableTypeToBase(_type); });
        }
        for (int i = 0; i < BaseResourcesSubScreen.OrganizationConsumables.Length; i++)
        {
            int _type = i;
            BaseResourcesSubScreen.OrganizationConsumables[i].SmallButton.onClick.AddListener(delegate { BaseResourcesSubScreen.TransferConsumableToParty(_type); });
            BaseResourcesSubScreen.OrganizationConsumables[i].LargeButton.onClick.AddListener(delegate { BaseResourcesSubScreen.TransferToAllConsumablesToParty(_type); });
        }
        for (int i = 0; i < BaseResourcesSubScreen.PartyResources.Length; i++)
        {
            int _type = i;
            BaseResourcesSubScreen.PartyResources[i].SmallButton.onClick.AddListener(delegate { BaseResourcesSubScreen.TransferToBase(_type); });
            BaseResourcesSubScreen.PartyResources[i].LargeButton.onClick.AddListener(delegate { BaseResourcesSubScreen.TransferToAllResourceTypeToBase(_type); });
        }
        for (int i = 0; i < BaseResourcesSubScreen.OrganizationResources.Length; i++)
        {
            int _type = i;
            BaseResourcesSubScreen.OrganizationResources[i].SmallButton.onClick.AddListener(delegate { BaseResourcesSubScreen.TransferToParty(_type); });
            BaseResourcesSubScreen.OrganizationResources[i].LargeButton.onClick.AddListener(delegate { BaseResourcesSubScreen.TransferToAllResourceTypeToParty(_type); });
        }

        ArenaSubScreen.FightButton.onClick.AddListener(ArenaSubScreen.EnterArena);
        ArenaSubScreen.NextOpposingButton.onClick.AddListener(ArenaSubScreen.NextRaiderTwo);
        ArenaSubScreen.PreviousOpposingButton.onClick.AddListener(ArenaSubScreen.PreviousRaiderTwo);
        // The arena's bet buttons are bound only for bet index 0.
        ArenaSubScreen.BetOne.ButtonOne.onClick.AddListener(delegate { ArenaSubScreen.DecreaseBet(0); });
        ArenaSubScreen.BetOne.ButtonTwo.onClick.AddListener(delegate { ArenaSubScreen.IncreaseBet(0); });

        BaseCombatSubScreen.AttackButton.onClick.AddListener(BaseCombatSubScreen.Attack);
        BaseCombatSubScreen.DefendButton.onClick.AddListener(BaseCombatSubScreen.Defend);
        BaseCombatSubScreen.DestroyButton.onClick.AddListener(BaseCombatSubScreen.DestroyEmptyBase);
        // The fight's own close button closes the whole window, which resets what Close resets.
        BaseCombatSubScreen.CloseButton.onClick.AddListener(delegate { GameSounds.instance.PlayCloseButton(); Close(); });
    }

    // A party (or nobody: opened from afar) at a hideout, or an enemy party raiding the player's hideout.
    // _firstHideout: the hideout is not the player's; an enemy's is attacked, one of nobody's is claimed.
    public void Open(RaiderHideout _base, Party _party, NPCParty _enemyParty, bool _firstHideout, bool _rightClicked)
    {
        UIStatus.OpenWindowProtocols();
        gameObject.SetActive(true);
        ScreenImage.gameObject.SetActive(true);

        SelectedRaiderBase = _base;
        SelectedPlayerParty = _party;
        // Once set, the flag survives later Opens until Close. With no party it becomes true, so
        // Open(base, null, null, false, false) shows the overview without counting a visit.
        rightClicked = rightClicked || _rightClicked || _party == null;
        NameLabel.text = _base.locationName;

        // A raid is handled before _firstHideout is looked at. The combat screen gets the enemy
        // party and false here, against null and true for an enemy hideout below.
        if (_enemyParty != null)
        {
            ShowCombat();
            BaseCombatSubScreen.Open(_base, _party, _enemyParty, false);
            // The close button stays hidden, as ShowCombat left it.
            return;
        }

        if (_firstHideout)
        {
            // A hideout on the enemy list goes to the fight; any other hideout not yet the
            // player's is claimed.
            if (Lists.EnemyRaiderBaseList.Contains(_base))
            {
                ShowCombat();
                BaseCombatSubScreen.Open(_base, _party, null, true);
                return;
            }
            ClaimHideout(_base);
            // Read again because ClaimHideout may have just generated the name when it was empty.
            NameLabel.text = _base.locationName;
        }

        // Shown again here because an earlier fight may have hidden it.
        CloseButton.gameObject.SetActive(true);
        // Passing rightClicked as the no-visit flag means only a left-click opening with a party
        // counts as a visit.
        OpenMain(rightClicked);
    }

    // A hideout of nobody's becomes the player's: its garrison joins the organisation
    void ClaimHideout(RaiderHideout _base)
    {
        _base.isPlayerBase = true;
        _base.locationDiscovered = true;
        if (!Lists.PlayerBaseList.Contains(_base))
        {
            // Inserted at the front rather than added: the crafting screen reads PlayerBaseList[0]
            // for its stock, so a claimed hideout becomes that one. The Contains check keeps it
            // from appearing twice.
            Lists.PlayerBaseList.Insert(0, _base);
        }
        if (string.IsNullOrEmpty(_base.locationName))
        {
            _base.GenerateRaiderBaseName();
        }
        // Each garrison unit becomes the player's and is placed in the garrison, not a party;
        // PlayerUnits gains it only once.
        foreach (Unit _unit in _base.UnitsAttached)
        {
            _unit.isPlayerOwned = true;
            _unit.isInParty = false;
            _unit.isInGarrison = true;
            _unit.location = GameText.hideout;
            if (!Lists.PlayerUnits.Contains(_unit))
            {
                Lists.PlayerUnits.Add(_unit);
            }
        }
        // Without a sprite nothing is reassigned.
        if (_base.LocationSprite != null)
        {
            _base.AssignSpriteHideout();
        }
        GameSounds.instance.PlayDrums();
    }

    public void Close()
    {
        HideScreens();
        gameObject.SetActive(false);
        // Cleared here so the next Open starts from its own argument and party.
        rightClicked = false;
        Tooltip.instance.HideToolTip();
        // Pairs with OpenWindowProtocols in Open.
        UIStatus.CloseWindowProtocols();
    }

    // The top buttons, all available (the caller then disables the one of the screen shown)
    public void TopButtons()
    {
        // SetActive is needed as well as ShowButton, because ShowCombat deactivates these buttons
        // outright.
        foreach (Button _button in new[] { MainButton, GarrisonButton, ResourcesButton, FortifyButton, BuildButton, ManpowerButton })
        {
            _button.gameObject.SetActive(true);
            ToggleButtons.ShowButton(_button);
        }
    }

    // The overview again (its tab): not a new visit, so the chance of discovery stays
    public void OpenMain()
    {
        OpenMain(true);
    }

    // A visit (not from afar) raises the chance of the hideout's discovery
    void OpenMain(bool _noVisit)
    {
        // The last argument of ShowScreen is the tutorial opened for this screen when tutorials
        // are on; each tab passes its own.
        ShowScreen(BaseMainSubScreen.gameObject, MainButton, 0);
        BaseMainSubScreen.Open(SelectedRaiderBase, _noVisit);
    }

    public void OpenGarrison()
    {
        ShowScreen(BaseGarrisonSubScreen.gameObject, GarrisonButton, 4);
        BaseGarrisonSubScreen.Open(SelectedRaiderBase, SelectedPlayerParty, rightClicked);
    }

    public void OpenResources()
    {
        ShowScreen(BaseResourcesSubScreen.gameObject, ResourcesButton, 3);
        BaseResourcesSubScreen.Open(SelectedPlayerParty, SelectedRaiderBase, rightClicked);
    }

    public void OpenFortify()
    {
        ShowScreen(BaseFortifySubScreen.gameObject, FortifyButton, 1);
        BaseFortifySubScreen.Open(SelectedRaiderBase);
    }

    public void OpenBuild()
    {
        ShowScreen(BaseBuildSubScreen.gameObject, BuildButton, 2);
        BaseBuildSubScreen.Open(SelectedRaiderBase);
    }

    public void OpenManpower()
    {
        ShowScreen(BaseManpowerSubScreen.gameObject, ManpowerButton, 5);
        BaseManpowerSubScreen.Open(SelectedRaiderBase, SelectedPlayerParty, rightClicked);
    }

    // The hideout's fight pit, from the garrison: two of the player's raiders against each other
    public void OpenArena()
    {
        // Shown without ShowScreen: only the overview button is disabled, the other top buttons
        // stay as the garrison screen left them, and no sub-button sound plays.
        HideScreens();
        ArenaSubScreen.gameObject.SetActive(true);
        ToggleButtons.HideButton(MainButton);
        ArenaSubScreen.Open(false);
        if (Raiders.MiscGameData.showTutorials)
        {
            Tutorial.instance.OpenTutorial(33);
        }
    }

    // The player destroys the empty hideout of an enemy
    public void DestroyBase()
    {
        SelectedRaiderBase.DestroyRaiderBase();
    }

    void ShowScreen(GameObject _screen, Button _button, int _tutorial)
    {
        // Hiding everything first keeps a single sub-screen active at a time.
        HideScreens();
        _screen.SetActive(true);
        TopButtons();
        ToggleButtons.HideButton(_button);
        GameSounds.instance.PlaySubButton();
        if (Raiders.MiscGameData.showTutorials)
        {
            Tutorial.instance.OpenTutorial(_tutorial);
        }
    }

    // A fight at the hideout: no other screen, no way out but the fight's own buttons
    void ShowCombat()
    {
        HideScreens();
        foreach (Button _button in new[] { MainButton, GarrisonButton, ResourcesButton, FortifyButton, BuildButton, ManpowerButton })
        {
            _button.gameObject.SetActive(false);
        }
        CloseButton.gameObject.SetActive(false);
        BaseCombatSubScreen.gameObject.SetActive(true);
    }

    void HideScreens()
    {
        // Includes the arena and combat screens, which have no top button of their own.
        BaseMainSubScreen.gameObject.SetActive(false);
        BaseGarrisonSubScreen.gameObject.SetActive(false);
        BaseResourcesSubScreen.gameObject.SetActive(false);
        BaseFortifySubScreen.gameObject.SetActive(false);
        BaseBuildSubScreen.gameObject.SetActive(false);
        BaseManpowerSubScreen.gameObject.SetActive(false);
        ArenaSubScreen.gameObject.SetActive(false);
        BaseCombatSubScreen.gameObject.SetActive(false);
    }
}
