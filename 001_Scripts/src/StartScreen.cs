using System;
using UnityEngine;
using UnityEngine.UI;

// The main menu.
public class StartScreen : MonoBehaviour
{
    const string Pending = "The start: host/, the main menu, a new game, save, load, options, quit and game over";

    public static StartScreen instance;

    [Header("Buttons")]
    public Button ContinueButton;
    public Button StartButton;
    public Button LoadButton;
    public Button OptionsButton;
    public Button ExitButton;

    [Header("Labels")]
    public Text LoadingLabel;

    [Header("Save")]
    public SaveLoad saveLoad;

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

    public bool CheckIfSaveDirectoryEmpty()
    {
        throw new NotImplementedException(Pending);
    }
}
