/*
 * Fills one shared yes/no box with a question and shows the matching yes button. The first
 * instance to wake becomes the static instance, and later copies destroy their object. Only the no
 * button gets a listener here: it closes the box and clears UIStatus.proceedBoxOpen. This class
 * gives neither yes button an action.
 */
using UnityEngine;
using UnityEngine.UI;

// The yes/no box of the menus: quit, back to the main menu, delete or overwrite a save. The caller gives the yes button
// its action.
public class ProceedBoxUtility : MonoBehaviour
{
    public static ProceedBoxUtility instance;

    [Header("Labels")]
    public Text Label;

    [Header("Buttons")]
    public Button YesButton;
    public Button YesButtonDelete;
    public Button NoButton;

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

        NoButton.onClick.AddListener(ProceedNo);
    }

    public void PopulateQuitGameBox()
    {
        Populate(GameText.quitGame, YesButton);
    }

    public void PopulateReturnToMainMenuBox()
    {
        Populate(GameText.returnToMainMenu, YesButton);
    }

    public void PopulateDeleteSave()
    {
        Populate(GameText.deleteGame, YesButtonDelete);
    }

    public void PopulateOverwriteSave()
    {
        Populate(GameText.overwriteSave, YesButtonDelete);
    }

    void Populate(string _question, Button _yes)
    {
        Label.text = _question;
        // The button passed in is shown and the other one hidden, so the delete and overwrite
        // questions get YesButtonDelete and the rest get YesButton.
        YesButton.gameObject.SetActive(_yes == YesButton);
        YesButtonDelete.gameObject.SetActive(_yes == YesButtonDelete);
    }

    public void ProceedNo()
    {
        UIStatus.proceedBoxOpen = false;
        gameObject.SetActive(false);
    }
}
