using System;
using UnityEngine;
using UnityEngine.UI;

// The window of the player's hideout and the screens it holds.
public class BanditBaseWindow : MonoBehaviour
{
    const string Pending = "Hideout and organisation: BanditBaseWindow, OperationWindow and the screens they hold";

    public static BanditBaseWindow instance;

    [HideInInspector]
    public Party SelectedPlayerParty;
    [HideInInspector]
    public bool rightClicked;

    [Header("Buttons")]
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

    public void Open(RaiderHideout _base, Party _party, NPCParty _enemyParty, bool _firstHideout, bool _rightClicked)
    {
        throw new NotImplementedException(Pending);
    }

    public void Close()
    {
        throw new NotImplementedException(Pending);
    }

    public void OpenGarrison()
    {
        throw new NotImplementedException(Pending);
    }

    public void TopButtons()
    {
        throw new NotImplementedException(Pending);
    }

    public void DestroyBase()
    {
        throw new NotImplementedException(Pending);
    }
}
