/*
 * Builds and drives a unit's detail screen: stats and level-up buttons, status effects, equipped
 * items, the organization's inventory, and actions such as promote, demote, butcher, release,
 * retire and mount. Open stores the unit in ManagedRaider and redraws every section from it and
 * from shared static state in PlayerOperation and Lists. Most actions change the unit or that
 * shared state and then call Open again, so the screen is always redrawn from current data rather
 * than patched in place. Each Open hides all four sub-panels, so an action that should leave a
 * panel visible must show it again after the redraw. Confirmations for butcher, release and retire
 * go through the shared ProceedBox singleton, whose Yes listener is replaced on every request.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using static Raiders;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Experimental.Rendering;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every public field is wired in the Inspector, and every method reads ManagedRaider without a
/// null check. Open must therefore have run once before any Populate or action method is called.
/// </summary>
public class RaiderViewScreen : MonoBehaviour
{
	/// <summary>
	/// The unit on display. It is assigned only in Open, and every populate and action method reads
	/// this field when it runs, so closures built here always act on the unit shown at that moment.
	/// </summary>
	private Unit ManagedRaider;

	[Header("Variables")]
	public int toggle;

	public int index;

	[Header("Images")]
	public Portrait UnitPortrait;

	public Image MoraleIcon;

	public Image DrunkIcon;

	public Image MountedIcon;

	public Image LevelBar;

	public Image ClassImage;

	public Image HistoryImage;

	[Header("Labels")]
	public Text InjuriesText;

	public Text PermanentText;

	public Text SicknessText;

	public Text DiseasesText;

	public Text LevelLabel;

	public Text LevelNumber;

	public Text ExperienceLabel;

	public Text MountedLabel;

	public Text StatsLabel;

	public Text StatsPointsLabel;

	public Text EquipmentLabel;

	public Text StatusLabel;

	public Text KillNotchLabel;

	public Text MoraleLabel;

	public Text PerksLabel;

	public Text PromoteLabel;

	public Text LeadershipPointsLabel;

	public Text LeadershipLabel;

	public Text NoneLabel;

	[Header("Label Arrays")]
	public IconTextTwoColumns[] IconTextLines;

	[Header("Status Arrays")]
	public Image[] InjuryIcons;

	public Image[] PermanentInjuryIcons;

	public Image[] SicknessIcons;

	public Image[] DiseaseIcons;

	[Header("Grids")]
	public GridLayoutGroup InjuryGrid;

	public GridLayoutGroup PermanentInjuryGrid;

	public GridLayoutGroup SicknessGrid;

	public GridLayoutGroup DiseasesGrid;

	public GridLayoutGroup InventoryGrid;

	[Header("Level Arrays")]
	public IconTextTwoColumns[] StatsLines;

	/// <summary>
	/// Per-stat comparison text shown beside StatsLines at the same index. StatComparison fills it
	/// and StatComparisonExit empties it.
	/// </summary>
	public Text[] StatsComparisonLines;

	/// <summary>
	/// Twelve leadership rows, one per skill. ButtonOne and ButtonThree are always hidden;
	/// ButtonTwo is the add-a-level button.
	/// </summary>
	public IconTextTwoColumnsButtons[] LeadershipLines;

	/// <summary>
	/// Stat level-up buttons indexed like StatsLines. PopulateLevelStatsContainer recomputes
	/// whether each one can be clicked.
	/// </summary>
	public Button[] LevelButtons;

	public GameObject LevelButtonsContainer;

	[Header("Equipment Arrays")]
	public ClickableEquippedBox[] EquipmentSlots;

	public ClickableInventoryBox[] InventorySlots;

	[Header("Buttons")]
	public Button RetireButton;

	public Button PromoteButton;

	public Button ButcherButton;

	public Button ReleaseButton;

	public Button LeadershipButton;

	public Button ViewItemButton;

	public Button MountButton;

	public Button PerkButton;

	[Header("Toggle Buttons")]
	public Button WeaponsButton;

	public Button ArmorButton;

	public Button HelmetsButton;

	public Button ShieldsButton;

	public Button OtherButton;

	[Header("LeadershipWindow")]
	public GameObject LeadershipPanel;

	public GameObject LeadershipSection;

	[Header("PromoteWindow")]
	public GameObject PromotePanel;

	/// <summary>
	/// Box 0 offers rank 1 and box 1 offers rank 2. A selected box index plus one gives the rank
	/// stored in promoteSelection.
	/// </summary>
	public RankBox[] RankBoxes;

	public Button PromoteUnitButton;

	public Button DemoteUnitButton;

	[Header("PerksWindow")]
	public PerksWindow PerksPanel;

	[Header("KillNotchWindow")]
	public KillNotchPanel KillNotchPanel;

	public Text KillWeaponLabel;

	public Image KillWeaponPortrait;

	public IconText[] KillIconTextArray;

	[Header("Visible")]
	public GameObject InventoryArea;

	public GameObject EquipmentArea;

	public GameObject StatusArea;

	public GameObject ButtonsArea;

	[Header("Level Bar")]
	public Slider UnitLevelBar;

	[Header("Toggle")]
	public Toggle AutoLevelToggle;

	[Header("Name")]
	public InputField RaiderName;

	[HideInInspector]
	private int promoteSelection;

	/// <summary>
	/// Full redraw for a unit; this is called both to show a new unit and after every change made
	/// here. The order runs content first, then sub-panel hiding, then button visibility rules,
	/// then the read-only check, and a comparison reset last.
	/// </summary>
	public void Open(Unit _unit)
	{
		ManagedRaider = _unit;
		// Cleared on every call, including the redraws that follow actions on this screen.
		_unit.newLevel = false;
		UnitPortrait.BuildPortrait(ManagedRaider);
		RaiderName.text = ManagedRaider.unitName;
		PerksLabel.text = GameText.perks;
		MoraleLabel.text = GameText.morale;
		InjuriesText.text = GameText.injuries;
		PermanentText.text = GameText.permanentInjuries;
		SicknessText.text = GameText.sickness;
		DiseasesText.text = GameText.diseases;
		NoneLabel.text = GameText.none;
		StatsLabel.text = GameText.stats;
		EquipmentLabel.text = GameText.equipment;
		StatusLabel.text = GameText.status;
		KillNotchLabel.text = GameText.killNotches;
		PopulateStatsContainer();
		PopulateLevelStatsContainer();
		PopulateInfoSection();
		PopulateLevelSection();
		PopulateMountedSection();
		PopulateMisc();
		PopulateInjuryStats();
		PopulatePermanentInjuryStats();
		PopulateSicknessStats();
		PopulateDiseaseStats();
		PopulateEquippedSlots();
		PopulateInventorySlots();
		// Every sub-panel is hidden on each redraw. This is why LevelUpLeadership shows the
		// leadership panel again after its own call to Open.
		LeadershipPanel.gameObject.SetActive(value: false);
		PerksPanel.gameObject.SetActive(value: false);
		PromotePanel.gameObject.SetActive(value: false);
		KillNotchPanel.gameObject.SetActive(value: false);
		// The player leader gets Retire and Leadership but no Promote, Demote, Butcher or Release.
		// PopulateLeadershipLevelContainer runs only on this path.
		if (ManagedRaider.isPlayerLeader)
		{
			PopulateLeadershipLevelContainer();
			RetireButton.gameObject.SetActive(value: true);
			LeadershipButton.gameObject.SetActive(value: true);
			PromoteButton.gameObject.SetActive(value: false);
			ButcherButton.gameObject.SetActive(value: false);
			ReleaseButton.gameObject.SetActive(value: false);
			DemoteUnitButton.gameObject.SetActive(value: false);
		}
		else
		{
			RetireButton.gameObject.SetActive(value: false);
			LeadershipButton.gameObject.SetActive(value: false);
			ButcherButton.gameObject.SetActive(value: true);
			ReleaseButton.gameObject.SetActive(value: true);
			PromoteButton.gameObject.SetActive(value: true);
			DemoteUnitButton.gameObject.SetActive(value: false);
			// A unit already holding rank 1 or 2 swaps Promote for Demote. Rank 0 keeps the
			// defaults set just above, with Promote shown and Demote hidden.
			if (ManagedRaider.unitRank == 1 || ManagedRaider.unitRank == 2)
			{
				PromoteButton.gameObject.SetActive(value: false);
				DemoteUnitButton.gameObject.SetActive(value: true);
			}
			if (ManagedRaider.unitRank == 0)
			{
				DemoteUnitButton.gameObject.SetActive(value: false);
			}
			// With both rank posts filled there is no free rank to give, so Promote is hidden
			// whatever this unit's rank is.
			if (PlayerOperation.hasSergeant && PlayerOperation.hasLieutenant)
			{
				PromoteButton.gameObject.SetActive(value: false);
			}
			// Butcher is hidden when the first base's meat is already at or above resource
			// capacity, or when only one player unit exists. For example, with capacity 100 and
			// 100 meat, Butcher is hidden.
			if (Lists.PlayerBaseList[0].inventoryMeat >= PlayerOperation.CalculateResourceCapacity() || Lists.PlayerUnits.Count <= 1)
			{
				ToggleButtons.HideButton(ButcherButton);
			}
			else
			{
				ToggleButtons.ShowButton(ButcherButton);
			}
			// This block runs after the meat check and can override it. A party member whose party
			// holds one unit or fewer loses both Butcher and Release. Otherwise the meat and
			// unit-count test is repeated, so Butcher never reappears when the earlier check hid
			// it.
			if (ManagedRaider.isInParty && Lists.PlayerPartyList[0].UnitsAttached.Count <= 1)
			{
				ToggleButtons.HideButton(ButcherButton);
				ToggleButtons.HideButton(ReleaseButton);
			}
			else
			{
				if (Lists.PlayerBaseList[0].inventoryMeat < PlayerOperation.CalculateResourceCapacity() && Lists.PlayerUnits.Count > 1)
				{
					ToggleButtons.ShowButton(ButcherButton);
				}
				ToggleButtons.ShowButton(ReleaseButton);
			}
		}
		// The perk button is outlined only when perk points are unspent and the unit is not
		// auto-leveling. Both outlines are taken from child components, so each button needs an
		// Outline beneath it.
		Outline perkOutline = PerkButton.GetComponentInChildren<Outline>();
		if (ManagedRaider.perkPointsAvailable != 0 && !ManagedRaider.autoLevel)
		{
			perkOutline.enabled = true;
		}
		else
		{
			perkOutline.enabled = false;
		}
		Outline leadershipOutline = LeadershipButton.GetComponentInChildren<Outline>();
		// This reads the organization character's leadership points, not ManagedRaider's. The
		// outline therefore follows the organization's state on every unit's screen, even though
		// the button is shown only for the leader.
		if (PlayerOperation.OrganizationPlayerCharacter.leadershipPoints != 0)
		{
			leadershipOutline.enabled = true;
		}
		else
		{
			leadershipOutline.enabled = false;
		}
		// Units that were killed, are running away, are prisoners or were kicked out are shown
		// read-only. Actions, status, equipment, inventory and the auto-level toggle are all
		// hidden for them.
		if (ManagedRaider.wasKilled || ManagedRaider.isRunningAway || ManagedRaider.isPrisoner || ManagedRaider.wasKickedOut)
		{
			ButtonsArea.gameObject.SetActive(value: false);
			StatusArea.gameObject.SetActive(value: false);
			EquipmentArea.gameObject.SetActive(value: false);
			InventoryArea.gameObject.SetActive(value: false);
			AutoLevelToggle.gameObject.SetActive(value: false);
		}
		else
		{
			ButtonsArea.gameObject.SetActive(value: true);
			StatusArea.gameObject.SetActive(value: true);
			EquipmentArea.gameObject.SetActive(value: true);
			InventoryArea.gameObject.SetActive(value: true);
			AutoLevelToggle.gameObject.SetActive(value: true);
		}
		// Clears comparison text that may remain from hovering an item before this redraw.
		StatComparisonExit();
	}

	/// <summary>
	/// The small class icon is taken from the Class array at classNumber even when no class is
	/// chosen. In that case the label shows "--" and the larger ClassImage, taken from the separate
	/// Classes array, is hidden.
	/// </summary>
	public void PopulateInfoSection()
	{
		IconTextLines[0].Portrait.sprite = GameSprites.instance.Class[ManagedRaider.classNumber];
		IconTextLines[0].Label.text = GameText.unitClass + ": ";
		if (ManagedRaider.classSelected)
		{
			IconTextLines[0].LabelTwo.text = ManagedRaider.classLabel;
		}
		else
		{
			IconTextLines[0].LabelTwo.text = "--";
		}
		// Hidden first so that a unit without a bio does not keep the previous unit's history
		// tooltip.
		HistoryImage.gameObject.SetActive(value: false);
		// Only non-leader units with a non-empty bio get the history icon. Its tooltip joins the
		// bio and the origin bonus on separate lines.
		if (!ManagedRaider.isPlayerLeader && !string.IsNullOrEmpty(ManagedRaider.unitBio))
		{
			HistoryImage.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.history + ": " + ManagedRaider.unitBio + "\n" + ManagedRaider.GetOriginBonus());
			HistoryImage.gameObject.SetActive(value: true);
		}
		IconTextLines[1].Portrait.sprite = GameSprites.instance.Rank[ManagedRaider.unitRank];
		IconTextLines[1].Label.text = GameText.rank + ": ";
		IconTextLines[1].LabelTwo.text = ManagedRaider.GetRank();
		IconTextLines[2].Label.text = GameText.chips + ": ";
		IconTextLines[2].LabelTwo.text = ManagedRaider.chips.ToString();
		IconTextLines[3].Label.text = GameText.fights + ": ";
		IconTextLines[3].LabelTwo.text = ManagedRaider.fights.ToString();
		IconTextLines[4].Label.text = GameText.kills + ": ";
		IconTextLines[4].LabelTwo.text = ManagedRaider.kills.ToString();
		IconTextLines[5].Label.text = GameText.morale + ": ";
		IconTextLines[5].LabelTwo.text = ManagedRaider.GetMoraleLabel();
		if (ManagedRaider.classSelected)
		{
			ClassImage.gameObject.SetActive(value: true);
			ClassImage.sprite = GameSprites.instance.Classes[ManagedRaider.classNumber];
			ClassImage.GetComponent<TooltipTrigger>().CustomTooltipMessage(ManagedRaider.classLabel);
		}
		else
		{
			ClassImage.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Writes the level labels and number, then either hides the experience bar at the level cap or
	/// fills it for the unit.
	/// </summary>
	public void PopulateLevelSection()
	{
		LevelLabel.text = GameText.level;
		ExperienceLabel.text = GameText.experience;
		LevelNumber.text = ManagedRaider.level.ToString();
		// At or above GameData.maximumLevel the bar is hidden and the method returns before the
		// tooltip and bar fill are set.
		if (ManagedRaider.level >= GameData.maximumLevel)
		{
			UnitLevelBar.gameObject.SetActive(false);
			return;
		}
		UnitLevelBar.gameObject.SetActive(value: true);
		// The tooltip shows current over required experience; for example, 40 and 100 give
		// "40/100".
		LevelBar.GetComponent<TooltipTrigger>().CustomTooltipMessage(string.Concat(ManagedRaider.experiencePoints, "/", ManagedRaider.experiencePointsRequired));
		UnitLevelBar.GetComponent<LevelBar>().OpenLevelBar(ManagedRaider);
	}

	public void PopulateMountedSection()
	{
		// This runs on every Open, and AddListener adds to a button's existing handlers. Without
		// this removal, each redraw would stack another mount or dismount handler on the button.
		MountButton.onClick.RemoveAllListeners();
		ToggleButtons.ShowButton(MountButton);
		if (ManagedRaider.isMounted)
		{
			MountedLabel.text = GameText.mounted;
			MountButton.GetComponent<TooltipTrigger>().tooltipNumber = 1007;
			MountButton.onClick.AddListener(delegate
			{
				UnassignMount();
			});
			// Dismounting returns a camel to the party, or to the base when the party is full. The
			// button is hidden when both are at livestock capacity. It is also hidden when no
			// party exists, because UnassignMount reads PlayerPartyList[0].
			if (Lists.PlayerPartyList.Count != 0)
			{
				if (Lists.PlayerBaseList[0].inventoryCamels >= PlayerOperation.CalculateLivestockCapacity() && Lists.PlayerPartyList[0].inventoryCamels >= Lists.PlayerPartyList[0].GetLivestockCapacity())
				{
					ToggleButtons.HideButton(MountButton);
				}
			}
			else
			{
				ToggleButtons.HideButton(MountButton);
			}
		}
		else
		{
			MountedLabel.text = GameText.onFoot;
			MountButton.GetComponent<TooltipTrigger>().tooltipNumber = 1006;
			MountButton.onClick.AddListener(delegate
			{
				AssignMount();
			});
			// Mounting takes a camel from the party or else from the base. The button is hidden
			// when neither has one, or when there is no party for AssignMount to read.
			if (Lists.PlayerPartyList.Count != 0)
			{
				if (Lists.PlayerPartyList[0].inventoryCamels == 0 && Lists.PlayerBaseList[0].inventoryCamels == 0)
				{
					ToggleButtons.HideButton(MountButton);
				}
			}
			else
			{
				ToggleButtons.HideButton(MountButton);
			}
		}
	}

	/// <summary>
	/// The numbers shown come from the unit's Get methods. The caps in PopulateLevelStatsContainer
	/// compare raw fields such as armorPoints and stamina instead.
	/// </summary>
	public void PopulateStatsContainer()
	{
		AutoLevelToggle.GetComponentInChildren<Text>(includeInactive: true).text = GameText.autoLevel;
		// The listener reads the ManagedRaider field when it fires, not when it was added, so it
		// always writes the flag of the unit shown at that moment.
		AutoLevelToggle.isOn = ManagedRaider.autoLevel;
		AutoLevelToggle.onValueChanged.AddListener(delegate(bool value)
		{
			ManagedRaider.autoLevel = value;
		});
		// Unspent skill points appear in brackets next to the stats heading; for example, 3 points
		// show as "(3)".
		StatsPointsLabel.text = "(" + ManagedRaider.skillPoints + ")";
		StatsLines[0].Label.text = GameText.initiative + ": ";
		StatsLines[0].LabelTwo.text = ManagedRaider.GetInitiative().ToString();
		StatsLines[1].Label.text = GameText.hitPoints + ": ";
		StatsLines[1].LabelTwo.text = ManagedRaider.GetHitPoints().ToString();
		StatsLines[2].Label.text = GameText.armor + ": ";
		StatsLines[2].LabelTwo.text = ManagedRaider.GetArmorPoints().ToString();
		StatsLines[3].Label.text = GameText.stamina + ": ";
		StatsLines[3].LabelTwo.text = ManagedRaider.GetStamina().ToString();
		StatsLines[4].Label.text = GameText.hitChance + ": ";
		StatsLines[4].LabelTwo.text = ManagedRaider.GetHitChance() + "%";
		StatsLines[5].Label.text = GameText.hitDamage + ": ";
		StatsLines[5].LabelTwo.text = ManagedRaider.GetHitDamage().ToString();
		StatsLines[6].Label.text = GameText.criticalChance + ": ";
		StatsLines[6].LabelTwo.text = ManagedRaider.GetCriticalChance() + "%";
		StatsLines[7].Label.text = GameText.criticalDamage + ": ";
		StatsLines[7].LabelTwo.text = "+" + ManagedRaider.GetCriticalDamage();
		StatsLines[8].Label.text = GameText.blockChance + ": ";
		StatsLines[8].LabelTwo.text = "+" + ManagedRaider.GetBlockChance() + "%";
	}

	/// <summary>
	/// Each stat button can be clicked only when skillPoints covers that stat's cost and, for
	/// capped stats, the raw value is below its maximum. Initiative, hit points and critical damage
	/// are checked for cost only. For example, with 2 points and a cost of 3, the button is
	/// disabled.
	/// </summary>
	public void PopulateLevelStatsContainer()
	{
		// The whole row of buttons is hidden at zero or negative points, whatever the per-button
		// states below.
		if (ManagedRaider.skillPoints <= 0)
		{
			LevelButtonsContainer.gameObject.SetActive(value: false);
		}
		else
		{
			LevelButtonsContainer.gameObject.SetActive(value: true);
		}
		if (ManagedRaider.skillPoints < GameData.initiativeCost)
		{
			LevelButtons[0].interactable = false;
		}
		else
		{
			LevelButtons[0].interactable = true;
		}
		if (ManagedRaider.skillPoints < GameData.hitPointCost)
		{
			LevelButtons[1].interactable = false;
		}
		else
		{
			LevelButtons[1].interactable = true;
		}
		if (ManagedRaider.armorPoints >= GameData.armorMaximum || ManagedRaider.skillPoints < GameData.armorCost)
		{
			LevelButtons[2].interactable = false;
		}
		else
		{
			LevelButtons[2].interactable = true;
		}
		if (ManagedRaider.stamina >= GameData.staminaMaximum || ManagedRaider.skillPoints < GameData.staminaCost)
		{
			LevelButtons[3].interactable = false;
		}
		else
		{
			LevelButtons[3].interactable = true;
		}
		if (ManagedRaider.hitChance >= GameData.hitChanceMaximum || ManagedRaider.skillPoints < GameData.hitChanceCost)
		{
			LevelButtons[4].interactable = false;
		}
		else
		{
			LevelButtons[4].interactable = true;
		}
		if (ManagedRaider.hitDamage >= GameData.hitDamageMaximum || ManagedRaider.skillPoints < GameData.hitDamageCost)
		{
			LevelButtons[5].interactable = false;
		}
		else
		{
			LevelButtons[5].interactable = true;
		}
		if (ManagedRaider.criticalChance >= GameData.criticalChanceMaximum || ManagedRaider.skillPoints < GameData.criticalChanceCost)
		{
			LevelButtons[6].interactable = false;
		}
		else
		{
			LevelButtons[6].interactable = true;
		}
		if (ManagedRaider.skillPoints < GameData.criticalDamageCost)
		{
			LevelButtons[7].interactable = false;
		}
		else
		{
			LevelButtons[7].interactable = true;
		}
		if (ManagedRaider.blockChance >= GameData.blockMaximum || ManagedRaider.skillPoints < GameData.blockCost)
		{
			LevelButtons[8].interactable = false;
		}
		else
		{
			LevelButtons[8].interactable = true;
		}
		// Every button first gets its cost tooltip. The checks that follow then overwrite it with
		// the cap message, so this order must be kept. Only stamina, hit chance, hit damage and
		// critical chance receive the cap message.
		LevelButtons[0].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cost + ": " + GameData.initiativeCost);
		LevelButtons[1].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cost + ": " + GameData.hitPointCost);
		LevelButtons[2].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cost + ": " + GameData.armorCost);
		LevelButtons[3].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cost + ": " + GameData.staminaCost);
		LevelButtons[4].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cost + ": " + GameData.hitChanceCost);
		LevelButtons[5].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cost + ": " + GameData.hitDamageCost);
		LevelButtons[6].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cost + ": " + GameData.criticalChanceCost);
		LevelButtons[7].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cost + ": " + GameData.criticalDamageCost);
		LevelButtons[8].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cost + ": " + GameData.blockCost);
		if (ManagedRaider.stamina >= GameData.staminaMaximum)
		{
			LevelButtons[3].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.baseStatCannotBeRaised + " (" + GameData.staminaMaximum + ")");
		}
		if (ManagedRaider.hitChance >= GameData.hitChanceMaximum)
		{
			LevelButtons[4].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.baseStatCannotBeRaised + " (" + GameData.hitChanceMaximum + "%)");
		}
		if (ManagedRaider.hitDamage >= GameData.hitDamageMaximum)
		{
			LevelButtons[5].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.baseStatCannotBeRaised + " (" + GameData.hitDamageMaximum + ")");
		}
		if (ManagedRaider.criticalChance >= GameData.criticalChanceMaximum)
		{
			LevelButtons[6].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.baseStatCannotBeRaised + " (" + GameData.criticalChanceMaximum + "%)");
		}
	}

	/// <summary>
	/// AddToStat on the unit handles the spending, with _index in the StatsLines order. The full
	/// redraw then updates values, remaining points and button states together.
	/// </summary>
	public void LevelUpStats(int _index)
	{
		ManagedRaider.AddToStat(_index);
		Open(ManagedRaider);
	}

	/// <summary>
	/// The morale icon is indexed by moraleType. The tooltip adds the initiative penalty only when
	/// it is nonzero; for example, morale 30 with penalty 5 reads "label (30) ■ (-5) initiative".
	/// </summary>
	public void PopulateMisc()
	{
		MoraleIcon.sprite = GameSprites.instance.Morale[ManagedRaider.moraleType];
		TooltipTrigger component = MoraleIcon.GetComponent<TooltipTrigger>();
		if (ManagedRaider.GetMoraleInitiativePenalty() == 0)
		{
			component.CustomTooltipMessage(ManagedRaider.GetMoraleLabel() + " (" + ManagedRaider.morale + ")");
		}
		else
		{
			component.CustomTooltipMessage(ManagedRaider.GetMoraleLabel() + " (" + ManagedRaider.morale + ") ■ (-" + ManagedRaider.GetMoraleInitiativePenalty() + ") " + GameText.initiative);
		}
		// The drunk tooltip states the fixed initiative bonus from GameData.drunkBonus, not a
		// value stored on the unit.
		if (ManagedRaider.isDrunk)
		{
			DrunkIcon.gameObject.SetActive(value: true);
			DrunkIcon.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.tt151 + " (+" + GameData.drunkBonus + ") " + GameText.initiative);
		}
		else
		{
			DrunkIcon.gameObject.SetActive(value: false);
		}
		if (ManagedRaider.isMounted)
		{
			MountedIcon.gameObject.SetActive(value: true);
		}
		else
		{
			MountedIcon.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Hides all four slots, then shows one per injury in list order. Each tooltip holds the name,
	/// the penalty description and the remaining duration in hours.
	/// </summary>
	public void PopulateInjuryStats()
	{
		InjuryIcons[0].gameObject.SetActive(value: false);
		InjuryIcons[1].gameObject.SetActive(value: false);
		InjuryIcons[2].gameObject.SetActive(value: false);
		InjuryIcons[3].gameObject.SetActive(value: false);
		int num = 0;
		foreach (Injury injury in ManagedRaider.InjuryList)
		{
			InjuryIcons[num].gameObject.SetActive(value: true);
			InjuryIcons[num].GetComponent<TooltipTrigger>().CustomTooltipMessage(injury.injuryName + " ■ " + injury.injuryPenaltyDescription + " (" + injury.injuryDuration + " " + GameText.hours + ")");
			num++;
		}
	}

	/// <summary>
	/// Same slot pattern as injuries, but permanent injuries carry no duration, so their tooltip is
	/// name and penalty only.
	/// </summary>
	public void PopulatePermanentInjuryStats()
	{
		PermanentInjuryIcons[0].gameObject.SetActive(value: false);
		PermanentInjuryIcons[1].gameObject.SetActive(value: false);
		PermanentInjuryIcons[2].gameObject.SetActive(value: false);
		PermanentInjuryIcons[3].gameObject.SetActive(value: false);
		int num = 0;
		foreach (PermanentInjury permanentInjury in ManagedRaider.PermanentInjuryList)
		{
			PermanentInjuryIcons[num].gameObject.SetActive(value: true);
			PermanentInjuryIcons[num].GetComponent<TooltipTrigger>().CustomTooltipMessage(permanentInjury.permanentInjuryName + " ■ " + permanentInjury.permanentInjuryPenaltyDescription);
			num++;
		}
	}

	/// <summary>
	/// Same slot pattern as injuries; a sickness tooltip includes its remaining duration in hours.
	/// </summary>
	public void PopulateSicknessStats()
	{
		SicknessIcons[0].gameObject.SetActive(value: false);
		SicknessIcons[1].gameObject.SetActive(value: false);
		SicknessIcons[2].gameObject.SetActive(value: false);
		SicknessIcons[3].gameObject.SetActive(value: false);
		int num = 0;
		foreach (Sickness sickness in ManagedRaider.SicknessList)
		{
			SicknessIcons[num].gameObject.SetActive(value: true);
			SicknessIcons[num].GetComponent<TooltipTrigger>().CustomTooltipMessage(sickness.sicknessName + " ■ " + sickness.sicknessPenaltyDescription + " (" + sickness.sicknessDuration + " " + GameText.hours + ")");
			num++;
		}
	}

	/// <summary>
	/// Same slot pattern; a disease tooltip has name and penalty only, with no duration.
	/// </summary>
	public void PopulateDiseaseStats()
	{
		DiseaseIcons[0].gameObject.SetActive(value: false);
		DiseaseIcons[1].gameObject.SetActive(value: false);
		DiseaseIcons[2].gameObject.SetActive(value: false);
		DiseaseIcons[3].gameObject.SetActive(value: false);
		int num = 0;
		foreach (Disease disease in ManagedRaider.DiseaseList)
		{
			DiseaseIcons[num].gameObject.SetActive(value: true);
			DiseaseIcons[num].GetComponent<TooltipTrigger>().CustomTooltipMessage(disease.diseaseName + " ■ " + disease.diseasePenaltyDescription);
			num++;
		}
	}

	/// <summary>
	/// Only shows the panel. Its rows were filled during Open by PopulateLeadershipLevelContainer,
	/// which runs only when the leader is on display.
	/// </summary>
	public void OpenLeadershipPanel()
	{
		LeadershipPanel.gameObject.SetActive(value: true);
		if (MiscGameData.showTutorials)
		{
			Tutorial.instance.OpenTutorial(25);
		}
	}

	/// <summary>
	/// Reads PlayerOperation.OrganizationPlayerCharacter, not ManagedRaider. Each of the twelve
	/// skills is shown as its level over 10, for example "3/10".
	/// </summary>
	public void PopulateLeadershipLevelContainer()
	{
		LeadershipLabel.text = GameText.leadership;
		LeadershipPointsLabel.text = GameText.leadershipPoints + ": " + PlayerOperation.OrganizationPlayerCharacter.leadershipPoints;
		LeadershipLines[0].Label.text = GameText.l0Name + ": ";
		LeadershipLines[0].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.negotiationLevel + "/10";
		LeadershipLines[1].Label.text = GameText.l1Name + ": ";
		LeadershipLines[1].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.intimidationLevel + "/10";
		LeadershipLines[2].Label.text = GameText.l2Name + ": ";
		LeadershipLines[2].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.determinationLevel + "/10";
		LeadershipLines[3].Label.text = GameText.l3Name + ": ";
		LeadershipLines[3].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.organizationLevel + "/10";
		LeadershipLines[4].Label.text = GameText.l4Name + ": ";
		LeadershipLines[4].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.logisticsLevel + "/10";
		LeadershipLines[5].Label.text = GameText.l5Name + ": ";
		LeadershipLines[5].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.subterfugeLevel + "/10";
		LeadershipLines[6].Label.text = GameText.l6Name + ": ";
		LeadershipLines[6].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.mobilizationLevel + "/10";
		LeadershipLines[7].Label.text = GameText.l7Name + ": ";
		LeadershipLines[7].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.charismaLevel + "/10";
		LeadershipLines[8].Label.text = GameText.l8Name + ": ";
		LeadershipLines[8].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.crueltyLevel + "/10";
		LeadershipLines[9].Label.text = GameText.l9Name + ": ";
		LeadershipLines[9].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.motivationLevel + "/10";
		LeadershipLines[10].Label.text = GameText.l10Name + ": ";
		LeadershipLines[10].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.greedLevel + "/10";
		LeadershipLines[11].Label.text = GameText.l11Name + ": ";
		LeadershipLines[11].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.shrewdnessLevel + "/10";
		// The add button in row i is shown only when the character can add a level to skill i and
		// has any leadership points left.
		for (int i = 0; i < 12; i++)
		{
			LeadershipLines[i].ButtonOne.gameObject.SetActive(value: false);
			if (PlayerOperation.OrganizationPlayerCharacter.CheckCanAddLeadershipLevel(i) && PlayerOperation.OrganizationPlayerCharacter.leadershipPoints != 0)
			{
				ToggleButtons.ShowButton(LeadershipLines[i].ButtonTwo);
			}
			else
			{
				ToggleButtons.HideButton(LeadershipLines[i].ButtonTwo);
			}
			LeadershipLines[i].ButtonThree.gameObject.SetActive(value: false);
		}
		// Assigns tooltip numbers 700 through 711 to the twelve rows in order.
		int num = 700;
		for (int j = 0; j < 12; j++)
		{
			LeadershipLines[j].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = num;
			num++;
		}
	}

	/// <summary>
	/// The level is added, then one point is taken here. Open then refreshes the labels and buttons
	/// but hides the panel, so the panel is shown again last.
	/// </summary>
	public void LevelUpLeadership(int _index)
	{
		GameSounds.instance.PlaySmallButton();
		PlayerOperation.OrganizationPlayerCharacter.AddLeadershipLevel(_index);
		PlayerOperation.OrganizationPlayerCharacter.leadershipPoints--;
		Open(ManagedRaider);
		LeadershipPanel.gameObject.SetActive(value: true);
	}

	/// <summary>
	/// Redraws after closing so the leadership outline reflects any points spent.
	/// </summary>
	public void CloseLeadershipPanel()
	{
		LeadershipPanel.gameObject.SetActive(value: false);
		Open(ManagedRaider);
	}

	/// <summary>
	/// Always starts with box 0, rank 1, selected and highlighted. The tooltip is hidden before the
	/// panel is filled, and tutorial 27 opens when tutorials are enabled.
	/// </summary>
	public void OpenPromotePanel()
	{
		PromotePanel.gameObject.SetActive(value: true);
		PromoteLabel.text = GameText.promote;
		RankBoxes[0].SelectPanel.SetActive(value: true);
		RankBoxes[1].SelectPanel.SetActive(value: false);
		promoteSelection = 1;
		Tooltip.instance.HideToolTip();
		PopulatePromotePanel();
		if (MiscGameData.showTutorials)
		{
			Tutorial.instance.OpenTutorial(27);
		}
	}

	/// <summary>
	/// Both boxes show initiative as ten times the all-stats bonus. For example, a
	/// promotionBonusSergeant of 2 shows "+20" initiative and "+2" for all stats. Select listeners
	/// are removed first because this runs again on every box toggle.
	/// </summary>
	private void PopulatePromotePanel()
	{
		RankBoxes[0].RankLabel.text = GameText.rank1;
		RankBoxes[0].SpecialLabel.text = GameText.special;
		RankBoxes[0].SpecialDescription.text = GameText.rankSpecialDesc;
		RankBoxes[0].IconTextLines[0].Label.text = GameText.initiative;
		RankBoxes[0].IconTextLines[0].LabelTwo.text = "+" + GameData.promotionBonusSergeant * 10;
		RankBoxes[0].IconTextLines[1].Label.text = GameText.rankAllStats;
		RankBoxes[0].IconTextLines[1].LabelTwo.text = "+" + GameData.promotionBonusSergeant;
		RankBoxes[0].SelectButton.onClick.RemoveAllListeners();
		RankBoxes[0].SelectButton.onClick.AddListener(delegate
		{
			TogglePromoteBox(0);
		});
		RankBoxes[1].RankLabel.text = GameText.rank2;
		RankBoxes[1].IconTextLines[0].Label.text = GameText.initiative;
		RankBoxes[1].IconTextLines[0].LabelTwo.text = "+" + GameData.promotionBonusLieutenant * 10;
		RankBoxes[1].IconTextLines[1].Label.text = GameText.rankAllStats;
		RankBoxes[1].IconTextLines[1].LabelTwo.text = "+" + GameData.promotionBonusLieutenant;
		RankBoxes[1].SpecialLabel.text = GameText.special;
		RankBoxes[1].SpecialDescription.text = GameText.rankSpecialDesc;
		RankBoxes[1].SelectButton.onClick.RemoveAllListeners();
		RankBoxes[1].SelectButton.onClick.AddListener(delegate
		{
			TogglePromoteBox(1);
		});
		// The confirm button is hidden when the selected rank is already held. For example, with a
		// sergeant present and selection 1 it is hidden; selecting box 1 with no lieutenant shows
		// it again.
		if ((PlayerOperation.hasSergeant && promoteSelection == 1) || (PlayerOperation.hasLieutenant && promoteSelection == 2))
		{
			ToggleButtons.HideButton(PromoteUnitButton);
		}
		else
		{
			ToggleButtons.ShowButton(PromoteUnitButton);
		}
	}

	/// <summary>
	/// Converts the box index to a rank, leaves only the chosen box highlighted, and repopulates so
	/// the confirm button is rechecked for the new rank.
	/// </summary>
	private void TogglePromoteBox(int _index)
	{
		promoteSelection = _index + 1;
		RankBoxes[0].SelectPanel.SetActive(value: false);
		RankBoxes[1].SelectPanel.SetActive(value: false);
		RankBoxes[_index].SelectPanel.SetActive(value: true);
		PopulatePromotePanel();
	}

	/// <summary>
	/// The rank flag is set before the list is sorted and the screen redrawn, so Open sees the
	/// filled post and hides Promote. ClosePromotePanel also redraws, and the raiders list screen
	/// is reopened last to show the new order.
	/// </summary>
	public void PromoteRaider()
	{
		ManagedRaider.PromoteRaider(promoteSelection);
		if (promoteSelection == 1)
		{
			PlayerOperation.hasSergeant = true;
		}
		if (promoteSelection == 2)
		{
			PlayerOperation.hasLieutenant = true;
		}
		Lists.SortPlayerUnitsList();
		Tooltip.instance.HideToolTip();
		ClosePromotePanel();
		Open(ManagedRaider);
		OperationWindow.instance.RaidersSubScreen.Open();
	}

	public void DemoteRaider()
	{
		// The rank is read before the unit's DemoteRaider call, which is passed the same value, so
		// the post being freed matches the rank the unit held.
		if (ManagedRaider.unitRank == 1)
		{
			PlayerOperation.hasSergeant = false;
		}
		if (ManagedRaider.unitRank == 2)
		{
			PlayerOperation.hasLieutenant = false;
		}
		ManagedRaider.DemoteRaider(ManagedRaider.unitRank);
		Lists.SortPlayerUnitsList();
		Tooltip.instance.HideToolTip();
		Open(ManagedRaider);
		OperationWindow.instance.RaidersSubScreen.Open();
	}

	public void ClosePromotePanel()
	{
		PromotePanel.gameObject.SetActive(value: false);
		Open(ManagedRaider);
	}

	/// <summary>
	/// WeaponEquipped[0] is read without a count check, so the unit must have a weapon equipped
	/// before this runs. The icon sprites and tooltip numbers match the weapon rows in
	/// PopulateInventorySlots.
	/// </summary>
	public void OpenKillNotchPanel()
	{
		KillNotchPanel.gameObject.SetActive(value: true);
		Weapon weapon = ManagedRaider.WeaponEquipped[0];
		GameSprites.instance.GetWeaponIcon(KillWeaponPortrait, weapon);
		KillWeaponLabel.text = weapon.GetName();
		KillIconTextArray[0].Portrait.sprite = GameSprites.instance.Icons[3];
		KillIconTextArray[0].Label.text = weapon.GetWeaponDamage().ToString();
		KillIconTextArray[0].ToolTrigger.tooltipNumber = 85;
		KillIconTextArray[1].Portrait.sprite = GameSprites.instance.Icons[8];
		KillIconTextArray[1].Label.text = "+" + weapon.GetWeaponCriticalDamage();
		KillIconTextArray[1].ToolTrigger.tooltipNumber = 87;
		KillIconTextArray[2].Portrait.sprite = GameSprites.instance.Icons[4];
		KillIconTextArray[2].Label.text = weapon.staminaCost.ToString();
		KillIconTextArray[2].ToolTrigger.tooltipNumber = 88;
		KillNotchPanel.BlurbLabel.text = weapon.GetKillNotchBlurb();
		KillNotchPanel.LevelArray[0].Label.text = GameText.kills;
		KillNotchPanel.LevelArray[0].LabelTwo.text = weapon.killNotches.ToString();
		KillNotchPanel.LevelArray[1].Label.text = weapon.nextLevelBlurb;
		// The second level row shows only the next-level blurb, so its value column is hidden.
		KillNotchPanel.LevelArray[1].LabelTwo.gameObject.SetActive(value: false);
		KillNotchPanel.StatArray[0].Label.text = GameText.hitChance;
		KillNotchPanel.StatArray[0].LabelTwo.text = "+" + weapon.hitChanceBonus + "%";
		KillNotchPanel.StatArray[1].Label.text = GameText.criticalChance;
		KillNotchPanel.StatArray[1].LabelTwo.text = "+" + weapon.criticalChanceBonus + "%";
		KillNotchPanel.StatArray[2].Label.text = GameText.hitDamage;
		KillNotchPanel.StatArray[2].LabelTwo.text = "+" + weapon.hitDamageBonus;
		KillNotchPanel.StatArray[3].Label.text = GameText.criticalDamage;
		KillNotchPanel.StatArray[3].LabelTwo.text = "+" + weapon.criticalDamageBonus;
		if (MiscGameData.showTutorials)
		{
			Tutorial.instance.OpenTutorial(26);
		}
	}

	public void CloseKillNotchPanel()
	{
		KillNotchPanel.gameObject.SetActive(value: false);
		Open(ManagedRaider);
	}

	/// <summary>
	/// Gives each equipped box a sequential index in array order, starting at 0, and the unit to
	/// equip. It then opens the box with this screen so the box can call back into it.
	/// </summary>
	public void PopulateEquippedSlots()
	{
		int num = 0;
		ClickableEquippedBox[] equipmentSlots = EquipmentSlots;
		foreach (ClickableEquippedBox clickableEquippedBox in equipmentSlots)
		{
			clickableEquippedBox.boxIndex = num;
			num++;
			clickableEquippedBox.RaiderToEquip = ManagedRaider;
			clickableEquippedBox.Open(this);
		}
		// The view-item button is shown only when a weapon is equipped.
		if (ManagedRaider.WeaponEquipped.Count != 0)
		{
			ViewItemButton.gameObject.SetActive(value: true);
		}
		else
		{
			ViewItemButton.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Shows all five category buttons, rebuilds the grid for the new category, then hides the
	/// button of the active one.
	/// </summary>
	public void SelectToggle(int _select)
	{
		ToggleButtons.ShowButton(WeaponsButton);
		ToggleButtons.ShowButton(ArmorButton);
		ToggleButtons.ShowButton(HelmetsButton);
		ToggleButtons.ShowButton(ShieldsButton);
		ToggleButtons.ShowButton(OtherButton);
		toggle = _select;
		PopulateInventorySlots();
		if (toggle == 0)
		{
			ToggleButtons.HideButton(WeaponsButton);
		}
		if (toggle == 1)
		{
			ToggleButtons.HideButton(ArmorButton);
		}
		if (toggle == 2)
		{
			ToggleButtons.HideButton(HelmetsButton);
		}
		if (toggle == 3)
		{
			ToggleButtons.HideButton(ShieldsButton);
		}
		if (toggle == 4)
		{
			ToggleButtons.HideButton(OtherButton);
		}
	}

	/// <summary>
	/// Object.Destroy takes effect at the end of the frame, so childCount stays fixed during this
	/// loop. The old panels vanish even though new ones are added to the same grid in this call.
	/// </summary>
	public void PopulateInventorySlots()
	{
		for (int i = 0; i < InventoryGrid.transform.childCount; i++)
		{
			UnityEngine.Object.Destroy(InventoryGrid.transform.GetChild(i).gameObject);
		}
		// Weapons: one panel from the "UI-InventoryPanel" resource per organization weapon. Each
		// equip listener captures its own foreach variable, so each button equips its own item.
		if (toggle == 0)
		{
			foreach (Weapon weapon in PlayerOperation.OrganizationWeapons)
			{
				GameObject weaponPanel = UnityEngine.Object.Instantiate(Resources.Load("UI-InventoryPanel")) as GameObject;
				weaponPanel.transform.SetParent(InventoryGrid.transform, worldPositionStays: false);
				weaponPanel.transform.localPosition = Vector3.zero;
				ClickableInventoryBox orgaWeapon = weaponPanel.GetComponent<ClickableInventoryBox>();
				orgaWeapon.ItemAssigned = weapon;
				orgaWeapon.ItemLabel.text = weapon.GetName();
				orgaWeapon.RarityLabel.gameObject.SetActive(value: false);
				GameSprites.instance.GetWeaponIcon(orgaWeapon.ItemImage, weapon);
				orgaWeapon.SpecialDescription.gameObject.SetActive(value: false);
				orgaWeapon.IconTextArray[0].Portrait.sprite = GameSprites.instance.Icons[3];
				orgaWeapon.IconTextArray[0].Label.text = weapon.GetWeaponDamage().ToString();
				orgaWeapon.IconTextArray[0].ToolTrigger.tooltipNumber = 85;
				orgaWeapon.IconTextArray[1].Portrait.sprite = GameSprites.instance.Icons[8];
				orgaWeapon.IconTextArray[1].Label.text = "+" + weapon.GetWeaponCriticalDamage();
				orgaWeapon.IconTextArray[1].ToolTrigger.tooltipNumber = 87;
				orgaWeapon.IconTextArray[2].Portrait.sprite = GameSprites.instance.Icons[4];
				orgaWeapon.IconTextArray[2].Label.text = weapon.staminaCost.ToString();
				orgaWeapon.IconTextArray[2].ToolTrigger.tooltipNumber = 88;
				// Only ranged weapons show the fourth row; melee weapons hide it.
				if (!weapon.isRanged)
				{
					orgaWeapon.IconTextArray[3].gameObject.SetActive(value: false);
				}
				else
				{
					orgaWeapon.IconTextArray[3].gameObject.SetActive(value: true);
					orgaWeapon.IconTextArray[3].Portrait.sprite = GameSprites.instance.Icons[12];
					orgaWeapon.IconTextArray[3].Label.text = weapon.staminaCost.ToString();
					orgaWeapon.IconTextArray[3].ToolTrigger.tooltipNumber = 96;
				}
				// Both bonus rows start hidden and are shown only for nonzero hit or critical
				// chance bonuses.
				orgaWeapon.BonusTextArray[0].gameObject.SetActive(value: false);
				orgaWeapon.BonusTextArray[1].gameObject.SetActive(value: false);
				if (weapon.hitChanceBonus != 0)
				{
					orgaWeapon.BonusTextArray[0].gameObject.SetActive(value: true);
					orgaWeapon.BonusTextArray[0].Portrait.sprite = GameSprites.instance.Icons[7];
					orgaWeapon.BonusTextArray[0].Label.text = weapon.hitChanceBonus + "%";
					orgaWeapon.BonusTextArray[0].ToolTrigger.tooltipNumber = 132;
				}
				if (weapon.criticalChanceBonus != 0)
				{
					orgaWeapon.BonusTextArray[1].gameObject.SetActive(value: true);
					orgaWeapon.BonusTextArray[1].Portrait.sprite = GameSprites.instance.Icons[11];
					orgaWeapon.BonusTextArray[1].Label.text = weapon.criticalChanceBonus + "%";
					orgaWeapon.BonusTextArray[1].ToolTrigger.tooltipNumber = 133;
				}
				orgaWeapon.ItemImage.GetComponent<TooltipTrigger>().CustomTooltipMessage(PopulateInventoryBoxTooltip(weapon));
				orgaWeapon.EquipButton.onClick.RemoveAllListeners();
				orgaWeapon.EquipButton.onClick.AddListener(delegate
				{
					AddWeapon(weapon);
				});
			}
			// NoneLabel appears only when the chosen category is empty. Each category branch sets
			// it, so it matches the list being shown.
			if (PlayerOperation.OrganizationWeapons.Count == 0)
			{
				NoneLabel.gameObject.SetActive(value: true);
			}
			else
			{
				NoneLabel.gameObject.SetActive(value: false);
			}
		}
		// Armor: four fixed stat rows showing armor, added hit points, stamina penalty and
		// hit/crit penalty, with no bonus rows.
		if (toggle == 1)
		{
			foreach (Armor armor in PlayerOperation.OrganizationArmor)
			{
				GameObject armorPanel = UnityEngine.Object.Instantiate(Resources.Load("UI-InventoryPanel")) as GameObject;
				armorPanel.transform.SetParent(InventoryGrid.transform, worldPositionStays: false);
				armorPanel.transform.localPosition = Vector3.zero;
				ClickableInventoryBox orgaArmor = armorPanel.GetComponent<ClickableInventoryBox>();
				orgaArmor.ItemAssigned = armor;
				orgaArmor.ItemLabel.text = armor.GetName();
				orgaArmor.RarityLabel.gameObject.SetActive(value: false);
				GameSprites.instance.GetArmorIcon(armor, orgaArmor.ItemImage);
				orgaArmor.SpecialDescription.gameObject.SetActive(value: false);
				orgaArmor.IconTextArray[0].Portrait.sprite = GameSprites.instance.Icons[5];
				orgaArmor.IconTextArray[0].Label.text = armor.GetArmorPoints().ToString();
				orgaArmor.IconTextArray[0].ToolTrigger.tooltipNumber = 92;
				orgaArmor.IconTextArray[1].Portrait.sprite = GameSprites.instance.Icons[6];
				orgaArmor.IconTextArray[1].Label.text = "+" + armor.GetHitPoints().ToString();
				orgaArmor.IconTextArray[1].ToolTrigger.tooltipNumber = 89;
				orgaArmor.IconTextArray[2].Portrait.sprite = GameSprites.instance.Icons[4];
				orgaArmor.IconTextArray[2].Label.text = "-" + armor.staminaPenalty;
				orgaArmor.IconTextArray[2].ToolTrigger.tooltipNumber = 90;
				orgaArmor.IconTextArray[3].Portrait.sprite = GameSprites.instance.Icons[7];
				orgaArmor.IconTextArray[3].Label.text = "-" + armor.GetHitCritPenalty() + "%";
				orgaArmor.IconTextArray[3].ToolTrigger.tooltipNumber = 91;
				orgaArmor.BonusTextArray[0].gameObject.SetActive(value: false);
				orgaArmor.BonusTextArray[1].gameObject.SetActive(value: false);
				orgaArmor.ItemImage.GetComponent<TooltipTrigger>().CustomTooltipMessage(PopulateInventoryBoxTooltip(armor));
				orgaArmor.EquipButton.onClick.RemoveAllListeners();
				orgaArmor.EquipButton.onClick.AddListener(delegate
				{
					AddArmor(armor);
				});
			}
			if (PlayerOperation.OrganizationArmor.Count == 0)
			{
				NoneLabel.gameObject.SetActive(value: true);
			}
			else
			{
				NoneLabel.gameObject.SetActive(value: false);
			}
		}
		// Helmets use the same four rows and the same tooltip numbers as armor.
		if (toggle == 2)
		{
			foreach (Helmet helmet in PlayerOperation.OrganizationHelmets)
			{
				GameObject helmetPanel = UnityEngine.Object.Instantiate(Resources.Load("UI-InventoryPanel")) as GameObject;
				helmetPanel.transform.SetParent(InventoryGrid.transform, worldPositionStays: false);
				helmetPanel.transform.localPosition = Vector3.zero;
				ClickableInventoryBox orgaHelmet = helmetPanel.GetComponent<ClickableInventoryBox>();
				orgaHelmet.ItemAssigned = helmet;
				orgaHelmet.ItemLabel.text = helmet.GetName();
				orgaHelmet.RarityLabel.gameObject.SetActive(value: false);
				GameSprites.instance.GetHelmetIcon(helmet, orgaHelmet.ItemImage);
				orgaHelmet.SpecialDescription.gameObject.SetActive(value: false);
				orgaHelmet.IconTextArray[0].Portrait.sprite = GameSprites.instance.Icons[5];
				orgaHelmet.IconTextArray[0].Label.text = helmet.GetArmorPoints().ToString();
				orgaHelmet.IconTextArray[0].ToolTrigger.tooltipNumber = 92;
				orgaHelmet.IconTextArray[1].Portrait.sprite = GameSprites.instance.Icons[6];
				orgaHelmet.IconTextArray[1].Label.text = "+" + helmet.GetHitPoints().ToString();
				orgaHelmet.IconTextArray[1].ToolTrigger.tooltipNumber = 89;
				orgaHelmet.IconTextArray[2].Portrait.sprite = GameSprites.instance.Icons[4];
				orgaHelmet.IconTextArray[2].Label.text = "-" + helmet.staminaPenalty;
				orgaHelmet.IconTextArray[2].ToolTrigger.tooltipNumber = 90;
				orgaHelmet.IconTextArray[3].Portrait.sprite = GameSprites.instance.Icons[7];
				orgaHelmet.IconTextArray[3].Label.text = "-" + helmet.GetHitCritPenalty() + "%";
				orgaHelmet.IconTextArray[3].ToolTrigger.tooltipNumber = 91;
				orgaHelmet.BonusTextArray[0].gameObject.SetActive(value: false);
				orgaHelmet.BonusTextArray[1].gameObject.SetActive(value: false);
				orgaHelmet.ItemImage.GetComponent<TooltipTrigger>().CustomTooltipMessage(PopulateInventoryBoxTooltip(helmet));
				orgaHelmet.EquipButton.onClick.RemoveAllListeners();
				orgaHelmet.EquipButton.onClick.AddListener(delegate
				{
					AddHelmet(helmet);
				});
			}
			if (PlayerOperation.OrganizationHelmets.Count == 0)
			{
				NoneLabel.gameObject.SetActive(value: true);
			}
			else
			{
				NoneLabel.gameObject.SetActive(value: false);
			}
		}
		if (toggle == 3)
		{
			foreach (Shield shield in PlayerOperation.OrganizationShields)
			{
				GameObject shieldPanel = UnityEngine.Object.Instantiate(Resources.Load("UI-InventoryPanel")) as GameObject;
				shieldPanel.transform.SetParent(InventoryGrid.transform, worldPositionStays: false);
				shieldPanel.transform.localPosition = Vector3.zero;
				ClickableInventoryBox orgaShield = shieldPanel.GetComponent<ClickableInventoryBox>();
				orgaShield.ItemAssigned = shield;
				orgaShield.ItemLabel.text = shield.GetName();
				orgaShield.RarityLabel.gameObject.SetActive(value: false);
				// An itemCategory of 8 picks the light shield sprite array; any other value picks
				// the heavy one. Both are indexed by iconNumber.
				if (shield.itemCategory == 8)
				{
					orgaShield.ItemImage.sprite = GameSprites.instance.ShieldsLight[shield.iconNumber];
				}
				else
				{
					orgaShield.ItemImage.sprite = GameSprites.instance.ShieldsHeavy[shield.iconNumber];
				}
				orgaShield.SpecialDescription.gameObject.SetActive(value: false);
				orgaShield.IconTextArray[0].Portrait.sprite = GameSprites.instance.Icons[5];
				orgaShield.IconTextArray[0].Label.text = shield.GetArmorPoints().ToString();
				orgaShield.IconTextArray[0].ToolTrigger.tooltipNumber = 92;
				orgaShield.IconTextArray[1].Portrait.sprite = GameSprites.instance.Icons[6];
				orgaShield.IconTextArray[1].Label.text = shield.GetHitPoints().ToString();
				orgaShield.IconTextArray[1].ToolTrigger.tooltipNumber = 89;
				orgaShield.IconTextArray[2].Portrait.sprite = GameSprites.instance.Icons[4];
				orgaShield.IconTextArray[2].Label.text = "-" + shield.staminaPenalty;
				orgaShield.IconTextArray[2].ToolTrigger.tooltipNumber = 90;
				orgaShield.IconTextArray[3].Portrait.sprite = GameSprites.instance.Icons[7];
				orgaShield.IconTextArray[3].Label.text = "-" + shield.GetHitCritPenalty() + "%";
				orgaShield.IconTextArray[3].ToolTrigger.tooltipNumber = 91;
				// Shields always show the block bonus row. Their tooltip also appends the line
				// saying they cannot be added alongside ranged weapons.
				orgaShield.BonusTextArray[0].gameObject.SetActive(value: true);
				orgaShield.BonusTextArray[0].Portrait.sprite = GameSprites.instance.Icons[13];
				orgaShield.BonusTextArray[0].Label.text = "+" + shield.blockBonus + "%";
				orgaShield.BonusTextArray[0].ToolTrigger.tooltipNumber = 97;
				orgaShield.BonusTextArray[1].gameObject.SetActive(value: false);
				orgaShield.ItemImage.GetComponent<TooltipTrigger>().CustomTooltipMessage(PopulateInventoryBoxTooltip(shield) + "\n" + GameText.cannotAddToRanged);
				orgaShield.EquipButton.onClick.RemoveAllListeners();
				orgaShield.EquipButton.onClick.AddListener(delegate
				{
					AddShield(shield);
				});
			}
			if (PlayerOperation.OrganizationShields.Count == 0)
			{
				NoneLabel.gameObject.SetActive(value: true);
			}
			else
			{
				NoneLabel.gameObject.SetActive(value: false);
			}
		}
		// Only the accessories category remains past this point.
		if (toggle != 4)
		{
			return;
		}
		foreach (Accessory organizationAccessory in PlayerOperation.OrganizationAccessories)
		{
			GameObject accessoryPanel = UnityEngine.Object.Instantiate(Resources.Load("UI-InventoryPanel")) as GameObject;
			accessoryPanel.transform.SetParent(InventoryGrid.transform, worldPositionStays: false);
			accessoryPanel.transform.localPosition = Vector3.zero;
			ClickableInventoryBox orgaAccessory = accessoryPanel.GetComponent<ClickableInventoryBox>();
			orgaAccessory.ItemAssigned = organizationAccessory;
			orgaAccessory.ItemLabel.text = organizationAccessory.GetName();
			// Accessories show a rarity label and an effect description in place of the stat rows.
			// Their image gets no tooltip here.
			orgaAccessory.RarityLabel.gameObject.SetActive(value: true);
			orgaAccessory.RarityLabel.text = organizationAccessory.rarityLabel;
			orgaAccessory.ItemImage.sprite = GameSprites.instance.Accessories[organizationAccessory.iconNumber];
			orgaAccessory.IconTextArray[0].gameObject.SetActive(value: false);
			orgaAccessory.IconTextArray[1].gameObject.SetActive(value: false);
			orgaAccessory.IconTextArray[2].gameObject.SetActive(value: false);
			orgaAccessory.IconTextArray[3].gameObject.SetActive(value: false);
			orgaAccessory.BonusTextArray[0].gameObject.SetActive(value: false);
			orgaAccessory.BonusTextArray[1].gameObject.SetActive(value: false);
			orgaAccessory.SpecialDescription.gameObject.SetActive(value: true);
			orgaAccessory.SpecialDescription.text = GameText.effect + ": " + organizationAccessory.GetBonusDescription();
			orgaAccessory.EquipButton.onClick.RemoveAllListeners();
			orgaAccessory.EquipButton.onClick.AddListener(delegate
			{
				AddAccessory(organizationAccessory);
			});
		}
		if (PlayerOperation.OrganizationAccessories.Count == 0)
		{
			NoneLabel.gameObject.SetActive(value: true);
		}
		else
		{
			NoneLabel.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Builds one line for the offered weapon and, when the unit holds a weapon, a second line for
	/// the first equipped one. Optional parts are added only when present, for example damage 10,
	/// critical 5 and stamina 3 give "...: 10 (+5) ■ ...: 3".
	/// </summary>
	public string PopulateInventoryBoxTooltip(Weapon _weapon)
	{
		string text = GameText.item + ": " + _weapon.GetName() + " ■ " + GameText.hitDamage + ": " + _weapon.GetWeaponDamage() + " (+" + _weapon.GetWeaponCriticalDamage() + ") ■ " + GameText.staminaCost + ": " + _weapon.staminaCost;
		if (_weapon.hitChanceBonus != 0)
		{
			text = text + " ■ " + GameText.hitChance + ": +" + _weapon.hitChanceBonus + "%";
		}
		if (_weapon.criticalChanceBonus != 0)
		{
			text = text + " ■ " + GameText.criticalChance + ": +" + _weapon.criticalChanceBonus + "%";
		}
		if (_weapon.isRanged)
		{
			text = text + " ■ " + GameText.ammoCapacity + ": " + _weapon.GetWeaponAmmoCapacity();
		}
		if (ManagedRaider.WeaponEquipped.Count != 0)
		{
			text = text + "\n" + GameText.equipped + ": " + ManagedRaider.WeaponEquipped[0].GetName() + " ■ " + GameText.hitDamage + ": " + ManagedRaider.WeaponEquipped[0].GetWeaponDamage() + " (+" + ManagedRaider.WeaponEquipped[0].GetWeaponCriticalDamage() + ") ■ " + GameText.staminaCost + ": " + ManagedRaider.WeaponEquipped[0].staminaCost;
			if (ManagedRaider.WeaponEquipped[0].hitChanceBonus != 0)
			{
				text = text + " ■ " + GameText.hitChance + ": +" + ManagedRaider.WeaponEquipped[0].hitChanceBonus + "%";
			}
			if (ManagedRaider.WeaponEquipped[0].criticalChanceBonus != 0)
			{
				text = text + " ■ " + GameText.criticalChance + ": +" + ManagedRaider.WeaponEquipped[0].criticalChanceBonus + "%";
			}
			if (ManagedRaider.WeaponEquipped[0].isRanged)
			{
				text = text + " ■ " + GameText.ammoCapacity + ": " + ManagedRaider.WeaponEquipped[0].GetWeaponAmmoCapacity();
			}
		}
		// Checked last, so for a tribal unit any ranged weapon's tooltip is replaced entirely by
		// the refusal text. This matches AddWeapon's refusal.
		if (ManagedRaider.isTribal && _weapon.isRanged)
		{
			text = GameText.cannotEquipRangedToTribal;
		}
		return text;
	}

	/// <summary>
	/// Armor, helmet and shield tooltips compare only against the first entry of the matching
	/// equipped list, and only when that list is not empty.
	/// </summary>
	public string PopulateInventoryBoxTooltip(Armor _armor)
	{
		string text = GameText.item + ": " + _armor.GetName() + " ■ " + _armor.GetArmorPoints() + " " + GameText.armor;
		if (ManagedRaider.ArmorEquipped.Count != 0)
		{
			text = text + "\n" + GameText.equipped + ": " + ManagedRaider.ArmorEquipped[0].GetName() + " ■ " + ManagedRaider.ArmorEquipped[0].GetArmorPoints() + " " + GameText.armor;
		}
		return text;
	}

	public string PopulateInventoryBoxTooltip(Helmet _helmet)
	{
		string text = GameText.item + ": " + _helmet.GetName() + " ■ " + _helmet.GetArmorPoints() + " " + GameText.armor;
		if (ManagedRaider.HelmetEquipped.Count != 0)
		{
			text = text + "\n" + GameText.equipped + ": " + ManagedRaider.HelmetEquipped[0].GetName() + " ■ " + ManagedRaider.HelmetEquipped[0].GetArmorPoints() + " " + GameText.armor;
		}
		return text;
	}

	public string PopulateInventoryBoxTooltip(Shield _shield)
	{
		// Shield tooltips add block chance to the armor figure for both the offered and the
		// equipped shield.
		string text = GameText.item + ": " + _shield.GetName() + " ■ " + _shield.GetArmorPoints() + " " + GameText.armor + " ■ " + GameText.blockChance + ": " + _shield.blockBonus + "%";
		if (ManagedRaider.ShieldEquipped.Count != 0)
		{
			text = text + "\n" + GameText.equipped + ": " + ManagedRaider.ShieldEquipped[0].GetName() + " ■ " + ManagedRaider.ShieldEquipped[0].GetArmorPoints() + " " + GameText.armor + " ■ " + GameText.blockChance + ": " + ManagedRaider.ShieldEquipped[0].blockBonus + "%";
		}
		return text;
	}

	/// <summary>
	/// Clears every comparison line, then fills only the lines an item can affect, chosen by
	/// itemMasterCategory. Categories 0 to 2 fill the gear lines, 3 fills the weapon lines and 4
	/// fills accessory lines by item number. Any other category leaves all lines empty.
	/// </summary>
	public void StatComparison(Item _item)
	{
		for (int i = 0; i < StatsComparisonLines.Length; i++)
		{
			StatsComparisonLines[i].text = "";
		}
		if (_item.itemMasterCategory == 0 || _item.itemMasterCategory == 1 || _item.itemMasterCategory == 2)
		{
			StatsComparisonLines[0].gameObject.SetActive(value: true);
			StatsComparisonLines[0].text = ItemStatComparison.CompareInitiative(ManagedRaider, _item).ToString();
			StatsComparisonLines[1].gameObject.SetActive(value: true);
			StatsComparisonLines[1].text = ItemStatComparison.CompareHitPoints(ManagedRaider, _item).ToString();
			StatsComparisonLines[2].gameObject.SetActive(value: true);
			StatsComparisonLines[2].text = ItemStatComparison.CompareArmorPoints(ManagedRaider, _item).ToString();
			StatsComparisonLines[3].gameObject.SetActive(value: true);
			StatsComparisonLines[3].text = ItemStatComparison.CompareStaminaPenalty(ManagedRaider, _item).ToString();
			StatsComparisonLines[4].gameObject.SetActive(value: true);
			StatsComparisonLines[4].text = ItemStatComparison.CompareHitCritPenalty(ManagedRaider, _item).ToString();
			StatsComparisonLines[6].gameObject.SetActive(value: true);
			StatsComparisonLines[6].text = ItemStatComparison.CompareHitCritPenalty(ManagedRaider, _item).ToString();
			// itemMasterCategory 1 also fills the block line, in addition to the rows filled for
			// categories 0 to 2.
			if (_item.itemMasterCategory == 1)
			{
				StatsComparisonLines[8].gameObject.SetActive(value: true);
				StatsComparisonLines[8].text = ItemStatComparison.CompareBlockChance(ManagedRaider, _item).ToString();
			}
		}
		if (_item.itemMasterCategory == 3)
		{
			StatsComparisonLines[4].gameObject.SetActive(value: true);
			StatsComparisonLines[4].text = ItemStatComparison.CompareHitChanceWeapon(ManagedRaider, _item).ToString();
			StatsComparisonLines[5].gameObject.SetActive(value: true);
			StatsComparisonLines[5].text = ItemStatComparison.CompareHitDamageWeapon(ManagedRaider, _item).ToString();
			StatsComparisonLines[6].gameObject.SetActive(value: true);
			StatsComparisonLines[6].text = ItemStatComparison.CompareCriticalChanceWeapon(ManagedRaider, _item).ToString();
			StatsComparisonLines[7].gameObject.SetActive(value: true);
			StatsComparisonLines[7].text = ItemStatComparison.CompareCriticalDamageWeapon(ManagedRaider, _item).ToString();
		}
		if (_item.itemMasterCategory != 4)
		{
			return;
		}
		// Each accessory number fills only the one line for the stat it changes. Numbers 5008,
		// 5009, 5012 and 5013, and any number not listed, leave every line empty.
		switch (_item.itemNumber)
		{
		case 5000:
			StatsComparisonLines[5].gameObject.SetActive(value: true);
			StatsComparisonLines[5].text = ItemStatComparison.CompareHitDamageBonusAccessory(ManagedRaider, _item).ToString();
			break;
		case 5001:
			StatsComparisonLines[7].gameObject.SetActive(value: true);
			StatsComparisonLines[7].text = ItemStatComparison.CompareCriticalDamageBonusAccessory(ManagedRaider, _item).ToString();
			break;
		case 5002:
			StatsComparisonLines[4].gameObject.SetActive(value: true);
			StatsComparisonLines[4].text = ItemStatComparison.CompareHitBonusAccessory(ManagedRaider, _item).ToString();
			break;
		case 5003:
			StatsComparisonLines[0].gameObject.SetActive(value: true);
			StatsComparisonLines[0].text = ItemStatComparison.CompareInitiativeBonusAccessory(ManagedRaider, _item).ToString();
			break;
		case 5004:
			StatsComparisonLines[3].gameObject.SetActive(value: true);
			StatsComparisonLines[3].text = ItemStatComparison.CompareStaminaBonusAccessory(ManagedRaider, _item).ToString();
			break;
		case 5005:
			StatsComparisonLines[5].gameObject.SetActive(value: true);
			StatsComparisonLines[5].text = ItemStatComparison.CompareHitDamageBonusAccessory(ManagedRaider, _item).ToString();
			break;
		case 5006:
			StatsComparisonLines[3].gameObject.SetActive(value: true);
			StatsComparisonLines[3].text = ItemStatComparison.CompareStaminaBonusAccessory(ManagedRaider, _item).ToString();
			break;
		case 5007:
			StatsComparisonLines[0].gameObject.SetActive(value: true);
			StatsComparisonLines[0].text = ItemStatComparison.CompareInitiativeBonusAccessory(ManagedRaider, _item).ToString();
			break;
		case 5010:
			StatsComparisonLines[1].gameObject.SetActive(value: true);
			StatsComparisonLines[1].text = ItemStatComparison.CompareHitPointBonusAccessory(ManagedRaider, _item).ToString();
			break;
		case 5011:
			StatsComparisonLines[5].gameObject.SetActive(value: true);
			StatsComparisonLines[5].text = ItemStatComparison.CompareHitDamageBonusAccessory(ManagedRaider, _item).ToString();
			break;
		case 5008:
		case 5009:
		case 5012:
		case 5013:
			break;
		case 5014:
			StatsComparisonLines[1].gameObject.SetActive(value: true);
			StatsComparisonLines[1].text = ItemStatComparison.CompareHitPointBonusAccessory(ManagedRaider, _item).ToString();
			break;
		case 5015:
			StatsComparisonLines[1].gameObject.SetActive(value: true);
			StatsComparisonLines[1].text = ItemStatComparison.CompareHitPointBonusAccessory(ManagedRaider, _item).ToString();
			break;
		}
	}

	/// <summary>
	/// Empties the text but leaves lines active; Open calls this at the end of every redraw.
	/// </summary>
	public void StatComparisonExit()
	{
		for (int i = 0; i < StatsComparisonLines.Length; i++)
		{
			StatsComparisonLines[i].text = "";
		}
	}

	/// <summary>
	/// ProceedBox is shared by every confirmation, so its Yes listeners are cleared before this one
	/// is added. Otherwise a handler from an earlier request would also fire.
	/// </summary>
	public void ButcherRaider()
	{
		ProceedBox.instance.YesButton.onClick.RemoveAllListeners();
		UIStatus.proceedBoxOpen = true;
		ProceedBox.instance.gameObject.SetActive(value: true);
		ProceedBox.instance.PopulateButcherBox(ManagedRaider);
		ProceedBox.instance.YesButton.onClick.AddListener(delegate
		{
			ProceedWithButcher();
		});
	}

	/// <summary>
	/// Closes the box, then butchers the unit and reopens the raiders list. This screen is not
	/// redrawn, since its unit is gone from play.
	/// </summary>
	private void ProceedWithButcher()
	{
		UIStatus.proceedBoxOpen = false;
		ProceedBox.instance.gameObject.SetActive(value: false);
		ManagedRaider.UnitButcher();
		Tooltip.instance.HideToolTip();
		GameSounds.instance.PlayOther(4);
		OperationWindow.instance.RaidersSubScreen.Open();
	}

	public void ReleaseRaider()
	{
		ProceedBox.instance.YesButton.onClick.RemoveAllListeners();
		UIStatus.proceedBoxOpen = true;
		ProceedBox.instance.gameObject.SetActive(value: true);
		ProceedBox.instance.PopulateReleaseBox(ManagedRaider);
		ProceedBox.instance.YesButton.onClick.AddListener(delegate
		{
			ProceedWithRelease();
		});
	}

	/// <summary>
	/// Same confirmation pattern as butcher; after release only the raiders list is reopened.
	/// </summary>
	private void ProceedWithRelease()
	{
		UIStatus.proceedBoxOpen = false;
		ProceedBox.instance.gameObject.SetActive(value: false);
		Tooltip.instance.HideToolTip();
		ManagedRaider.UnitRelease();
		OperationWindow.instance.RaidersSubScreen.Open();
	}

	/// <summary>
	/// Same shared-box pattern, but no unit is passed to the box.
	/// </summary>
	public void RetireLeader()
	{
		ProceedBox.instance.YesButton.onClick.RemoveAllListeners();
		UIStatus.proceedBoxOpen = true;
		ProceedBox.instance.gameObject.SetActive(value: true);
		ProceedBox.instance.PopulateRetireBox();
		ProceedBox.instance.YesButton.onClick.AddListener(delegate
		{
			ProceedWithRetire();
		});
	}

	/// <summary>
	/// Marks the leader as retired before closing the operation window, then opens the game-over
	/// screen with argument 0.
	/// </summary>
	private void ProceedWithRetire()
	{
		UIStatus.proceedBoxOpen = false;
		ProceedBox.instance.gameObject.SetActive(value: false);
		MiscGameData.leaderIsRetired = true;
		OperationWindow.instance.CloseForRetireScreen();
		GameOverScreen.instance.Open(0);
	}

	/// <summary>
	/// The unit equips the helmet, the raiders screen refreshes its helmet and accessory data, and
	/// the item is stamped with the owner's name, portrait, sex and tribal flag before the redraw.
	/// </summary>
	private void AddHelmet(Helmet _helmet)
	{
		ManagedRaider.AddHelmet(_helmet);
		OperationWindow.instance.RaidersSubScreen.UpdateHelmets();
		OperationWindow.instance.RaidersSubScreen.UpdateAccessories();
		_helmet.isEquipped = true;
		_helmet.ownerName = ManagedRaider.unitName;
		_helmet.ownerPortraitNumber = ManagedRaider.portraitNumber;
		_helmet.ownerIsMale = ManagedRaider.isMale;
		_helmet.ownerIsTribal = ManagedRaider.isTribal;
		Tooltip.instance.HideToolTip();
		GameSounds.instance.PlayOther(2);
		Open(ManagedRaider);
	}

	/// <summary>
	/// Refused with a cancel sound when a shield is worn and the weapon is two-handed or ranged, or
	/// when a tribal unit is offered a ranged weapon. The last case matches the tooltip text.
	/// </summary>
	private void AddWeapon(Weapon _weapon)
	{
		if (ManagedRaider.ShieldEquipped.Count != 0 && (_weapon.isTwoHanded || _weapon.isRanged))
		{
			GameSounds.instance.PlayCancel();
		}
		else
		{
			if (ManagedRaider.isTribal && _weapon.isRanged)
			{
				GameSounds.instance.PlayCancel();
				return;
			}
			GameSounds.instance.PlayOther(3);
			ManagedRaider.AddWeapon(_weapon);
			_weapon.isEquipped = true;
			_weapon.ownerName = ManagedRaider.unitName;
			_weapon.ownerPortraitNumber = ManagedRaider.portraitNumber;
			_weapon.ownerIsMale = ManagedRaider.isMale;
			_weapon.ownerIsTribal = ManagedRaider.isTribal;
			Tooltip.instance.HideToolTip();
			Open(ManagedRaider);
		}
	}

	/// <summary>
	/// Armor has no restriction here. The owner fields are copied from the unit after equipping, as
	/// for the other gear types.
	/// </summary>
	private void AddArmor(Armor _armor)
	{
		ManagedRaider.AddArmor(_armor);
		_armor.isEquipped = true;
		_armor.ownerName = ManagedRaider.unitName;
		_armor.ownerPortraitNumber = ManagedRaider.portraitNumber;
		_armor.ownerIsMale = ManagedRaider.isMale;
		_armor.ownerIsTribal = ManagedRaider.isTribal;
		Tooltip.instance.HideToolTip();
		GameSounds.instance.PlayOther(2);
		Open(ManagedRaider);
	}

	/// <summary>
	/// Mirror of the AddWeapon rule: a shield is refused while the first equipped weapon is
	/// two-handed or ranged.
	/// </summary>
	private void AddShield(Shield _shield)
	{
		if (ManagedRaider.WeaponEquipped.Count != 0 && (ManagedRaider.WeaponEquipped[0].isTwoHanded || ManagedRaider.WeaponEquipped[0].isRanged))
		{
			GameSounds.instance.PlayCancel();
			return;
		}
		GameSounds.instance.PlayOther(2);
		ManagedRaider.AddShield(_shield);
		_shield.isEquipped = true;
		_shield.ownerName = ManagedRaider.unitName;
		_shield.ownerPortraitNumber = ManagedRaider.portraitNumber;
		_shield.ownerIsMale = ManagedRaider.isMale;
		_shield.ownerIsTribal = ManagedRaider.isTribal;
		Tooltip.instance.HideToolTip();
		Open(ManagedRaider);
	}

	/// <summary>
	/// Only isEquipped is set on the accessory; no owner fields are written, unlike the other gear
	/// types.
	/// </summary>
	private void AddAccessory(Accessory _accessory)
	{
		ManagedRaider.AddAccessory(_accessory);
		OperationWindow.instance.RaidersSubScreen.UpdateHelmets();
		OperationWindow.instance.RaidersSubScreen.UpdateAccessories();
		_accessory.isEquipped = true;
		Tooltip.instance.HideToolTip();
		GameSounds.instance.PlayOther(2);
		Open(ManagedRaider);
	}

	/// <summary>
	/// Takes a camel from the first party when it has any, otherwise from the first base. This
	/// relies on PopulateMountedSection having hidden the button when both are empty or no party
	/// exists. For example, with the party at 0 and the base at 2, the base drops to 1.
	/// </summary>
	private void AssignMount()
	{
		ManagedRaider.isMounted = true;
		MountButton.GetComponent<TooltipTrigger>().tooltipNumber = 1007;
		if (Lists.PlayerPartyList[0].inventoryCamels != 0)
		{
			Lists.PlayerPartyList[0].inventoryCamels--;
		}
		else
		{
			Lists.PlayerBaseList[0].inventoryCamels--;
		}
		Lists.PlayerPartyList[0].CheckAllPartyMounted();
		GameSounds.instance.PlayOther(8);
		Open(ManagedRaider);
	}

	/// <summary>
	/// Returns the camel to the party unless the party is at its livestock capacity, in which case
	/// it goes to the base. For example, with capacity 5 and 5 camels in the party, the base gains
	/// one.
	/// </summary>
	private void UnassignMount()
	{
		ManagedRaider.isMounted = false;
		MountButton.GetComponent<TooltipTrigger>().tooltipNumber = 1006;
		if (Lists.PlayerPartyList[0].inventoryCamels >= Lists.PlayerPartyList[0].GetLivestockCapacity())
		{
			Lists.PlayerBaseList[0].inventoryCamels++;
		}
		else
		{
			Lists.PlayerPartyList[0].inventoryCamels++;
		}
		Lists.PlayerPartyList[0].CheckAllPartyMounted();
		GameSounds.instance.PlayOther(9);
		Open(ManagedRaider);
	}

	/// <summary>
	/// Copies the input field's text to the unit as typed, then refreshes the unit tracker and the
	/// raiders list. This screen is not redrawn.
	/// </summary>
	public void ChangeCharacterName()
	{
		GameSounds.instance.PlaySmallButton();
		ManagedRaider.unitName = RaiderName.text;
		UnitTracker.instance.PopulateUnitsExternally();
		OperationWindow.instance.RaidersSubScreen.Open();
	}

	/// <summary>
	/// The panel is activated before its Open runs, so its contents are filled while it is visible.
	/// </summary>
	public void OpenPerksPanel()
	{
		PerksPanel.gameObject.SetActive(value: true);
		PerksPanel.Open(ManagedRaider);
	}

	/// <summary>
	/// Redraws after closing so perk-point changes reach the stats and the perk button outline.
	/// </summary>
	public void ClosePerksPanel()
	{
		PerksPanel.gameObject.SetActive(value: false);
		Open(ManagedRaider);
	}
}
