using UnityEngine;
using UnityEngine.UI;

// The end of the game: how it ended, the final score and the leader's story.
public class GameOverScreen : MonoBehaviour
{
    public static GameOverScreen instance;

    [Header("Labels")]
    public Text TitleLabel;
    public Text EndingLabel;
    public Text ScoreLabel;
    public Text StoryLabel;

    [Header("Buttons")]
    public Button MainMenuButton;
    public MenuWindow Menu;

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

        MainMenuButton.onClick.AddListener(Menu.GoToMainMenu);
    }

    // When the player is back on the map: a dead leader (with no succession, or no raider left) ends the game, once;
    // else a fallen leader's successor takes over
    public void CheckLeader()
    {
        if (Raiders.MiscGameData.leaderIsDead)
        {
            if (!Raiders.MiscGameData.gameOverShown)
            {
                Open(1);
            }
        }
        else if (!Raiders.MiscGameData.organizationHasLeader)
        {
            Raiders.PlayerOperation.SelectNextLeader();
        }
    }

    // 0: the leader retired; 1: the leader is dead
    public void Open(int _ending)
    {
        gameObject.SetActive(true);
        if (!TimePanel.instance.timePaused)
        {
            TimePanel.instance.PauseTime();
        }
        UIStatus.utilityWindowOpen = true;
        ScreenController.instance.DeactivateButtons();
        MusicSounds.instance.FadeOutMusic(2f);
        Raiders.MiscGameData.gameOverShown = true;

        GameOverScore.CalculateScore();
        GameOverScore.GenerateCharacterStory();

        TitleLabel.text = GameText.gameOver;
        EndingLabel.text = _ending == 0 ? GameText.youHaveRetired : GameText.youHaveFailed;
        ScoreLabel.text = GameOverScore.finalScoreBlurb;
        StoryLabel.text = GameOverScore.characterStory;
    }
}
