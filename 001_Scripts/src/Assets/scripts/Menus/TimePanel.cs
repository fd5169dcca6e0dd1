using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Drives the clock labels and the speed, pause and play buttons, and greys out controls while
/// large windows are open.
/// </summary>
public class TimePanel : MonoBehaviour
{
    // Static Instance For TimePanel
    public static TimePanel instance;

    // Public Objects
    public Text DayLabel;
    public Text HourLabel;
    public Button SpeedButton;
    public Button PauseButton;
    public Button PlayButton;
    public Image StatusImage;

    // Public Variables
    public bool timePaused;

    // Private Variables
    private Image ButtonImage;

    // Singleton initialization
    void Awake()
    {
        // Only one instance is kept; later copies destroy their own GameObject.
        if (instance == null)
        {
            instance = this;
        }

        else if (instance != this)
        {
            Destroy(gameObject);
        }

        // Button Image Reference
        ButtonImage = SpeedButton.GetComponent<Image>();
    }

    // Called every frame
    private void Update()
    {
        // Display Current Date And Time
        DayLabel.text = GameTime.instance.GetMonthLabel() + " " + GameTime.instance.day + ", " + GameTime.instance.year;
        // The hour is not zero padded, so hour 7 shows as "7:00 " followed by the period label.
        HourLabel.text = GameTime.instance.hour + ":00 " + GameTime.instance.timePeriodLabel;

        // Pause Speed Button Based On Game Status

        // Game Is Paused
        if (timePaused)
        {
            // HideButton only makes the button non-interactable, so the speed button stays visible
            // while paused.
            ToggleButtons.HideButton(SpeedButton);
        }
        else
        {
            ToggleButtons.ShowButton(SpeedButton);
        }

        // Pause Button State

        // Hide Pause Button If Game Is Paused, Or Other Menus Are Open
        if (UIStatus.mapWindowOpen || UIStatus.operationWindowOpen || UIStatus.utilityWindowOpen || timePaused)
        {
            PauseButton.interactable = false;
        }
        else
        {
            PauseButton.interactable = true;
        }

        // Play Button State
        
        // We're using a timePaused bool so the player can still press pause when maps and other screens are open
        if (timePaused && !UIStatus.mapWindowOpen && !UIStatus.operationWindowOpen && !UIStatus.utilityWindowOpen)
        {
            // Play is enabled only when paused and no large window is open.
            PlayButton.interactable = true;
        }
        else
        {
            PlayButton.interactable = false;
        }


        // Show Action Buttons
        if (!UIStatus.mapWindowOpen && !UIStatus.operationWindowOpen && !UIStatus.utilityWindowOpen)
        {
            // With only the operation window open, neither branch runs, so action buttons keep
            // their current state.
            OperationWindow.instance.ShowAllButtons();
        }
        
        // Hide Action Buttons
        if (UIStatus.mapWindowOpen || UIStatus.utilityWindowOpen)
        {
            OperationWindow.instance.HideAllButtons();
        }

        // Hide RaiderPedia Button On Big Screens That Have Exit Buttons

        // Map Window, Operation Window, Utility Window
        if (UIStatus.mapWindowOpen || UIStatus.operationWindowOpen || UIStatus.utilityWindowOpen)
        {
            ToggleButtons.HideButton(ScreenController.instance.RaiderPediaButton);
        }
        else
        {
            ToggleButtons.ShowButton(ScreenController.instance.RaiderPediaButton);
        }
    }

    // Called before first frame update
    private void Start()
    {
        // Start With Correct Number For Month Label
        GameTime.instance.monthLabel = GameTime.instance.GetMonthLabel();
        // Display Date On Calendar
        DayLabel.text = GameTime.instance.GetMonthLabel() + " " + GameTime.instance.day + ", " + GameTime.instance.year;
        // Display Time On Clock
        HourLabel.text = GameTime.instance.hour + ":00 " + GameTime.instance.timePeriodLabel;
    }

    // Called when pressing game speed button to toggle speeds
    public void GameSpeedClick()
    {
        // Prevent Clicking Button When In Map Mode
        if (UIStatus.utilityWindowOpen || UIStatus.mapWindowOpen)
        {
            return;
        }

        // Speeds cycle 1, 2, 3, then back to 1, because 0 is the paused setting. For example, 3 +
        // 1 = 4 wraps to 1.
        GameTime.instance.gameSpeedSetting ++;

        if (GameTime.instance.gameSpeedSetting == 4)
        {
            GameTime.instance.gameSpeedSetting = 1;
        }

        GameTime.instance.SetGameSpeed(GameTime.instance.gameSpeedSetting);

        // Adjust Button Sprite Based On Speed
        ButtonImage.sprite = ButtonSprites.instance.SpeedButtons[GameTime.instance.gameSpeedSetting];
    }

    // Called when pressing game speed pause to toggle pause
    public void TogglePause()
    {
        // Unpause Time
        if (timePaused == true)
        {
            UnPauseTime();
        }
        // Pause Time
        else
        {
            PauseTime();
        }
    }

    // Call to pause time and display pause screen
    public void PauseTime()
    {
        // Stops keyboard camera scrolling while paused; UnPauseTime turns it back on.
        CameraScroll.instance.allowKeyboardScrolling = false;
        // Store Game Speed Setting
        Raiders.MiscGameData.lastTimeSpeedSetting = GameTime.instance.gameSpeedSetting;

        // Pause Time
        timePaused = true;
        // 0 is the paused setting and is never reached by the speed button cycle.
        GameTime.instance.gameSpeedSetting = 0;

        // Adjust Game Speed
        GameTime.instance.SetGameSpeed(GameTime.instance.gameSpeedSetting);

        // Pause Unit Movement
        Raiders.MiscGameData.noMovement = true;

        // Silences movement audio, since unit movement is halted.
        MovementSounds.instance.StopMovement();

        // Display Message
        ScreenController.instance.PausedBox.Label.text = GameText.paused;
        ScreenController.instance.PausedBox.gameObject.SetActive(true);
    }

    // Call to unpause time and resume game
    public void UnPauseTime()
    {
        // Resume Unit Movement
        Raiders.MiscGameData.noMovement = false;
        CameraScroll.instance.allowKeyboardScrolling = true;

        // Unpause Time
        timePaused = false;
        // Restores the speed saved by PauseTime.
        GameTime.instance.gameSpeedSetting = Raiders.MiscGameData.lastTimeSpeedSetting;
        GameTime.instance.SetGameSpeed(GameTime.instance.gameSpeedSetting);

        // Hide Pause Message
        ScreenController.instance.PausedBox.gameObject.SetActive(false);
    }

    // Called to pause time, including by clicking pause button
    public void PauseButtonPress()
    {
        // Pause Time
        PauseTime();
    }

    // Called to resume time, including by clicking play button
    public void PlayButtonPress()
    {
        // Resume Time
        UnPauseTime();
    }


}
