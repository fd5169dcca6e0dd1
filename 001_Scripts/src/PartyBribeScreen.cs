/*
 * Shows an enemy party's bribe demand to the player's party, with a portrait from each side and
 * the chip amount, and lets the player pay it. Open must run first, since PayBribe reads the enemy
 * party it stores.
 */
using UnityEngine;
using UnityEngine.UI;

public class PartyBribeScreen : MonoBehaviour
{
    [HideInInspector]
    private Party SelectedPlayerParty;

    [HideInInspector]
    private NPCParty SelectedEnemyParty;

    [Header("Labels")]
    public Text ScreenContentsLabel;

    [Header("Buttons")]
    public Button AcceptBribeButton;

    [Header("Portraits")]
    public Portrait PlayerPortrait;
    public Portrait EnemyPortrait;

    [Header("Status")]
    public IconText Status;

    public void Open(Party _party, NPCParty _enemyParty)
    {
        this.SelectedPlayerParty = _party;
        this.SelectedEnemyParty = _enemyParty;
        this.ScreenContentsLabel.text = MessageOutput.GetBribeDialogue();
        this.Status.Label.text = this.SelectedEnemyParty.GetBribeAmount().ToString();
        this.PlayerPortrait.BuildPortrait(_party.UnitsAttached[Raiders.PlayerOperation.UnitIndexToShow(_party.UnitsAttached)]);
        this.EnemyPortrait.BuildPortrait(_enemyParty.UnitsAttached[0]);
        // The check is strictly greater, so with 50 chips a bribe of 50 can still be accepted but
        // one of 51 cannot.
        if (this.SelectedEnemyParty.GetBribeAmount() > Raiders.PlayerOperation.chips)
        {
            ToggleButtons.HideButton(this.AcceptBribeButton);
            return;
        }
        ToggleButtons.ShowButton(this.AcceptBribeButton);
    }

    public void PayBribe()
    {
        GameSounds.instance.PlayChips();
        // Chips are taken by passing the negated amount, and the same amount is recorded in the
        // news and journal entries. The party then retreats before the window closes.
        Raiders.PlayerOperation.AdjustChips(-this.SelectedEnemyParty.GetBribeAmount());
        Raiders.MiscGameData.bribesIssued++;
        News.AddTransactions(52, this.SelectedEnemyParty.GetBribeAmount(), this.SelectedEnemyParty.partyName);
        News.AddOtherJournal(48, null, this.SelectedEnemyParty.GetBribeAmount());
        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_4");
        PartyWindow.instance.RetreatParty();
        PartyWindow.instance.Close();
    }
}
