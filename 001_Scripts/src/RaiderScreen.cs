/*
 * Runs the roster screen, which lists either current player units or past ones (dead, prisoners,
 * runaways, exiles) as roster boxes in a grid. The selected unit appears in a detail view.
 * showCurrent picks the mode, and PopulateRaiders rebuilds the grid for that mode, recording each
 * box in RosterBoxList. ViewRaider, the forward and backward flip methods and the portrait
 * refreshers all walk RosterBoxList. raiderIndex holds the selected unit's position in the list
 * for the current mode, and the toggle methods set showCurrent before repopulating.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RaiderScreen : MonoBehaviour
{
	[Header("Misc")]
	public GridLayoutGroup BanditsPanel;
	public RaiderViewScreen BanditView;
	public Text ScreenLabel;
	public Text NoneLabel;

	[Header("Buttons")]
	public Button CurrentButton;
	public Button DeadButton;
	public GameObject FlipButtons;

	[HideInInspector]
	private List<RosterBox> RosterBoxList = new List<RosterBox>();

	/// <summary>
	/// True shows Lists.PlayerUnits. False shows the past view built from the morgue and the first
	/// citadel's prisoners.
	/// </summary>
	public bool showCurrent;

	/// <summary>
	/// Position of the selected unit in whichever list showCurrent picks. It is reset to 0 on each
	/// repopulate.
	/// </summary>
	private int raiderIndex;

	public void Open()
	{
		ScreenLabel.text = GameText.roster;
		NoneLabel.text = GameText.none;
		BanditView.gameObject.SetActive(false);
		BanditsPanel.gameObject.SetActive(true);
		showCurrent = true;
		CurrentButton.gameObject.SetActive(true);
		DeadButton.gameObject.SetActive(true);
		// Starts in the current view, giving the buttons the same Hide/Show pairing that
		// ToggleCurrentRaiders uses.
		ToggleButtons.HideButton(CurrentButton);
		ToggleButtons.ShowButton(DeadButton);
		PopulateRaiders();
		// Resets the detail view's category toggle to 0. It shows all five category buttons, then
		// gives Weapons the same hidden state as the active view button.
		BanditView.toggle = 0;
		ToggleButtons.ShowButton(BanditView.WeaponsButton);
		ToggleButtons.ShowButton(BanditView.ArmorButton);
		ToggleButtons.ShowButton(BanditView.HelmetsButton);
		ToggleButtons.ShowButton(BanditView.ShieldsButton);
		ToggleButtons.ShowButton(BanditView.OtherButton);
		ToggleButtons.HideButton(BanditView.WeaponsButton);

		BanditView.gameObject.SetActive(true);
		// Unlike ToggleCurrentRaiders, this makes no count check, so PlayerUnits must hold at
		// least one unit here.
		BanditView.Open(Lists.PlayerUnits[0]);
	}

	public void PopulateRaiders()
	{
		// Cleared first so the list matches only the boxes about to be built, since the old box
		// objects are destroyed below.
		RosterBoxList.Clear();
		int i = 0;
		raiderIndex = 0;
		// The None label appears only for the past view when the morgue is empty, and for the
		// current view it stays off.
		if (showCurrent == false && Lists.PlayerRaiderMorgue.Count == 0)
		{
			NoneLabel.gameObject.SetActive(true);
		}
		else
		{
			NoneLabel.gameObject.SetActive(false);
		}

		if (!showCurrent)
		{
			// Destroy is deferred to the end of the frame, so indexing up to childCount still
			// visits every old box.
			for (int j = 0; j < BanditsPanel.transform.childCount; j++)
            {
                Destroy(BanditsPanel.transform.GetChild(j).gameObject);
            }
			FlipButtons.gameObject.SetActive(false);
            // The past view is built in four passes, so boxes appear in this order: dead units
            // that neither ran away nor were kicked out, then prisoners, then runaways, then
            // exiles.
            foreach (Unit _unit in Lists.PlayerRaiderMorgue)
            {
                if (_unit.isRunningAway || _unit.wasKickedOut)
                {
                    continue;
                }
                GameObject rosterPanel = Instantiate(Resources.Load("UI-RosterBox")) as GameObject;
                rosterPanel.transform.SetParent(BanditsPanel.transform, false);
                rosterPanel.transform.localPosition = Vector3.zero;
                RosterBox rosterBox = rosterPanel.GetComponent<RosterBox>();
                RosterBoxList.Add(rosterBox);
                rosterBox.UnitAssigned = _unit;
                rosterBox.NameLabel.text = _unit.unitName;
                rosterBox.UnitPortrait.BuildPortrait(_unit);
                rosterBox.LocationLabel.text = GameText.dead;
                // Units already butchered get a separate label in place of the dead one.
                if (_unit.wasEaten)
                {
                    rosterBox.LocationLabel.text = GameText.wasButchered;
                }
                rosterBox.LevelLabel.text = _unit.level.ToString();
                // The click passes the unit's morgue index so flipping continues from it.
                rosterBox.PanelButton.onClick.AddListener(delegate
                {
                    ViewRaider(_unit, rosterBox, Lists.PlayerRaiderMorgue.IndexOf(_unit));
                });
                if (i == 0)
                {
                    rosterBox.SelectedPanel.gameObject.SetActive(true);
                }
                else
                {
                    rosterBox.SelectedPanel.gameObject.SetActive(false);
                }
                rosterBox.ActionButton.gameObject.SetActive(false);
                rosterBox.ActionButton.onClick.AddListener(delegate
                {
                    ButcherDeadBandit(_unit);
                });
                // The butcher button appears only when law 12 isn't adopted, the body hasn't been
                // eaten, and the meat after butchering stays below capacity. For example, a yield
                // of 20 plus 60 stored plus a law0Bonus of 10 gives 90, which shows the button at
                // capacity 100 but not at 90.
                if (!Raiders.PlayerOperation.CheckLawAdopted(12) && !_unit.wasEaten && GameData.butcherPersonMeatAmount + Lists.PlayerBaseList[0].inventoryMeat + Raiders.PlayerOperation.law0Bonus < Raiders.PlayerOperation.CalculateResourceCapacity())
                {
                    rosterBox.ActionButton.gameObject.SetActive(true);
                }
                // Past entries keep every status icon hidden.
                rosterBox.SickIcon.gameObject.SetActive(false);
                rosterBox.InjuredIcon.gameObject.SetActive(false);
                rosterBox.PermanentlyInjuredIcon.gameObject.SetActive(false);
                rosterBox.FedIcon.gameObject.SetActive(false);
                rosterBox.DrunkIcon.gameObject.SetActive(false);
                rosterBox.DiseasedIcon.gameObject.SetActive(false);
                rosterBox.UnhappyIcon.gameObject.SetActive(false);
                rosterBox.WateredIcon.gameObject.SetActive(false);
                rosterBox.RankIcon.gameObject.SetActive(false);
                rosterBox.MountedIcon.gameObject.SetActive(false);
            }			
			// Prisoners come from the first citadel's PrisonersAttached list. Their action button
			// gets a butcher listener but stays hidden.
			foreach (Unit _unit in Lists.CitadelList[0].PrisonersAttached)
			{
				GameObject rosterPanel = Instantiate(Resources.Load("UI-RosterBox")) as GameObject;
				rosterPanel.transform.SetParent(BanditsPanel.transform, false);
				rosterPanel.transform.localPosition = Vector3.zero;
				RosterBox rosterBox = rosterPanel.GetComponent<RosterBox>();
				RosterBoxList.Add(rosterBox);
				rosterBox.UnitAssigned = _unit;
				rosterBox.NameLabel.text = _unit.unitName;
				rosterBox.UnitPortrait.BuildPortrait(_unit);
				rosterBox.LocationLabel.text = GameText.prisoner;
				rosterBox.LevelLabel.text = _unit.level.ToString();
				rosterBox.PanelButton.onClick.AddListener(delegate
				{
					ViewRaider(_unit, rosterBox, Lists.PlayerRaiderMorgue.IndexOf(_unit));
				});
				if (i == 0)
				{
					rosterBox.SelectedPanel.gameObject.SetActive(true);
				}
				else
				{
					rosterBox.SelectedPanel.gameObject.SetActive(false);
				}
				rosterBox.ActionButton.gameObject.SetActive(false);
				rosterBox.ActionButton.onClick.AddListener(delegate
				{
					ButcherDeadBandit(_unit);
				});
				rosterBox.SickIcon.gameObject.SetActive(false);
				rosterBox.InjuredIcon.gameObject.SetActive(false);
				rosterBox.PermanentlyInjuredIcon.gameObject.SetActive(false);
				rosterBox.FedIcon.gameObject.SetActive(false);
				rosterBox.DrunkIcon.gameObject.SetActive(false);
				rosterBox.DiseasedIcon.gameObject.SetActive(false);
				rosterBox.UnhappyIcon.gameObject.SetActive(false);
				rosterBox.WateredIcon.gameObject.SetActive(false);
				rosterBox.RankIcon.gameObject.SetActive(false);
				rosterBox.MountedIcon.gameObject.SetActive(false);
			}
			// Third pass, runaway units only. Their action button is hidden and gets no listener.
			foreach (Unit _unit in Lists.PlayerRaiderMorgue)
			{
				if (!_unit.isRunningAway)
				{
					continue;
				}
				GameObject bandit = Instantiate(Resources.Load("UI-RosterBox")) as GameObject;
				bandit.transform.SetParent(BanditsPanel.transform, false);
				bandit.transform.localPosition = Vector3.zero;
				RosterBox rosterBox = bandit.GetComponent<RosterBox>();
				RosterBoxList.Add(rosterBox);
				rosterBox.UnitAssigned = _unit;
				rosterBox.NameLabel.text = _unit.unitName;
				rosterBox.UnitPortrait.BuildPortrait(_unit);
				rosterBox.LocationLabel.text = GameText.ranAway;
				rosterBox.LevelLabel.text = _unit.level.ToString();
				rosterBox.PanelButton.onClick.AddListener(delegate
				{
					ViewRaider(_unit, rosterBox, Lists.PlayerRaiderMorgue.IndexOf(_unit));
				});
				if (i == 0)
				{
					rosterBox.SelectedPanel.gameObject.SetActive(true);
				}
				else
				{
					rosterBox.SelectedPanel.gameObject.SetActive(false);
				}
				rosterBox.ActionButton.gameObject.SetActive(false);
				rosterBox.SickIcon.gameObject.SetActive(false);
				rosterBox.InjuredIcon.gameObject.SetActive(false);
				rosterBox.PermanentlyInjuredIcon.gameObject.SetActive(false);
				rosterBox.FedIcon.gameObject.SetActive(false);
				rosterBox.DrunkIcon.gameObject.SetActive(false);
				rosterBox.DiseasedIcon.gameObject.SetActive(false);
				rosterBox.UnhappyIcon.gameObject.SetActive(false);
				rosterBox.WateredIcon.gameObject.SetActive(false);
				rosterBox.RankIcon.gameObject.SetActive(false);
				rosterBox.MountedIcon.gameObject.SetActive(false);
			}
			// Fourth pass, units that were kicked out, labelled as exiled.
			foreach (Unit _unit in Lists.PlayerRaiderMorgue)
			{
				if (!_unit.wasKickedOut)
				{
					continue;
				}
				GameObject rosterPanel = Instantiate(Resources.Load("UI-RosterBox")) as GameObject;
				rosterPanel.transform.SetParent(BanditsPanel.transform, false);
				rosterPanel.transform.localPosition = Vector3.zero;
				RosterBox rosterBox = rosterPanel.GetComponent<RosterBox>();
				RosterBoxList.Add(rosterBox);
				rosterBox.UnitAssigned = _unit;
				rosterBox.NameLabel.text = _unit.unitName;
				rosterBox.UnitPortrait.BuildPortrait(_unit);
				rosterBox.LocationLabel.text = GameText.exiled;
				rosterBox.LevelLabel.text = _unit.level.ToString();
				rosterBox.PanelButton.onClick.AddListener(delegate
				{
					ViewRaider(_unit, rosterBox, Lists.PlayerRaiderMorgue.IndexOf(_unit));
				});
				if (i == 0)
				{
					rosterBox.SelectedPanel.gameObject.SetActive(true);
				}
				else
				{
					rosterBox.SelectedPanel.gameObject.SetActive(false);
				}
				rosterBox.ActionButton.gameObject.SetActive(false);
				rosterBox.SickIcon.gameObject.SetActive(false);
				rosterBox.InjuredIcon.gameObject.SetActive(false);
				rosterBox.PermanentlyInjuredIcon.gameObject.SetActive(false);
				rosterBox.FedIcon.gameObject.SetActive(false);
				rosterBox.DrunkIcon.gameObject.SetActive(false);
				rosterBox.DiseasedIcon.gameObject.SetActive(false);
				rosterBox.UnhappyIcon.gameObject.SetActive(false);
				rosterBox.WateredIcon.gameObject.SetActive(false);
				rosterBox.RankIcon.gameObject.SetActive(false);
				rosterBox.MountedIcon.gameObject.SetActive(false);
			}
		}
		else
		{
			for (int j = 0; j < BanditsPanel.transform.childCount; j++)
			{
				Destroy(BanditsPanel.transform.GetChild(j).gameObject);
			}
			// Refreshes and sorts the shared list before reading it, so the box order matches the
			// order ViewRaiderForward and ViewRaiderBackward step through.
			Lists.RefreshUnitsList();
			Lists.SortPlayerUnitsList();
			// Flipping needs at least two units.
			if (Lists.PlayerUnits.Count > 1)
			{
				FlipButtons.gameObject.SetActive(true);
			}
			else
			{
				FlipButtons.gameObject.SetActive(false);
			}
			foreach (Unit _unit in Lists.PlayerUnits)
			{
				// Current boxes use a prefab from PrefabAccess, while past boxes load one through
				// Resources.
				GameObject rosterPanel = Instantiate(PrefabAccess.instance.RosterBoxRaiderScreen);
				rosterPanel.transform.SetParent(BanditsPanel.transform, false);
				rosterPanel.transform.localPosition = Vector3.zero;
				RosterBox rosterBox = rosterPanel.GetComponent<RosterBox>();
				RosterBoxList.Add(rosterBox);
				rosterBox.UnitAssigned = _unit;
				rosterBox.UnitPortrait.BuildPortrait(_unit);
				rosterBox.NameLabel.text = _unit.unitName;
				rosterBox.LevelLabel.text = _unit.level.ToString();
				rosterBox.LocationLabel.text = _unit.location;
				rosterBox.PanelButton.onClick.AddListener(delegate
				{
					// Looks up the unit's PlayerUnits index at click time, so flipping continues
					// from the clicked unit.
					ViewRaider(_unit, rosterBox, Lists.PlayerUnits.IndexOf(_unit));
				});
				// Only the first box starts highlighted, because i is incremented at the end of
				// each pass of this loop.
				if (i == 0)
				{
					rosterBox.SelectedPanel.gameObject.SetActive(true);
				}
				else
				{
					rosterBox.SelectedPanel.gameObject.SetActive(false);
				}
				rosterBox.ActionButton.gameObject.SetActive(false);
				rosterBox.SickIcon.gameObject.SetActive(false);
				rosterBox.InjuredIcon.gameObject.SetActive(false);
				rosterBox.PermanentlyInjuredIcon.gameObject.SetActive(false);
				rosterBox.FedIcon.gameObject.SetActive(false);
				rosterBox.WateredIcon.gameObject.SetActive(false);
				rosterBox.DrunkIcon.gameObject.SetActive(false);
				rosterBox.DiseasedIcon.gameObject.SetActive(false);
				rosterBox.UnhappyIcon.gameObject.SetActive(false);
				rosterBox.RankIcon.gameObject.SetActive(false);
				rosterBox.MountedIcon.gameObject.SetActive(false);
				if (_unit.unitRank != 0)
				{
					rosterBox.RankIcon.gameObject.SetActive(true);
					rosterBox.RankIcon.sprite = GameSprites.instance.Rank[_unit.unitRank];
				}
				if (_unit.isSick)
				{
					rosterBox.SickIcon.gameObject.SetActive(true);
				}
				if (_unit.isInjured)
				{
					rosterBox.InjuredIcon.gameObject.SetActive(true);
				}
				if (_unit.isHungry)
				{
					rosterBox.FedIcon.gameObject.SetActive(true);
				}
				if (_unit.isThirsty)
				{
					rosterBox.WateredIcon.gameObject.SetActive(true);
				}
				if (_unit.isDrunk)
				{
					rosterBox.DrunkIcon.gameObject.SetActive(true);
				}
				if (_unit.PermanentInjuryList.Count != 0)
				{
					rosterBox.PermanentlyInjuredIcon.gameObject.SetActive(true);
				}
				if (_unit.DiseaseList.Count != 0)
				{
					rosterBox.DiseasedIcon.gameObject.SetActive(true);
				}
				// Here morale below 500 counts as unhappy, so exactly 500 shows no icon.
				if (_unit.morale < 500)
				{
					rosterBox.UnhappyIcon.gameObject.SetActive(true);
				}
				if (_unit.isMounted)
				{
					rosterBox.MountedIcon.gameObject.SetActive(true);
				}
				i++;
			}
		}
	}

	/// <summary>
	/// Rebuilds each listed portrait from its unit, letting portraits follow changes to the unit
	/// without recreating the boxes. UpdateAccessories does the same rebuild.
	/// </summary>
	public void UpdateHelmets()
	{
		foreach (RosterBox rosterBox in RosterBoxList)
		{
			rosterBox.UnitPortrait.BuildPortrait(rosterBox.UnitAssigned);
		}
	}

	public void UpdateAccessories()
	{
		foreach (RosterBox rosterBox in RosterBoxList)
		{
			rosterBox.UnitPortrait.BuildPortrait(rosterBox.UnitAssigned);
		}
	}

	/// <summary>
	/// Stores the index and clears every highlight before setting the given box's highlight. It
	/// then opens the detail view on the unit.
	/// </summary>
	private void ViewRaider(Unit _raider, RosterBox _rosterBox, int _index)
	{
		raiderIndex = _index;
		foreach (RosterBox rosterBox in RosterBoxList)
		{
			rosterBox.SelectedPanel.gameObject.SetActive(false);
		}
		_rosterBox.SelectedPanel.gameObject.SetActive(true);
		GameSounds.instance.PlaySelect();
		BanditView.Open(_raider);
	}

	/// <summary>
	/// Steps to the next unit in the current mode's list and wraps past the end. With 3 units,
	/// index 2 becomes 3, which exceeds 2, so it wraps to 0.
	/// </summary>
	public void ViewRaiderForward()
	{
		raiderIndex++;

		List<Unit> RaiderList = new List<Unit>();
		if (showCurrent)
		{
			RaiderList = Lists.PlayerUnits;
		}
		else
		{
			RaiderList = Lists.PlayerRaiderMorgue;
		}
		if (raiderIndex > RaiderList.Count - 1)
		{
			raiderIndex = 0;
		}
		// Matches boxes to units by reference, and if several match, the last one wins.
		RosterBox rosterBoxToView = new RosterBox();
		foreach (RosterBox rosterBox in RosterBoxList)
		{
			if (rosterBox.UnitAssigned == RaiderList[raiderIndex])
			{
				rosterBoxToView = rosterBox;
			}
		}
		ViewRaider(RaiderList[raiderIndex], rosterBoxToView, raiderIndex);
	}

	/// <summary>
	/// Mirror of ViewRaiderForward. With 3 units, index 0 becomes -1 and wraps to 2.
	/// </summary>
	public void ViewRaiderBackward()
	{
		raiderIndex--;

		List<Unit> RaiderList = new List<Unit>();
		if (showCurrent)
		{
			RaiderList = Lists.PlayerUnits;
		}
		else
		{
			RaiderList = Lists.PlayerRaiderMorgue;
		}
		if (raiderIndex < 0)
		{
			raiderIndex = RaiderList.Count - 1;
		}
		RosterBox rosterBoxToView = new RosterBox();
		foreach (RosterBox rosterBox in RosterBoxList)
		{
			if (rosterBox.UnitAssigned == RaiderList[raiderIndex])
			{
				rosterBoxToView = rosterBox;
			}
		}
		ViewRaider(RaiderList[raiderIndex], rosterBoxToView, raiderIndex);
	}

	/// <summary>
	/// Butchers an already dead unit, then forces the past view and rebuilds it so that box's label
	/// and button reflect the change.
	/// </summary>
	private void ButcherDeadBandit(Unit _raider)
	{
		_raider.UnitAlreadyDeadButcher();
		showCurrent = false;
		GameSounds.instance.PlaySmallButton();
		GameSounds.instance.PlayOther(4);
		Tooltip.instance.HideToolTip();
		PopulateRaiders();
	}

	/// <summary>
	/// Switches to current units, rebuilds the grid and swaps the button states. The detail view
	/// opens only if a unit exists.
	/// </summary>
	public void ToggleCurrentRaiders()
	{
		showCurrent = true;
		PopulateRaiders();
		ToggleButtons.HideButton(CurrentButton);
		ToggleButtons.ShowButton(DeadButton);
		if (Lists.PlayerUnits.Count != 0)
		{
			BanditView.Open(Lists.PlayerUnits[0]);
		}
	}

	/// <summary>
	/// Switches to the past view and opens the first morgue entry. That entry is not always the
	/// first box, since boxes are grouped as dead, prisoners, runaways and exiles.
	/// </summary>
	public void TogglePastRaiders()
	{
		showCurrent = false;
		PopulateRaiders();
		ToggleButtons.ShowButton(CurrentButton);
		ToggleButtons.HideButton(DeadButton);
		if (Lists.PlayerRaiderMorgue.Count != 0)
		{
			BanditView.Open(Lists.PlayerRaiderMorgue[0]);
		}
	}
}
