/*
 * Shows a hideout's garrison next to a party and moves units between them. Open stores the hideout
 * and party, writes count/capacity labels and rebuilds both grids from their UnitsAttached lists.
 * Each line's button is wired to TransferToBase or TransferToParty. It then sets the party,
 * recruit and arena buttons and their tooltips. When _rightClicked is true, the party grid stays
 * empty and hideout units get no transfer button. Each transfer updates the unit's flags, adds it
 * to the target list, refreshes Lists, and calls Open again with _rightClicked false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BaseGarrisonScreen : MonoBehaviour
{
	public void Open(RaiderHideout _base, Party _party, bool _rightClicked)
	{
		this.SelectedRaiderBase = _base;
		this.SelectedPlayerParty = _party;
		// A null hideout returns after the fields are stored, so the labels and grids keep
		// whatever they showed before.
		if (this.SelectedRaiderBase == null)
		{
			return;
		}
		// With 3 units garrisoned and a capacity of 5, this reads GameText.hideout followed by
		// "(3/5)".
		this.BaseLabel.text = string.Concat(new object[]
		{
			GameText.hideout,
			"(",
			this.SelectedRaiderBase.UnitsAttached.Count,
			"/",
			Raiders.PlayerOperation.CalculateGarrisonCapacity(true),
			")"
		});
		// The party's unit count and capacity are read only when not right-clicked. Otherwise the
		// label shows the plain party text.
		if (!_rightClicked)
		{
			this.PartyLabel.text = string.Concat(new object[]
			{
				GameText.party,
				"(",
				this.SelectedPlayerParty.UnitsAttached.Count,
				"/",
				this.SelectedPlayerParty.GetUnitCapacity(),
				")"
			});
		}
		else
		{
			this.PartyLabel.text = GameText.party;
		}
		this.NoneLabel.text = GameText.none;
		if (this.SelectedRaiderBase.UnitsAttached.Count <= 0)
		{
			this.NoneLabel.gameObject.SetActive(true);
		}
		else
		{
			this.NoneLabel.gameObject.SetActive(false);
		}
		if (_rightClicked)
		{
			this.NoneLabelTwo.gameObject.SetActive(true);
			this.NoneLabelTwo.text = GameText.partyMustBeParkedHideout;
		}
		else
		{
			this.NoneLabelTwo.gameObject.SetActive(false);
		}
		// Both grids are emptied before refilling. Destroy is deferred until the end of the frame,
		// so the index loops stay stable.
		for (int i = 0; i < this.PartyUnitsGrid.transform.childCount; i++)
		{
			global::UnityEngine.Object.Destroy(this.PartyUnitsGrid.transform.GetChild(i).gameObject);
		}
		for (int j = 0; j < this.BaseUnitsGrid.transform.childCount; j++)
		{
			global::UnityEngine.Object.Destroy(this.BaseUnitsGrid.transform.GetChild(j).gameObject);
		}
		if (!_rightClicked)
		{
			using (List<Unit>.Enumerator enumerator = this.SelectedPlayerParty.UnitsAttached.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Unit _unit = enumerator.Current;
					GameObject gameObject = global::UnityEngine.Object.Instantiate(global::UnityEngine.Resources.Load("UI-UnitLineItemReverse")) as GameObject;
					gameObject.transform.SetParent(this.PartyUnitsGrid.transform, false);
					gameObject.transform.localPosition = Vector3.zero;
					UnitLineItem component = gameObject.GetComponent<UnitLineItem>();
					component.UnitPortrait.BuildPortrait(_unit);
					component.UnitLabel.text = _unit.unitName;
					component.LevelLabel.text = _unit.level.ToString();
					component.UnitButton.onClick.AddListener(delegate()
					{
						this.TransferToBase(_unit);
					});
					// A party unit can move to the hideout only if the party keeps at least one
					// unit and the garrison is below capacity. With 1 unit in the party, the
					// button is hidden.
					if (this.SelectedPlayerParty.UnitsAttached.Count > 1 && this.SelectedRaiderBase.UnitsAttached.Count < Raiders.PlayerOperation.CalculateGarrisonCapacity(true))
					{
						component.UnitButton.gameObject.SetActive(true);
					}
					else
					{
						component.UnitButton.gameObject.SetActive(false);
					}
					component.WeaponPortrait.gameObject.SetActive(false);
					if (_unit.WeaponEquipped.Count != 0)
					{
						component.WeaponPortrait.gameObject.SetActive(true);
						GameSprites.instance.GetWeaponIcon(component.WeaponPortrait, _unit.WeaponEquipped[0]);
					}
				}
			}
		}
		using (List<Unit>.Enumerator enumerator = this.SelectedRaiderBase.UnitsAttached.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Unit _unit = enumerator.Current;
				GameObject gameObject2 = global::UnityEngine.Object.Instantiate(global::UnityEngine.Resources.Load("UI-UnitLineItem")) as GameObject;
				gameObject2.transform.SetParent(this.BaseUnitsGrid.transform, false);
				gameObject2.transform.localPosition = Vector3.zero;
				UnitLineItem component2 = gameObject2.GetComponent<UnitLineItem>();
				component2.UnitPortrait.BuildPortrait(_unit);
				component2.UnitLabel.text = _unit.unitName;
				component2.LevelLabel.text = _unit.level.ToString();
				component2.UnitButton.onClick.AddListener(delegate()
				{
					this.TransferToParty(_unit);
				});
				// Hideout lines start with their button hidden. Below, it is turned on only when
				// not right-clicked and the party is under its unit capacity.
				component2.UnitButton.gameObject.SetActive(false);
				if (!_rightClicked)
				{
					if (this.SelectedRaiderBase.UnitsAttached.Count == 0 || this.SelectedPlayerParty.UnitsAttached.Count >= this.SelectedPlayerParty.GetUnitCapacity())
					{
						component2.UnitButton.gameObject.SetActive(false);
					}
					else
					{
						component2.UnitButton.gameObject.SetActive(true);
					}
				}
				component2.WeaponPortrait.gameObject.SetActive(false);
				if (_unit.WeaponEquipped.Count != 0)
				{
					component2.WeaponPortrait.gameObject.SetActive(true);
					GameSprites.instance.GetWeaponIcon(component2.WeaponPortrait, _unit.WeaponEquipped[0]);
				}
			}
		}
		// The party button is enabled only when no player party exists yet, since GenerateNewParty
		// creates one.
		if (Lists.PlayerPartyList.Count <= 0)
		{
			ToggleButtons.ShowButton(this.PartyButton);
		}
		else
		{
			ToggleButtons.HideButton(this.PartyButton);
		}
		if (Lists.PlayerBaseList[0].hasTavernBuilding)
		{
			ToggleButtons.ShowButton(this.RecruitButton);
		}
		else
		{
			ToggleButtons.HideButton(this.RecruitButton);
		}
		// The arena needs more than one player unit, at least one party, a fight pit on this
		// hideout and arenaFightAvailable.
		if (Lists.PlayerUnits.Count > 1 && Lists.PlayerPartyList.Count > 0 && this.SelectedRaiderBase.hasFightPitBuilding && Raiders.PlayerOperation.arenaFightAvailable)
		{
			ToggleButtons.ShowButton(this.ArenaButton);
		}
		else
		{
			ToggleButtons.HideButton(this.ArenaButton);
		}
		if (!Lists.PlayerBaseList[0].hasTavernBuilding)
		{
			this.RecruitLabel.text = GameText.cannotRecruit;
		}
		else
		{
			this.RecruitLabel.text = "";
		}
		TooltipTrigger component3 = this.PartyButton.GetComponent<TooltipTrigger>();
		if (Lists.PlayerPartyList.Count <= 0)
		{
			component3.tooltipNumber = 0;
		}
		else
		{
			component3.tooltipNumber = 561;
		}
		// Tooltip 0 is used with more than one player unit, and 563 otherwise. The next check can
		// then replace either with 565.
		TooltipTrigger component4 = this.ArenaButton.GetComponent<TooltipTrigger>();
		if (Lists.PlayerUnits.Count > 1)
		{
			component4.tooltipNumber = 0;
		}
		else
		{
			component4.tooltipNumber = 563;
		}
		// This check reads the fight pit of the first player base, while the arena button above
		// reads the selected hideout's.
		if (Lists.PlayerBaseList[0].hasFightPitBuilding && !Raiders.PlayerOperation.arenaFightAvailable)
		{
			component4.tooltipNumber = 565;
		}
		TooltipTrigger component5 = this.RecruitButton.GetComponent<TooltipTrigger>();
		if (Lists.PlayerBaseList[0].hasTavernBuilding)
		{
			component5.tooltipNumber = 0;
			return;
		}
		component5.tooltipNumber = 562;
	}

	/// <summary>
	/// Marks the unit as garrisoned and adds it to the hideout's list, then redraws with
	/// _rightClicked false.
	/// </summary>
	public void TransferToBase(Unit _unit)
	{
		_unit.isPlayerOwned = true;
		_unit.isInParty = false;
		_unit.isInGarrison = true;
		_unit.location = GameText.hideout;
		this.SelectedRaiderBase.UnitsAttached.Add(_unit);
		Lists.RefreshUnitsList();
		GameSounds.instance.PlaySmallButton();
		this.Open(this.SelectedRaiderBase, this.SelectedPlayerParty, false);
	}

	/// <summary>
	/// Mirrors TransferToBase: marks the unit as in the party and adds it to the party's list
	/// before redrawing.
	/// </summary>
	public void TransferToParty(Unit _unit)
	{
		_unit.isPlayerOwned = true;
		_unit.isInParty = true;
		_unit.isInGarrison = false;
		_unit.location = GameText.party;
		this.SelectedPlayerParty.UnitsAttached.Add(_unit);
		Lists.RefreshUnitsList();
		GameSounds.instance.PlaySmallButton();
		this.Open(this.SelectedRaiderBase, this.SelectedPlayerParty, false);
	}

	/// <summary>
	/// Spawns a party at the first player base's position and takes the first entry of
	/// PlayerPartyList as the party to show. It updates that party's fog-of-war radius and resets
	/// the window's right-click state. Open must run before TopButtons, and the garrison button is
	/// hidden last.
	/// </summary>
	public void GenerateNewParty()
	{
		Vector3 locationVector = Lists.PlayerBaseList[0].LocationVector;
		GenerateAsset.instance.GenerateRaiderParty(locationVector);
		BanditBaseWindow.instance.SelectedPlayerParty = Lists.PlayerPartyList[0];
		Lists.PlayerPartyList[0].GetComponent<FoW.FogOfWarUnit>().UpdateCircleRadius();
		BanditBaseWindow.instance.rightClicked = false;
		BanditBaseWindow.instance.CloseButton.gameObject.SetActive(true);
		this.Open(this.SelectedRaiderBase, Lists.PlayerPartyList[0], false);
		BanditBaseWindow.instance.TopButtons();
		ToggleButtons.HideButton(BanditBaseWindow.instance.GarrisonButton);
	}

	[HideInInspector]
	public RaiderHideout SelectedRaiderBase;

	[HideInInspector]
	public Party SelectedPlayerParty;

	[Header("Labels")]
	public Text PartyLabel;

	public Text BaseLabel;

	public Text RecruitLabel;

	public Text NoneLabel;

	public Text NoneLabelTwo;

	[Header("Grids")]
	public GridLayoutGroup PartyUnitsGrid;

	public GridLayoutGroup BaseUnitsGrid;

	[Header("Buttons")]
	public Button RecruitButton;

	public Button PartyButton;

	public Button ArenaButton;
}
