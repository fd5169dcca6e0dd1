using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// Switches the game's screens: the main menu before a game, the map and its panels during one, and the map's
// buttons while a window is open over it.
public class ScreenController : MonoBehaviour
{
    public static ScreenController instance;

    [Header("Buttons")]
    public Button MenuButton;
    public Button RaiderPediaButton;

    [Header("Boxes")]
    public PausedLabel PausedBox;
    public ScavengeBox ScavengeBox;
    public GameStatusSlide StatusSlide;

    [Header("Screens")]
    public GameObject FadeStartScreen;
    public GameSetupScreen SetupScreen;
    public MenuWindow Menu;

    [Header("Map Panels")]
    public ResourcePanel ResourcesPanel;
    public SideAlertPanel SideAlerts;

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

        MenuButton.onClick.AddListener(Menu.Open);
        RaiderPediaButton.onClick.AddListener(() => Raiderpedia.instance.Open());
    }

    // The main menu, with nothing of a game shown
    public void PrepareGameUIBeforeStart()
    {
        ShowMapInterface(false);
        SetupScreen.gameObject.SetActive(false);
        FadeStartScreen.SetActive(false);
        StatusSlide.gameObject.SetActive(false);

        MonoBehaviour[] windows = { Raiderpedia.instance, ProceedBox.instance, ProceedBoxUtility.instance, PartyWindow.instance, LocationScreen.instance,
            BanditBaseWindow.instance, OperationWindow.instance, EventsWindow.instance, CombatUI.instance, GameOverScreen.instance, Tutorial.instance };
        foreach (MonoBehaviour window in windows)
        {
            window.gameObject.SetActive(false);
        }

        StartScreen.instance.gameObject.SetActive(true);
        StartScreen.instance.LoadingLabel.text = GameText.loadingGame;
        StartScreen.instance.LoadingLabel.gameObject.SetActive(false);
        StartScreen.instance.ContinueButton.interactable = StartScreen.instance.CheckIfSaveDirectoryEmpty();
        StartScreen.instance.LoadButton.interactable = StartScreen.instance.CheckIfSaveDirectoryEmpty();
        StartScreen.instance.StartButton.interactable = true;
        StartScreen.instance.OptionsButton.interactable = true;
        StartScreen.instance.ExitButton.interactable = true;
    }

    // The map, its panels and buttons: a new game starts here (and a loaded one is rebuilt here from its seed)
    public void ShowMap()
    {
        StartScreen.instance.gameObject.SetActive(false);
        SetupScreen.gameObject.SetActive(false);

        Raiders.instance.GameStart();

        ShowMapInterface(true);
        HeaderPanel.instance.UpdateStats();
        UnitTracker.instance.PopulateUnitsExternally();
        MusicSounds.instance.PlayMapMusic();
        MusicSounds.instance.FadeInMusic(2f);
        StartCoroutine(WaitToHideFade());
    }

    IEnumerator WaitToHideFade()
    {
        yield return new WaitForSeconds(1.5f);
        FadeStartScreen.SetActive(false);
    }

    // After a saved game is loaded: the map instead of the menus
    public void ScreensAfterLoad()
    {
        StartScreen.instance.LoadingLabel.gameObject.SetActive(false);
        StartScreen.instance.gameObject.SetActive(false);
        SetupScreen.gameObject.SetActive(false);
        ShowMapInterface(true);
        HeaderPanel.instance.UpdateStats();
        UnitTracker.instance.Populate();
        UnitTracker.instance.PopulateUnitsExternally();
        ActivateButtons();
    }

    void ShowMapInterface(bool _show)
    {
        HeaderPanel.instance.gameObject.SetActive(_show);
        TimePanel.instance.gameObject.SetActive(_show);
        UnitTracker.instance.gameObject.SetActive(_show);
        ResourcesPanel.gameObject.SetActive(_show);
        SideAlerts.gameObject.SetActive(_show);
        MenuButton.gameObject.SetActive(_show);
        RaiderPediaButton.gameObject.SetActive(_show);
        ScavengeBox.gameObject.SetActive(false);
        PausedBox.gameObject.SetActive(false);
    }

    // The map's buttons, off while a window is open over the map; the box of the tile the party stands on comes back
    // with them (a window over the map hides it)
    public void ActivateButtons()
    {
        ToggleButtons.ShowButton(MenuButton);
        ToggleButtons.ShowButton(RaiderPediaButton);
        ShowScavengeBox();
    }

    // While the party stands on a tile with something to scavenge, not guarded (its guards are fought off first)
    void ShowScavengeBox()
    {
        Tile tile = ScavengeBox.CurrentTile;
        if (tile == null || UIStatus.mapWindowOpen || Lists.PlayerPartyList.Count == 0 || tile.UnitsAttached.Count != 0)
        {
            return;
        }
        bool onTile = Vector3.Distance(Lists.PlayerPartyList[0].transform.position, tile.transform.position) <= WorldMapHex.instance.hexWidth / 2;
        bool somethingLeft = !tile.CheckIfEmpty() || tile.SchematicsAttached.Count != 0 || tile.ArtillerySchematicsAttached.Count != 0;
        if (onTile && somethingLeft)
        {
            ScavengeBox.gameObject.SetActive(true);
        }
    }

    public void DeactivateButtons()
    {
        ToggleButtons.HideButton(MenuButton);
        ToggleButtons.HideButton(RaiderPediaButton);
    }

    // 0 saving, 1 loading
    public void ActivateStatusSlide(int _status)
    {
        StatusSlide.StatusText.text = _status == 0 ? GameText.savingGame : GameText.loadingGame;
        StatusSlide.gameObject.SetActive(true);
    }

    public void DeactivateStatusSlide()
    {
        StatusSlide.gameObject.SetActive(false);
    }

    // Back to the main menu: the game's data starts over (the scene is loaded again)
    public void GameReset()
    {
        GameData.isMainMenu = true;
        GameData.isLoading = false;
        Raiders.instance.GameReset();
        GameTime.instance.GameReset();
        RazingTimer.instance.GameReset();
        EventsWindow.instance.GameReset();
        WorldMapHex.instance.GameReset();
        Temperature.temperatureDegrees = 32;
        ScavengeBox.CurrentTile = null;
        UIStatus.GameReset();
        Lists.ResetLists();
    }
}
