/*
 * Sets up the parley dialog between a player party and an NPC party. It stores both parties,
 * writes the prompt text, builds one portrait for each side and chooses which of the bribe,
 * threaten and duel buttons to offer. All three buttons are activated, and then the duel and bribe
 * buttons are toggled by conditions on the enemy party and the operation.
 */
using UnityEngine;
using UnityEngine.UI;

public class PartyParlayScreen : MonoBehaviour
{
    [HideInInspector] Party SelectedPlayerParty;
    [HideInInspector] NPCParty SelectedEnemyParty;

    [Header("Labels")]
    public Text MessageLabel;

    [Header("Buttons")]
    public Button BribeButton;
    public Button ThreatenButton;
    public Button DuelButton;

    [Header("Portraits")]
    public Portrait PlayerPortrait;
    public Portrait EnemyPortrait;

    public void Open(Party _party, NPCParty _enemyParty)
    {
        SelectedPlayerParty = _party;
        SelectedEnemyParty = _enemyParty;

        MessageLabel.text = GameText.goOnWeAreListening;
        MessageLabel.text += "\n\n" + GameText.actionsToAvoidCombat;

        // The player's portrait uses the unit picked by UnitIndexToShow. The enemy's portrait
        // always uses its first unit, so that list must not be empty.
        PlayerPortrait.BuildPortrait(_party.UnitsAttached[Raiders.PlayerOperation.UnitIndexToShow(_party.UnitsAttached)]);
        EnemyPortrait.BuildPortrait(_enemyParty.UnitsAttached[0]);

        BribeButton.gameObject.SetActive(true);
        ThreatenButton.gameObject.SetActive(true);
        DuelButton.gameObject.SetActive(true);

        // The duel is withdrawn once this enemy has lost a duel, and for party type 6.
        if (SelectedEnemyParty.wasDefeatedInDuel || SelectedEnemyParty.partyType == 6)
        {
            ToggleButtons.HideButton(DuelButton);
        }
        else
        {
            ToggleButtons.ShowButton(DuelButton);
        }

        // Bribery is unavailable for party type 6, or once law 13 is adopted.
        if (SelectedEnemyParty.partyType == 6 || Raiders.PlayerOperation.CheckLawAdopted(13))
        {
            ToggleButtons.HideButton(BribeButton);
        }
        else
        {
            ToggleButtons.ShowButton(BribeButton);
        }
    }   
}
