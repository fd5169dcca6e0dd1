using static Raiders;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.UI;

public static class UIStatus
{
    //This is to keep track of all UI events that could overlap with one another.
    public static bool mapWindowOpen;
    public static bool operationWindowOpen;
    public static bool utilityWindowOpen;
    public static bool proceedBoxOpen;

    //FUNCTIONS//
    
    //Perform all routine calls based on what windows can be open
    public static void OpenWindowProtocols()
    {
        mapWindowOpen= true;
        ScreenController.instance.DeactivateButtons();
        // The flag is cleared alongside hiding the box so both stay in step.
        ProceedBox.instance.gameObject.SetActive(false);
        proceedBoxOpen = false;
        // Pauses only when time is running; closing later resumes time even if it was already
        // paused before opening.
        if (!TimePanel.instance.timePaused) { TimePanel.instance.PauseTime(); }
        MiscGameData.noMovement = true;
        ScreenController.instance.ScavengeBox.gameObject.SetActive(false);

    }

    public static void CloseWindowProtocols()
    {
        mapWindowOpen = false;

        ScreenController.instance.ActivateButtons();



        if (TimePanel.instance.timePaused) { TimePanel.instance.UnPauseTime(); }
        MiscGameData.noMovement = false;
    }

    public static void GameReset()
    {
        mapWindowOpen = false;
        operationWindowOpen = false;
        utilityWindowOpen = false;
        proceedBoxOpen = false;
        // Resets every window flag and the buttons, but leaves time and movement untouched.
        ScreenController.instance.ActivateButtons();
           
    }
}
