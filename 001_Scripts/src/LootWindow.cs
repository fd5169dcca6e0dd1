/*
 * Drives the window shown after a combat. Each Open overload stores the parties, location, hideout
 * or tile involved, picks which units appear on the experience page and sets lootWindowType, then
 * ToggleSectionOne starts a fixed run of pages: experience, general loot, resources and defectors,
 * and a leave/raze/capture decision. The shared NextButton is rewired on every page, and
 * lootWindowType decides at each step whether the run ends early in Close. Row buttons move
 * captives, produce and camels from the beaten side into SelectedPlayerParty, and every transfer
 * redraws the resources page. Loot is read from static state on Combat and MessageOutput, and
 * Close clears part of it before handing control back to the map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Must sit on the window object together with a FadeScreenSet component, because every Open
/// overload calls GetComponent&lt;FadeScreenSet&gt;() on this object. Closing, capturing or
/// starting a new fight hides the window with gameObject.SetActive(false), so the same instance is
/// reused for the next aftermath.
/// </summary>
public class LootWindow : MonoBehaviour
{
	#region VARS
	//HIDDENS
	[HideInInspector] Party SelectedPlayerParty;
	/// <summary>
	/// The Selected fields are never reset in this class. Each Open overload overwrites only the
	/// ones it needs, so a field it skips still holds whatever an earlier opening stored there, or
	/// null on the first opening. SelectedEnemyParty feeds ShowPartyResources and the battle cases
	/// of the transfer methods.
	/// </summary>
	[HideInInspector] NPCParty SelectedEnemyParty;
	[HideInInspector] Location SelectedLocation;
	[HideInInspector] Unit SelectedEnemyUnit;
	[HideInInspector] RaiderHideout SelectedBase;
	[HideInInspector] Tile CombatTile;
	/// <summary>
	/// Holds the list the overload chose, not a copy, so PopulateSectionOne reads the current
	/// contents of the party, location or Combat list.
	/// </summary>
	[HideInInspector] List<Unit> XPUnitList;

	//SCRIPTING
	[HideInInspector] public static Tradesman SelectedTradesman;
	/// <summary>
	/// Set from outside this class before the window opens. PopulateSectionTwo shows a captured row
	/// only when the matching field is not null, and the normal path of Close sets all three back
	/// to null so the next aftermath starts without them.
	/// </summary>
	[HideInInspector] public static Hostage SelectedHostage;
	[HideInInspector] public static Specialist SelectedSpecialist;

	//LABELS
	[Header("Labels")]
	public Text NameLabel;
	public Text MessageLabel;
	public Text EquipmentLabel;
	public Text GeneralLabel;
	public Text ResourcesLabel;
	public Text UnitsLabel;
	public Text NoneLabel;
	public Text NoneLabelOne;
	public Text NoneLabelTwo;
	public Text NoneLabelThree;
	public Text NoneLabelFour;

	//ARRAYS
	[Header("Arrays")]
	public IconTextTwoColumns[] LootedItems;
	/// <summary>
	/// Six reused resource rows, indices 0 to 5. Row 0 always shows manpower or captives, and the
	/// others show produce, camels or materials depending on which Show method ran. ButtonTwo takes
	/// one unit (or all while Shift is held) and ButtonThree takes all.
	/// </summary>
	public IconTextTwoColumnsButtons[] ResourceItems;
	/// <summary>
	/// Two stat rows on the resources page: index 0 shows carried weight against weight capacity
	/// and index 1 shows captives against captive capacity.
	/// </summary>
	public IconTextTwoColumns[] StatsLines;
	/// <summary>
	/// Panels on the decision page, used by index: 0 leave, 1 raze, 2 capture.
	/// </summary>
	public LootDecisionBox[] DecisionBoxes;

	//BUTTONS
	[Header("Buttons")]
	public Button NextButton;

	//GRIDS
	[Header("Grids")]
	public GridLayoutGroup EquipmentGrid;
	public GridLayoutGroup UnitsGrid;
	public GridLayoutGroup UnitsXPGrid;

	//SECTIONS
	[Header("Sections")]
	public GameObject SectionOne;
	public GameObject SectionTwo;
	public GameObject SectionThree;
	public GameObject SectionFour;
	/// <summary>
	/// Picks both the page run and the resource layout. The code's own labels give 0 industry, 1
	/// settlement, 2 combat, 3 ambush, 4 contract battle, 5 tribe, 6 citadel, 7 slavers and 8 arms
	/// dealers. Open(Party, NPCParty) sets 2 and Open(Location, Party, int) stores whatever its
	/// caller passes. The other overloads set 11, 10, 15, 20, 100 or the defeat value 500.
	/// </summary>
	public int lootWindowType;
	/// <summary>
	/// Copies the Shift state of the latest GUI event. AddManpower and AddProduce read it to hand a
	/// single click over to their take-all counterparts.
	/// </summary>
	private bool shiftClick;
	private bool combatLost;
    #endregion

    //OPEN WINDOWS
    #region OPENWINDOWS
    public void Open(Party _party, NPCParty _enemyParty)
	{
		//WINDOW PROTOCOLS
		MusicSounds.instance.FadeOutMusic(2f);
		// Music fades out over 2 seconds here. Close restarts the map music and fades it back in
		// over the same time.
		UIStatus.OpenWindowProtocols();

		//SET VARS
		SelectedPlayerParty = _party;
		SelectedEnemyParty = _enemyParty;
		// In a battle against an enemy party, the experience page lists the units of the player's
		// party.
		XPUnitList = _party.UnitsAttached;

		//SET VALUES
		NameLabel.text = SelectedEnemyParty.partyName;
		MessageLabel.text = MessageOutput.GetCombatAftermathDialogue(true);
		// With type 2, Next leads through experience, general loot and resources, and ConfirmLoot
		// then closes the window without showing the decision page.
		lootWindowType = 2;

		// Fields and lootWindowType must be set before this call, because ToggleSectionOne reads
		// lootWindowType to wire NextButton, and PopulateSectionOne reads XPUnitList.
		ToggleSectionOne();

		//SET FADER
		GetComponent<FadeScreenSet>().FadingOut();
		// Starts the fade component on this window. Every overload ends with the same two calls.
		GetComponent<FadeScreenSet>().TimeToclose();
	}

	/// <summary>
	/// _lootType is stored as given, so the caller decides both the resource layout and whether the
	/// decision page appears. For example, 0 (industry) goes through all four pages, while 5
	/// (tribe) closes after the resources page because ConfirmLoot closes for 5.
	/// </summary>
	public void Open(Location _location, Party _party, int _lootType)
	{
		MusicSounds.instance.FadeOutMusic(2f);
		UIStatus.OpenWindowProtocols();

		SelectedLocation = _location;
		SelectedPlayerParty = _party;
		lootWindowType = _lootType;

		//PREPARE FOR XP
		if (_lootType == 30)  //ATTACK LOCATION USE LOC UNITS
		{
			// Type 30 lists the units attached to the location instead of the party's units.
			// ToggleSectionTwo closes the window after the general-loot page for this type.
			XPUnitList = _location.UnitsAttached;
		}

		else	//NORMAL USE PARTY UNITS
		{
			// Every other loot type shows the player's party on the experience page.
			XPUnitList = _party.UnitsAttached;
		}

		NameLabel.text = SelectedLocation.locationName;
		// true selects the victory form of the aftermath dialogue. OpenLoss passes false.
		MessageLabel.text = MessageOutput.GetCombatAftermathDialogue(true);

		ToggleSectionOne();

		GetComponent<FadeScreenSet>().FadingOut();
		GetComponent<FadeScreenSet>().TimeToclose();
	}

	/// <summary>
	/// The player's party has beaten a raider hideout. Type 11 ends after the general-loot page
	/// because ToggleSectionTwo closes for it.
	/// </summary>
	public void Open(RaiderHideout _base, Party _party)
	{
		MusicSounds.instance.FadeOutMusic(2f);
		UIStatus.OpenWindowProtocols();

		// Every overload except Open(Party, NPCParty) and Open(Location, Party, int) hides the
		// scavenge box before the window shows.
		ScreenController.instance.ScavengeBox.gameObject.SetActive(false);

		SelectedBase = _base;
		SelectedPlayerParty = _party;
		XPUnitList = _party.UnitsAttached;

		NameLabel.text = SelectedBase.locationName;
		MessageLabel.text = MessageOutput.GetCombatAftermathDialogue(true);
		lootWindowType = 11;

		ToggleSectionOne();

		GetComponent<FadeScreenSet>().FadingOut();
		GetComponent<FadeScreenSet>().TimeToclose();
	}

	/// <summary>
	/// An NPC party has hit a raider hideout. This overload does not set SelectedPlayerParty, and
	/// the experience page lists the hideout's own units. Type 10 closes after the general-loot
	/// page.
	/// </summary>
	public void Open(RaiderHideout _base, NPCParty _party)
	{
		MusicSounds.instance.FadeOutMusic(2f);
		UIStatus.OpenWindowProtocols();

		ScreenController.instance.ScavengeBox.gameObject.SetActive(false);

		SelectedBase = _base;
		SelectedEnemyParty = _party;
		// The hideout's attached units take the experience page, because no player party is passed
		// in here.
		XPUnitList = _base.UnitsAttached;

		NameLabel.text = SelectedBase.locationName;
		MessageLabel.text = MessageOutput.GetCombatAftermathDialogue(true);
		lootWindowType = 10;

		ToggleSectionOne();

		GetComponent<FadeScreenSet>().FadingOut();
		GetComponent<FadeScreenSet>().TimeToclose();
	}

	/// <summary>
	/// An NPC party against a location. The location's units get the experience page, and type 15
	/// also closes after the general-loot page.
	/// </summary>
	public void Open(Location _location, NPCParty _party)
	{
		MusicSounds.instance.FadeOutMusic(2f);
		UIStatus.OpenWindowProtocols();

		ScreenController.instance.ScavengeBox.gameObject.SetActive(false);

		SelectedLocation = _location;
		SelectedEnemyParty = _party;
		XPUnitList = _location.UnitsAttached;

		NameLabel.text = SelectedLocation.locationName;
		MessageLabel.text = MessageOutput.GetCombatAftermathDialogue(true);
		lootWindowType = 15;

		ToggleSectionOne();

		GetComponent<FadeScreenSet>().FadingOut();
		GetComponent<FadeScreenSet>().TimeToclose();
	}

	/// <summary>
	/// Duel opening. A null party falls back to the first player party, so Lists.PlayerPartyList
	/// must hold at least one party in that case, or the [0] index throws.
	/// </summary>
	public void Open(Party _party)
	{
		MusicSounds.instance.FadeOutMusic(2f);
		UIStatus.OpenWindowProtocols();

		ScreenController.instance.ScavengeBox.gameObject.SetActive(false);

		if (_party == null)
		{
			SelectedPlayerParty = Lists.PlayerPartyList[0];
		}

		else
		{
			SelectedPlayerParty = _party;
		}

		XPUnitList = SelectedPlayerParty.UnitsAttached;

		// Manual combat replaces the party list with every player unit, so units outside the party
		// also get an experience box.
		if (Combat.combatType == Combat.COMBATMANUAL)
		{
			XPUnitList = Lists.PlayerUnits;
		}

		// The title is the duel text rather than a party or location name, and the message comes
		// from the duel form of the dialogue.
		NameLabel.text = GameText.duel;
		MessageLabel.text = MessageOutput.GetCombatAftermathDialogueDuel();
		// Type 20 ends after the general-loot page.
		lootWindowType = 20;

		ToggleSectionOne();

		GetComponent<FadeScreenSet>().FadingOut();
		GetComponent<FadeScreenSet>().TimeToclose();
	}

	/// <summary>
	/// Combat on a map tile. The title uses the Unity object name of the tile, and type 100 ends
	/// after the general-loot page.
	/// </summary>
	public void Open(Tile _combatTile, Party _party)
	{
		MusicSounds.instance.FadeOutMusic(2f);
		UIStatus.OpenWindowProtocols();

		ScreenController.instance.ScavengeBox.gameObject.SetActive(false);

		CombatTile = _combatTile;
		SelectedPlayerParty = _party;
		XPUnitList = _party.UnitsAttached;

		// name here is the GameObject name of the tile, so renaming the tile object in the scene
		// changes this title.
		NameLabel.text = CombatTile.name;
		MessageLabel.text = MessageOutput.GetCombatAftermathDialogue(true);
		lootWindowType = 100;

		ToggleSectionOne();

		GetComponent<FadeScreenSet>().FadingOut();
		GetComponent<FadeScreenSet>().TimeToclose();
	}

	/// <summary>
	/// Defeat window. The experience page lists the units that Combat recorded as lost. Type 500
	/// turns Next on the first page into the exit, so the loot pages are never reached.
	/// </summary>
	public void OpenLoss()
	{
		MusicSounds.instance.FadeOutMusic(2f);
		UIStatus.OpenWindowProtocols();

		ScreenController.instance.ScavengeBox.gameObject.SetActive(false);

		// Because XPUnitList is Combat.LostUnitList itself, the second loop in PopulateSectionOne
		// finds every lost unit already listed and adds no extra boxes.
		XPUnitList = Combat.LostUnitList;

		NameLabel.text = GameText.defeated;
		// false selects the defeat form of the aftermath dialogue.
		MessageLabel.text = MessageOutput.GetCombatAftermathDialogue(false);
		lootWindowType = 500;

		ToggleSectionOne();

		GetComponent<FadeScreenSet>().FadingOut();
		GetComponent<FadeScreenSet>().TimeToclose();
	}
    #endregion

    //WINDOWS POPULATION
    //#1
    #region SECTION1
    private void PopulateSectionOne()
	{
		// Builds the experience page: one UnitXPBox for each unit in XPUnitList, then one for each
		// lost unit not already listed. Boxes come from the UI-UnitXPBox prefab loaded from
		// Resources on every call.
		GameSounds.instance.PlayOther(16);
		GeneralLabel.text = GameText.experience;

		//DETERMINE IF DUEL MATCH
		bool DuelMatch = false;

		// Home, capital and manual combats count as duel matches here. That hides the defeat count
		// and turns a zero-XP result into the watched-a-good-fight note.
		if (Combat.combatType == Combat.COMBATHOME || Combat.combatType == Combat.COMBATCAPITAL || Combat.combatType == Combat.COMBATMANUAL)
		{
			DuelMatch = true;
		}

		//TURN OFF NONELABEL
		NoneLabelFour.text = GameText.none;
		// The none label depends only on XPUnitList. Lost units added by the second loop do not
		// switch it off, so it can show beside their boxes.
		if (XPUnitList.Count == 0)
		{
			NoneLabelFour.gameObject.SetActive(true);
		}

		else
		{
			NoneLabelFour.gameObject.SetActive(false);
		}

		//DESTROY ALL PREVIOUS UNITS
		for (int i = 0; i < UnitsXPGrid.transform.childCount; i++)
		{
			// Destroy takes effect at the end of the frame, so childCount stays fixed while this
			// index loop runs and every old box is removed. Boxes created below are not touched by
			// it.
			Destroy(UnitsXPGrid.transform.GetChild(i).gameObject);
		}

		//POPULATE WITH UNITS
		foreach (Unit u in XPUnitList)
		{
			//INSTANTIATE NEW BUTTON
			GameObject newObject = Instantiate(Resources.Load("UI-UnitXPBox")) as GameObject;
			// Passing false for worldPositionStays keeps the prefab's local layout under the grid
			// instead of its world position.
			newObject.transform.SetParent(UnitsXPGrid.transform, false);
			newObject.transform.localPosition = Vector3.zero;

			//GET THE COMPONENT
			UnitXPBox UnitBox = newObject.GetComponent<UnitXPBox>();

			//APPLY NAME
			UnitBox.UnitPortrait.BuildPortrait(u);
			UnitBox.NameLabel.text = u.unitName;

			//APPLY LEVEL
			UnitBox.LevelLabel.text = u.level.ToString();

			//APPLY MATCH DEFEATS
			UnitBox.DefeatsLabel.gameObject.SetActive(true);
			// Outside duels the box shows the defeat count. For example, a unit with matchDefeats
			// 3 shows the battle-defeats text followed by (3). Close resets matchDefeats to 0
			// afterwards.
			if (DuelMatch == false)
			{
				UnitBox.DefeatsLabel.text = GameText.battleDefeats + " (" + u.matchDefeats + ")";
			}

			else
			{
				UnitBox.DefeatsLabel.gameObject.SetActive(false);
			}

			//APPLY XP
			UnitBox.XPLabel.gameObject.SetActive(false);

			// The label checks run in order, and a later one overwrites an earlier one: prisoner
			// beats killed, killed beats gained XP, and gained XP beats the duel note. A duel unit
			// with 0 stored XP gets the note. A non-duel unit with 0 gets no XP label. A unit with
			// 40 stored shows +40 followed by the experience text.
			if (DuelMatch == true && u.experiencePointsStored == 0)
			{
				UnitBox.XPLabel.gameObject.SetActive(true);
				UnitBox.XPLabel.text = GameText.watchedAGoodFight;
			}

			else if (u.experiencePointsStored != 0)
			{
				UnitBox.XPLabel.gameObject.SetActive(true);
				UnitBox.XPLabel.text = "+" + u.experiencePointsStored + " " + GameText.experience;
			}

			if (u.wasKilled == true)
			{
				UnitBox.XPLabel.gameObject.SetActive(true);
				UnitBox.XPLabel.text = GameText.killedByDeath;
			}

			if (u.isPrisoner == true)
			{
				UnitBox.XPLabel.gameObject.SetActive(true);
				UnitBox.XPLabel.text = GameText.prisoner;
			}

			//LEVEL
			UnitBox.NewLevelLabel.text = GameText.newLevel + "!";
			UnitBox.NewLevelLabel.gameObject.SetActive(false);

			// The new-level badge is not shown on the defeat window, even for a unit with
			// newLevelLoot set.
			if (u.newLevelLoot && lootWindowType != 500)
			{
				UnitBox.NewLevelLabel.gameObject.SetActive(true);
			}
		}

		//LOOP THROUGH LOST UNIT LIST AS WELL
		foreach (Unit uLost in Combat.LostUnitList)
		{
			// Skips lost units already listed above, so a unit never gets two boxes.
			if (!XPUnitList.Contains(uLost))
			{
				//INSTANTIATE NEW BUTTON
				GameObject newObjectLost = Instantiate(Resources.Load("UI-UnitXPBox")) as GameObject;
				newObjectLost.transform.SetParent(UnitsXPGrid.transform, false);
				newObjectLost.transform.localPosition = Vector3.zero;

				//GET THE COMPONENT
				UnitXPBox UnitBox = newObjectLost.GetComponent<UnitXPBox>();

				//APPLY NAME
				UnitBox.UnitPortrait.BuildPortrait(uLost);
				UnitBox.NameLabel.text = uLost.unitName;

				//APPLY LEVEL
				UnitBox.LevelLabel.text = uLost.level.ToString();

				//xp NEW
				UnitBox.XPLabel.text = GameText.killedByDeath;

				// These boxes always read as killed, and their defeats label is left as the prefab
				// has it.
				UnitBox.NewLevelLabel.gameObject.SetActive(false);
			}
		}
	}
	#endregion

	//#2
	#region SECTION2
	private void PopulateSectionTwo()
	{
		// Builds the general-loot page from 14 fixed LootedItems rows, so the array must hold at
		// least 14 entries. Each row is shown or hidden according to whether its static message or
		// captured person exists. The equipment grid is then rebuilt from Combat's looted
		// equipment and modifications.
		GeneralLabel.text = GameText.general;

		//TURN ALL ON BY DEFAULT
		LootedItems[0].gameObject.SetActive(true);
		LootedItems[1].gameObject.SetActive(true);
		LootedItems[2].gameObject.SetActive(true);
		LootedItems[3].gameObject.SetActive(true);
		LootedItems[4].gameObject.SetActive(true);
		LootedItems[5].gameObject.SetActive(true);
		LootedItems[6].gameObject.SetActive(true);
		LootedItems[7].gameObject.SetActive(true);
		LootedItems[8].gameObject.SetActive(true);
		LootedItems[9].gameObject.SetActive(true);
		LootedItems[10].gameObject.SetActive(true);
		LootedItems[11].gameObject.SetActive(true);
		LootedItems[12].gameObject.SetActive(true);
		LootedItems[13].gameObject.SetActive(true);
		// Row 0 is switched off again straight away, so it never shows here. Rows 1 to 13 start
		// visible, and each check below hides its own row.
		LootedItems[0].gameObject.SetActive(false);

		//VIGILANCE GAINED
		if (Combat.infamyGained != 0)
		{
			// A nonzero infamyGained shows with a leading plus and the vigilance text. Zero hides
			// the row.
			LootedItems[1].Label.text = "+" + Combat.infamyGained + " " + GameText.vigilance;
		}

		else
		{
			LootedItems[1].gameObject.SetActive(false);
		}

		//FEAR GAINED
		if (Combat.fearGained != 0)
		{
			// Fear uses the you-gained prefix instead of a plus sign. Zero hides the row.
			LootedItems[2].Label.text = GameText.youGained + Combat.fearGained + " " + GameText.fear;
		}

		else
		{
			LootedItems[2].gameObject.SetActive(false);
		}

		//CHIPS LOOTED
		if (string.IsNullOrEmpty(MessageOutput.lootedChipsMessage) || Combat.combatType == Combat.COMBATHOME || Combat.combatType == Combat.COMBATCAPITAL)
		{
			// Chips stay hidden in home and capital combat even when a chips message exists.
			LootedItems[3].gameObject.SetActive(false);
		}

		else
		{
			LootedItems[3].Label.text = MessageOutput.lootedChipsMessage;
		}

		//DRINKING WATER LOOTED
		if (string.IsNullOrEmpty(MessageOutput.lootedWaterMessage))
		{
			// Rows 4 to 10 all follow one rule: a null or empty message hides the row, and any
			// other message is shown as it is.
			LootedItems[4].gameObject.SetActive(false);
		}

		else
		{
			LootedItems[4].Label.text = MessageOutput.lootedWaterMessage;
		}

		//MEAT LOOTED
		if (string.IsNullOrEmpty(MessageOutput.lootedMeatMessage))
		{
			LootedItems[5].gameObject.SetActive(false);
		}

		else
		{
			LootedItems[5].Label.text = MessageOutput.lootedMeatMessage;
		}

		//BEER LOOTED
		if (string.IsNullOrEmpty(MessageOutput.lootedBeerMessage))
		{
			LootedItems[6].gameObject.SetActive(false);
		}

		else
		{
			LootedItems[6].Label.text = MessageOutput.lootedBeerMessage;
		}

		//AMMO LOOTED
		if (string.IsNullOrEmpty(MessageOutput.lootedAmmoMessage))
		{
			LootedItems[7].gameObject.SetActive(false);
		}

		else
		{
			LootedItems[7].Label.text = MessageOutput.lootedAmmoMessage;
		}

		//HEADS LOOTED
		if (string.IsNullOrEmpty(MessageOutput.lootedHeadMessage))
		{
			LootedItems[8].gameObject.SetActive(false);
		}

		else
		{
			LootedItems[8].Label.text = MessageOutput.lootedHeadMessage;
		}

		//TREASURE LOOTED
		if (string.IsNullOrEmpty(MessageOutput.lootedTreasureMessage))
		{
			LootedItems[9].gameObject.SetActive(false);
		}

		else
		{
			LootedItems[9].Label.text = MessageOutput.lootedTreasureMessage;
		}

		//BANNER LOOTED
		if (string.IsNullOrEmpty(MessageOutput.lootedBannerMessage))
		{
			LootedItems[10].gameObject.SetActive(false);
		}

		else
		{
			LootedItems[10].Label.text = MessageOutput.lootedBannerMessage;
		}

		//HOSTAGE CAPTURED
		if (SelectedHostage == null)
		{
			LootedItems[11].gameObject.SetActive(false);
		}

		else
		{
			// The portrait index comes from the hostage object, so it must fall inside
			// GameSprites.HostagePortraits.
			LootedItems[11].Portrait.sprite = GameSprites.instance.HostagePortraits[SelectedHostage.GetHostagePortraitNumber()];
			LootedItems[11].Label.text = SelectedHostage.GetName() + " " + GameText.capturedTwo;
		}

		//SPECIALIST
		if (SelectedSpecialist == null)
		{
			LootedItems[12].gameObject.SetActive(false);
		}

		else
		{
			LootedItems[12].Portrait.sprite = GameSprites.instance.SpecialistPortraits[SelectedSpecialist.portraitNumber];
			LootedItems[12].Label.text = SelectedSpecialist.GetName() + " " + GameText.capturedTwo;
			// Specialist and tradesman rows also get a tooltip made of the name and description
			// joined by a square separator.
			LootedItems[12].GetComponent<TooltipTrigger>().CustomTooltipMessage(SelectedSpecialist.GetName() + " ■ " + SelectedSpecialist.GetDescription());
		}

		//TRADESMAN CAPTURED
		if (SelectedTradesman == null)
		{
			LootedItems[13].gameObject.SetActive(false);
		}

		else
		{
			// The tradesman portrait index must fall inside GameSprites.TradesmenPortraits.
			LootedItems[13].Portrait.sprite = GameSprites.instance.TradesmenPortraits[SelectedTradesman.GetTradesPortraitNumber()];
			LootedItems[13].Label.text = SelectedTradesman.GetName() + " " + GameText.capturedTwo;
			LootedItems[13].GetComponent<TooltipTrigger>().CustomTooltipMessage(SelectedTradesman.GetName() + " ■ " + SelectedTradesman.GetDescription());
		}

		//TURN OFF LINES TWO
		LootedItems[0].LabelTwo.gameObject.SetActive(false);
		// The second column is hidden on every row, because each row shows a single label.
		LootedItems[1].LabelTwo.gameObject.SetActive(false);
		LootedItems[2].LabelTwo.gameObject.SetActive(false);
		LootedItems[3].LabelTwo.gameObject.SetActive(false);
		LootedItems[4].LabelTwo.gameObject.SetActive(false);
		LootedItems[5].LabelTwo.gameObject.SetActive(false);
		LootedItems[6].LabelTwo.gameObject.SetActive(false);
		LootedItems[7].LabelTwo.gameObject.SetActive(false);
		LootedItems[8].LabelTwo.gameObject.SetActive(false);
		LootedItems[9].LabelTwo.gameObject.SetActive(false);
		LootedItems[10].LabelTwo.gameObject.SetActive(false);
		LootedItems[11].LabelTwo.gameObject.SetActive(false);
		LootedItems[12].LabelTwo.gameObject.SetActive(false);
		LootedItems[13].LabelTwo.gameObject.SetActive(false);

		//NONE
		NoneLabelThree.gameObject.SetActive(false);
		NoneLabelThree.text = GameText.none;

		// In manual combat the none label appears whenever there is no chips message, even if rows
		// such as water or beer are showing.
		if (Combat.combatType == Combat.COMBATMANUAL && string.IsNullOrEmpty(MessageOutput.lootedChipsMessage))
		{
			NoneLabelThree.gameObject.SetActive(true);
		}

		//DESTROY ALL UNITS -> BUTTONS
		EquipmentLabel.text = GameText.equipment;

		//DESTROY EXTRA UNITS
		while (Combat.LootedEquipment.Count > 8)
		{
			// Looted equipment is cut to its first 8 entries by removing from the end. This
			// changes Combat.LootedEquipment itself, so with 11 items, items 0 to 7 are kept and
			// the last 3 are dropped from the list for good.
			Combat.LootedEquipment.RemoveAt(Combat.LootedEquipment.Count - 1);
		}

		for (int i = 0; i < EquipmentGrid.transform.childCount; i++)
		{
			Destroy(EquipmentGrid.transform.GetChild(i).gameObject);
		}

		//NONE IF NULL
		NoneLabel.text = GameText.none;
		// None shows only when there is neither looted equipment nor a looted modification.
		if (Combat.LootedEquipment.Count == 0 && Combat.LootedModifications.Count == 0)
		{
			NoneLabel.gameObject.SetActive(true);
		}

		else
		{
			NoneLabel.gameObject.SetActive(false);
		}

		//POPULATE EQUIPMENT
		foreach (Item item in Combat.LootedEquipment)
		{
			//INSTANTIATE NEW BUTTON
			GameObject newObject = Instantiate(Resources.Load("UI-IconTextTwoColumnsMediumReverse")) as GameObject;
			newObject.transform.SetParent(EquipmentGrid.transform, false);
			newObject.transform.localPosition = Vector3.zero;

			//GET COMPONENT
			IconTextTwoColumns IconTextForUnits = newObject.GetComponent<IconTextTwoColumns>();

			//IDENTIFY ITEM
			IconTextForUnits.Label.text = item.GetName();
			IconTextForUnits.LabelTwo.gameObject.SetActive(false);

			//PRIMARIES
			if (item.itemCategory >= 0 && item.itemCategory <= 3) //HELMETS
			{
				//IDENTIFY ICON
				if (item.itemCategory == 0)
				{
					// itemCategory picks the sprite array: 0 to 3 helmets by weight class, 4 to 7
					// armour, 8 and 9 shields, 10 to 15 weapons through GetWeaponIcon, and 20
					// accessories. Any other category keeps the prefab's portrait and tooltip.
					// iconNumber must index the chosen array.
					IconTextForUnits.Portrait.sprite = GameSprites.instance.LightHelmets[item.iconNumber];
				}

				if (item.itemCategory == 1)
				{
					IconTextForUnits.Portrait.sprite = GameSprites.instance.MediumHelmets[item.iconNumber];
				}

				if (item.itemCategory == 2)
				{
					IconTextForUnits.Portrait.sprite = GameSprites.instance.HeavyHelmets[item.iconNumber];
				}

				if (item.itemCategory == 3)
				{
					IconTextForUnits.Portrait.sprite = GameSprites.instance.VeryHeavyHelmets[item.iconNumber];
				}

				// Helmets and armour share one tooltip made of the name and the armour points.
				IconTextForUnits.GetComponent<TooltipTrigger>().CustomTooltipMessage(item.GetName() + " ■ " + item.GetArmorPoints() + " " + GameText.armor);
			}

			if (item.itemCategory >= 4 && item.itemCategory <= 7) //ARMOR
			{
				//IDENTIFY ICON
				if (item.itemCategory == 4)
				{
					IconTextForUnits.Portrait.sprite = GameSprites.instance.LightArmor[item.iconNumber];
				}

				if (item.itemCategory == 5)
				{
					IconTextForUnits.Portrait.sprite = GameSprites.instance.MediumArmor[item.iconNumber];
				}

				if (item.itemCategory == 6)
				{
					IconTextForUnits.Portrait.sprite = GameSprites.instance.HeavyArmor[item.iconNumber];
				}

				if (item.itemCategory == 7)
				{
					IconTextForUnits.Portrait.sprite = GameSprites.instance.SoldierArmor[item.iconNumber];
				}

				IconTextForUnits.GetComponent<TooltipTrigger>().CustomTooltipMessage(item.GetName() + " ■ " + item.GetArmorPoints() + " " + GameText.armor);
			}

			if (item.itemCategory == 8)
			{
				IconTextForUnits.Portrait.sprite = GameSprites.instance.ShieldsLight[item.iconNumber];
				// Shield tooltips add the block chance as a percentage, so blockBonus 15 shows
				// 15%.
				IconTextForUnits.GetComponent<TooltipTrigger>().CustomTooltipMessage(item.GetName() + " ■ " + item.GetArmorPoints() + " " + GameText.armor + " ■ " + GameText.blockChance + ": " + item.blockBonus + "%");
			}

			if (item.itemCategory == 9)
			{
				IconTextForUnits.Portrait.sprite = GameSprites.instance.ShieldsHeavy[item.iconNumber];
				IconTextForUnits.GetComponent<TooltipTrigger>().CustomTooltipMessage(item.GetName() + " ■ " + item.GetArmorPoints() + " " + GameText.armor + " ■ " + GameText.blockChance + ": " + item.blockBonus + "%");
			}

			if (item.itemCategory >= 10 && item.itemCategory <= 15) //WEAPONS
			{
				//IDENTIFY ICON
				GameSprites.instance.GetWeaponIcon(IconTextForUnits.Portrait, item);
				// The weapon tooltip shows hit damage, then the critical bonus in brackets with a
				// plus, then the stamina cost.
				IconTextForUnits.GetComponent<TooltipTrigger>().CustomTooltipMessage(item.GetName() + " ■ " + GameText.hitDamage + ": " + item.GetWeaponDamage() + " (+" + item.GetWeaponCriticalDamage() + ") " + GameText.staminaCost + ": " + item.staminaCost);
			}

			if (item.itemCategory == 20)
			{
				IconTextForUnits.Portrait.sprite = GameSprites.instance.Accessories[item.iconNumber];
				// Accessory tooltips take their bonus text from the item itself.
				IconTextForUnits.GetComponent<TooltipTrigger>().CustomTooltipMessage(item.GetName() + " ■ " + item.GetAccessoryBonusDescriptionForLoot());
			}
		}

		//POPULATE MODIFICATIONS
		foreach (Modification m in Combat.LootedModifications)
		{
			//INSTANTIATE NEW BUTTON
			GameObject newObject2 = Instantiate(Resources.Load("UI-IconTextTwoColumnsMediumReverse")) as GameObject;
			// Modifications go into the same grid after the equipment, and the 8-entry cap above
			// does not apply to them.
			newObject2.transform.SetParent(EquipmentGrid.transform, false);
			newObject2.transform.localPosition = Vector3.zero;

			//GET COMPONENT
			IconTextTwoColumns IconTextForMods = newObject2.GetComponent<IconTextTwoColumns>();

			//IDENTIFY MOD
			IconTextForMods.Label.text = m.GetModificationName();
			// The tooltip adds a second line telling the player that mods are attached on the
			// crafting screen.
			IconTextForMods.GetComponent<TooltipTrigger>().CustomTooltipMessage(m.GetModificationName() + " ■ " + m.GetModificationDescription() + "\n" + GameText.attachModOnCraftingScreen);
			IconTextForMods.LabelTwo.gameObject.SetActive(false);
			// No sprite is assigned here. The modification is handed the Image and sets its own
			// icon on it.
			m.GetModificationPortrait(IconTextForMods.Portrait);
		}
	}

	#endregion

	//SECTION 3
	#region SECTION3
	private void PopulateSectionThree()
	{
		// Builds the resources and defectors page. All six resource rows are hidden first, then
		// the Show method chosen by lootWindowType turns on only the rows it needs. A type with no
		// case leaves every resource row hidden and the stat lines untouched.
		ResourcesLabel.text = GameText.resources;

		//RESOURCES
		ResourceItems[0].gameObject.SetActive(false);
		ResourceItems[1].gameObject.SetActive(false);
		ResourceItems[2].gameObject.SetActive(false);
		ResourceItems[3].gameObject.SetActive(false);
		ResourceItems[4].gameObject.SetActive(false);
		ResourceItems[5].gameObject.SetActive(false);

		switch (lootWindowType)
		{
			case 0: { ShowIndustryResources(); break; }
			case 1: { ShowSettlementResources(); break; }
			case 2: { ShowPartyResources(); break; }
			// Types 2, 3 and 4 all draw their loot from SelectedEnemyParty.
			case 3: { ShowPartyResources(); break; }
			case 4: { ShowPartyResources(); break; }
			case 5: { ShowTribeResources(); break; }
			case 6: { ShowCitadelResources(); break; }
			case 7: { ShowSlaverResources(); break; }
			case 8: { ShowArmsDealerResources(); break; }
		}

		//UNITS//HOSTAGES
		UnitsLabel.text = GameText.defectors;

		// When Combat.combatType is 5, Combat.DefectorList is emptied before display, so no
		// defectors are offered and the none label shows.
		if (Combat.combatType == 5)
		{
			Combat.DefectorList.Clear();
		}

		NoneLabelTwo.text = GameText.none;
		if (Combat.DefectorList.Count == 0)
		{
			NoneLabelTwo.gameObject.SetActive(true);
		}

		else
		{
			NoneLabelTwo.gameObject.SetActive(false);
		}

		if (Combat.SelectedLocation != null)
		{
			if (Combat.DefectorList.Count == 0 && Combat.SelectedLocation.PrisonersAttached.Count == 0)
			{
				NoneLabelTwo.gameObject.SetActive(true);
			}
		}

		//DESTROY ALL UNITS -> BUTTONS
		for (int i = 0; i < UnitsGrid.transform.childCount; i++)
		{
			// As in the other grids, Destroy is deferred to the end of the frame, so this index
			// loop removes every old button.
			Destroy(UnitsGrid.transform.GetChild(i).gameObject);
		}

		//NOT A CAPTURE
		if (Combat.combatType != Combat.COMBATCAPTURE)
		{
			//POPULATE WITH UNITS
			foreach (Unit _unit in Combat.DefectorList)
			{
				//INSTANTIATE NEW BUTTON
				GameObject newObject = Instantiate(Resources.Load("UI-IconTextTwoColumnsButtonsReverse")) as GameObject;
				newObject.transform.SetParent(UnitsGrid.transform, false);
				newObject.transform.localPosition = Vector3.zero;

				//GET THE COMPONENT
				IconTextTwoColumnsButtons UnitButton = newObject.GetComponent<IconTextTwoColumnsButtons>();

				// isMale picks the portrait array, and portraitNumber must be in range for that
				// array.
				if (_unit.isMale == true)
				{
					UnitButton.Portrait.sprite = GameSprites.instance.MalePortraits[_unit.portraitNumber];
				}

				else
				{
					UnitButton.Portrait.sprite = GameSprites.instance.FemalePortraits[_unit.portraitNumber];
				}

				UnitButton.Label.text = _unit.unitName;
				UnitButton.LabelTwo.gameObject.SetActive(false);

				//ADD THIS UNIT BUTTON
				UnitButton.ButtonTwo.onClick.RemoveAllListeners();
				UnitButton.ButtonOne.onClick.RemoveAllListeners();
				UnitButton.ButtonOne.gameObject.SetActive(false);
				// C# gives each foreach iteration its own _unit, so every button's lambda adds its
				// own defector rather than the last one in the list.
				UnitButton.ButtonTwo.onClick.AddListener(() => AddDefector(_unit));

				// Join is hidden when the first player party, which AddDefector adds to, already
				// holds as many units as SelectedPlayerParty's capacity.
				if (Lists.PlayerPartyList[0].UnitsAttached.Count >= SelectedPlayerParty.GetUnitCapacity())
				{
					ToggleButtons.HideButton(UnitButton.ButtonTwo);
				}

				else
				{
					ToggleButtons.ShowButton(UnitButton.ButtonTwo);
				}

				// The no-room tooltip is only assigned in the full case.
				if (Lists.PlayerPartyList[0].UnitsAttached.Count >= SelectedPlayerParty.GetUnitCapacity()) { UnitButton.ButtonTwo.gameObject.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.canOnlyAddIfRoomInParty); }

				//DON'T NEED A SETTINGS BUTTON BUT NEED TO TURN OFF BECAUSE POSITIONING IS INCORRECT OTHERWISE
				UnitButton.ButtonThree.gameObject.SetActive(false);
			}
		}

		//IS A CAPTURE
		if (Combat.combatType == Combat.COMBATCAPTURE)
		{
			//SORT LIST FROM HIGHEST TO LOWEST LEVEL
			SelectedLocation.PrisonersAttached.Sort(delegate (Unit x, Unit y) //CONVERT LEVEL INTO INT
			{
				// Sorts in place by level from highest to lowest, so levels 3, 7, 5 become 7, 5,
				// 3. This reorders SelectedLocation.PrisonersAttached itself, and SelectedLocation
				// must have been set by a Location overload.
				return y.level.CompareTo(x.level);
			});

			//POPULATE WITH UNITS
			foreach (Unit _unit in SelectedLocation.PrisonersAttached)
			{
				//INSTANTIATE NEW BUTTON
				GameObject newObject = Instantiate(Resources.Load("UI-IconTextTwoColumnsButtonsReverse")) as GameObject;
				newObject.transform.SetParent(UnitsGrid.transform, false);
				newObject.transform.localPosition = Vector3.zero;

				//GET THE COMPONENT
				IconTextTwoColumnsButtons UnitButton = newObject.GetComponent<IconTextTwoColumnsButtons>();

				if (_unit.isMale == true)
				{
					UnitButton.Portrait.sprite = GameSprites.instance.MalePortraits[_unit.portraitNumber];
				}

				else
				{
					UnitButton.Portrait.sprite = GameSprites.instance.FemalePortraits[_unit.portraitNumber];
				}

				// Prisoner rows add the prison text in brackets after the name.
				UnitButton.Label.text = _unit.unitName + " (" + GameText.prison + ")";
				UnitButton.LabelTwo.gameObject.SetActive(false);

				//ADD THIS UNIT BUTTON
				UnitButton.ButtonTwo.onClick.RemoveAllListeners();
				UnitButton.ButtonOne.onClick.RemoveAllListeners();
				UnitButton.ButtonOne.gameObject.SetActive(false);
				// Each button captures its own prisoner, in the same way as the defector buttons.
				UnitButton.ButtonTwo.onClick.AddListener(() => AddPrisoner(_unit));

				// The same room check as for defectors hides the join button when the party is
				// full.
				if (Lists.PlayerPartyList[0].UnitsAttached.Count >= SelectedPlayerParty.GetUnitCapacity())
				{
					ToggleButtons.HideButton(UnitButton.ButtonTwo);
				}

				else
				{
					ToggleButtons.ShowButton(UnitButton.ButtonTwo);
				}

				//DON'T NEED A SETTINGS BUTTON BUT NEED TO TURN OFF BECAUSE POSITIONING IS INCORRECT OTHERWISE
				UnitButton.ButtonThree.gameObject.SetActive(false);
			}
		}
	}
	#endregion

	//SECTION 4
	#region SECTION4
	private void PopulateSectionFour()
	{
		// Fills the leave, raze and capture panels for SelectedLocation, so a Location overload
		// must have set it. Fear and vigilance start at 0 and are computed only for location types
		// 0, 1 and 5. Any other type shows 0 on both panels.
		int fearValue = 0;
		int fearValueRaze = 0;
		int infamyValue = 0;
		int infamyValueRaze = 0;

		//INDUSTRY
		if (SelectedLocation.locationType == 0)
		{
			// Integer division truncates, so a base value of 25 with a divider of 10 shows 2. A
			// divider of 0 throws DivideByZeroException.
			fearValue = GameData.fearFromCapture / Raiders.MiscGameData.fearDivider;
			fearValueRaze = GameData.fearFromIndustryRazing / Raiders.MiscGameData.fearDivider;
			// Vigilance goes through GetVigilanceCost instead of being shown raw. Capture and raze
			// use different base values.
			infamyValue = Raiders.WastelandVigilance.GetVigilanceCost(GameData.infamyFromCapture);
			infamyValueRaze = Raiders.WastelandVigilance.GetVigilanceCost(GameData.infamyFromRaze);
		}

		//SETTLEMENT
		if (SelectedLocation.locationType == 1)
		{
			fearValue = GameData.fearFromCapture / Raiders.MiscGameData.fearDivider;
			fearValueRaze = GameData.fearFromSettlementRazing / Raiders.MiscGameData.fearDivider;
			infamyValue = Raiders.WastelandVigilance.GetVigilanceCost(GameData.infamyFromCapture);
			infamyValueRaze = Raiders.WastelandVigilance.GetVigilanceCost(GameData.infamyFromRaze);
		}

		//TRIBAL VILLAGE
		if (SelectedLocation.locationType == 5)
		{
			fearValue = GameData.fearFromCapture / Raiders.MiscGameData.fearDivider;
			fearValueRaze = GameData.fearFromTribeRazing / Raiders.MiscGameData.fearDivider;
			infamyValue = Raiders.WastelandVigilance.GetVigilanceCost(GameData.infamyFromCapture);
			infamyValueRaze = Raiders.WastelandVigilance.GetVigilanceCost(GameData.infamyFromRaze);
		}

		//LEAVE//IGNORE DECISION
		DecisionBoxes[0].TopLabel.text = GameText.leaveFlavor;
		DecisionBoxes[0].BottomLabel.text = GameText.leaveDecision;
		DecisionBoxes[0].DecideButton.onClick.RemoveAllListeners();
		// Leave simply runs Close, which restores the map.
		DecisionBoxes[0].DecideButton.onClick.AddListener(() => Close());

		//RAZE DECISION
		DecisionBoxes[1].TopLabel.text = GameText.razeFlavor;
		DecisionBoxes[1].BottomLabel.text = GameText.razeDecision;

		//CHECK LAW
		if (Raiders.PlayerOperation.CheckLawAdopted(4))
		{
			// When CheckLawAdopted(4) returns true the raze button is hidden, but its listener is
			// still wired below.
			ToggleButtons.HideButton(DecisionBoxes[1].DecideButton);
		}

		else
		{
			ToggleButtons.ShowButton(DecisionBoxes[1].DecideButton);
		}

		DecisionBoxes[1].DecideButton.onClick.RemoveAllListeners();
		DecisionBoxes[1].DecideButton.onClick.AddListener(() => Raze());

		//FEAR
		DecisionBoxes[1].DecisionLines[0].Label.text = fearValueRaze.ToString();

		//VIGILANCE
		DecisionBoxes[1].DecisionLines[1].Label.text = infamyValueRaze.ToString();

		//REWARDS
		DecisionBoxes[1].ResourceLines[0].Label.text = SelectedLocation.razeWoodAmount + "/" + GameText.day;
		// Raze rewards are the location's wood and scrap amounts, shown per day.
		DecisionBoxes[1].ResourceLines[1].Label.text = SelectedLocation.razeScrapAmount + "/" + GameText.day;

		//CAPTURE DECISION
		DecisionBoxes[2].TopLabel.text = GameText.captureFlavor;
		DecisionBoxes[2].BottomLabel.text = GameText.captureDecision;

		//CAPTURE - HOSTAGE EVENT
		if (lootWindowType == 7 || lootWindowType == 8)
		{
			// Types 7 and 8 hide the capture button and show -- instead of fear and vigilance
			// figures.
			ToggleButtons.HideButton(DecisionBoxes[2].DecideButton);
		}

		else
		{
			ToggleButtons.ShowButton(DecisionBoxes[2].DecideButton);
		}

		DecisionBoxes[2].DecideButton.onClick.RemoveAllListeners();
		DecisionBoxes[2].DecideButton.onClick.AddListener(() => Capture());

		//FEAR
		if (lootWindowType == 7 || lootWindowType == 8)
		{
			DecisionBoxes[2].DecisionLines[0].Label.text = "--";
			DecisionBoxes[2].DecisionLines[1].Label.text = "--";
		}

		else
		{
			DecisionBoxes[2].DecisionLines[0].Label.text = fearValue.ToString();

			//VIGILANCE
			DecisionBoxes[2].DecisionLines[1].Label.text = infamyValue.ToString();
		}

		//REWARDS
		DecisionBoxes[2].ResourceLines[0].gameObject.SetActive(false);
		// Both capture reward lines start hidden. Industry then shows its production per day with
		// its produce icon, and a settlement shows tax per period with the tax icon. Other
		// location types show no reward.
		DecisionBoxes[2].ResourceLines[1].gameObject.SetActive(false);

		//INDUSTRY
		if (SelectedLocation.locationType == 0)
		{
			DecisionBoxes[2].ResourceLines[0].gameObject.SetActive(true);
			DecisionBoxes[2].ResourceLines[0].Portrait.sprite = GameSprites.instance.Resources[SelectedLocation.produceType];
			// The per-day figure is computed by the location at the moment the page is built.
			DecisionBoxes[2].ResourceLines[0].Label.text = SelectedLocation.CalculateProductionPerDay() + "/" + GameText.day;
			DecisionBoxes[2].ResourceLines[0].GetComponent<TooltipTrigger>().tooltipNumber = 268;
		}

		//SETTLEMENT
		if (SelectedLocation.locationType == 1)
		{
			DecisionBoxes[2].ResourceLines[0].gameObject.SetActive(true);
			DecisionBoxes[2].ResourceLines[0].Portrait.sprite = GameSprites.instance.Icons[1];
			DecisionBoxes[2].ResourceLines[0].Label.text = SelectedLocation.CalculateTaxPerPeriod() + "/" + GameText.day;
			DecisionBoxes[2].ResourceLines[0].GetComponent<TooltipTrigger>().tooltipNumber = 267;
		}
	}
	#endregion

	//POPULATE RESOURCES
	#region RESOURCES
	//INDUSTRY RESOURCES
	private void ShowIndustryResources()
	{
		//LABELS
		int partyWeight = SelectedPlayerParty.GetInventoryWeight();
		// Weight uses the n0 format, so 12500 of 20000 reads 12,500/20,000 in an English culture.
		// The separator follows the current culture.
		StatsLines[0].Label.text = GameText.weight;
		StatsLines[0].LabelTwo.text = partyWeight.ToString("n0") + "/" + SelectedPlayerParty.GetWeightCapacity().ToString("n0");
		StatsLines[1].Label.text = GameText.captives;
		StatsLines[1].LabelTwo.text = SelectedPlayerParty.captives + "/" + SelectedPlayerParty.GetCaptiveCapacity();

		//WORKERS
		NoneLabelOne.text = GameText.none;
		// None appears only when there are neither workers nor stored produce.
		if (SelectedLocation.manpower == 0 && SelectedLocation.produceStored == 0)
		{
			NoneLabelOne.gameObject.SetActive(true);
		}

		else
		{
			NoneLabelOne.gameObject.SetActive(false);
		}

		if (SelectedLocation.manpower > 0)
		{
			ResourceItems[0].gameObject.SetActive(true);
			ResourceItems[0].Label.text = GameText.workers;
			ResourceItems[0].LabelTwo.text = SelectedLocation.manpower.ToString();
			ResourceItems[0].Portrait.sprite = GameSprites.instance.IconsLocation[0];
			// Every Show method uses the same icon and tooltip for the workers row, whether it
			// holds a location's manpower or an enemy party's captives.
			ResourceItems[0].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 544;

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.manpower == 0 || (SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity()))
			{
				// ButtonTwo and ButtonThree share one condition. Both hide once the player's
				// captives reach captive capacity, and PopulateSectionThree runs again after each
				// transfer to re-check it.
				ToggleButtons.HideButton(ResourceItems[0].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[0].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.manpower == 0 || (SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity()))
			{
				ToggleButtons.HideButton(ResourceItems[0].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[0].ButtonThree);
			}

			//ADD LISTENERS
			ResourceItems[0].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[0].ButtonThree.onClick.RemoveAllListeners();
			// Listeners are removed before new ones are added, because these rows are reused
			// across openings and every redraw. Without the removal, one click would fire several
			// stacked transfers.
			ResourceItems[0].ButtonTwo.onClick.AddListener(() => AddManpower());
			ResourceItems[0].ButtonThree.onClick.AddListener(() => AddAllManpower());
		}

		else
		{
			ResourceItems[0].gameObject.SetActive(false);
		}

		//PRODUCE
		//IF PRODUCE SHOW
		if (SelectedLocation.produceStored > 0)
		{
			ResourceItems[1].gameObject.SetActive(true);
			ResourceItems[1].Label.text = SelectedLocation.produceName;
			ResourceItems[1].LabelTwo.text = SelectedLocation.produceStored.ToString();
			ResourceItems[1].Portrait.sprite = GameSprites.instance.Resources[SelectedLocation.produceType];
			ResourceItems[1].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 545;

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.produceStored == 0 || !ProduceUtility.WeightCheck(partyWeight, SelectedLocation.produceType, SelectedPlayerParty))
			{
				// WeightCheck receives the weight measured at the top of this method. Each
				// transfer calls PopulateSectionThree again, which measures the weight afresh
				// before deciding whether the buttons stay visible.
				ToggleButtons.HideButton(ResourceItems[1].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[1].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.produceStored == 0 || !ProduceUtility.WeightCheck(partyWeight, SelectedLocation.produceType, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[1].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[1].ButtonThree);
			}

			//ADD LISTENERS
			ResourceItems[1].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[1].ButtonThree.onClick.RemoveAllListeners();
			// Code 10 sends both buttons down the industry path in AddProduce and AddAllProduce,
			// which draws from SelectedLocation.produceStored.
			ResourceItems[1].ButtonTwo.onClick.AddListener(() => AddProduce(10));
			ResourceItems[1].ButtonThree.onClick.AddListener(() => AddAllProduce(10));
		}

		else
		{
			ResourceItems[1].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Settlement layout: row 0 holds workers, and rows 1 to 5 hold plastic, leather, steel, cloth
	/// and rubber. Each material row pairs AddProduce code 0 to 4 with produce code 40 to 44 for
	/// WeightCheck, and AddProduce maps each code to that same produce code, so the visibility test
	/// and the transfer agree.
	/// </summary>
	private void ShowSettlementResources()
	{
		//LABELS
		int partyWeight = SelectedPlayerParty.GetInventoryWeight();
		StatsLines[0].Label.text = GameText.weight;
		// Stat lines are rewritten on every redraw, so they follow the party's load after each
		// transfer.
		StatsLines[0].LabelTwo.text = partyWeight.ToString("n0") + "/" + SelectedPlayerParty.GetWeightCapacity().ToString("n0");
		StatsLines[1].Label.text = GameText.captives;
		StatsLines[1].LabelTwo.text = SelectedPlayerParty.captives + "/" + SelectedPlayerParty.GetCaptiveCapacity();

		//WORKERS
		NoneLabelOne.text = GameText.none;
		if (SelectedLocation.manpower == 0 && SelectedLocation.inventoryPlastic == 0 && SelectedLocation.inventoryLeather == 0 && SelectedLocation.inventorySteel == 0 && SelectedLocation.inventoryCloth == 0)
		{
			NoneLabelOne.gameObject.SetActive(true);
		}

		else
		{
			NoneLabelOne.gameObject.SetActive(false);
		}

		if (SelectedLocation.manpower > 0)
		{
			ResourceItems[0].gameObject.SetActive(true);
			ResourceItems[0].Label.text = GameText.workers;
			ResourceItems[0].LabelTwo.text = SelectedLocation.manpower.ToString();
			ResourceItems[0].Portrait.sprite = GameSprites.instance.IconsLocation[0];
			ResourceItems[0].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 544;

			//ADD LISTENERS
			ResourceItems[0].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[0].ButtonThree.onClick.RemoveAllListeners();
			// Here the listeners are wired before the visibility checks. The order does not
			// matter, because a hidden button cannot be clicked.
			ResourceItems[0].ButtonTwo.onClick.AddListener(() => AddManpower());
			ResourceItems[0].ButtonThree.onClick.AddListener(() => AddAllManpower());

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.manpower == 0 || (SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity()))
			{
				ToggleButtons.HideButton(ResourceItems[0].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[0].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.manpower == 0 || (SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity()))
			{
				ToggleButtons.HideButton(ResourceItems[0].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[0].ButtonThree);
			}
		}

		else
		{
			ResourceItems[0].gameObject.SetActive(false);
		}

		//RESOURCES
		//PLASTIC
		if (SelectedLocation.inventoryPlastic > 0)
		{
			ResourceItems[1].gameObject.SetActive(true);
			ResourceItems[1].Label.text = GameText.plastic;
			ResourceItems[1].LabelTwo.text = SelectedLocation.inventoryPlastic.ToString();
			// Products sprites are indexed 0 plastic, 2 leather, 1 steel, 3 cloth and 4 rubber, so
			// for leather and steel the sprite index differs from the row order.
			ResourceItems[1].Portrait.sprite = GameSprites.instance.Products[0];
			ResourceItems[1].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 113;

			//ADD LISTENERS
			ResourceItems[1].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[1].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[1].ButtonTwo.onClick.AddListener(() => AddProduce(0));
			ResourceItems[1].ButtonThree.onClick.AddListener(() => AddAllProduce(0));

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.inventoryPlastic == 0 || !ProduceUtility.WeightCheck(partyWeight, 40, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[1].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[1].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.inventoryPlastic == 0 || !ProduceUtility.WeightCheck(partyWeight, 40, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[1].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[1].ButtonThree);
			}
		}

		else
		{
			ResourceItems[1].gameObject.SetActive(false);
		}

		//LEATHER
		if (SelectedLocation.inventoryLeather > 0)
		{
			ResourceItems[2].gameObject.SetActive(true);
			ResourceItems[2].Label.text = GameText.leather;
			ResourceItems[2].LabelTwo.text = SelectedLocation.inventoryLeather.ToString();
			ResourceItems[2].Portrait.sprite = GameSprites.instance.Products[2];
			ResourceItems[2].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 114;

			//ADD LISTENERS
			ResourceItems[2].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[2].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[2].ButtonTwo.onClick.AddListener(() => AddProduce(1));
			ResourceItems[2].ButtonThree.onClick.AddListener(() => AddAllProduce(1));

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.inventoryLeather == 0 || !ProduceUtility.WeightCheck(partyWeight, 41, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[2].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[2].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.inventoryLeather == 0 || !ProduceUtility.WeightCheck(partyWeight, 41, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[2].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[2].ButtonThree);
			}
		}

		else
		{
			ResourceItems[2].gameObject.SetActive(false);
		}

		//STEEL
		if (SelectedLocation.inventorySteel > 0)
		{
			ResourceItems[3].gameObject.SetActive(true);
			ResourceItems[3].Label.text = GameText.steel;
			ResourceItems[3].LabelTwo.text = SelectedLocation.inventorySteel.ToString();
			ResourceItems[3].Portrait.sprite = GameSprites.instance.Products[1];
			ResourceItems[3].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 115;

			//ADD LISTENERS
			ResourceItems[3].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[3].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[3].ButtonTwo.onClick.AddListener(() => AddProduce(2));
			ResourceItems[3].ButtonThree.onClick.AddListener(() => AddAllProduce(2));

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.inventorySteel == 0 || !ProduceUtility.WeightCheck(partyWeight, 42, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[3].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[3].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.inventorySteel == 0 || !ProduceUtility.WeightCheck(partyWeight, 42, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[3].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[3].ButtonThree);
			}
		}

		else
		{
			ResourceItems[3].gameObject.SetActive(false);
		}

		//CLOTH
		if (SelectedLocation.inventoryCloth > 0)
		{
			ResourceItems[4].gameObject.SetActive(true);
			ResourceItems[4].Label.text = GameText.cloth;
			ResourceItems[4].LabelTwo.text = SelectedLocation.inventoryCloth.ToString();
			ResourceItems[4].Portrait.sprite = GameSprites.instance.Products[3];
			ResourceItems[4].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 116;

			//ADD LISTENERS
			ResourceItems[4].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[4].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[4].ButtonTwo.onClick.AddListener(() => AddProduce(3));
			ResourceItems[4].ButtonThree.onClick.AddListener(() => AddAllProduce(3));

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.inventoryCloth == 0 || !ProduceUtility.WeightCheck(partyWeight, 43, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[4].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[4].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.inventoryCloth == 0 || !ProduceUtility.WeightCheck(partyWeight, 43, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[4].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[4].ButtonThree);
			}
		}

		else
		{
			ResourceItems[4].gameObject.SetActive(false);
		}

		//RUBBER
		if (SelectedLocation.inventoryRubber > 0)
		{
			ResourceItems[5].gameObject.SetActive(true);
			ResourceItems[5].Label.text = GameText.rubber;
			ResourceItems[5].LabelTwo.text = SelectedLocation.inventoryRubber.ToString();
			ResourceItems[5].Portrait.sprite = GameSprites.instance.Products[4];
			ResourceItems[5].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 117;

			//ADD LISTENERS
			ResourceItems[5].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[5].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[5].ButtonTwo.onClick.AddListener(() => AddProduce(4));
			ResourceItems[5].ButtonThree.onClick.AddListener(() => AddAllProduce(4));

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.inventoryRubber == 0 || !ProduceUtility.WeightCheck(partyWeight, 44, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[5].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[5].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.inventoryRubber == 0 || !ProduceUtility.WeightCheck(partyWeight, 44, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[5].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[5].ButtonThree);
			}
		}

		else
		{
			ResourceItems[5].gameObject.SetActive(false);
		}
	}

	//PARTY RESOURCES
	private void ShowPartyResources()
	{
		//LABELS
		int partyWeight = SelectedPlayerParty.GetInventoryWeight();
		// Battle layout reads SelectedEnemyParty, so it must be set: row 0 shows its captives, row
		// 1 its produce and row 2 its camels. Rows 3 to 5 stay hidden from the reset in
		// PopulateSectionThree.
		StatsLines[0].Label.text = GameText.weight;
		StatsLines[0].LabelTwo.text = partyWeight.ToString("n0") + "/" + SelectedPlayerParty.GetWeightCapacity().ToString("n0");
		StatsLines[1].Label.text = GameText.captives;
		StatsLines[1].LabelTwo.text = SelectedPlayerParty.captives + "/" + SelectedPlayerParty.GetCaptiveCapacity();

		//WORKERS
		NoneLabelOne.text = GameText.none;
		// None appears only when the enemy party has no captives, no produce and no camels.
		if (SelectedEnemyParty.captives == 0 && SelectedEnemyParty.partyTotalProduceInventory == 0 && SelectedEnemyParty.inventoryCamels == 0)
		{
			NoneLabelOne.gameObject.SetActive(true);
		}

		else
		{
			NoneLabelOne.gameObject.SetActive(false);
		}

		//BANDITS GET RID OF PRODUCE
		if (SelectedEnemyParty.partyType == 5)
		{
			ResourceItems[1].gameObject.SetActive(false);
		}

		if (SelectedEnemyParty.captives > 0)
		{
			ResourceItems[0].gameObject.SetActive(true);
			// The label reads prisoners here rather than workers, but the same AddManpower and
			// AddAllManpower handlers move them, using the battle cases keyed by lootWindowType.
			ResourceItems[0].Label.text = GameText.prisoners;
			ResourceItems[0].LabelTwo.text = SelectedEnemyParty.captives.ToString();
			ResourceItems[0].Portrait.sprite = GameSprites.instance.IconsLocation[0];
			ResourceItems[0].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 544;

			//ADD LISTENER
			ResourceItems[0].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[0].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[0].ButtonTwo.onClick.AddListener(() => AddManpower());
			ResourceItems[0].ButtonThree.onClick.AddListener(() => AddAllManpower());

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedEnemyParty.captives == 0 || (SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity()))
			{
				ToggleButtons.HideButton(ResourceItems[0].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[0].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedEnemyParty.captives == 0 || (SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity()))
			{
				ToggleButtons.HideButton(ResourceItems[0].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[0].ButtonThree);
			}
		}

		else
		{
			ResourceItems[0].gameObject.SetActive(false);
		}

		//PRODUCE SHOW
		if (SelectedEnemyParty.partyTotalProduceInventory > 0 && SelectedEnemyParty.produceType != 8)
		{
			// Produce shows only when the stock is positive and produceType is not 8. The name and
			// icon both come from produceType, so it must index GameSprites.Resources.
			ResourceItems[1].gameObject.SetActive(true);
			ResourceItems[1].Label.text = ProduceUtility.ProduceName(SelectedEnemyParty.produceType);
			ResourceItems[1].LabelTwo.text = SelectedEnemyParty.partyTotalProduceInventory.ToString();
			ResourceItems[1].Portrait.sprite = GameSprites.instance.Resources[SelectedEnemyParty.produceType];
			ResourceItems[1].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 545;

			//ADD LISTENERS
			ResourceItems[1].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[1].ButtonThree.onClick.RemoveAllListeners();
			// Code 11 sends both buttons down the enemy-party path of AddProduce and
			// AddAllProduce.
			ResourceItems[1].ButtonTwo.onClick.AddListener(() => AddProduce(11));
			ResourceItems[1].ButtonThree.onClick.AddListener(() => AddAllProduce(11));

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedEnemyParty.partyTotalProduceInventory == 0 || !ProduceUtility.WeightCheck(partyWeight, SelectedEnemyParty.produceType, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[1].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[1].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedEnemyParty.partyTotalProduceInventory == 0 || !ProduceUtility.WeightCheck(partyWeight, SelectedEnemyParty.produceType, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[1].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[1].ButtonThree);
			}
		}

		else
		{
			ResourceItems[1].gameObject.SetActive(false);
		}

		//CAMELS IF PRESENT
		if (SelectedEnemyParty.inventoryCamels > 0)
		{
			// Camels are limited by livestock capacity, not by weight. AddCamel and AddAllCamels
			// move them one at a time.
			ResourceItems[2].gameObject.SetActive(true);
			ResourceItems[2].Label.text = GameText.camels;
			ResourceItems[2].LabelTwo.text = SelectedEnemyParty.inventoryCamels.ToString();
			ResourceItems[2].Portrait.sprite = GameSprites.instance.Livestock[0];
			ResourceItems[2].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 104;

			//ADD LISTENERS
			ResourceItems[2].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[2].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[2].ButtonTwo.onClick.AddListener(() => AddCamel());
			ResourceItems[2].ButtonThree.onClick.AddListener(() => AddAllCamels());

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedEnemyParty.inventoryCamels == 0 || (SelectedPlayerParty.inventoryCamels >= SelectedPlayerParty.GetLivestockCapacity()))
			{
				ToggleButtons.HideButton(ResourceItems[2].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[2].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedEnemyParty.inventoryCamels == 0 || (SelectedPlayerParty.inventoryCamels >= SelectedPlayerParty.GetLivestockCapacity()))
			{
				ToggleButtons.HideButton(ResourceItems[2].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[2].ButtonThree);
			}
		}

		else
		{
			ResourceItems[2].gameObject.SetActive(false);
		}
	}

	//CITADEL RESOURCES
	private void ShowCitadelResources()
	{
		//LABELS
		int partyWeight = SelectedPlayerParty.GetInventoryWeight();
		// Citadel layout matches the settlement layout for workers and the first four materials,
		// but has no rubber row, so ResourceItems[5] stays hidden from the reset in
		// PopulateSectionThree.
		StatsLines[0].Label.text = GameText.weight;
		StatsLines[0].LabelTwo.text = partyWeight.ToString("n0") + "/" + SelectedPlayerParty.GetWeightCapacity().ToString("n0");
		StatsLines[1].Label.text = GameText.captives;
		StatsLines[1].LabelTwo.text = SelectedPlayerParty.captives + "/" + SelectedPlayerParty.GetCaptiveCapacity();

		//WORKERS
		NoneLabelOne.text = GameText.none;
		if (SelectedLocation.manpower == 0 && SelectedLocation.inventoryPlastic == 0 && SelectedLocation.inventoryLeather == 0 && SelectedLocation.inventorySteel == 0 && SelectedLocation.inventoryCloth == 0)
		{
			NoneLabelOne.gameObject.SetActive(true);
		}

		else
		{
			NoneLabelOne.gameObject.SetActive(false);
		}

		if (SelectedLocation.manpower > 0)
		{
			ResourceItems[0].gameObject.SetActive(true);
			ResourceItems[0].Label.text = GameText.workers;
			ResourceItems[0].LabelTwo.text = SelectedLocation.manpower.ToString();
			ResourceItems[0].Portrait.sprite = GameSprites.instance.IconsLocation[0];
			ResourceItems[0].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 544;

			//ADD LISTENERS
			ResourceItems[0].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[0].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[0].ButtonTwo.onClick.AddListener(() => AddManpower());
			ResourceItems[0].ButtonThree.onClick.AddListener(() => AddAllManpower());

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.manpower == 0 || (SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity()))
			{
				ToggleButtons.HideButton(ResourceItems[0].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[0].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.manpower == 0 || (SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity()))
			{
				ToggleButtons.HideButton(ResourceItems[0].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[0].ButtonThree);
			}
		}

		else
		{
			ResourceItems[0].gameObject.SetActive(false);
		}

		//RESOURCES
		//PLASTIC
		if (SelectedLocation.inventoryPlastic > 0)
		{
			ResourceItems[1].gameObject.SetActive(true);
			ResourceItems[1].Label.text = GameText.plastic;
			ResourceItems[1].LabelTwo.text = SelectedLocation.inventoryPlastic.ToString();
			ResourceItems[1].Portrait.sprite = GameSprites.instance.Products[0];
			ResourceItems[1].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 113;

			//ADD LISTENERS
			ResourceItems[1].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[1].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[1].ButtonTwo.onClick.AddListener(() => AddProduce(0));
			ResourceItems[1].ButtonThree.onClick.AddListener(() => AddAllProduce(0));

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.inventoryPlastic == 0 || !ProduceUtility.WeightCheck(partyWeight, 40, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[1].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[1].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.inventoryPlastic == 0 || !ProduceUtility.WeightCheck(partyWeight, 40, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[1].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[1].ButtonThree);
			}
		}

		else
		{
			ResourceItems[1].gameObject.SetActive(false);
		}

		//LEATHER
		if (SelectedLocation.inventoryLeather > 0)
		{
			ResourceItems[2].gameObject.SetActive(true);
			ResourceItems[2].Label.text = GameText.leather;
			ResourceItems[2].LabelTwo.text = SelectedLocation.inventoryLeather.ToString();
			ResourceItems[2].Portrait.sprite = GameSprites.instance.Products[2];
			ResourceItems[2].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 114;

			//ADD LISTENERS
			ResourceItems[2].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[2].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[2].ButtonTwo.onClick.AddListener(() => AddProduce(1));
			ResourceItems[2].ButtonThree.onClick.AddListener(() => AddAllProduce(1));

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.inventoryLeather == 0 || !ProduceUtility.WeightCheck(partyWeight, 41, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[2].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[2].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.inventoryLeather == 0 || !ProduceUtility.WeightCheck(partyWeight, 41, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[2].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[2].ButtonThree);
			}
		}

		else
		{
			ResourceItems[2].gameObject.SetActive(false);
		}

		//STEEL
		if (SelectedLocation.inventorySteel > 0)
		{
			ResourceItems[3].gameObject.SetActive(true);
			ResourceItems[3].Label.text = GameText.steel;
			ResourceItems[3].LabelTwo.text = SelectedLocation.inventorySteel.ToString();
			ResourceItems[3].Portrait.sprite = GameSprites.instance.Products[1];
			ResourceItems[3].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 115;

			//ADD LISTENERS
			ResourceItems[3].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[3].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[3].ButtonTwo.onClick.AddListener(() => AddProduce(2));
			ResourceItems[3].ButtonThree.onClick.AddListener(() => AddAllProduce(2));

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.inventorySteel == 0 || !ProduceUtility.WeightCheck(partyWeight, 42, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[3].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[3].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.inventorySteel == 0 || !ProduceUtility.WeightCheck(partyWeight, 42, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[3].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[3].ButtonThree);
			}
		}

		else
		{
			ResourceItems[3].gameObject.SetActive(false);
		}

		//CLOTH
		if (SelectedLocation.inventoryCloth > 0)
		{
			ResourceItems[4].gameObject.SetActive(true);
			ResourceItems[4].Label.text = GameText.cloth;
			ResourceItems[4].LabelTwo.text = SelectedLocation.inventoryCloth.ToString();
			ResourceItems[4].Portrait.sprite = GameSprites.instance.Products[3];
			ResourceItems[4].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 116;

			//ADD LISTENERS
			ResourceItems[4].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[4].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[4].ButtonTwo.onClick.AddListener(() => AddProduce(3));
			ResourceItems[4].ButtonThree.onClick.AddListener(() => AddAllProduce(3));

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.inventoryCloth == 0 || !ProduceUtility.WeightCheck(partyWeight, 43, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[4].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[4].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.inventoryCloth == 0 || !ProduceUtility.WeightCheck(partyWeight, 43, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[4].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[4].ButtonThree);
			}
		}

		else
		{
			ResourceItems[4].gameObject.SetActive(false);
		}
	}

	//TRIBE RESOURCES
	private void ShowTribeResources()
	{
		//LABELS
		int partyWeight = SelectedPlayerParty.GetInventoryWeight();
		// Tribe layout offers only workers. The none label depends on manpower alone, and rows 1
		// to 5 stay hidden.
		StatsLines[0].Label.text = GameText.weight;
		StatsLines[0].LabelTwo.text = partyWeight.ToString("n0") + "/" + SelectedPlayerParty.GetWeightCapacity().ToString("n0");
		StatsLines[1].Label.text = GameText.captives;
		StatsLines[1].LabelTwo.text = SelectedPlayerParty.captives + "/" + SelectedPlayerParty.GetCaptiveCapacity();

		//WORKERS
		NoneLabelOne.text = GameText.none;
		if (SelectedLocation.manpower == 0)
		{
			NoneLabelOne.gameObject.SetActive(true);
		}

		else
		{
			NoneLabelOne.gameObject.SetActive(false);
		}

		if (SelectedLocation.manpower > 0)
		{
			ResourceItems[0].gameObject.SetActive(true);
			ResourceItems[0].Label.text = GameText.workers;
			ResourceItems[0].LabelTwo.text = SelectedLocation.manpower.ToString();
			ResourceItems[0].Portrait.sprite = GameSprites.instance.IconsLocation[0];
			ResourceItems[0].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 544;

			//ADD LISTENERS
			ResourceItems[0].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[0].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[0].ButtonTwo.onClick.AddListener(() => AddManpower());
			ResourceItems[0].ButtonThree.onClick.AddListener(() => AddAllManpower());

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.manpower == 0 || (SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity()))
			{
				ToggleButtons.HideButton(ResourceItems[0].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[0].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.manpower == 0 || (SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity()))
			{
				ToggleButtons.HideButton(ResourceItems[0].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[0].ButtonThree);
			}
		}

		else
		{
			ResourceItems[0].gameObject.SetActive(false);
		}
	}

	//SLAVER RESOURCES
	private void ShowSlaverResources()
	{
		//LABELS
		int partyWeight = SelectedPlayerParty.GetInventoryWeight();
		// Slaver layout is the same workers-only layout as the tribe layout.
		StatsLines[0].Label.text = GameText.weight;
		StatsLines[0].LabelTwo.text = partyWeight.ToString("n0") + "/" + SelectedPlayerParty.GetWeightCapacity().ToString("n0");
		StatsLines[1].Label.text = GameText.captives;
		StatsLines[1].LabelTwo.text = SelectedPlayerParty.captives + "/" + SelectedPlayerParty.GetCaptiveCapacity();

		//WORKERS
		NoneLabelOne.text = GameText.none;
		if (SelectedLocation.manpower == 0)
		{
			NoneLabelOne.gameObject.SetActive(true);
		}

		else
		{
			NoneLabelOne.gameObject.SetActive(false);
		}

		if (SelectedLocation.manpower > 0)
		{
			ResourceItems[0].gameObject.SetActive(true);
			ResourceItems[0].Label.text = GameText.workers;
			ResourceItems[0].LabelTwo.text = SelectedLocation.manpower.ToString();
			ResourceItems[0].Portrait.sprite = GameSprites.instance.IconsLocation[0];
			ResourceItems[0].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 544;

			//ADD LISTENERS
			ResourceItems[0].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[0].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[0].ButtonTwo.onClick.AddListener(() => AddManpower());
			ResourceItems[0].ButtonThree.onClick.AddListener(() => AddAllManpower());

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.manpower == 0 || (SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity()))
			{
				ToggleButtons.HideButton(ResourceItems[0].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[0].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.manpower == 0 || (SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity()))
			{
				ToggleButtons.HideButton(ResourceItems[0].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[0].ButtonThree);
			}
		}

		else
		{
			ResourceItems[0].gameObject.SetActive(false);
		}
	}

	//ARMS DEALER RESOURCES
	private void ShowArmsDealerResources()
	{
		//LABELS
		int partyWeight = SelectedPlayerParty.GetInventoryWeight();
		// Arms dealer layout is the same workers-only layout, with none shown whenever the
		// location has no manpower.
		StatsLines[0].Label.text = GameText.weight;
		StatsLines[0].LabelTwo.text = partyWeight.ToString("n0") + "/" + SelectedPlayerParty.GetWeightCapacity().ToString("n0");
		StatsLines[1].Label.text = GameText.captives;
		StatsLines[1].LabelTwo.text = SelectedPlayerParty.captives + "/" + SelectedPlayerParty.GetCaptiveCapacity();

		//WORKERS
		NoneLabelOne.text = GameText.none;
		if (SelectedLocation.manpower == 0)
		{
			NoneLabelOne.gameObject.SetActive(true);
		}

		else
		{
			NoneLabelOne.gameObject.SetActive(false);
		}

		if (SelectedLocation.manpower > 0)
		{
			ResourceItems[0].gameObject.SetActive(true);
			ResourceItems[0].Label.text = GameText.workers;
			ResourceItems[0].LabelTwo.text = SelectedLocation.manpower.ToString();
			ResourceItems[0].Portrait.sprite = GameSprites.instance.IconsLocation[0];
			ResourceItems[0].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 544;

			//ADD LISTENERS
			ResourceItems[0].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[0].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[0].ButtonTwo.onClick.AddListener(() => AddManpower());
			ResourceItems[0].ButtonThree.onClick.AddListener(() => AddAllManpower());

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.manpower == 0 || (SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity()))
			{
				ToggleButtons.HideButton(ResourceItems[0].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[0].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedLocation.manpower == 0 || (SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity()))
			{
				ToggleButtons.HideButton(ResourceItems[0].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[0].ButtonThree);
			}
		}

		else
		{
			ResourceItems[0].gameObject.SetActive(false);
		}
	}

	//RAIDER BASE RESOURCES
	private void ShowBaseResources()
	{
		//LABELS
		int partyWeight = 0;
		partyWeight += SelectedPlayerParty.GetInventoryWeight();
		StatsLines[0].Label.text = GameText.weight;
		StatsLines[0].LabelTwo.text = partyWeight.ToString("n0") + "/" + SelectedPlayerParty.GetWeightCapacity().ToString("n0");
		StatsLines[1].Label.text = GameText.captives;
		StatsLines[1].LabelTwo.text = SelectedPlayerParty.captives + "/" + SelectedPlayerParty.GetCaptiveCapacity();

		//WORKERS
		NoneLabelOne.text = GameText.none;

		if (SelectedBase.manpower == 0 && SelectedBase.inventoryPlastic == 0 && SelectedBase.inventoryLeather == 0 && SelectedBase.inventorySteel == 0 && SelectedBase.inventoryCloth == 0)
		{
			NoneLabelOne.gameObject.SetActive(true);
		}

		else
		{
			NoneLabelOne.gameObject.SetActive(false);
		}

		if (SelectedBase.manpower > 0)
		{
			ResourceItems[0].gameObject.SetActive(true);
			ResourceItems[0].Label.text = GameText.workers;
			ResourceItems[0].LabelTwo.text = SelectedBase.manpower.ToString();
			ResourceItems[0].Portrait.sprite = GameSprites.instance.IconsLocation[0];
			ResourceItems[0].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 544;

			//ADD LISTENERS
			ResourceItems[0].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[0].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[0].ButtonTwo.onClick.AddListener(() => AddManpower());
			ResourceItems[0].ButtonThree.onClick.AddListener(() => AddAllManpower());

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedBase.manpower == 0 || (SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity()))
			{
				ToggleButtons.HideButton(ResourceItems[0].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[0].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedBase.manpower == 0 || (SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity()))
			{
				ToggleButtons.HideButton(ResourceItems[0].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[0].ButtonThree);
			}
		}

		else
		{
			ResourceItems[0].gameObject.SetActive(false);
		}

		//RESOURCES
		//PLASTIC
		if (SelectedBase.inventoryPlastic > 0)
		{
			ResourceItems[1].gameObject.SetActive(true);
			ResourceItems[1].Label.text = GameText.plastic;
			ResourceItems[1].LabelTwo.text = SelectedBase.inventoryPlastic.ToString();
			ResourceItems[1].Portrait.sprite = GameSprites.instance.Products[0];
			ResourceItems[1].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 113;

			//ADD LISTENERS
			ResourceItems[1].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[1].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[1].ButtonTwo.onClick.AddListener(() => AddProduce(200));
			ResourceItems[1].ButtonThree.onClick.AddListener(() => AddAllProduce(200));

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedBase.inventoryPlastic == 0 || !ProduceUtility.WeightCheck(partyWeight, 40, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[1].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[1].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedBase.inventoryPlastic == 0 || !ProduceUtility.WeightCheck(partyWeight, 40, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[1].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[1].ButtonThree);
			}
		}

		else
		{
			ResourceItems[1].gameObject.SetActive(false);
		}

		//LEATHER
		if (SelectedBase.inventoryLeather > 0)
		{
			ResourceItems[2].gameObject.SetActive(true);
			ResourceItems[2].Label.text = GameText.leather;
			ResourceItems[2].LabelTwo.text = SelectedBase.inventoryLeather.ToString();
			ResourceItems[2].Portrait.sprite = GameSprites.instance.Products[2];
			ResourceItems[2].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 114;

			//ADD LISTENERS
			ResourceItems[2].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[2].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[2].ButtonTwo.onClick.AddListener(() => AddProduce(201));
			ResourceItems[2].ButtonThree.onClick.AddListener(() => AddAllProduce(201));

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedBase.inventoryLeather == 0 || !ProduceUtility.WeightCheck(partyWeight, 41, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[2].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[2].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedBase.inventoryPlastic == 0 || !ProduceUtility.WeightCheck(partyWeight, 41, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[2].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[2].ButtonThree);
			}
		}

		else
		{
			ResourceItems[2].gameObject.SetActive(false);
		}

		//STEEL
		if (SelectedBase.inventorySteel > 0)
		{
			ResourceItems[3].gameObject.SetActive(true);
			ResourceItems[3].Label.text = GameText.steel;
			ResourceItems[3].LabelTwo.text = SelectedBase.inventorySteel.ToString();
			ResourceItems[3].Portrait.sprite = GameSprites.instance.Products[1];
			ResourceItems[3].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 115;

			//ADD LISTENERS
			ResourceItems[3].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[3].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[3].ButtonTwo.onClick.AddListener(() => AddProduce(202));
			ResourceItems[3].ButtonThree.onClick.AddListener(() => AddAllProduce(202));

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedBase.inventorySteel == 0 || !ProduceUtility.WeightCheck(partyWeight, 42, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[3].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[3].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedBase.inventoryPlastic == 0 || !ProduceUtility.WeightCheck(partyWeight, 42, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[3].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[3].ButtonThree);
			}
		}

		else
		{
			ResourceItems[3].gameObject.SetActive(false);
		}

		//CLOTH
		if (SelectedBase.inventoryCloth > 0)
		{
			ResourceItems[4].gameObject.SetActive(true);
			ResourceItems[4].Label.text = GameText.cloth;
			ResourceItems[4].LabelTwo.text = SelectedBase.inventoryCloth.ToString();
			ResourceItems[4].Portrait.sprite = GameSprites.instance.Products[3];
			ResourceItems[4].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = 116;

			//ADD LISTENERS
			ResourceItems[4].ButtonTwo.onClick.RemoveAllListeners();
			ResourceItems[4].ButtonThree.onClick.RemoveAllListeners();
			ResourceItems[4].ButtonTwo.onClick.AddListener(() => AddProduce(203));
			ResourceItems[4].ButtonThree.onClick.AddListener(() => AddAllProduce(203));

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedBase.inventoryCloth == 0 || !ProduceUtility.WeightCheck(partyWeight, 43, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[4].ButtonTwo);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[4].ButtonTwo);
			}

			//IF NONE OR PARTY CAPACITY IS MAX
			if (SelectedBase.inventoryPlastic == 0 || !ProduceUtility.WeightCheck(partyWeight, 43, SelectedPlayerParty))
			{
				ToggleButtons.HideButton(ResourceItems[4].ButtonThree);
			}

			else
			{
				ToggleButtons.ShowButton(ResourceItems[4].ButtonThree);
			}
		}

		else
		{
			ResourceItems[4].gameObject.SetActive(false);
		}
	}
	#endregion

	//SWITCH SECTIONS
	private void ToggleSectionOne()
	{
		// Each Toggle method activates one of the four section objects, hides the other three,
		// rewires the shared NextButton and then fills its page. RemoveAllListeners always comes
		// before AddListener, so a click never also fires the action an earlier page attached.
		SectionOne.gameObject.SetActive(false);
		SectionTwo.gameObject.SetActive(true);
		SectionThree.gameObject.SetActive(false);
		SectionFour.gameObject.SetActive(false);

		//BUTTON FROM SECTION 1 TO LEAVE
		if (lootWindowType == 500)
		{
			// On defeat, Next becomes the exit. It reads Fight in home combat and Leave otherwise,
			// and both run Close, where a lost home combat opens a new party combat.
			NextButton.gameObject.SetActive(true);

			if (Combat.combatType == Combat.COMBATHOME)
			{
				NextButton.GetComponentInChildren<Text>().text = GameText.fight.ToUpper();
			}

			else
			{
				NextButton.GetComponentInChildren<Text>().text = GameText.leave.ToUpper();
			}

			NextButton.onClick.RemoveAllListeners();
			NextButton.onClick.AddListener(() => Close());
		}

		//BUTTON FROM SECTION 1 TO NEXT
		else
		{
			NextButton.gameObject.SetActive(true);
			NextButton.onClick.RemoveAllListeners();
			// Every other type moves on to the general-loot page.
			NextButton.GetComponentInChildren<Text>().text = GameText.next.ToUpper();
			NextButton.onClick.AddListener(() => ToggleSectionTwo());
		}

		// PopulateSectionOne reads XPUnitList, which the Open overload set before calling here.
		PopulateSectionOne();
	}

	private void ToggleSectionTwo()
	{
		SectionOne.gameObject.SetActive(true);
		SectionTwo.gameObject.SetActive(false);
		SectionThree.gameObject.SetActive(false);
		SectionFour.gameObject.SetActive(false);

		//BUTTON FROM SECTION 2 TO LEAVE
		NextButton.gameObject.SetActive(true);
		NextButton.onClick.RemoveAllListeners();

		// Types 10, 11, 15, 20, 30 and 100 end after general loot, so Next reads Leave and runs
		// Close. Any other type goes on to the resources page.
		if (lootWindowType == 10 || lootWindowType == 11 || lootWindowType == 15 || lootWindowType == 20
			|| lootWindowType == 30 || lootWindowType == 100)
		{
			NextButton.gameObject.SetActive(true);
			NextButton.GetComponentInChildren<Text>().text = GameText.leave.ToUpper();
			NextButton.onClick.RemoveAllListeners();
			NextButton.onClick.AddListener(() => Close());
		}

		//BUTTON FROM SECTION 2 TO NEXT
		else
		{
			NextButton.gameObject.SetActive(true);
			NextButton.onClick.RemoveAllListeners();
			NextButton.GetComponentInChildren<Text>().text = GameText.next.ToUpper();
			NextButton.onClick.AddListener(() => ToggleSectionThree());
		}

		PopulateSectionTwo();
	}

	private void ToggleSectionThree()
	{
		SectionOne.gameObject.SetActive(false);
		SectionTwo.gameObject.SetActive(false);
		SectionThree.gameObject.SetActive(true);
		SectionFour.gameObject.SetActive(false);

		//BUTTON FROM SECTION 3 TO LEAVE
		NextButton.gameObject.SetActive(true);
		NextButton.onClick.RemoveAllListeners();

		// Both branches run ConfirmLoot, and only the label differs. It reads Leave for the types
		// ConfirmLoot closes on, and Next for those that go on to the decision page.
		if (lootWindowType == 2 || lootWindowType == 5 || lootWindowType == 6 || lootWindowType == 8
			|| lootWindowType == 10 || lootWindowType == 11 || lootWindowType == 15)
		{
			NextButton.GetComponentInChildren<Text>().text = GameText.leave.ToUpper();
			NextButton.onClick.RemoveAllListeners();
			NextButton.onClick.AddListener(() => ConfirmLoot());
		}

		//BUTTON FROM SECTION 3 TO NEXT
		else
		{
			NextButton.GetComponentInChildren<Text>().text = GameText.next.ToUpper();
			NextButton.onClick.RemoveAllListeners();
			NextButton.onClick.AddListener(() => ConfirmLoot());
		}

		// AddDefector and AddPrisoner call ToggleSectionThree again after a unit joins, which
		// redraws this page and rewires Next to the same action.
		PopulateSectionThree();
	}

	private void ToggleSectionFour()
	{
		SectionOne.gameObject.SetActive(false);
		SectionTwo.gameObject.SetActive(false);
		SectionThree.gameObject.SetActive(false);
		SectionFour.gameObject.SetActive(true);

		//BUTTON FROM SECTION 4 TO LEAVE
		NextButton.gameObject.SetActive(false);

		// With NextButton hidden just above, the decision panels are the only way off this page.
		PopulateSectionFour();
	}

	//BUTTON FUNCTIONS
	//BUTTON RAZE
	public void Raze()
	{
		// Raze only opens the confirmation box. The Yes listener is cleared first so an earlier
		// confirmation's action cannot also fire, and proceedBoxOpen makes Close return early
		// while the box is up.
		ProceedBox.instance.YesButton.onClick.RemoveAllListeners();
		UIStatus.proceedBoxOpen = true;
		ProceedBox.instance.gameObject.SetActive(true);
		ProceedBox.instance.PopulateRazeBox();
		ProceedBox.instance.YesButton.onClick.AddListener(() => ProceedWithRaze());
	}

	public void ProceedWithRaze()
	{
		// proceedBoxOpen must be cleared before Close runs, otherwise Close would return early and
		// the window would stay open after the location is razed.
		UIStatus.proceedBoxOpen = false;
		ProceedBox.instance.gameObject.SetActive(false);
		SelectedLocation.RazeLocation();
		SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_15");
		Close();
	}

	//BUTTON CAPTURE
	private void Capture()
	{
		// Only types 0 and 1 capture the location and open LocationScreen for it. The window is
		// then hidden with SetActive(false) instead of going through Close.
		GameSounds.instance.PlayOther(11);

		switch (lootWindowType)
		{
			case 0:
				{
					SelectedLocation.CaptureLocation();
					LocationScreen.instance.Open(SelectedLocation, SelectedPlayerParty);
					SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_8");
					break;
				}

			case 1:
				{
					SelectedLocation.CaptureLocation();
					LocationScreen.instance.Open(SelectedLocation, SelectedPlayerParty);
					SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_9");
					break;
				}
		}

		gameObject.SetActive(false);
	}

	//ADD MANPOWER
	private void AddManpower()
	{
		// A Shift-click becomes take-all. It hands over to AddAllManpower and returns, so the
		// sound, tooltip hide and redraw all come from there.
		if (shiftClick)
		{
			AddAllManpower();
			return;
		}

		else
		{
			//PLAY SOUND
			GameSounds.instance.PlaySubButton();

			// Each case moves one unit. Location and hideout types take from manpower, and battle
			// types 2 to 4 take from the enemy party's captives. No capacity test is made here,
			// because the button is hidden once captives reach capacity.
			switch (lootWindowType)
			{
				case 0: //INDUSTRY
					{
						SelectedLocation.manpower -= 1;
						SelectedPlayerParty.captives += 1;
						break;
					}
				case 1: //SETTLEMENT
					{
						SelectedLocation.manpower -= 1;
						SelectedPlayerParty.captives += 1;
						break;
					}
				case 2: //COMBAT
					{
						SelectedEnemyParty.captives -= 1;
						SelectedPlayerParty.captives += 1;
						break;
					}
				case 3:  //AMBUSH
					{
						SelectedEnemyParty.captives -= 1;
						SelectedPlayerParty.captives += 1;
						break;
					}
				case 4: //CONTRACT BATTLE
					{
						SelectedEnemyParty.captives -= 1;
						SelectedPlayerParty.captives += 1;
						break;
					}
				case 5:  //TRIBE
					{
						SelectedLocation.manpower -= 1;
						SelectedPlayerParty.captives += 1;
						break;
					}
				case 6:  //CITADEL
					{
						SelectedLocation.manpower -= 1;
						SelectedPlayerParty.captives += 1;
						break;
					}
				case 7:  //SLAVERS
					{
						SelectedLocation.manpower -= 1;
						SelectedPlayerParty.captives += 1;
						break;
					}
				case 8:  //ARMS DEALERS
					{
						SelectedLocation.manpower -= 1;
						SelectedPlayerParty.captives += 1;
						break;
					}
				case 11:
					{
						SelectedBase.manpower--;
						SelectedPlayerParty.captives += 1;
						break;
					}
			}
		}

		//HIDE TOOLTIP
		Tooltip.instance.HideToolTip();
		// The redraw re-tests every button against the new counts. At 9 of 10 captives, one click
		// gives 10 of 10 and both manpower buttons hide.
		PopulateSectionThree();
	}

	//ADD RESOURCE
	private void AddProduce(int _type)
	{
		// A Shift-click hands the same code to AddAllProduce and returns.
		if (shiftClick)
		{
			AddAllProduce(_type);
			return;
		}

		else
		{
			//PLAY SOUND
			GameSounds.instance.PlaySubButton();

			// The code picks source and produce, and each call moves one unit. 0 to 4 take
			// materials from SelectedLocation, 10 takes an industry's stored produce, 11 takes the
			// enemy party's produce, and 200 to 203 take materials from SelectedBase.
			switch (_type)
			{
				case 0: { ProduceUtility.AddProduceFromLoot(SelectedLocation, SelectedPlayerParty, 40, 1); break; } //PLASTIC FROM LOCATION
				case 1: { ProduceUtility.AddProduceFromLoot(SelectedLocation, SelectedPlayerParty, 41, 1); break; } //LEATHER FROM LOCATION
				case 2: { ProduceUtility.AddProduceFromLoot(SelectedLocation, SelectedPlayerParty, 42, 1); break; } //STEEL FROM LOCATION
				case 3: { ProduceUtility.AddProduceFromLoot(SelectedLocation, SelectedPlayerParty, 43, 1); break; } //CLOTH FROM LOCATION
				case 4: { ProduceUtility.AddProduceFromLoot(SelectedLocation, SelectedPlayerParty, 44, 1); break; } //RUBBER FROM LOCATION
				case 10: { ProduceUtility.AddProduceFromIndustryLoot(SelectedLocation, SelectedPlayerParty, 1); break; } //PRODUCE FROM INDUSTRY
				case 11: { ProduceUtility.AddProduceFromPartyLoot(SelectedEnemyParty, SelectedPlayerParty, 1); break; } //PRODUCE FROM PARTY
				case 200: { ProduceUtility.AddProduceFromLoot(SelectedBase, SelectedPlayerParty, 40, 1); break; } //PLASTIC FROM LOCATION
				case 201: { ProduceUtility.AddProduceFromLoot(SelectedBase, SelectedPlayerParty, 41, 1); break; } //LEATHER FROM LOCATION
				case 202: { ProduceUtility.AddProduceFromLoot(SelectedBase, SelectedPlayerParty, 42, 1); break; } //STEEL FROM LOCATION
				case 203: { ProduceUtility.AddProduceFromLoot(SelectedBase, SelectedPlayerParty, 43, 1); break; } //CLOTH FROM LOCATION
				case 5: { break; }
				case 6: { break; }
				case 7: { break; }
				case 8: { break; }
				case 9: { break; }
			}
		}

		//HIDE TOOLTIP
		Tooltip.instance.HideToolTip();
		// Redrawing re-measures the party weight, so the produce buttons hide once WeightCheck
		// fails for the next unit.
		PopulateSectionThree();
	}

	//ADD CAMEL
	private void AddCamel()
	{
		//set tutorial value on account of looting a camel
		Raiders.MiscGameData.camelAcquired = true;

		//ADD CAMEL
		SelectedPlayerParty.inventoryCamels++;
		// AddCamel ignores shiftClick and always moves exactly one camel. Livestock capacity is
		// enforced only through the button visibility in ShowPartyResources.
		SelectedEnemyParty.inventoryCamels--;
		Raiders.PlayerOperation.camelsLooted++;

		//PLAY SOUND
		GameSounds.instance.PlaySubButton();

		//HIDE TOOLTIP
		Tooltip.instance.HideToolTip();
		// Each looted camel also raises camelsLooted and sets the camel tutorial flag before this
		// redraw.
		PopulateSectionThree();
	}

	//ADD ALL MANPOWER
	private void AddAllManpower()
	{
		//PLAY SOUND
		GameSounds.instance.PlaySubButton();

		//ADD ALL FROM LOCATION
		switch (lootWindowType)
		{
			// Every case loops one unit at a time until the source is empty or captives reach
			// capacity, and capacity is read again on each pass. With a source of 5 and captives
			// at 8 of 10, it moves 2, leaving 3 behind and captives at 10. If captives already
			// reach capacity, nothing moves.
			case 0: //INDUSTRY
				{
					while (SelectedLocation.manpower != 0 && SelectedPlayerParty.captives < SelectedPlayerParty.GetCaptiveCapacity())
					{
						SelectedLocation.manpower -= 1;
						SelectedPlayerParty.captives += 1;
					}
					break;
				}
			case 1: //SETTLEMENT
				{
					while (SelectedLocation.manpower != 0 && SelectedPlayerParty.captives < SelectedPlayerParty.GetCaptiveCapacity())
					{
						SelectedLocation.manpower -= 1;
						SelectedPlayerParty.captives += 1;
					}
					break;
				}

			//ADD ALL FROM BATTLE
			case 2: //COMBAT
				{
					// Battle types take from the enemy party's captives instead of a location's
					// manpower.
					while (SelectedEnemyParty.captives != 0 && SelectedPlayerParty.captives < SelectedPlayerParty.GetCaptiveCapacity())
					{
						SelectedEnemyParty.captives -= 1;
						SelectedPlayerParty.captives += 1;
					}
					break;
				}
			case 3:  //AMBUSH
				{
					while (SelectedEnemyParty.captives != 0 && SelectedPlayerParty.captives < SelectedPlayerParty.GetCaptiveCapacity())
					{
						SelectedEnemyParty.captives -= 1;
						SelectedPlayerParty.captives += 1;
					}
					break;
				}
			case 4: //CONTRACT BATTLE
				{
					while (SelectedEnemyParty.captives != 0 && SelectedPlayerParty.captives < SelectedPlayerParty.GetCaptiveCapacity())
					{
						SelectedEnemyParty.captives -= 1;
						SelectedPlayerParty.captives += 1;
					}
					break;
				}

			//ADD ALL FROM LOCATION
			case 5:  //TRIBE
				{
					while (SelectedLocation.manpower != 0 && SelectedPlayerParty.captives < SelectedPlayerParty.GetCaptiveCapacity())
					{
						SelectedLocation.manpower -= 1;
						SelectedPlayerParty.captives += 1;
					}
					break;
				}
			case 6:  //CITADEL
				{
					while (SelectedLocation.manpower != 0 && SelectedPlayerParty.captives < SelectedPlayerParty.GetCaptiveCapacity())
					{
						SelectedLocation.manpower -= 1;
						SelectedPlayerParty.captives += 1;
					}
					break;
				}
			case 7:  //SLAVERS
				{
					while (SelectedLocation.manpower != 0 && SelectedPlayerParty.captives < SelectedPlayerParty.GetCaptiveCapacity())
					{
						SelectedLocation.manpower -= 1;
						SelectedPlayerParty.captives += 1;
					}
					break;
				}
			case 8:  //ARMS DEALERS
				{
					while (SelectedLocation.manpower != 0 && SelectedPlayerParty.captives < SelectedPlayerParty.GetCaptiveCapacity())
					{
						SelectedLocation.manpower -= 1;
						SelectedPlayerParty.captives += 1;
					}
					break;
				}
			case 11: //BASE
				{
					// Type 11 takes from the raider hideout's manpower.
					while (SelectedBase.manpower != 0 && SelectedPlayerParty.captives < SelectedPlayerParty.GetCaptiveCapacity())
					{
						SelectedBase.manpower--;
						SelectedPlayerParty.captives += 1;
					}
					break;
				}
		}

		//HIDE TOOLTIP
		Tooltip.instance.HideToolTip();
		// A single redraw after the whole loop updates the rows, the stat lines and the button
		// visibility.
		PopulateSectionThree();
	}

	//ADD ALL RESOURCE
	private void AddAllProduce(int _type)
	{
			///TYPE
			///0 PLASTIC LOCAL
			///1 LEATHER LOCAL
			///2 STEEL LOCAL
			///3 CLOTH LOCAL
			///4 RUBBER LOCAL
			///10 INDUSTRY
			///11 BATTLE
			///200 PLASTIC BASE
			///201 LEATHER BASE
			///202 STEEL BASE
			///203 CLOTH BASE

		//PLAY SOUND
		GameSounds.instance.PlaySubButton();

		//ADD ALL LOOT
		switch (_type)
		{
			// Each pass weighs the party again and moves one unit, so the loop stops as soon as
			// the source reaches 0 or WeightCheck on the current weight returns false.
			case 0:
				{
					while (SelectedLocation.inventoryPlastic != 0 && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 40, SelectedPlayerParty))
					{
						//ADD PRODUCE FROM LOOT
						ProduceUtility.AddProduceFromLoot(SelectedLocation, SelectedPlayerParty, 40, 1);
					}
					break;
				}
			case 1:
				{
					while (SelectedLocation.inventoryLeather != 0 && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 41, SelectedPlayerParty))
					{
						//ADD PRODUCE FROM LOOT
						ProduceUtility.AddProduceFromLoot(SelectedLocation, SelectedPlayerParty, 41, 1);
					}
					break;
				}
			case 2:
				{
					while (SelectedLocation.inventorySteel != 0 && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 42, SelectedPlayerParty))
					{
						//ADD PRODUCE FROM LOOT
						ProduceUtility.AddProduceFromLoot(SelectedLocation, SelectedPlayerParty, 42, 1);
					}
					break;
				}
			case 3:
				{
					while (SelectedLocation.inventoryCloth != 0 && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 43, SelectedPlayerParty))
					{
						//ADD PRODUCE FROM LOOT
						ProduceUtility.AddProduceFromLoot(SelectedLocation, SelectedPlayerParty, 43, 1);
					}
					break;
				}
			case 4:
				{
					while (SelectedLocation.inventoryRubber != 0 && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 44, SelectedPlayerParty))
					{
						//ADD PRODUCE FROM LOOT
						ProduceUtility.AddProduceFromLoot(SelectedLocation, SelectedPlayerParty, 44, 1);
					}
					break;
				}
			case 10:
				{
					// The industry case tests the weight against the location's own produceType,
					// the same code ShowIndustryResources uses for the buttons.
					while (SelectedLocation.produceStored != 0 && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), SelectedLocation.produceType, SelectedPlayerParty))
					{
						//ADD PRODUCE FROM LOOT
						ProduceUtility.AddProduceFromIndustryLoot(SelectedLocation, SelectedPlayerParty, 1);
					}
					break;
				}
			case 11:
				{
					// The battle case moves the enemy party's produce while WeightCheck passes for
					// that party's produceType.
					while (SelectedEnemyParty.partyTotalProduceInventory != 0 && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), SelectedEnemyParty.produceType, SelectedPlayerParty))
					{
						//ADD PRODUCE FROM LOOT
						ProduceUtility.AddProduceFromPartyLoot(SelectedEnemyParty, SelectedPlayerParty, 1);
					}
					break;
				}
			case 200:
				{
					while (SelectedLocation.inventoryPlastic != 0 && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 40, SelectedPlayerParty))
					{
						//ADD PRODUCE FROM LOOT
						ProduceUtility.AddProduceFromLoot(SelectedBase, SelectedPlayerParty, 40, 1);
					}
					break;
				}
			case 201:
				{
					while (SelectedLocation.inventoryLeather != 0 && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 41, SelectedPlayerParty))
					{
						//ADD PRODUCE FROM LOOT
						ProduceUtility.AddProduceFromLoot(SelectedBase, SelectedPlayerParty, 41, 1);
					}
					break;
				}
			case 202:
				{
					while (SelectedLocation.inventorySteel != 0 && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 42, SelectedPlayerParty))
					{
						//ADD PRODUCE FROM LOOT
						ProduceUtility.AddProduceFromLoot(SelectedBase, SelectedPlayerParty, 42, 1);
					}
					break;
				}
			case 203:
				{
					while (SelectedLocation.inventoryCloth != 0 && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 43, SelectedPlayerParty))
					{
						//ADD PRODUCE FROM LOOT
						ProduceUtility.AddProduceFromLoot(SelectedBase, SelectedPlayerParty, 43, 1);
					}
					break;
				}
			case 5: { break; }
			case 6: { break; }
			case 7: { break; }
			case 8: { break; }
			case 9: { break; }
		}

		//HIDE TOOLTIP
		Tooltip.instance.HideToolTip();
		PopulateSectionThree();
	}

	//ADD ALL CAMELS
	private void AddAllCamels()
	{
		//PLAY SOUND
		GameSounds.instance.PlaySubButton();

		// Moves camels one at a time until the enemy has none or the player's camels reach
		// livestock capacity. With the enemy at 4 and the player at 6 of 8, two camels move. Each
		// one counts toward camelsLooted.
		while (SelectedEnemyParty.inventoryCamels > 0 && SelectedPlayerParty.inventoryCamels < SelectedPlayerParty.GetLivestockCapacity())
		{
			//set tutorial value on account of looting a camel
			Raiders.MiscGameData.camelAcquired = true;

			//ADD CAMEL
			SelectedPlayerParty.inventoryCamels++;
			SelectedEnemyParty.inventoryCamels--;

			//ADD TO STATS
			Raiders.PlayerOperation.camelsLooted++;

			if (SelectedEnemyParty.inventoryCamels == 0)
			{
				break;
			}
		}

		//HIDE TOOLTIP
		Tooltip.instance.HideToolTip();
		PopulateSectionThree();
	}

	//JOIN PARTY ACTION FOR DEFECTORS
	public void AddDefector(Unit _unit)
	{
		//set tutorial value
		Raiders.MiscGameData.defectorAdded = true;

        //DAMN TO HELL ASSINING UNITS .LIST INDEX TO .LIST[0]:D
        _unit.isPlayerOwned = true;
        // Makes the defector a player unit in the first player party: ownership and party flags
        // first, then both unit lists, the party location text, rank 0 and the global auto-level
        // setting. The unit then leaves Combat.DefectorList through RemoveAll on isPlayerOwned,
        // which matches because that flag was just set.
        _unit.isPlayerLeader = false;
        _unit.wasDefeated = false;
        _unit.isInGarrison = false;
        _unit.isInParty = true;

        //ADD HOSTAGE
        Lists.PlayerPartyList[0].UnitsAttached.Add(_unit);
		Lists.PlayerUnits.Add(_unit);
		_unit.location = GameText.party;
		_unit.unitRank = 0;
		_unit.autoLevel = Raiders.MiscGameData.autoLevelAll;

		//NEWS
		News.AddOtherJournal(58, _unit.unitName, 0);

		//REMOVE UNIT
		Combat.DefectorList.RemoveAll(item => item.isPlayerOwned == true);

		//PLAY SOUND
		GameSounds.instance.PlaySubButton();

		//REDO WINDOW
		UnitTracker.instance.PopulateUnitsExternally();
		Tooltip.instance.HideToolTip();
		// Rebuilds the resources page, so the joined unit's row disappears and the remaining join
		// buttons re-check party size.
		ToggleSectionThree();
	}

	//JOIN PARTY ACTION FOR PRISONERS
	public void AddPrisoner(Unit _unit)
	{
        //DAMN TO HELL ASSINING UNITS .LIST INDEX TO .LIST[0]:D
        _unit.isPlayerOwned = true;
        // Same joining steps as AddDefector, plus clearing the prisoner, kicked-out and killed
        // flags. Clearing isPrisoner is what lets the RemoveAll below drop this unit from the
        // location's prisoners. The player unit list is sorted again after the add.
        _unit.isPlayerLeader = false;
        _unit.wasDefeated = false;
        _unit.isInGarrison = false;

        //FLAGS
        _unit.isPrisoner = false;
        _unit.isInParty = true;
        _unit.wasKickedOut = false;
        _unit.wasKilled = false;
        _unit.isInGarrison = false;

        //ADD HOSTAGE
        Lists.PlayerPartyList[0].UnitsAttached.Add(_unit);
		Lists.PlayerUnits.Add(_unit);
		_unit.location = GameText.party;
		_unit.unitRank = 0;
		_unit.autoLevel = Raiders.MiscGameData.autoLevelAll;

		//NEWS
		News.AddOtherJournal(30, _unit.unitName, 0);

		//REMOVE UNIT
		SelectedLocation.PrisonersAttached.RemoveAll(item => item.isPrisoner == false);

		//PLAY SOUND
		Lists.SortPlayerUnitsList();
		// The unit list is sorted before the unit tracker redraw below, so the tracker shows the
		// new order.
		GameSounds.instance.PlaySubButton();

		//REDO WINDOW
		UnitTracker.instance.PopulateUnitsExternally();
		Tooltip.instance.HideToolTip();
		// Redraws the page, so the prisoner's row is gone and the remaining buttons re-check room.
		ToggleSectionThree();
	}

	//CONTINUE WITH RESOURCES AND THEN CLOSE
	private void ConfirmLoot()
	{
		// Closes for the same types the Leave label names in ToggleSectionThree, plus 100. Every
		// other type that reaches here, such as 0, 1 or 7, moves on to the decision page.
		if (lootWindowType == 2 || lootWindowType == 5 || lootWindowType == 6 || lootWindowType == 8
			|| lootWindowType == 10 || lootWindowType == 11 || lootWindowType == 15 || lootWindowType == 100)
		{
			Close();
		}

		else
		{
			ToggleSectionFour();
		}

		//HIDE TOOLTIP
		Tooltip.instance.HideToolTip();
	}

	//SHIFT CLICK
	private void OnGUI()
	{
		// OnGUI can run several times a frame. Each call overwrites shiftClick with the Shift
		// state of the current event, so the flag follows the latest one.
		if (Event.current.shift == true)
		{
			shiftClick = true;
		}

		else
		{
			shiftClick = false;
		}
	}

	//INITIATE CLOSE AND REVISE STATUS
	private void Close()
	{
		//END SONG
		MusicSounds.instance.PlayMapMusic();
		// Close has three paths. A lost home combat opens a new party combat instead of going back
		// to the map. An open confirmation box makes it return with nothing else undone. Otherwise
		// the map cleanup runs. Music and prisoner distribution come first on every path, and the
		// event follow-up at the end is skipped only by the early return.
		MusicSounds.instance.FadeInMusic(2f);

		//CAPTIVE DISTRIBUTION
		if (Combat.combatType == Combat.COMBATCAPTURE && Combat.humanWon == true)
		{
			//DISTRIBUTE PRISONERS
			SelectedLocation.DistributePrisoners();
		}

		//DEFEAT
		if (Combat.combatType == Combat.COMBATHOME && Combat.humanWon == false)
		{
			// Lost home combat: a new fight against Combat.SelectedEnemyParty opens with the first
			// player party, this window is hidden, and every player unit's matchDefeats is reset.
			CombatUI.instance.OpenPartyCombat(Combat.SelectedEnemyParty, Lists.PlayerPartyList[0]);
            GameSounds.instance.PlayHorn();
			gameObject.SetActive(false);
			NextButton.GetComponent<FadeScreenSet>().FadingOut();

			//RESET POINTS
			foreach (Unit u in Lists.PlayerUnits)
			{
				u.matchDefeats = 0;
			}
		}

		else if (UIStatus.proceedBoxOpen)
		{
			return;
		}

		//OTHER THINGS//NORMAL
		else
		{
			//HIDE TOOLTIP
			Tooltip.instance.HideToolTip();

			//RESET POINTS
			foreach (Unit u in Lists.PlayerUnits)
			{
				// Match defeats are cleared on all player units, so the next battle's experience
				// page starts counting from 0.
				u.matchDefeats = 0;
			}

			// Only the head and treasure messages and the three captured persons are reset here.
			// The other MessageOutput loot messages and the Combat loot lists are left as they
			// are.
			MessageOutput.lootedHeadMessage = "";
			MessageOutput.lootedTreasureMessage = "";
			SelectedHostage = null;
			SelectedTradesman = null;
			SelectedSpecialist = null;

			//END WINDOW
			gameObject.SetActive(false);
			// Restores the map: mapWindowOpen is cleared, the unit tracker is redrawn, time is
			// unpaused, the movement override is lifted and the screen buttons become active
			// again.
			UIStatus.mapWindowOpen = false;
			UnitTracker.instance.PopulateUnitsExternally();
			TimePanel.instance.UnPauseTime();

			//NO MORE MOVEMENT OVERRIDE
			Raiders.MiscGameData.noMovement = false;

			//ACTIVATE BUTTONS
			ScreenController.instance.ActivateButtons();

			//A PARTY WITH NO ONE LEFT IS GONE
			if (Lists.PlayerPartyList.Count != 0 && Lists.PlayerPartyList[0].UnitsAttached.Count == 0)
			{
				// An empty first party is destroyed. The Count test keeps the [0] index from
				// throwing when no player party exists.
				Lists.PlayerPartyList[0].DestroyParty();
			}

			//A DEAD LEADER ENDS THE GAME, A FALLEN ONE IS SUCCEEDED
			GameOverScreen.instance.CheckLeader();
		}

		//EVENT CLOSE IF WON
		if (Combat.eventCombat == true && Combat.humanWon == true)
		{
			// After a won event combat, the events window reopens at the current event number plus
			// 1000.
			EventsWindow.instance.Open(EventsWindow.instance.eventNumber + 1000);
		}
	}
}
