using System;
using UnityEngine;
using UnityEngine.UI;

// The window of the player's organisation and the screens it holds.
public class OperationWindow : MonoBehaviour
{
    const string Pending = "Hideout and organisation: BanditBaseWindow, OperationWindow and the screens they hold";

    public static OperationWindow instance;

    [Header("Buttons")]
    public Button LawsButton;

    [Header("Screens")]
    public RaiderScreen RaidersSubScreen;
    public CapturedScreen CapturedSubScreen;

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

    public void Open()
    {
        throw new NotImplementedException(Pending);
    }

    public void Close()
    {
        throw new NotImplementedException(Pending);
    }

    public void ShowAllButtons()
    {
        throw new NotImplementedException(Pending);
    }

    public void HideAllButtons()
    {
        throw new NotImplementedException(Pending);
    }

    public void ShowRaiders()
    {
        throw new NotImplementedException(Pending);
    }

    public void CloseForRetireScreen()
    {
        throw new NotImplementedException(Pending);
    }
}
