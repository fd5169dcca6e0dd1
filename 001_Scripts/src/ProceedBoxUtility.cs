using System;
using UnityEngine;
using UnityEngine.UI;

// The yes/no box of the menus.
public class ProceedBoxUtility : MonoBehaviour
{
    const string Pending = "The start: host/, the main menu, a new game, save, load, options, quit and game over";

    public static ProceedBoxUtility instance;

    [Header("Buttons")]
    public Button YesButton;
    public Button YesButtonDelete;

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

    public void PopulateQuitGameBox()
    {
        throw new NotImplementedException(Pending);
    }

    public void PopulateReturnToMainMenuBox()
    {
        throw new NotImplementedException(Pending);
    }

    public void PopulateDeleteSave()
    {
        throw new NotImplementedException(Pending);
    }

    public void PopulateOverwriteSave()
    {
        throw new NotImplementedException(Pending);
    }

    public void ProceedNo()
    {
        throw new NotImplementedException(Pending);
    }
}
