/*
 * Shows the duel prompt between the player party's displayed unit and the enemy party's first
 * unit, then starts the duel through PartyWindow once accepted. Open must run first, since
 * BeginLeaderDuel reads the party it stores.
 */
using UnityEngine;
using UnityEngine.UI;

public class PartyDuelScreen : MonoBehaviour {

	[HideInInspector]
	Party SelectedPlayerParty;

	[HideInInspector]
	NPCParty SelectedEnemyParty;

	[Header("Labels")]
	public Text ScreenContentsLabel;
	
	[Header("Buttons")]
	public Button AcceptDuelButton;
	
	[Header("Portraits")]
	public Portrait PlayerPortrait;
	public Portrait EnemyPortrait;

	//---

	public void Open(Party _party, NPCParty _enemyParty) 
	{
		SelectedPlayerParty = _party;
		SelectedEnemyParty = _enemyParty;

		ScreenContentsLabel.text = MessageOutput.GetDuelDialogue();

		Unit playerUnit = SelectedPlayerParty.
		UnitsAttached[Raiders.PlayerOperation.UnitIndexToShow(SelectedPlayerParty.UnitsAttached)];

		Unit enemyUnit = SelectedEnemyParty.
		UnitsAttached[0];

		PlayerPortrait.BuildPortrait(playerUnit);

		EnemyPortrait.BuildPortrait(enemyUnit);

		// Appended after the dialogue following a blank line, e.g. "...\n\nA vs B".
		ScreenContentsLabel.text += "\n\n" + playerUnit.unitName + " vs " + enemyUnit.unitName;

		AcceptDuelButton.gameObject.SetActive(true);
	}

	public void BeginLeaderDuel()
	{
		GameSounds.instance.PlayDrums();
		// External to party window instance
		PartyWindow.instance.ProceedWithDuel();
		// The journal uses the first attached unit's name, which may differ from the unit that
		// Open showed through UnitIndexToShow.
		News.AddOtherJournal(OtherReport.Duel, SelectedPlayerParty.UnitsAttached[0].unitName,0);
	}
}
