/*
 * Fills a ledger window that switches between two sections: a ledger of daily, earnings and
 * expense figures with a profit-share control, and a transaction list. Open sets the title and
 * shows the ledger section, and the two toggle methods swap which section is active. Each toggle
 * hides the button for the section now shown and rebuilds that section from the static
 * PlayerOperation and Lists data. Nothing is cached between calls, so each refresh reads the
 * current values.
 */
using UnityEngine;
using UnityEngine.UI;
using static Raiders;

public class LedgerScreen : MonoBehaviour
{
	[Header("Screens")]
	public GameObject LedgerSection;
	public GameObject TransactionsSection;
	[Header("Buttons")]
	public Button LedgerButton;
	public Button TransactionsButton;
	[Header("Labels")]
	public Text ScreenLabel;
	public Text DailyLabel;
	public Text EarningsLabel;
	public Text ExpensesLabel;
	public Text ProfitShareLabel;
	public Text PercentageLabel;
	public Text NoneLabel;
	[Header("Columns")]
	public LedgerRow[] DailyRow;
	public LedgerRow[] EarningsRow;
	public LedgerRow[] ExpensesRow;
	[Header("Buttons")]
	public Button AddButton;
	public Button ReduceButton;
	[Header("Grid")]
	public GridLayoutGroup TransactionsGrid;

	public void Open()
	{
		ScreenLabel.text = GameText.ledger;
		ToggleLedger();
	}

	/// <summary>
	/// Shows the ledger section and offers the transactions button. The profit share and the
	/// figures are refilled before the section is activated, so it never shows values from an
	/// earlier opening.
	/// </summary>
	public void ToggleLedger()
	{
		ToggleButtons.HideButton (LedgerButton);
		ToggleButtons.ShowButton (TransactionsButton);

		PopulateProfitShare();
		PopulateLedger ();
		LedgerSection.gameObject.SetActive (true);
		TransactionsSection.gameObject.SetActive (false);
	}

	/// <summary>
	/// Mirror of ToggleLedger: the transaction grid is rebuilt every time this section is opened.
	/// </summary>
	public void ToggleTransactions()
	{
		ToggleButtons.ShowButton (LedgerButton);
		ToggleButtons.HideButton (TransactionsButton);

		PopulateTransactions();
		LedgerSection.gameObject.SetActive (false);
		TransactionsSection.gameObject.SetActive (true);
	}

	/// <summary>
	/// Writes label text and amount into fixed slots of the row arrays, so each array must hold at
	/// least as many entries as the highest index used here. Amounts use the "n0" format: group
	/// separators and no decimals, so 12345 shows as "12,345" under an English culture.
	/// </summary>
	public void PopulateLedger ()
	{
		DailyLabel.text = GameText.daily;
		EarningsLabel.text = GameText.earnings;
		ExpensesLabel.text = GameText.expenses;

		DailyRow[0].TextLabel.text = GameText.ledgerDaily2;
		DailyRow[0].AmountLabel.text = PlayerOperation.CalculateDailyTaxes().ToString("n0");

		DailyRow[1].TextLabel.text = GameText.ledgerDaily3;
		// The second daily row shows one combined figure: the counterfeiting value plus the
		// gambling den deduction.
		int dailyCounterfeit = PlayerOperation.CalculateDailyCounterfieting () + PlayerOperation.CalculateDailyGamblingDenDeduction ();
		DailyRow[1].AmountLabel.text = dailyCounterfeit.ToString("n0");


		EarningsRow [0].TextLabel.text = GameText.ledgerEarn1;
		EarningsRow [0].AmountLabel.text = PlayerOperation.taxesCollected.ToString("n0");

		EarningsRow [1].TextLabel.text = GameText.ledgerEarn2;
		EarningsRow [1].AmountLabel.text = PlayerOperation.goodsSold.ToString("n0");

		EarningsRow [2].TextLabel.text = GameText.ledgerEarn3;
		EarningsRow [2].AmountLabel.text = PlayerOperation.ransomPayments.ToString("n0");

		EarningsRow [3].TextLabel.text = GameText.ledgerEarn10;
		EarningsRow [3].AmountLabel.text = PlayerOperation.counterfeitEarnings.ToString("n0");

		EarningsRow [4].TextLabel.text = GameText.ledgerEarn11;
		EarningsRow [4].AmountLabel.text = PlayerOperation.gamblingEarnings.ToString("n0");

		EarningsRow [7].TextLabel.text = GameText.ledgerEarn4;
		EarningsRow [7].AmountLabel.text = PlayerOperation.lootedCaravans.ToString("n0");

		EarningsRow [8].TextLabel.text = GameText.ledgerEarn5;
		EarningsRow [8].AmountLabel.text = PlayerOperation.lootedVillages.ToString("n0");

		EarningsRow [9].TextLabel.text = GameText.ledgerEarn6;
		EarningsRow [9].AmountLabel.text = PlayerOperation.eventsEarnings.ToString("n0");

		EarningsRow [10].TextLabel.text = GameText.ledgerEarn7;
		EarningsRow [10].AmountLabel.text = PlayerOperation.demandsCaravans.ToString("n0");

		EarningsRow [11].TextLabel.text = GameText.ledgerEarn8;
		EarningsRow [11].AmountLabel.text = PlayerOperation.demandsVillages.ToString("n0");

		ExpensesRow [0].TextLabel.text = GameText.ledgerExpense1;
		ExpensesRow [0].AmountLabel.text = PlayerOperation.raiderCosts.ToString("n0");

		ExpensesRow [1].TextLabel.text = GameText.ledgerExpense2;
		ExpensesRow [1].AmountLabel.text = PlayerOperation.goodsPurchased.ToString("n0");

		ExpensesRow [2].TextLabel.text = GameText.ledgerExpense3;
		ExpensesRow [2].AmountLabel.text = PlayerOperation.structuresBuilt.ToString("n0");

		ExpensesRow [3].TextLabel.text = GameText.ledgerExpense4;
		ExpensesRow [3].AmountLabel.text = PlayerOperation.graftLosses.ToString("n0");

		ExpensesRow [4].TextLabel.text = GameText.ledgerExpense5;
		ExpensesRow [4].AmountLabel.text = PlayerOperation.gamblingLosses.ToString("n0");
	}

	/// <summary>
	/// Shows the percentage and decides which adjust buttons are visible. Add is hidden at 50 or
	/// more and Reduce at 0 or less, so at 50 only Reduce shows. If the MamalukeTithes law is
	/// adopted, both are hidden whatever the percentage.
	/// </summary>
	public void PopulateProfitShare()
	{
		ProfitShareLabel.text = GameText.profitShare;
		PercentageLabel.text = PlayerOperation.profitSharePercentage+"%";
		if ( PlayerOperation.profitSharePercentage >= 50 )
		{
			ToggleButtons.HideButton(AddButton);
		}else{
			ToggleButtons.ShowButton(AddButton);
		}

		if ( PlayerOperation.profitSharePercentage <= 0 )
		{
			ToggleButtons.HideButton(ReduceButton);
		}else{
			ToggleButtons.ShowButton(ReduceButton);
		}

		if (PlayerOperation.CheckLawAdopted ((int)StatesWindow.Laws.MamalukeTithes))
		{
			ToggleButtons.HideButton(AddButton);
			ToggleButtons.HideButton(ReduceButton);
		}
	}

	public void PopulateTransactions()
	{
		// Destroy takes effect at the end of the frame, so childCount stays the same during this
		// loop and every old item gets removed.
		for ( int i = 0; i < TransactionsGrid.transform.childCount; i++ )
		{
			Destroy( TransactionsGrid.transform.GetChild(i).gameObject );
		}

		foreach( string transaction in Lists.Transactions )
		{
			GameObject listItem = Instantiate( Resources.Load("UI-NewsItem") ) as GameObject;
			listItem.transform.SetParent( TransactionsGrid.transform, false );
			listItem.transform.localPosition = Vector3.zero;
			NewsItem item = listItem.GetComponent<NewsItem>();
			item.newsText.text = transaction;
		}

		NoneLabel.text = GameText.none;

		// The "none" label is shown only when there are no transactions to list.
		if ( Lists.Transactions.Count == 0 )
		{
			NoneLabel.gameObject.SetActive(true);
		}else{
			NoneLabel.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Each click changes the share by 5 points. Both panels are then redrawn so the percentage and
	/// the button states match the new value.
	/// </summary>
	public void IncreaseProfitShare()
	{
		PlayerOperation.AdjustProfitSharePercentage(5);
		PopulateProfitShare ();
		PopulateLedger ();
	}

	public void DecreaseProfitShare()
	{
		PlayerOperation.AdjustProfitSharePercentage(-5);
		PopulateProfitShare ();
		PopulateLedger ();
	}
}
