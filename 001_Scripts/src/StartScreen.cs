using System.IO;
using UnityEngine;
using UnityEngine.UI;

// The main menu: continue the newest save, start a new game, load a save, options, and exit.
public class StartScreen : MonoBehaviour
{
    public static StartScreen instance;

    [Header("Buttons")]
    public Button ContinueButton;
    public Button StartButton;
    public Button LoadButton;
    public Button OptionsButton;
    public Button ExitButton;

    [Header("Labels")]
    public Text LoadingLabel;

    [Header("Screens")]
    public SaveLoad saveLoad;
    public MenuWindow Menu;
    public GameSetupScreen SetupScreen;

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

        // the game's texts, before anything reads them
        GameText.English();

        ContinueButton.onClick.AddListener(ContinueGame);
        StartButton.onClick.AddListener(StartGame);
        LoadButton.onClick.AddListener(Menu.OpenLoadFromStart);
        OptionsButton.onClick.AddListener(Menu.OpenOptionsFromStart);
        ExitButton.onClick.AddListener(Menu.ExitGameClick);
    }

    // True when there is a saved game to load
    public bool CheckIfSaveDirectoryEmpty()
    {
        string saveDirectory = Application.persistentDataPath + "/SavedGames";
        return Directory.Exists(saveDirectory) && Directory.GetFiles(saveDirectory, "SaveGame-*.sav").Length != 0;
    }

    // Loads the newest save
    void ContinueGame()
    {
        GameSounds.instance.PlayButton();
        Menu.CheckSaveFiles();
        Menu.LoadLatest();
    }

    // Opens the setup screen of a new game, with a leader rolled to start from
    void StartGame()
    {
        GameSounds.instance.PlayButton();
        gameObject.SetActive(false);
        SetupScreen.gameObject.SetActive(true);
        SetupScreen.RandomizeCharacter();
        SetupScreen.Open();
    }
}
