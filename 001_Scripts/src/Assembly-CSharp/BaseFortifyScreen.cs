/*
 * Builds the fortification panel for a hideout and starts fortification or trap construction from
 * it. Open stores the RaiderHideout and refreshes the stats and trap sections. It then clears the
 * grid and creates one box per entry in FortificationsAvailable. Whether a fortification can be
 * afforded is checked against wood and scrap on the first entry of Lists.PlayerBaseList, while the
 * cost text shows the selected hideout's own stock. A box click runs BuildFortification, which
 * flags the hideout and calls Open again so every box is redrawn. SelectedRaiderBase must be set
 * through Open before ShowStats, ShowTrap, BuildTrap or BuildFortification run.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BaseFortifyScreen : MonoBehaviour
{
	public void Open(RaiderHideout _base)
	{
		this.SelectedRaiderBase = _base;
		// Wood and scrap are read once, before the loop, and every box's affordability check below
		// compares against these two values.
		int num = Lists.PlayerBaseList[0].inventoryWood;
		int num2 = Lists.PlayerBaseList[0].inventoryScrap;
		this.ShowStats();
		this.ShowTrap();
		// Unity's Destroy is deferred to the end of the frame, so childCount and GetChild(i) stay
		// stable while this loop walks the old boxes.
		for (int i = 0; i < this.FortificationGrid.transform.childCount; i++)
		{
			global::UnityEngine.Object.Destroy(this.FortificationGrid.transform.GetChild(i).gameObject);
		}
		foreach (Fortification _fortification in this.SelectedRaiderBase.FortificationsAvailable)
		{
			GameObject gameObject = global::UnityEngine.Object.Instantiate(global::UnityEngine.Resources.Load("UI-Fortification-Box")) as GameObject;
			gameObject.transform.SetParent(this.FortificationGrid.transform, false);
			gameObject.transform.localPosition = Vector3.zero;
			BuildingBox component = gameObject.GetComponent<BuildingBox>();
			component.NameLabel.text = _fortification.GetName();
			component.NameLabel.GetComponent<TooltipTrigger>().CustomTooltipMessage(_fortification.GetDescription());
			component.Portrait.sprite = GameSprites.instance.Fortifications[(int)_fortification.fortificationType];
			component.Portrait.GetComponent<TooltipTrigger>().CustomTooltipMessage(_fortification.GetDescription());
			this.ShowResourcesRequired(_fortification, component);
			// The lock icon is hidden when the fortification is either affordable or already
			// built. An unaffordable, unbuilt one shows it.
			if (_fortification.CheckFortificationCanBuild(num, num2, 0) || _fortification.fortificationIsBuilt)
			{
				component.LockIcon.gameObject.SetActive(false);
			}
			else
			{
				component.LockIcon.gameObject.SetActive(true);
			}
			// Since C# 5 each foreach pass gets its own _fortification, so each box's button
			// builds its own fortification, always with button index 0.
			component.ButtonRegular.onClick.AddListener(delegate()
			{
				this.BuildFortification(_fortification, 0);
			});
			component.ButtonRegular.gameObject.SetActive(true);
			// Any fortification already under construction on this hideout hides the build button
			// of every box, not only the one being built.
			if (_fortification.fortificationIsBuilt || _fortification.fortificationBuildTimeHoursCountdown > 0 || this.SelectedRaiderBase.fortificationIsBeingBuilt)
			{
				component.ButtonRegular.gameObject.SetActive(false);
			}
			// Affordability alone picks ShowButton or HideButton. This is separate from the
			// SetActive choice above, which depends on built or countdown state.
			if (_fortification.CheckFortificationCanBuild(num, num2, 0))
			{
				ToggleButtons.ShowButton(component.ButtonRegular);
			}
			else
			{
				ToggleButtons.HideButton(component.ButtonRegular);
			}
			// These sections are reset to their defaults first, and the countdown and built checks
			// below then switch them on as needed.
			component.RequirementSection.gameObject.SetActive(false);
			component.BuiltLabel.gameObject.SetActive(false);
			component.HowManyUnitsSection.gameObject.SetActive(true);
			component.HowManyUnitsSection.Label.text = _fortification.GetFortificationUnitNumber().ToString();
			component.InjurySection.gameObject.SetActive(true);
			component.InjurySection.Label.text = _fortification.GetFortificationUnitDamage() + "%";
			component.HighlightBackground.gameObject.SetActive(false);
			// With a countdown of 5 the requirement label reads GameText.building, then " (5 ",
			// GameText.hours and ")".
			if (_fortification.fortificationBuildTimeHoursCountdown > 0)
			{
				component.HighlightBackground.gameObject.SetActive(true);
				component.RequirementSection.gameObject.SetActive(true);
				component.RequirementSection.Label.text = string.Concat(new object[]
				{
					GameText.building,
					" (",
					_fortification.fortificationBuildTimeHoursCountdown,
					" ",
					GameText.hours,
					")"
				});
			}
			// This check runs after the countdown branch, so a built fortification hides the
			// requirement text and shows the built label. The highlight set above is left on.
			if (_fortification.fortificationIsBuilt)
			{
				component.RequirementSection.gameObject.SetActive(false);
				component.BuiltLabel.gameObject.SetActive(true);
				component.BuiltLabel.text = GameText.built;
			}
		}
	}

	/// <summary>
	/// Writes "cost (stock)" into the two resource rows, with wood in row 0 and scrap in row 1. For
	/// example, a cost of 20 with 35 wood in the hideout shows "20 (35)". Tower and Barbwire show
	/// "--" in both rows, and Pikes lists wood only. A type outside this switch leaves the box's
	/// labels as they were.
	/// </summary>
	private void ShowResourcesRequired(Fortification _fort, BuildingBox _box)
	{
		switch (_fort.fortificationType)
		{
		case FortificationType.Tower:
			_box.ResourcesNeeded[0].Label.text = GameText.wood;
			_box.ResourcesNeeded[0].LabelTwo.text = "--";
			_box.ResourcesNeeded[1].Label.text = GameText.scrap;
			_box.ResourcesNeeded[1].LabelTwo.text = "--";
			break;
		case FortificationType.Barbwire:
			_box.ResourcesNeeded[0].Label.text = GameText.wood;
			_box.ResourcesNeeded[0].LabelTwo.text = "--";
			_box.ResourcesNeeded[1].Label.text = GameText.scrap;
			_box.ResourcesNeeded[1].LabelTwo.text = "--";
			break;
		case FortificationType.Pikes:
			_box.ResourcesNeeded[0].Label.text = GameText.wood;
			_box.ResourcesNeeded[0].LabelTwo.text = GameData.pikesResources + " (" + this.SelectedRaiderBase.inventoryWood + ")";
			_box.ResourcesNeeded[1].Label.text = GameText.scrap;
			_box.ResourcesNeeded[1].LabelTwo.text = "--";
			break;
		case FortificationType.GateWood:
			_box.ResourcesNeeded[0].Label.text = GameText.wood;
			_box.ResourcesNeeded[0].LabelTwo.text = GameData.gateWoodResources + " (" + this.SelectedRaiderBase.inventoryWood + ")";
			_box.ResourcesNeeded[1].Label.text = GameText.scrap;
			_box.ResourcesNeeded[1].LabelTwo.text = GameData.gateMetalResources + " (" + this.SelectedRaiderBase.inventoryScrap + ")";
			break;
		case FortificationType.WallsWood:
			_box.ResourcesNeeded[0].Label.text = GameText.wood;
			_box.ResourcesNeeded[0].LabelTwo.text = GameData.wallsWoodResources + " (" + this.SelectedRaiderBase.inventoryWood + ")";
			_box.ResourcesNeeded[1].Label.text = GameText.scrap;
			_box.ResourcesNeeded[1].LabelTwo.text = GameData.wallsMetalResources + " (" + this.SelectedRaiderBase.inventoryScrap + ")";
			break;
		case FortificationType.Citadel:
			_box.ResourcesNeeded[0].Label.text = GameText.wood;
			_box.ResourcesNeeded[0].LabelTwo.text = GameData.citadelWoodResources + " (" + this.SelectedRaiderBase.inventoryWood + ")";
			_box.ResourcesNeeded[1].Label.text = GameText.scrap;
			_box.ResourcesNeeded[1].LabelTwo.text = GameData.citadelMetalResources + " (" + this.SelectedRaiderBase.inventoryScrap + ")";
			break;
		}
	}

	/// <summary>
	/// Row 0 names the fortification under construction, or "building: none". Rows 1 and 2 show
	/// unit count and damage percent from the first player base. ResourceItems needs at least three
	/// entries.
	/// </summary>
	public void ShowStats()
	{
		if (this.SelectedRaiderBase.fortificationIsBeingBuilt)
		{
			this.ResourceItems[0].Label.text = this.SelectedRaiderBase.CheckWhichFortificationConstructing();
		}
		else
		{
			this.ResourceItems[0].Label.text = GameText.building + ": " + GameText.none;
		}
		this.ResourceItems[1].Label.text = GameText.units;
		this.ResourceItems[1].LabelTwo.text = Lists.PlayerBaseList[0].GetFortificationUnitsAmount().ToString();
		this.ResourceItems[2].Label.text = GameText.damage;
		this.ResourceItems[2].LabelTwo.text = Lists.PlayerBaseList[0].GetFortificationsUnitDamage() + "%";
	}

	public void ShowTrap()
	{
		// The trap button is enabled only when the hideout is not yet trapped and the player has
		// at least trapSaltpeterAmount saltpeter.
		if (!this.SelectedRaiderBase.isTrapped && Lists.PlayerBaseList[0].inventorySaltpeter >= GameData.trapSaltpeterAmount)
		{
			ToggleButtons.ShowButton(this.TrapButton);
		}
		else
		{
			ToggleButtons.HideButton(this.TrapButton);
		}
		this.TrapResources.Label.text = string.Concat(new object[]
		{
			GameData.trapSaltpeterAmount,
			" (",
			Lists.PlayerBaseList[0].inventorySaltpeter,
			")"
		});
		if (this.SelectedRaiderBase.isTrapped)
		{
			this.TrapIcon.gameObject.SetActive(true);
			return;
		}
		this.TrapIcon.gameObject.SetActive(false);
	}

	/// <summary>
	/// The trap flags are set before the saltpeter check. The trap is armed even when the stock is
	/// short, and saltpeter is subtracted only if enough is held. ShowTrap then disables the button
	/// because isTrapped is now true.
	/// </summary>
	public void BuildTrap()
	{
		GameSounds.instance.PlayOther(1);
		Raiders.MiscGameData.trapArmed = true;
		this.SelectedRaiderBase.isTrapped = true;
		if (Lists.PlayerBaseList[0].inventorySaltpeter >= GameData.trapSaltpeterAmount)
		{
			Lists.PlayerBaseList[0].inventorySaltpeter -= GameData.trapSaltpeterAmount;
		}
		this.ShowTrap();
	}

	public void BuildFortification(Fortification _fortification, int _button)
	{
		// The flag is set before the rebuild in Open, so the redrawn grid hides every box's build
		// button while this construction runs.
		this.SelectedRaiderBase.fortificationIsBeingBuilt = true;
		_fortification.BuildFortification(_button, true);
		GameSounds.instance.PlaySubButton();
		GameSounds.instance.PlayOther(1);
		this.Open(this.SelectedRaiderBase);
	}

	/// <summary>
	/// Set by Open. Every other method reads it without a null check.
	/// </summary>
	[HideInInspector]
	public RaiderHideout SelectedRaiderBase;

	[Header("Resources")]
	public IconTextTwoColumns[] ResourceItems;

	[Header("Grid")]
	public GridLayoutGroup FortificationGrid;

	[Header("Trap")]
	public IconText TrapResources;

	public Button TrapButton;

	public Image TrapIcon;
}
