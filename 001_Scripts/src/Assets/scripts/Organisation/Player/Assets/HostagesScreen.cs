/*
 * Shows each hostage in PlayerOperation.HostagesCollected as a box with four actions (ransom,
 * execute, butcher, free) and a human-shield toggle. Each action applies its effect to chips,
 * fear, vigilance or meat, logs news, removes the hostage and any HumanShields entry with the same
 * humanShieldNumber, and then calls Open to rebuild the whole grid. Human-shield status is held in
 * two places: the hostage's isHumanShield flag and a HumanShield unit in Lists.HumanShields,
 * linked by humanShieldNumber.
 */
using static Raiders;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HostagesScreen : MonoBehaviour
{
	public Text ScreenLabel;
	public Text MiscLabel;
	public Text NoneLabel;

	/// <summary>
	/// Parent grid for the hostage boxes. It is emptied and refilled on every Open.
	/// </summary>
	public GridLayoutGroup HostagesPanel;

	public void Open()
	{
		// Set static labels
		// =================
		ScreenLabel.text = GameText.hostages;

		NoneLabel.text = GameText.none;

		MiscLabel.text = GameText.hostageMisc;

		// First clear the grid
		// ===================
		for (int i = 0; i < HostagesPanel.transform.childCount; i++)
		{
			// Destroy is deferred to the end of the frame, so childCount stays constant here and
			// every existing box is removed.
			Destroy(HostagesPanel.transform.GetChild(i).gameObject);
		}

		// The button handlers that remove hostages run only on later clicks, after this loop has
		// finished, so the list is not changed while it is being enumerated.
		foreach (Hostage _hostage in PlayerOperation.HostagesCollected)
		{
			// Now show hostages
			// =================
			GameObject g = Instantiate(Resources.Load("UI-HostageBox")) as GameObject;
			g.transform.SetParent(HostagesPanel.transform, false);
			g.transform.localPosition = Vector3.zero;
			// The lambdas below capture _hostage and _hostageInfo. Each foreach iteration gets its
			// own variables, so each box's buttons act on that box's hostage.
			HostageBox _hostageInfo = g.GetComponent<HostageBox>();

			_hostageInfo.NameLabel.text = _hostage.GetName();

			if (!_hostage.isHumanShield)
			{
				_hostageInfo.Portrait.sprite = GameSprites.instance.HostagePortraits[_hostage.GetHostagePortraitNumber()];
			}
			else
			{
				// Human shields use portrait slot 7 instead of the hostage's own portrait number.
				_hostageInfo.Portrait.sprite = GameSprites.instance.HostagePortraits[7];
			}

			// Ransom hostage
			_hostageInfo.HostageLines[0].ActionButton.onClick.AddListener(delegate { RansomHostage(_hostageInfo.HostageLines[0].ActionButton, _hostage); });
			_hostageInfo.HostageLines[0].Label.text = GameText.ransom;
			_hostageInfo.HostageLines[0].Portrait.gameObject.SetActive(false);
			_hostageInfo.HostageLines[0].LabelTwo.gameObject.SetActive(false);
			_hostageInfo.HostageLines[0].LabelThree.text = _hostage.GetHostageRansomAmount().ToString();

			// Execute hostage
			_hostageInfo.HostageLines[1].ActionButton.onClick.AddListener(delegate { ExecuteHostage(_hostageInfo.HostageLines[1].ActionButton, _hostage); });
			_hostageInfo.HostageLines[1].Label.text = GameText.execute;
			// The shown fear gain is the base execution fear plus law18Bonus, the same two amounts
			// ExecuteHostage adds in separate AddFear calls.
			_hostageInfo.HostageLines[1].LabelTwo.text = (GameData.fearFromExecution + PlayerOperation.law18Bonus).ToString();
			_hostageInfo.HostageLines[1].LabelThree.text = WastelandVigilance.GetVigilanceCost(GameData.infamyFromExecution).ToString();

			// Butcher hostage
			_hostageInfo.HostageLines[2].ActionButton.onClick.AddListener(delegate { ButcherHostage(_hostageInfo.HostageLines[2].ActionButton, _hostage); });
			_hostageInfo.HostageLines[2].Label.text = GameText.butcher;
			// The shown meat is butcherPersonMeatAmount plus law0Bonus, the same sum
			// ButcherHostage adds to inventory before clamping it.
			_hostageInfo.HostageLines[2].LabelTwo.text = (GameData.butcherPersonMeatAmount + PlayerOperation.law0Bonus).ToString();
			_hostageInfo.HostageLines[2].LabelThree.text = WastelandVigilance.GetVigilanceCost(GameData.infamyFromButcher).ToString();

			// Free hostage
			_hostageInfo.HostageLines[3].ActionButton.onClick.AddListener(delegate { FreeHostage(_hostageInfo.HostageLines[3].ActionButton, _hostage); });

			_hostageInfo.HostageLines[3].Label.text = GameText.free;
			_hostageInfo.HostageLines[3].Portrait.gameObject.SetActive(false);
			_hostageInfo.HostageLines[3].LabelTwo.gameObject.SetActive(false);
			_hostageInfo.HostageLines[3].LabelThree.text = "--";

			// Human shield
			_hostageInfo.HumanShieldToggle.GetComponentInChildren<Text>().text = GameText.humanShield;
			TooltipTrigger _trigger = _hostageInfo.HumanShieldToggle.GetComponentInChildren<TooltipTrigger>();
			
			// Once four or more shields exist, the toggle is disabled only for hostages that are
			// not shields yet. Existing shields stay switchable so one can be released. For
			// example, with 4 shields a non-shield hostage gets a disabled toggle and tooltip 557.
			if (Lists.HumanShields.Count >= 4 && !_hostage.isHumanShield)
			{
				_hostageInfo.HumanShieldToggle.interactable = false;
				_trigger.tooltipNumber = 557;
			}
			else
			{
				_hostageInfo.HumanShieldToggle.interactable = true;
				_trigger.tooltipNumber = 0;
			}
			// isOn is set before the listener is attached, so this assignment cannot call either
			// SetHostage method for this box.
			_hostageInfo.HumanShieldToggle.isOn = _hostage.isHumanShield;
			// Switching on creates a HumanShield entry and switching off removes the matching
			// ones. Both handlers then rebuild the screen.
			_hostageInfo.HumanShieldToggle.onValueChanged.AddListener(delegate(bool value) {
				if (value == true)
				{
					SetHostageToHumanShield(_hostage);
				}
				else
				{
					SetHostageToNotHumanShield(_hostage);
				}
			});

			// If statements
			// =============
			// Hide button if full capacity
			if (Lists.PlayerBaseList[0].inventoryMeat >= PlayerOperation.CalculateResourceCapacity())
			{
				// When stored meat is at or above capacity, the butcher action is hidden.
				ToggleButtons.HideButton(_hostageInfo.HostageLines[2].ActionButton);
			}
			else
			{
				ToggleButtons.ShowButton(_hostageInfo.HostageLines[2].ActionButton);
			}

			if (PlayerOperation.CheckLawAdopted(18) == true)
			{
				// When law 18 is adopted, the ransom action is hidden.
				ToggleButtons.HideButton(_hostageInfo.HostageLines[0].ActionButton);
			}
			
		}
	}

	/// <summary>
	/// Adds the ransom to chips and to the ransomPayments total, removes the hostage, and logs both
	/// a transaction and a journal entry. It then drops any matching shield and rebuilds the
	/// screen.
	/// </summary>
	public void RansomHostage(Button _button, Hostage _hostage)
	{
		// Chips
		// =====
		PlayerOperation.AdjustChips(_hostage.GetHostageRansomAmount());

		// Stats
		// =====
		PlayerOperation.ransomPayments = PlayerOperation.ransomPayments + _hostage.GetHostageRansomAmount();

		// Remove from list of hostages
		// ============================
		PlayerOperation.HostagesCollected.Remove(_hostage);

		News.AddTransactions(2, _hostage.GetHostageRansomAmount(), _hostage.GetName());
		News.AddOtherJournal(18, null, _hostage.GetHostageRansomAmount());

		// If the hostage was a human shield, remove it
		// ============================================
		for (int i = Lists.HumanShields.Count - 1; i >= 0; i--)
		{
			// The loop walks backward so that removing an entry does not shift the entries still
			// to be visited. Every unit whose humanShieldNumber matches the hostage's is removed.
			Unit _unit = Lists.HumanShields[i];
			if (_unit.humanShieldNumber == _hostage.humanShieldNumber)
			{
				Lists.HumanShields.Remove(_unit);
			}
		}

		GameSounds.instance.PlaySubButton();
		GameSounds.instance.PlayChips();
		Open();
	}

	/// <summary>
	/// Raises vigilance by infamyFromExecution and adds fear in two calls: the base execution fear,
	/// then law18Bonus. It then removes the hostage and any matching shield.
	/// </summary>
	public void ExecuteHostage(Button _button, Hostage _hostage)
	{
		// Misc
		// ====
		WastelandVigilance.AdjustVigilance(GameData.infamyFromExecution);

		// Adjust fear
		// ===========
		PlayerOperation.AddFear(false, GameData.fearFromExecution, true);
		PlayerOperation.AddFear(false, PlayerOperation.law18Bonus, false);

		// Remove from list of hostages
		// ============================

		PlayerOperation.HostagesCollected.Remove(_hostage);
		News.AddOtherJournal(19, null, 0);

		// If the hostage was a human shield, remove it
		// ============================================
		for (int i = Lists.HumanShields.Count - 1; i >= 0; i--)
		{
			Unit _unit = Lists.HumanShields[i];
			if (_unit.humanShieldNumber == _hostage.humanShieldNumber)
			{
				Lists.HumanShields.Remove(_unit);
			}
		}

		GameSounds.instance.PlaySubButton();
		GameSounds.instance.PlayOther(4);
		Open();
	}

	/// <summary>
	/// Raises vigilance by the butcher infamy plus law0Penalty and adds meat. It then removes the
	/// hostage and any matching shield.
	/// </summary>
	public void ButcherHostage(Button _button, Hostage _hostage)
	{
		WastelandVigilance.AdjustVigilance(GameData.infamyFromButcher + PlayerOperation.law0Penalty);
		Lists.PlayerBaseList[0].inventoryMeat += GameData.butcherPersonMeatAmount + PlayerOperation.law0Bonus;
		News.AddOtherJournal(20, null, 0);

		// Check if inv amount exceeds capacity
		// ====================================
		if (Lists.PlayerBaseList[0].inventoryMeat > PlayerOperation.CalculateResourceCapacity())
		{
			// The meat is added first and then clamped. For example, with capacity 100, inventory
			// 95 and 10 meat gained, the total of 105 is cut to 100.
			Lists.PlayerBaseList[0].inventoryMeat = PlayerOperation.CalculateResourceCapacity();
		}

		// Remove from list of hostages
		// ============================

		PlayerOperation.HostagesCollected.Remove(_hostage);

		// If the hostage was a human shield, remove it
		// ============================================
		for (int i = Lists.HumanShields.Count - 1; i >= 0; i--)
		{
			Unit _unit = Lists.HumanShields[i];
			if (_unit.humanShieldNumber == _hostage.humanShieldNumber)
			{
				Lists.HumanShields.Remove(_unit);
			}
		}

		GameSounds.instance.PlaySubButton();
		GameSounds.instance.PlayOther(4);
		Open();
	}

	/// <summary>
	/// Freeing changes no resources. It only logs journal entry 39 and removes the hostage and any
	/// matching shield.
	/// </summary>
	public void FreeHostage(Button _button, Hostage _hostage)
	{
		PlayerOperation.HostagesCollected.Remove(_hostage);
		News.AddOtherJournal(39, null, 0);

		// If the hostage was a human shield, remove it
		// ============================================
		for (int i = Lists.HumanShields.Count - 1; i >= 0; i--)
		{
			Unit _unit = Lists.HumanShields[i];
			if (_unit.humanShieldNumber == _hostage.humanShieldNumber)
			{
				Lists.HumanShields.Remove(_unit);
			}
		}

		GameSounds.instance.PlaySubButton();
		GameSounds.instance.PlayOther(5);
		Open();
	}

	/// <summary>
	/// Marks the hostage as a shield and adds a HumanShield unit with the same humanShieldNumber.
	/// That number is the key every removal loop matches on.
	/// </summary>
	public void SetHostageToHumanShield(Hostage _hostage)
	{
		GameSounds.instance.PlaySubButton();
		_hostage.isHumanShield = true;

		// Turn it into a human shield
		// ===========================
		HumanShield _humanShield = new HumanShield();
		_humanShield.isMale = _hostage.isMale;
		_humanShield.humanShieldNumber = _hostage.humanShieldNumber;
		Lists.HumanShields.Add(_humanShield);

		Open();
	}

	/// <summary>
	/// Clears the flag and removes every HumanShields unit with this hostage's humanShieldNumber,
	/// then rebuilds the screen.
	/// </summary>
	public void SetHostageToNotHumanShield(Hostage _hostage)
	{
		GameSounds.instance.PlaySubButton();
		_hostage.isHumanShield = false;

		for (int i = Lists.HumanShields.Count - 1; i >= 0; i--)
		{
			Unit _unit = Lists.HumanShields[i];
			if (_unit.humanShieldNumber == _hostage.humanShieldNumber)
			{
				Lists.HumanShields.Remove(_unit);
			}
		}

		Open();

	}
}
