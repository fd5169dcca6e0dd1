/*
 * Drives one save slot entry in the save and load menu. In save mode a click asks for overwrite
 * confirmation through the shared proceed box and then quick-saves into this slot, while the quick
 * and auto slots refuse with a cancel sound. In load mode it sets the loading flag, loads the slot
 * and closes the menu. Deletion also confirms through the proceed box, then removes both the game
 * file and the details file and destroys this entry.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class SaveBox : MonoBehaviour
{

    public Image Portrait;
    public Text SaveNameLabel;
    public Text SaveTypeLabel;
    public Text SaveGameDateLabel;
    public Text GameDateLabel;
    public Text ChipsLabel;
    public Text InfamyLabel;
    public Text FearLabel;

    public Button DeleteButton;

    public GameObject RollOverPanel;

    public MenuWindow menu;

    /// <summary>
    /// Slot key used in file names; "quick" and "auto" are the keys that cannot be saved into from
    /// here.
    /// </summary>
    public string saveSlot;

    [HideInInspector]
    public bool isSave;

    // save slot number
    public void SaveSlot()
    {
        if (isSave)
        {
            if(saveSlot != "quick" && saveSlot != "auto")
            {
                OverwriteSaveClicked();
            }
            else
            {
                GameSounds.instance.PlayCancel();
            }
        }
        else
        {
            GameData.isLoading = true;
            StartScreen.instance.saveLoad.QuickLoad(saveSlot);
            menu.Close();
        }
    }

    // press the trash can
    public void DeleteGameButton()
    {
        GameSounds.instance.PlaySmallButton();

        // Clearing listeners first means the yes button runs only this slot's delete, not a
        // handler left by an earlier box.
        ProceedBoxUtility.instance.YesButtonDelete.onClick.RemoveAllListeners();

        UIStatus.proceedBoxOpen = true;
        ProceedBoxUtility.instance.gameObject.SetActive(true);
        ProceedBoxUtility.instance.PopulateDeleteSave();

        ProceedBoxUtility.instance.YesButtonDelete.onClick.AddListener(delegate { DeleteSlot(); });
    }

    // delete slot number
    public void DeleteSlot()
    {
        UIStatus.proceedBoxOpen = false;
        ProceedBoxUtility.instance.gameObject.SetActive(false);

        // For slot "3" this builds .../SavedGames//SaveGame-3.sav; the details path differs only
        // in its Details- prefix.
        string path = Application.persistentDataPath + "/SavedGames//" + "SaveGame-" + saveSlot + ".sav";
        string path2 = Application.persistentDataPath + "/SavedGames//" + "Details-" + saveSlot + ".sav";
        File.Delete(path);
        File.Delete(path2);
        Destroy(gameObject);
    }

    // overwrite saved game confirmation
    public void OverwriteSaveClicked()
    {
        GameSounds.instance.PlaySmallButton();

        // Same clearing step as for delete, so the shared yes button now triggers only this slot's
        // overwrite.
        ProceedBoxUtility.instance.YesButtonDelete.onClick.RemoveAllListeners();

        UIStatus.proceedBoxOpen = true;
        ProceedBoxUtility.instance.gameObject.SetActive(true);
        ProceedBoxUtility.instance.PopulateOverwriteSave();

        ProceedBoxUtility.instance.YesButtonDelete.onClick.AddListener(delegate { ProceedOverwriteSave(); });
    }

    // overwrite saved game
    public void ProceedOverwriteSave()
    {
        StartScreen.instance.saveLoad.QuickSave(saveSlot);
        menu.Close();
    }

    // show rollover panel
    public void Rollover()
    {
        RollOverPanel.gameObject.SetActive(true);
    }

    // hide rollover panel
    public void Rollout()
    {
        RollOverPanel.gameObject.SetActive(false);
    }
}
