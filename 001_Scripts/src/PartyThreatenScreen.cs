/*
 * Shows a threaten prompt between the player's party and an enemy party, and lets the player spend
 * fear to make the enemy retreat. Open must run first, because it stores the enemy party whose
 * fear cost ThreatenParty later deducts.
 */
using UnityEngine;
using UnityEngine.UI;

public class PartyThreatenScreen : MonoBehaviour
{
    [HideInInspector]
    private NPCParty SelectedEnemyParty;

    [Header("Labels")]
    public Text ScreenContentsLabel;

    [Header("Buttons")]
    public Button ThreatenButton;

    [Header("Portraits")]
    public Portrait PlayerPortrait;
    public Portrait EnemyPortrait;

    [Header("Status")]
    public IconText Status;

    public void Open(Party _party, NPCParty _enemyParty)
    {
        SelectedEnemyParty = _enemyParty;
        // The player portrait shows whichever attached unit UnitIndexToShow picks, while the enemy
        // portrait always shows the enemy's first unit.
        PlayerPortrait.BuildPortrait(_party.UnitsAttached[Raiders.PlayerOperation.UnitIndexToShow(_party.UnitsAttached)]);
        EnemyPortrait.BuildPortrait(_enemyParty.UnitsAttached[0]);
        ScreenContentsLabel.text = MessageOutput.GetThreatenDialogue();
        Status.Label.text = SelectedEnemyParty.GetFearAmount().ToString();
        ThreatenButton.gameObject.SetActive(true);
        // Fear below the cost hides the button. For example, fear 40 against a cost of 50 hides
        // it, and fear 50 shows it.
        if (Raiders.PlayerOperation.fear < SelectedEnemyParty.GetFearAmount())
        {
            ToggleButtons.HideButton(ThreatenButton);
            return;
        }
        ToggleButtons.ShowButton(ThreatenButton);
    }

    public void ThreatenParty()
    {
        GameSounds.instance.PlayDrums();
        // Deducts the same cost Open displayed, then counts the threat, logs a journal entry and
        // activates an achievement. Only after that does it retreat and close the party window.
        Raiders.PlayerOperation.SubtractFear(SelectedEnemyParty.GetFearAmount());
        Raiders.MiscGameData.threatsIssued++;
        News.AddOtherJournal(49, null, 0);
        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_3");
        PartyWindow.instance.RetreatParty();
        PartyWindow.instance.Close();
    }
}
