using System;
using UnityEngine;
using UnityEngine.UI;

// Switches the game's screens and the map's buttons on and off.
public class ScreenController : MonoBehaviour
{
    const string Pending = "The start: host/, the main menu, a new game, save, load, options, quit and game over";

    public static ScreenController instance;

    [Header("Buttons")]
    public Button RaiderPediaButton;

    [Header("Boxes")]
    public PausedLabel PausedBox;
    public ScavengeBox ScavengeBox;

    [Header("Screens")]
    public GameObject FadeStartScreen;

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

    public void PrepareGameUIBeforeStart()
    {
        throw new NotImplementedException(Pending);
    }

    public void ActivateButtons()
    {
        throw new NotImplementedException(Pending);
    }

    public void DeactivateButtons()
    {
        throw new NotImplementedException(Pending);
    }

    public void ActivateStatusSlide(int _slide)
    {
        throw new NotImplementedException(Pending);
    }

    public void DeactivateStatusSlide()
    {
        throw new NotImplementedException(Pending);
    }

    public void ScreensAfterLoad()
    {
        throw new NotImplementedException(Pending);
    }

    public void ShowMap()
    {
        throw new NotImplementedException(Pending);
    }

    public void GameReset()
    {
        throw new NotImplementedException(Pending);
    }
}
