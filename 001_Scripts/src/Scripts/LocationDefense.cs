/*
 * Shows a garrison and an attacking party facing each other before a defense battle, then passes
 * both to the combat UI. Open must run first: it stores the location and enemy party that
 * PopulateMessagePanel and Defend later read. Both unit lists go through the same grid builder,
 * and an argument selects a mirrored item layout for the attackers.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using static Raiders;

public class LocationDefense : MonoBehaviour
{
	[Header("Labels")]
	public Text ScreenLabel;
	public Text PlayerUnits;
	public Text EnemyUnits;
	[Header("Message Panel")]
	public MessagePanel MessageSection;
	[Header("Buttons")]
	public Button DefendButton;
	[Header("Grids")]
	public GridLayoutGroup PlayerGrid;
	public GridLayoutGroup EnemyGrid;

	private Location SelectedLocation;
	private NPCParty SelectedEnemyParty;

	/// <summary>
	/// Builds the whole screen from the given location and party; the _playerAttacking argument is
	/// not read here.
	/// </summary>
	public void Open(Location _location, NPCParty _enemyParty, bool _playerAttacking)
	{
		GameSounds.instance.PlayDrums ();
		SelectedLocation = _location;
		SelectedEnemyParty = _enemyParty;

		ScreenLabel.text = SelectedLocation.locationName;

		PopulateMessagePanel ();

		PlayerUnits.text = GameText.garrison+":\n";
		PopulateGrid (PlayerGrid, SelectedLocation.UnitsAttached, 0);

		EnemyUnits.text = GameText.attackers+":\n";
		PopulateGrid (EnemyGrid, SelectedEnemyParty.UnitsAttached, 1);

		DefendButton.gameObject.SetActive (true);
	}

	/// <summary>
	/// Clears the grid, then adds one line item per unit. A _type of 1 uses the reverse prefab,
	/// which the attacker column uses. The unit button is always hidden, and the weapon icon
	/// appears only when the unit has a weapon, showing the first one.
	/// </summary>
	void PopulateGrid (GridLayoutGroup _grid, List<Unit> _list, int _type)
	{
		for ( int i = 0; i < _grid.transform.childCount; i++ )
		{
			Destroy( _grid.transform.GetChild(i).gameObject );
		}

		foreach( Unit unit in _list )
		{
			GameObject listItem = Instantiate( Resources.Load("UI-UnitLineItem") ) as GameObject;
			if ( _type == 1 )
			{
				listItem = Instantiate( Resources.Load("UI-UnitLineItemReverse") ) as GameObject;
			}
			listItem.transform.SetParent( _grid.transform, false );
			listItem.transform.localPosition = Vector3.zero;
			UnitLineItem item = listItem.GetComponent<UnitLineItem>();
			item.UnitPortrait.BuildPortrait( unit );
			item.UnitLabel.text = unit.unitName;
			item.LevelLabel.text = unit.level.ToString();
			item.UnitButton.gameObject.SetActive(false);

			item.WeaponPortrait.gameObject.SetActive(false);
			if ( unit.WeaponEquipped.Count != 0 )
			{
				item.WeaponPortrait.gameObject.SetActive(true);
				GameSprites.instance.GetWeaponIcon( item.WeaponPortrait, unit.WeaponEquipped[0] );
			}
		}
	}

	/// <summary>
	/// A captured location uses the greeting for key 100 instead of the one for its location type.
	/// Both portrait lookups index the unit lists, so the garrison and the enemy party each need at
	/// least one unit.
	/// </summary>
	public void PopulateMessagePanel()
	{
		MessageSection.MessageLabel.text = MessageOutput.GetLocationGreetingDialogue ( SelectedLocation.locationType );

		if (SelectedLocation.isCaptured)
		{
			MessageSection.MessageLabel.text = MessageOutput.GetLocationGreetingDialogue ( 100 );
		}

		MessageSection.PlayerPortrait.gameObject.SetActive (true);
		MessageSection.EnemyPortrait.gameObject.SetActive (true);

		MessageSection.PlayerPortrait.BuildPortrait ( SelectedLocation.UnitsAttached[PlayerOperation.UnitIndexToShow(SelectedLocation.UnitsAttached)] );
		MessageSection.EnemyPortrait.BuildPortrait ( SelectedEnemyParty.UnitsAttached[0] );
	}

	/// <summary>
	/// Closes the proceed box, hands the stored location and party to the combat UI, and then hides
	/// this screen.
	/// </summary>
	public void Defend()
	{
		GameSounds.instance.PlayHorn ();
		UIStatus.proceedBoxOpen = false;
		ProceedBox.instance.gameObject.SetActive (false);
		CombatUI.instance.OpenLocationDefenseCombat (SelectedLocation, SelectedEnemyParty);
		this.gameObject.SetActive (false);
	}
}
