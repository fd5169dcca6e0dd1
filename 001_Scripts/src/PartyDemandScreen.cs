/*
 * Runs the screen where the player spends fear to take goods from an NPC party: chips, captives,
 * water, meat, beer and, for trading parties, produce. Open stores both parties, fills the message
 * panel and status rows, then sets each AvailableItems row's labels, button visibility, click
 * handlers and tooltips. On each row, ButtonTwo takes one unit, or up to ten with Shift held, and
 * ButtonThree takes as many as fear and capacity allow. Every handler changes the two parties and
 * the player operation, then calls Open again so the rows show the new counts; Open must therefore
 * run before any handler.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PartyDemandScreen : MonoBehaviour {

	/// <summary>
	/// Set only in Open and read by every handler and by the status and message panels.
	/// </summary>
	[HideInInspector]
	Party SelectedPlayerParty;

	/// <summary>
	/// NPC party being demanded from; the handlers lower its counts and Open re-reads them to
	/// refresh the rows.
	/// </summary>
	[HideInInspector]
	NPCParty SelectedEnemyParty;

	[Header ("Message Panel")]
	public MessagePanel MessageSection;

	/// <summary>
	/// Three status rows filled by DemandStatus: index 0 is weight, 1 is fear, 2 is captives.
	/// </summary>
	[Header ("Arrays")]
	public IconTextTwoColumns[] PartyStatus;
	/// <summary>
	/// Rows by fixed index: 0 chips, 1 captives, 2 water, 3 meat, 4 beer, 5 produce; Open writes to
	/// indices 0 through 5, so the array needs at least six entries.
	/// </summary>
	public IconTextTwoColumnsButtonsMarket[] AvailableItems;

	/// <summary>
	/// Counts chips taken across every chip path (single, all and bulk); no other good changes it,
	/// and nothing in this class resets it.
	/// </summary>
	[HideInInspector]
	public int reportAmount;

	//---


	//		  __      ______  _____  ______  __     __  _____  __ __   _____ 
	//		 /\ \    /\  ___\/\  __-/\  ___\/\ \  _ \ \/\  __-/\ \  \\/\  __-
	//		_\_\ \   \ \  __\\ \ \/\ \ \___  \ \ \/ ".\ \ \ \/\ \ \  _\\ \___  \
	//		/\_____\  \ \_____\ \____-\/\_____\ \__/".~\_\ \____-\ \_\  \/\_____\
	//		\/_____/   \/_____/\/____/ \/_____/\/_/   \/_/\/____/ \/_/   \/_____/


	public void Open(Party _party, NPCParty _enemyParty)
	{

		// Stored so the button lambdas and handlers, which take no party arguments, act on the
		// same pair; every handler passes these fields back into Open.
		SelectedPlayerParty = _party;
		SelectedEnemyParty = _enemyParty;

		// Called on the enemy party before any of its counts are read below.
		SelectedEnemyParty.GetTotalInventory();

		// Read once here for the produce checks; the produce loops instead read the weight afresh
		// on each pass, because every unit taken changes it.
		int thisPartyWeight = SelectedPlayerParty.GetInventoryWeight();

		// Panel and status texts are rebuilt on every Open, so values such as fear stay current
		// after each demand.
		PopulateMessagePanel();
		DemandStatus();

		// Every row starts with ButtonOne hidden and ButtonThree active; the per-row code below
		// then shows or hides ButtonTwo and ButtonThree through ToggleButtons.
		for (int i = 0; i < AvailableItems.Length; i++)
		{
			AvailableItems[i].ButtonOne.gameObject.SetActive(false);
			AvailableItems[i].ButtonThree.gameObject.SetActive(true);
		}

		//Chips
		AvailableItems[0].Label.text = GameText.chips;
		// LabelTwo shows the enemy's remaining count and CostLabel the fear charged per unit.
		AvailableItems[0].LabelTwo.text = SelectedEnemyParty.inventoryChips.ToString();
		AvailableItems[0].CostLabel.text = GameData.fearChips.ToString();

		// Both chip buttons need at least one chip left and fear of at least the chip cost; e.g.
		// fear 2 with fearChips 3 hides them. No player capacity enters this check.
		if (SelectedEnemyParty.inventoryChips < 1 || Raiders.PlayerOperation.fear < GameData.fearChips)
		{
			ToggleButtons.HideButton(AvailableItems[0].ButtonTwo);
		}
		else
		{
			ToggleButtons.ShowButton(AvailableItems[0].ButtonTwo);
		}

		if (SelectedEnemyParty.inventoryChips < 1 || Raiders.PlayerOperation.fear < GameData.fearChips)
		{
			ToggleButtons.HideButton(AvailableItems[0].ButtonThree);
		}
		else
		{
			ToggleButtons.ShowButton(AvailableItems[0].ButtonThree);
		}

		// Listeners are cleared before adding because Open runs again after every demand; without
		// this each refresh would stack another handler and one click would demand several times.
		AvailableItems[0].ButtonTwo.onClick.RemoveAllListeners();
		AvailableItems[0].ButtonTwo.onClick.AddListener(() =>
		{
			AddDemandedChips(1);
		});

		AvailableItems[0].ButtonThree.onClick.RemoveAllListeners();
		AvailableItems[0].ButtonThree.onClick.AddListener(() =>
		{
			AddAllChips();
		});

		//Manpower
		AvailableItems[1].Label.text = GameText.prisoners;
		AvailableItems[1].LabelTwo.text = SelectedEnemyParty.captives.ToString();
		AvailableItems[1].CostLabel.text = GameData.fearCaptives.ToString();

		// Taking one captive also needs room: with captives 5 and capacity 5 the button is hidden.
		// ButtonThree below leaves out the capacity test; AddAllManpower checks it per unit inside
		// its loop.
		if (SelectedEnemyParty.captives <= 0 || Raiders.PlayerOperation.fear < GameData.fearCaptives || SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity())
		{
			ToggleButtons.HideButton(AvailableItems[1].ButtonTwo);
		}
		else
		{
			ToggleButtons.ShowButton(AvailableItems[1].ButtonTwo);
		}

		if (SelectedEnemyParty.captives <= 0 || Raiders.PlayerOperation.fear < GameData.fearCaptives)
		{
			ToggleButtons.HideButton(AvailableItems[1].ButtonThree);
		}
		else
		{
			ToggleButtons.ShowButton(AvailableItems[1].ButtonThree);
		}

		AvailableItems[1].ButtonTwo.onClick.RemoveAllListeners();
		AvailableItems[1].ButtonTwo.onClick.AddListener(() =>
		{
			AddDemandedManpower();
		});

		AvailableItems[1].ButtonThree.onClick.RemoveAllListeners();
		AvailableItems[1].ButtonThree.onClick.AddListener(() =>
		{
			AddAllManpower();
		});

		//Water
		AvailableItems[2].Label.text = GameText.water;
		AvailableItems[2].LabelTwo.text = SelectedEnemyParty.inventoryWater.ToString();
		AvailableItems[2].CostLabel.text = GameData.fearWater.ToString();
		AvailableItems[2].Portrait.sprite = GameSprites.instance.Consumables[0];

		// The water, meat and beer rows apply the same three tests to both buttons: the enemy has
		// stock, the player's amount of that good is below GetConsumableCapacity, and fear covers
		// the good's cost.
		if (SelectedEnemyParty.inventoryWater <= 0 || 
		(SelectedPlayerParty.inventoryWater >= SelectedPlayerParty.GetConsumableCapacity()) || Raiders.PlayerOperation.fear < GameData.fearWater)
		{
			ToggleButtons.HideButton(AvailableItems[2].ButtonTwo);
		}
		else
		{
			ToggleButtons.ShowButton(AvailableItems[2].ButtonTwo);
		}

		if (SelectedEnemyParty.inventoryWater <= 0 || 
		(SelectedPlayerParty.inventoryWater >= SelectedPlayerParty.GetConsumableCapacity()) || Raiders.PlayerOperation.fear < GameData.fearWater)
		{
			ToggleButtons.HideButton(AvailableItems[2].ButtonThree);
		}
		else
		{
			ToggleButtons.ShowButton(AvailableItems[2].ButtonThree);
		}

		AvailableItems[2].ButtonTwo.onClick.RemoveAllListeners();
		AvailableItems[2].ButtonTwo.onClick.AddListener(() =>
		{
			// Type indices 0, 1 and 2 mean water, meat and beer in both handlers, matching the
			// Consumables sprite indices set above.
			AddDemandedConsumable(0);
		});

		AvailableItems[2].ButtonThree.onClick.RemoveAllListeners();
		AvailableItems[2].ButtonThree.onClick.AddListener(() =>
		{
			AddAllConsumables(0);
		});

		//Meat
		AvailableItems[3].Label.text = GameText.meat;
		AvailableItems[3].LabelTwo.text = SelectedEnemyParty.inventoryMeat.ToString();
		AvailableItems[3].CostLabel.text = GameData.fearMeat.ToString();
		AvailableItems[3].Portrait.sprite = GameSprites.instance.Consumables[1];

		if (SelectedEnemyParty.inventoryMeat <= 0 || 
		(SelectedPlayerParty.inventoryMeat >= SelectedPlayerParty.GetConsumableCapacity()) || Raiders.PlayerOperation.fear < GameData.fearMeat)
		{
			ToggleButtons.HideButton(AvailableItems[3].ButtonTwo);
		}
		else
		{
			ToggleButtons.ShowButton(AvailableItems[3].ButtonTwo);
		}

		if (SelectedEnemyParty.inventoryMeat <= 0 || 
		(SelectedPlayerParty.inventoryMeat >= SelectedPlayerParty.GetConsumableCapacity()) || Raiders.PlayerOperation.fear < GameData.fearMeat)
		{
			ToggleButtons.HideButton(AvailableItems[3].ButtonThree);
		}
		else
		{
			ToggleButtons.ShowButton(AvailableItems[3].ButtonThree);
		}

		AvailableItems[3].ButtonTwo.onClick.RemoveAllListeners();
		AvailableItems[3].ButtonTwo.onClick.AddListener(() =>
		{
			AddDemandedConsumable(1);
		});

		AvailableItems[3].ButtonThree.onClick.RemoveAllListeners();
		AvailableItems[3].ButtonThree.onClick.AddListener(() =>
		{
			AddAllConsumables(1);
		});

		//Beer
		AvailableItems[4].Label.text = GameText.beer;
		AvailableItems[4].LabelTwo.text = SelectedEnemyParty.inventoryBeer.ToString();
		AvailableItems[4].CostLabel.text = GameData.fearBeer.ToString();
		AvailableItems[4].Portrait.sprite = GameSprites.instance.Consumables[2];

		if (SelectedEnemyParty.inventoryBeer <= 0 || 
		(SelectedPlayerParty.inventoryBeer >= SelectedPlayerParty.GetConsumableCapacity()) || Raiders.PlayerOperation.fear < GameData.fearBeer)
		{
			ToggleButtons.HideButton(AvailableItems[4].ButtonTwo);
		}
		else
		{
			ToggleButtons.ShowButton(AvailableItems[4].ButtonTwo);
		}

		if (SelectedEnemyParty.inventoryBeer <= 0 || 
		(SelectedPlayerParty.inventoryBeer >= SelectedPlayerParty.GetConsumableCapacity()) || Raiders.PlayerOperation.fear < GameData.fearBeer)
		{
			ToggleButtons.HideButton(AvailableItems[4].ButtonThree);
		}
		else
		{
			ToggleButtons.ShowButton(AvailableItems[4].ButtonThree);
		}

		AvailableItems[4].ButtonTwo.onClick.RemoveAllListeners();
		AvailableItems[4].ButtonTwo.onClick.AddListener(() =>
		{
			AddDemandedConsumable(2);
		});

		AvailableItems[4].ButtonThree.onClick.RemoveAllListeners();
		AvailableItems[4].ButtonThree.onClick.AddListener(() =>
		{
			AddAllConsumables(2);
		});

		// Produce (Trader only)
		if (SelectedEnemyParty.partyType == PartyType.Trading)
		{
			AvailableItems[5].gameObject.SetActive(true);
			AvailableItems[5].Label.text = ProduceUtility.ProduceName(SelectedEnemyParty.produceType);
			AvailableItems[5].LabelTwo.text = SelectedEnemyParty.partyTotalProduceInventory.ToString();
			AvailableItems[5].CostLabel.text = ProduceUtility.ProduceFear(SelectedEnemyParty.produceType).ToString();
			// Resources is indexed by the produce type itself, so produceType must be a valid
			// index into it.
			AvailableItems[5].Portrait.sprite = GameSprites.instance.Resources[SelectedEnemyParty.produceType];

			// Besides stock and fear, WeightCheck decides from the current weight whether the
			// player party can carry more of this produce.
			if (SelectedEnemyParty.partyTotalProduceInventory <= 0 || ProduceUtility.WeightCheck(thisPartyWeight, SelectedEnemyParty.produceType, SelectedPlayerParty) == false || Raiders.PlayerOperation.fear < ProduceUtility.ProduceFear(SelectedEnemyParty.produceType))
			{
				ToggleButtons.HideButton(AvailableItems[5].ButtonTwo);
			}
			else
			{
				ToggleButtons.ShowButton(AvailableItems[5].ButtonTwo);
			}

			if (SelectedEnemyParty.partyTotalProduceInventory <= 0 || ProduceUtility.WeightCheck(thisPartyWeight, SelectedEnemyParty.produceType, SelectedPlayerParty) == false || Raiders.PlayerOperation.fear < ProduceUtility.ProduceFear(SelectedEnemyParty.produceType))
			{
				ToggleButtons.HideButton(AvailableItems[5].ButtonThree);
			}
			else
			{
				ToggleButtons.ShowButton(AvailableItems[5].ButtonThree);
			}

			AvailableItems[5].ButtonTwo.onClick.RemoveAllListeners();
			AvailableItems[5].ButtonTwo.onClick.AddListener(() =>
			{
				AddDemandedProduce();
			});

			AvailableItems[5].ButtonThree.onClick.RemoveAllListeners();
			AvailableItems[5].ButtonThree.onClick.AddListener(() =>
			{
				AddAllProduce();
			});
		}
		// Hide if player calls on another type of party
		else
		{
			AvailableItems[5].gameObject.SetActive(false);
		}

		// Runs after all rows are toggled so it reads their final interactable state: a
		// non-interactable ButtonTwo or ButtonThree gets the CaravanNoFear tooltip, an
		// interactable one gets 0.
		for (int i = 0; i < AvailableItems.Length; i++)
		{
			TooltipTrigger TooltipOne = AvailableItems[i].ButtonOne.GetComponent<TooltipTrigger>();
			TooltipTrigger TooltipTwo = AvailableItems[i].ButtonTwo.GetComponent<TooltipTrigger>();
			TooltipTrigger TooltipThree = AvailableItems[i].ButtonThree.GetComponent<TooltipTrigger>();

			if (AvailableItems[i].ButtonTwo.interactable == false)
			{ TooltipTwo.tooltipNumber = TooltipName.CaravanNoFear; }
			else
			{ TooltipTwo.tooltipNumber = 0; }

			if (AvailableItems[i].ButtonThree.interactable == false)
			{ TooltipThree.tooltipNumber = TooltipName.CaravanNoFear; }
			else
			{ TooltipThree.tooltipNumber = 0; }
		}
	}

	/// <summary>
	/// The dialogue text is chosen from the current fear value. The player portrait shows the unit
	/// picked by UnitIndexToShow; the enemy portrait always shows the first attached unit, so the
	/// enemy party needs at least one.
	/// </summary>
	public void PopulateMessagePanel()
	{
		// Portraits
		MessageSection.MessageLabel.text = MessageOutput.GetDemandDialogue(Raiders.PlayerOperation.fear);
		MessageSection.PlayerPortrait.BuildPortrait(SelectedPlayerParty.UnitsAttached[Raiders.PlayerOperation.UnitIndexToShow(SelectedPlayerParty.UnitsAttached)]);
		MessageSection.EnemyPortrait.BuildPortrait(SelectedEnemyParty.UnitsAttached[0]);
	}

	/// <summary>
	/// Writes the weight, fear and captive rows. The "n0" format groups thousands with no decimals
	/// under the current culture, e.g. 12345 of 20000 shows as 12,345/20,000 in an English culture.
	/// </summary>
	void DemandStatus()
	{
		int PlayerPartyWeight = SelectedPlayerParty.GetInventoryWeight();

		PartyStatus[0].Label.text = GameText.weight;
		PartyStatus[0].LabelTwo.text = PlayerPartyWeight.ToString("n0") + "/" + SelectedPlayerParty.GetWeightCapacity().ToString("n0");
		PartyStatus[1].Label.text = GameText.fear;
		PartyStatus[1].LabelTwo.text = Raiders.PlayerOperation.fear.ToString();
		PartyStatus[2].Label.text = GameText.captives;
		PartyStatus[2].LabelTwo.text = SelectedPlayerParty.captives + "/" + SelectedPlayerParty.GetCaptiveCapacity();
	}

	/// <summary>
	/// Demand and process chips
	/// </summary>
	public void AddDemandedChips(int _amount)
	{
		// Shift, left or right, reroutes the click to the bulk version and returns so the
		// single-unit path does not also run.
		if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
		{ AddMultipleChips(); return; }

		// The listener wired in Open passes 1.
		int AmountToDemand = _amount;

		//Actually take the items
		Raiders.PlayerOperation.AdjustChips(AmountToDemand);
		Raiders.PlayerOperation.demandsCaravans += AmountToDemand;
		SelectedEnemyParty.inventoryChips -= AmountToDemand;
		// The fear cost is charged once per click, whatever the amount.
		Raiders.PlayerOperation.SubtractFear(GameData.fearChips);
		reportAmount++;
		SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
		// Reopening re-evaluates every button against the new counts and fear, which is what hides
		// this button once chips or fear run out.
		Open(SelectedPlayerParty, SelectedEnemyParty);
	}

	/// <summary>
	/// Demand and process manpower
	/// </summary>
	public void AddDemandedManpower()
	{
		if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
		{ AddMultipleManpower(); return; }

		// Returns without change when the captive hold is full, the same case in which Open hides
		// ButtonTwo.
		if (SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity())
		{ return; }

		SelectedPlayerParty.captives += 1;
		SelectedEnemyParty.captives -= 1;

		Raiders.PlayerOperation.SubtractFear(GameData.fearCaptives);
		SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
		Open(SelectedPlayerParty, SelectedEnemyParty);
	}

	/// <summary>
	/// Demand and process trading produce
	/// </summary>
	public void AddDemandedProduce()
	{
		if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
		{ AddMultipleProduce(); return; }

		// Moves one unit of produce between the parties through ProduceUtility; the fear cost is
		// looked up from the enemy's produceType.
		ProduceUtility.AddProduceFromPartyDemand(SelectedEnemyParty, SelectedPlayerParty, 1);

		Raiders.PlayerOperation.SubtractFear(ProduceUtility.ProduceFear(SelectedEnemyParty.produceType));
		SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
		Open(SelectedPlayerParty, SelectedEnemyParty);
	}

	/// <summary>
	/// Demand and process consumables
	/// </summary>
	public void AddDemandedConsumable(int _type)
	{
		if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
		{ AddMultipleConsumables(_type); return; }

		switch (_type)
		{
			case 0:
			SelectedPlayerParty.inventoryWater += 1;
			SelectedEnemyParty.inventoryWater -= 1;
			Raiders.PlayerOperation.waterDemanded += 1;
			Raiders.PlayerOperation.SubtractFear(GameData.fearWater);
			break;

			case 1:
			SelectedPlayerParty.inventoryMeat += 1;
			SelectedEnemyParty.inventoryMeat -= 1;
			Raiders.PlayerOperation.meatDemanded += 1;
			Raiders.PlayerOperation.SubtractFear(GameData.fearMeat);
			break;

			case 2:
			SelectedPlayerParty.inventoryBeer += 1;
			SelectedEnemyParty.inventoryBeer -= 1;
			Raiders.PlayerOperation.beerDemanded += 1;
			Raiders.PlayerOperation.SubtractFear(GameData.fearBeer);
			break;

			case 3:
			break;
		}

		SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
		Open(SelectedPlayerParty, SelectedEnemyParty);
	}

	//		   ____   __   __     __  __     ______    
	//		  /\  __-.\ \ \  _ \ /\ \/\ \   /    / \   
	//		  \ \ \/\ \\ \ \/ ".\\ \ \-./\ \ \____  \  
	//		   \ \____- \ \ \__/".~\ \_\ \ \_\/\_____\ 
	//		    \/____/  \_\/_/   \/_/\/_/  \/'/\/_____/

	/// <summary>
	/// How much fear the player has determines how many items are taken/all chips
	/// </summary>
	public void AddAllChips()
	{
		// Takes one chip per pass until the enemy has none or fear drops below the cost. E.g. fear
		// 10, cost 3, 5 chips: if SubtractFear lowers fear by the cost, passes leave fear 7, 4, 1
		// and the loop stops after 3 chips.
		while (SelectedEnemyParty.inventoryChips != 0)
		{
			if (Raiders.PlayerOperation.fear >= GameData.fearChips)
			{
				Raiders.PlayerOperation.AdjustChips(1);
				Raiders.PlayerOperation.demandsCaravans += 1;
				SelectedEnemyParty.AdjustNPCChips(-1);
				Raiders.PlayerOperation.SubtractFear(GameData.fearChips);
				reportAmount++;
			}
			else break;
		}

		// Achievement activation and UpdateStats run once after the loop, even when nothing was
		// taken.
		SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
		HeaderPanel.instance.UpdateStats();
		Open(SelectedPlayerParty, SelectedEnemyParty);
	}

	/// <summary>
	/// How much fear the player has determines how many items are taken
	/// </summary>
	public void AddAllManpower()
	{
		// Each pass also rechecks captive capacity, so the loop stops at whichever limit comes
		// first: enemy captives, fear or room.
		while (SelectedEnemyParty.captives != 0)
		{
			if (Raiders.PlayerOperation.fear >= GameData.fearCaptives && SelectedPlayerParty.captives < SelectedPlayerParty.GetCaptiveCapacity())
			{
				SelectedPlayerParty.captives += 1;
				SelectedEnemyParty.captives -= 1;
				Raiders.PlayerOperation.SubtractFear(GameData.fearCaptives);
				SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
			}
			else break;
		}

		HeaderPanel.instance.UpdateStats();
		Open(SelectedPlayerParty, SelectedEnemyParty);
	}

	/// <summary>
	/// How much fear the player has determines how many items are taken
	/// </summary>
	public void AddAllConsumables(int _type)
	{
		// The same per-unit loop for each consumable stops when the enemy runs out, fear falls
		// below that good's cost, or the player reaches GetConsumableCapacity. A _type other than
		// 0 to 2 takes nothing but still refreshes.
		switch (_type)
		{
			case 0:
			while (SelectedEnemyParty.inventoryWater != 0)
			{
				if (Raiders.PlayerOperation.fear >= GameData.fearWater && SelectedPlayerParty.inventoryWater < SelectedPlayerParty.GetConsumableCapacity())
				{
					SelectedPlayerParty.inventoryWater += 1;
					SelectedEnemyParty.inventoryWater -= 1;
					Raiders.PlayerOperation.waterDemanded += 1;
					Raiders.PlayerOperation.SubtractFear(GameData.fearWater);
					SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
				}
				else break;
			}
			break;

			case 1:
			while (SelectedEnemyParty.inventoryMeat != 0)
			{
				if (Raiders.PlayerOperation.fear >= GameData.fearMeat && SelectedPlayerParty.inventoryMeat < SelectedPlayerParty.GetConsumableCapacity())
				{
					SelectedPlayerParty.inventoryMeat += 1;
					SelectedEnemyParty.inventoryMeat -= 1;
					Raiders.PlayerOperation.meatDemanded += 1;
					Raiders.PlayerOperation.SubtractFear(GameData.fearMeat);
					SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
				}
				else break;
			}
			break;

			case 2:
			while (SelectedEnemyParty.inventoryBeer != 0)
			{
				if (Raiders.PlayerOperation.fear >= GameData.fearBeer && SelectedPlayerParty.inventoryBeer < SelectedPlayerParty.GetConsumableCapacity())
				{
					SelectedPlayerParty.inventoryBeer += 1;
					SelectedEnemyParty.inventoryBeer -= 1;
					Raiders.PlayerOperation.beerDemanded += 1;
					Raiders.PlayerOperation.SubtractFear(GameData.fearBeer);
					SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
				}
				else break;
			}
			break;
		}

		HeaderPanel.instance.UpdateStats();
		Open(SelectedPlayerParty, SelectedEnemyParty);
	}

	/// <summary>
	/// How much fear the player has determines how many items are taken
	/// </summary>
	public void AddAllProduce()
	{
		// Weight is re-read on every pass because each unit added raises it; a value read before
		// the loop would let WeightCheck keep passing after the party is full.
		while (SelectedEnemyParty.partyTotalProduceInventory != 0)
		{
			if (Raiders.PlayerOperation.fear >= ProduceUtility.ProduceFear(SelectedEnemyParty.produceType) && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), SelectedEnemyParty.produceType, SelectedPlayerParty))
			{
				ProduceUtility.AddProduceFromPartyDemand(SelectedEnemyParty, SelectedPlayerParty, 1);

				Raiders.PlayerOperation.SubtractFear(ProduceUtility.ProduceFear(SelectedEnemyParty.produceType));
				SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
			}
			else break;
		}

		HeaderPanel.instance.UpdateStats();
		Open(SelectedPlayerParty, SelectedEnemyParty);
	}

	//		   __    __     __  __     __         __     ______   __       __     ______   ______     ______    
	//		  /\ "-./  \   /\ \/\ \   /\ \       / /    /\__  _\ /\ \     /\ \   /\  ___\ /\  ___\   /\  ___\   
	//		  \ \ \-./\ \  \ \ \_\ \  \ \ \     / /     \/_/\ \/ \ \ \____\ \ \  \ \  __\ \ \  __\   \ \___  \  
	//		   \ \_\ \ \_\  \ \_____\  \ \_\   / /         \ \_\  \ \_____\\ \_\  \ \_____\\ \_____\  \/\_____\ 
	//		    \/_/  \/_/   \/_____/   \/_/   \/_/          \/_/   \/_____/ \/_/   \/_____/ \/_____/   \/_____/ 

	/// <summary>
	/// Demand and process chips, in bulk
	/// </summary>
	public void AddMultipleChips()
	{
		// hitCount starts at 1 and the loop runs while it is below 11, so at most 10 chips are
		// taken per Shift-click; it advances only on a successful take, and a failed check breaks
		// out.
		int hitCount = 1;
		int maxHitCount = 11;
		while (hitCount < maxHitCount && SelectedEnemyParty.inventoryChips != 0)
		{
			if (Raiders.PlayerOperation.fear >= GameData.fearChips)
			{
				Raiders.PlayerOperation.AdjustChips(1);
				Raiders.PlayerOperation.demandsCaravans += 1;
				SelectedEnemyParty.AdjustNPCChips(-1);
				Raiders.PlayerOperation.SubtractFear(GameData.fearChips);
				reportAmount++;
				hitCount++;
			}
			else  break;
		}

		SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
		HeaderPanel.instance.UpdateStats();
		Open(SelectedPlayerParty, SelectedEnemyParty);
	}

	/// <summary>
	/// Demand and process manpower, in bulk
	/// </summary>
	public void AddMultipleManpower()
	{
		// The same ten-unit cap as the chip bulk path, with captive capacity checked per unit.
		int hitCount = 1;
		int maxHitCount = 11;
		while (hitCount < maxHitCount && SelectedEnemyParty.captives != 0)
		{
			if (Raiders.PlayerOperation.fear >= GameData.fearCaptives && SelectedPlayerParty.captives < SelectedPlayerParty.GetCaptiveCapacity())
			{
				SelectedPlayerParty.captives += 1;
				SelectedEnemyParty.captives -= 1;
				Raiders.PlayerOperation.SubtractFear(GameData.fearCaptives);
				SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
				hitCount++;
			}
			else break;
		}

		HeaderPanel.instance.UpdateStats();
		Open(SelectedPlayerParty, SelectedEnemyParty);
	}

	/// <summary>
	/// Demand and process consumables, in bulk
	/// </summary>
	public void AddMultipleConsumables(int _type)
	{
		// A ten-unit cap shared by the three consumable loops; only one case runs per call, so the
		// counter never carries over between types.
		int hitCount = 1;
		int maxHitCount = 11;
		switch (_type)
		{
			case 0:
				while (hitCount < maxHitCount && SelectedEnemyParty.inventoryWater != 0)
				{
					if (Raiders.PlayerOperation.fear >= GameData.fearWater && SelectedPlayerParty.inventoryWater < SelectedPlayerParty.GetConsumableCapacity())
					{
						SelectedPlayerParty.inventoryWater += 1;
						SelectedEnemyParty.inventoryWater -= 1;
						Raiders.PlayerOperation.waterDemanded += 1;
						Raiders.PlayerOperation.SubtractFear(GameData.fearWater);
						SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
						hitCount++;
					}
					else break;
				}
				break;

			case 1:
				while (hitCount < maxHitCount && SelectedEnemyParty.inventoryMeat != 0)
				{
					if (Raiders.PlayerOperation.fear >= GameData.fearMeat && SelectedPlayerParty.inventoryMeat < SelectedPlayerParty.GetConsumableCapacity())
					{
						SelectedPlayerParty.inventoryMeat += 1;
						SelectedEnemyParty.inventoryMeat -= 1;
						Raiders.PlayerOperation.meatDemanded += 1;
						Raiders.PlayerOperation.SubtractFear(GameData.fearMeat);
						SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
						hitCount++;
					}
					else break;
				}
				break;

			case 2:
				while (hitCount < maxHitCount && SelectedEnemyParty.inventoryBeer != 0)
				{
					if (Raiders.PlayerOperation.fear >= GameData.fearBeer && SelectedPlayerParty.inventoryBeer < SelectedPlayerParty.GetConsumableCapacity())
					{
						SelectedPlayerParty.inventoryBeer += 1;
						SelectedEnemyParty.inventoryBeer -= 1;
						Raiders.PlayerOperation.beerDemanded += 1;
						Raiders.PlayerOperation.SubtractFear(GameData.fearBeer);
						SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
						hitCount++;
					}
					else break;
				}
				break;
		}

		HeaderPanel.instance.UpdateStats();
		Open(SelectedPlayerParty, SelectedEnemyParty);
	}

	/// <summary>
	/// Demand and process produce, in bulk
	/// </summary>
	public void AddMultipleProduce()
	{
		// Bulk produce take, capped at ten units, re-reading the weight on each pass as in
		// AddAllProduce.
		int hitCount = 1;
		int maxHitCount = 11;
		while (hitCount < maxHitCount && SelectedEnemyParty.partyTotalProduceInventory != 0)
		{
			if (Raiders.PlayerOperation.fear >= ProduceUtility.ProduceFear(SelectedEnemyParty.produceType) && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), SelectedEnemyParty.produceType, SelectedPlayerParty))
			{
				ProduceUtility.AddProduceFromPartyDemand(SelectedEnemyParty, SelectedPlayerParty, 1);

				Raiders.PlayerOperation.SubtractFear(ProduceUtility.ProduceFear(SelectedEnemyParty.produceType));
				SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
				hitCount++;
			}
			else break;
		}

		HeaderPanel.instance.UpdateStats();
		Open(SelectedPlayerParty, SelectedEnemyParty);
	}
}
