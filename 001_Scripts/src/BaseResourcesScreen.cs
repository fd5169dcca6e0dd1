/*
 * Runs a two-column transfer screen between a player party and the first base in
 * Lists.PlayerBaseList, covering four consumables and fourteen resources. Open stores the party, a
 * hideout reference and a right-click flag. It then runs four Populate methods, which write each
 * row's name and count text and show or hide the row's two buttons depending on whether the source
 * is empty or the destination is full. The transfer methods move one unit per click, up to ten
 * with Shift held, or as many as fit, by editing both inventories directly. Each transfer path
 * ends by calling Open again with the flag cleared, so every label and button is rebuilt from the
 * new counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseResourcesScreen : MonoBehaviour
{
    /// <summary>
    /// Party on the left-hand column. Every Populate and transfer method dereferences it without a
    /// null check, so Open must have been called with a real party before any button on this screen
    /// is used.
    /// </summary>
    [HideInInspector]
    public Party SelectedPlayerParty;

    /// <summary>
    /// Stored by Open and handed straight back to Open on every refresh after a transfer. The stock
    /// that is read and written throughout this class is Lists.PlayerBaseList[0], not this field.
    /// </summary>
    [HideInInspector]
    public RaiderHideout SelectedRaiderBase;

    [Header("Labels")]
	public Text PartyResourceLabel;
	public Text BanditBaseResourceLabel;
    /// <summary>
    /// Label holds the localized word for weight; LabelTwo holds either "--" or the party's current
    /// weight over its capacity.
    /// </summary>
    public IconTextTwoColumns WeightLabel;

    [Header("Buttons")]
    public Button TransferButton;
    /// <summary>
    /// Mirrors the global Raiders.PlayerOperation.allowButcheringOfCamels flag; it is filled in by
    /// PopulateCamelsToggles at the end of each Open.
    /// </summary>
    public Toggle AllowButcheringToggle;

    [Header("Consumable Arrays")]
    public IconTextTwoButtons[] PartyConsumables;
    /// <summary>
    /// Same water, meat, beer, ammo order as PartyConsumables, showing the base's stock against the
    /// operation's resource capacity instead of the party's consumable capacity.
    /// </summary>
    public IconTextTwoButtons[] OrganizationConsumables;

    [Header("Resource Arrays")]
    public IconTextTwoButtons[] PartyResources;
    /// <summary>
    /// Same fourteen-row order as PartyResources. The transfer methods' _type values 0 to 13 follow
    /// this order too, so reordering the rows means reordering every switch below.
    /// </summary>
    public IconTextTwoButtons[] OrganizationResources;

    /// <summary>
    /// When true, the party column shows "--" instead of counts and every transfer button on both
    /// sides is hidden, leaving only the base figures visible. Each transfer method reopens the
    /// screen with false, so this mode ends after any transfer.
    /// </summary>
    public bool rightClicked;

    /// <summary>
    /// Entry point and refresh routine in one: it overwrites all three state fields and redraws
    /// everything, which is why each transfer simply calls it again rather than patching individual
    /// rows.
    /// </summary>
    public void Open(Party _party, RaiderHideout _base, bool _rightClicked)
	{
		SelectedPlayerParty = _party;
		SelectedRaiderBase = _base;
		rightClicked = _rightClicked;

		PartyResourceLabel.text = "";
		BanditBaseResourceLabel.text = "";
        TransferButton.gameObject.SetActive(false);

        PartyResourceLabel.text = GameText.party;
		BanditBaseResourceLabel.text = GameText.hideout;

		// The four sections are independent of each other; each reads rightClicked, which must
		// already be set above, and each reads the live inventories, so calling Open after any
		// change brings the whole screen up to date.
		PopulatePartyConsumables ();
        PopulateOrganizationConsumablesSection ();
		PopulatePartyResources ();
        PopulateOrganizationResourcesSection ();

		// Default weight text for right-click mode; the branch below replaces the dash when the
		// party's figures are meant to be shown.
		WeightLabel.Label.text = GameText.weight;
		WeightLabel.LabelTwo.text = "--";

		if (!rightClicked)
        {
            WeightLabel.Label.text = GameText.weight;
            // "n0" gives group separators and no decimals, so a weight of 12500 against a capacity
            // of 20000 reads "12,500/20,000" under an English culture.
            WeightLabel.LabelTwo.text = SelectedPlayerParty.GetInventoryWeight().ToString("n0") + "/" + SelectedPlayerParty.GetWeightCapacity().ToString("n0");
        }

        TransferButton.gameObject.SetActive(false);

        // Runs on every Open, including the refresh after each transfer, so the toggle is re-read
        // from the global flag each time the screen redraws.
        PopulateCamelsToggles ();
    }

    /// <summary>
    /// Binds the butchering toggle to Raiders.PlayerOperation.allowButcheringOfCamels in both
    /// directions: the flag sets the toggle's state, and later clicks write the new value back into
    /// the flag.
    /// </summary>
    void PopulateCamelsToggles()
    {
        AllowButcheringToggle.GetComponentInChildren<Text> ().text = GameText.allowButcheringOfCamels;
        // isOn is assigned before this call attaches its listener, so the delegate added below
        // does not run for this initial assignment.
        AllowButcheringToggle.isOn = Raiders.PlayerOperation.allowButcheringOfCamels;
        AllowButcheringToggle.onValueChanged.AddListener (delegate(bool value) {
            // Writes straight to the shared operation object; nothing on this screen reads the
            // flag again until the next Open.
            Raiders.PlayerOperation.allowButcheringOfCamels = value;
        });
    }

	/// <summary>
	/// Fills the party consumable rows. When not in right-click mode it shows "count/capacity"
	/// using the party's single consumable capacity for all four types; for example, 30 water with
	/// a capacity of 50 reads "30/50".
	/// </summary>
	public void PopulatePartyConsumables()
	{
		// The right-click branch below keeps the row names but replaces every count with "--".
		if (!rightClicked)
		{
			PartyConsumables [0].Label.text = GameText.water;
			PartyConsumables [0].LabelTwo.text = SelectedPlayerParty.inventoryWater + "/" + SelectedPlayerParty.GetConsumableCapacity ();

			PartyConsumables [1].Label.text = GameText.meat;
			PartyConsumables [1].LabelTwo.text = SelectedPlayerParty.inventoryMeat + "/" + SelectedPlayerParty.GetConsumableCapacity ();

			PartyConsumables [2].Label.text = GameText.beer;
			PartyConsumables [2].LabelTwo.text = SelectedPlayerParty.inventoryBeer + "/" + SelectedPlayerParty.GetConsumableCapacity ();

            PartyConsumables [3].Label.text = GameText.ammo;
            PartyConsumables [3].LabelTwo.text = SelectedPlayerParty.inventoryAmmo + "/" + SelectedPlayerParty.GetConsumableCapacity ();
        } else
        {
            PartyConsumables [0].Label.text = GameText.water;
            PartyConsumables [0].LabelTwo.text = "--";

            PartyConsumables [1].Label.text = GameText.meat;
            PartyConsumables [1].LabelTwo.text = "--";

            PartyConsumables [2].Label.text = GameText.beer;
            PartyConsumables [2].LabelTwo.text = "--";

            PartyConsumables [3].Label.text = GameText.ammo;
            PartyConsumables [3].LabelTwo.text = "--";
        }

		// Buttons are first shown for every row and then hidden row by row. The first step
		// matters: a button hidden on an earlier Open would otherwise stay hidden even after the
		// condition that hid it has cleared.
		if (!rightClicked)
		{
			foreach (IconTextTwoButtons icon in PartyConsumables)
			{
				ToggleButtons.ShowButton (icon.SmallButton);
				ToggleButtons.ShowButton (icon.LargeButton);
			}

			// Party-to-base buttons are hidden when the party has none of the item or the base
			// already holds at least the resource capacity. With capacity 100, base water 100
			// hides them; base water 99 with party water 5 leaves them visible.
			if (SelectedPlayerParty.inventoryWater == 0 || Lists.PlayerBaseList [0].inventoryWater >= Raiders.PlayerOperation.CalculateResourceCapacity ())
			{
				ToggleButtons.HideButton (PartyConsumables [0].SmallButton);
				ToggleButtons.HideButton (PartyConsumables [0].LargeButton);
			}

			if (SelectedPlayerParty.inventoryMeat == 0 || Lists.PlayerBaseList [0].inventoryMeat >= Raiders.PlayerOperation.CalculateResourceCapacity ())
			{
				ToggleButtons.HideButton (PartyConsumables [1].SmallButton);
				ToggleButtons.HideButton (PartyConsumables [1].LargeButton);
			}

			if (SelectedPlayerParty.inventoryBeer == 0 || Lists.PlayerBaseList [0].inventoryBeer >= Raiders.PlayerOperation.CalculateResourceCapacity ())
			{
				ToggleButtons.HideButton (PartyConsumables [2].SmallButton);
				ToggleButtons.HideButton (PartyConsumables [2].LargeButton);
			}

			if (SelectedPlayerParty.inventoryAmmo == 0 || Lists.PlayerBaseList [0].inventoryAmmo >= Raiders.PlayerOperation.CalculateResourceCapacity ())
			{
				ToggleButtons.HideButton (PartyConsumables [3].SmallButton);
				ToggleButtons.HideButton (PartyConsumables [3].LargeButton);
			}
		} else
		{
			// In right-click mode every row's buttons are hidden, whatever the counts.
			foreach (IconTextTwoButtons icon in PartyConsumables)
			{
				ToggleButtons.HideButton (icon.SmallButton);
				ToggleButtons.HideButton (icon.LargeButton);
			}
		}
	}

	/// <summary>
	/// Fills the base consumable rows as "base count/resource capacity" and sets their
	/// base-to-party buttons. Unlike the party column, these numbers are shown even in right-click
	/// mode.
	/// </summary>
	public void PopulateOrganizationConsumablesSection()
	{
		OrganizationConsumables [0].Label.text = GameText.water;
		// Lists.PlayerBaseList[0] must exist; an empty list would throw here on every Open.
		OrganizationConsumables [0].LabelTwo.text = Lists.PlayerBaseList [0].inventoryWater + "/" + Raiders.PlayerOperation.CalculateResourceCapacity ();

		OrganizationConsumables [1].Label.text = GameText.meat;
		OrganizationConsumables [1].LabelTwo.text = Lists.PlayerBaseList [0].inventoryMeat + "/" + Raiders.PlayerOperation.CalculateResourceCapacity ();

		OrganizationConsumables [2].Label.text = GameText.beer;
		OrganizationConsumables [2].LabelTwo.text = Lists.PlayerBaseList [0].inventoryBeer + "/" + Raiders.PlayerOperation.CalculateResourceCapacity ();

        OrganizationConsumables [3].Label.text = GameText.ammo;
        OrganizationConsumables [3].LabelTwo.text = Lists.PlayerBaseList [0].inventoryAmmo + "/" + Raiders.PlayerOperation.CalculateResourceCapacity();

        // The base rows do not use SelectedPlayerParty for their labels, but their button rules
        // below read it, and that only happens outside right-click mode.
        if (!rightClicked)
		{
			foreach (IconTextTwoButtons icon in OrganizationConsumables)
			{
				ToggleButtons.ShowButton (icon.SmallButton);
				ToggleButtons.ShowButton (icon.LargeButton);
			}

			// Base-to-party buttons are hidden when the base is empty or the party is already at
			// or above its consumable capacity. The <= means a party holding exactly 50 of 50
			// water cannot receive more.
			if (Lists.PlayerBaseList [0].inventoryWater == 0 || SelectedPlayerParty.GetConsumableCapacity () <= SelectedPlayerParty.inventoryWater)
			{
				ToggleButtons.HideButton (OrganizationConsumables [0].SmallButton);
				ToggleButtons.HideButton (OrganizationConsumables [0].LargeButton);
			}

			if (Lists.PlayerBaseList [0].inventoryMeat == 0 || SelectedPlayerParty.GetConsumableCapacity () <= SelectedPlayerParty.inventoryMeat)
			{
				ToggleButtons.HideButton (OrganizationConsumables [1].SmallButton);
				ToggleButtons.HideButton (OrganizationConsumables [1].LargeButton);
			}

			if (Lists.PlayerBaseList [0].inventoryBeer == 0 || SelectedPlayerParty.GetConsumableCapacity () <= SelectedPlayerParty.inventoryBeer)
			{
				ToggleButtons.HideButton (OrganizationConsumables [2].SmallButton);
				ToggleButtons.HideButton (OrganizationConsumables [2].LargeButton);
			}

			if (Lists.PlayerBaseList [0].inventoryAmmo == 0 || SelectedPlayerParty.GetConsumableCapacity () <= SelectedPlayerParty.inventoryAmmo)
			{
				ToggleButtons.HideButton (OrganizationConsumables [3].SmallButton);
				ToggleButtons.HideButton (OrganizationConsumables [3].LargeButton);
			}
		} else
		{
			foreach (IconTextTwoButtons icon in OrganizationConsumables)
			{
				ToggleButtons.HideButton (icon.SmallButton);
				ToggleButtons.HideButton (icon.LargeButton);
			}
		}
	}

	/// <summary>
	/// Fills the fourteen party resource rows with the party's raw count only; no capacity is shown
	/// on this side, because the party's limit for resources is weight rather than a per-item cap.
	/// </summary>
	public void PopulatePartyResources()
	{
		if (!rightClicked)
		{
			PartyResources [0].Label.text = GameText.camels;
			// Concatenating with "" turns the count into its plain string, so 12 camels reads
			// "12".
			PartyResources [0].LabelTwo.text = "" + SelectedPlayerParty.inventoryCamels;

			PartyResources [1].Label.text = GameText.cattle;
			PartyResources [1].LabelTwo.text = "" + SelectedPlayerParty.inventoryCattle;

			PartyResources [2].Label.text = GameText.cotton;
			PartyResources [2].LabelTwo.text = "" + SelectedPlayerParty.inventoryCotton;

			PartyResources [3].Label.text = GameText.wood;
			PartyResources [3].LabelTwo.text = "" + SelectedPlayerParty.inventoryWood;

			PartyResources [4].Label.text = GameText.barley;
			PartyResources [4].LabelTwo.text = "" + SelectedPlayerParty.inventoryBarley;

			PartyResources [5].Label.text = GameText.garbage;
			PartyResources [5].LabelTwo.text = "" + SelectedPlayerParty.inventoryGarbage;

			PartyResources [6].Label.text = GameText.scrap;
			PartyResources [6].LabelTwo.text = "" + SelectedPlayerParty.inventoryScrap;

			PartyResources [7].Label.text = GameText.hide;
			PartyResources [7].LabelTwo.text = "" + SelectedPlayerParty.inventoryHide;

			PartyResources [8].Label.text = GameText.saltpeter;
			PartyResources [8].LabelTwo.text = "" + SelectedPlayerParty.inventorySaltpeter;

			PartyResources [9].Label.text = GameText.plastic;
			PartyResources [9].LabelTwo.text = "" + SelectedPlayerParty.inventoryPlastic;

			PartyResources [10].Label.text = GameText.leather;
			PartyResources [10].LabelTwo.text = "" + SelectedPlayerParty.inventoryLeather;

			PartyResources [11].Label.text = GameText.steel;
			PartyResources [11].LabelTwo.text = "" + SelectedPlayerParty.inventorySteel;

			PartyResources [12].Label.text = GameText.cloth;
			PartyResources [12].LabelTwo.text = "" + SelectedPlayerParty.inventoryCloth;

			PartyResources [13].Label.text = GameText.rubber;
			PartyResources [13].LabelTwo.text = "" + SelectedPlayerParty.inventoryRubber;
		} else
		{
			PartyResources [0].Label.text = GameText.camels;
			PartyResources [0].LabelTwo.text = "--";

			PartyResources [1].Label.text = GameText.cattle;
			PartyResources [1].LabelTwo.text = "--";

			PartyResources [2].Label.text = GameText.cotton;
			PartyResources [2].LabelTwo.text = "--";

			PartyResources [3].Label.text = GameText.wood;
			PartyResources [3].LabelTwo.text = "--";

			PartyResources [4].Label.text = GameText.barley;
			PartyResources [4].LabelTwo.text = "--";

			PartyResources [5].Label.text = GameText.garbage;
			PartyResources [5].LabelTwo.text = "--";

			PartyResources [6].Label.text = GameText.scrap;
			PartyResources [6].LabelTwo.text = "--";

			PartyResources [7].Label.text = GameText.hide;
			PartyResources [7].LabelTwo.text = "--";

			PartyResources [8].Label.text = GameText.saltpeter;
			PartyResources [8].LabelTwo.text = "--";

			PartyResources [9].Label.text = GameText.plastic;
			PartyResources [9].LabelTwo.text = "--";

			PartyResources [10].Label.text = GameText.leather;
			PartyResources [10].LabelTwo.text = "--";

			PartyResources [11].Label.text = GameText.steel;
			PartyResources [11].LabelTwo.text = "--";

			PartyResources [12].Label.text = GameText.cloth;
			PartyResources [12].LabelTwo.text = "--";

			PartyResources [13].Label.text = GameText.rubber;
			PartyResources [13].LabelTwo.text = "--";
		}

		// The same show-all-then-hide pattern as the consumable section, applied to the fourteen
		// resource rows.
		if (!rightClicked)
		{
			foreach (IconTextTwoButtons icon in PartyResources)
			{
				ToggleButtons.ShowButton (icon.SmallButton);
				ToggleButtons.ShowButton (icon.LargeButton);
			}

			// Camels and cattle are checked against CalculateLivestockCapacity, while the other
			// twelve rows use CalculateResourceCapacity. The per-row choice here must match the
			// one in TransferToMultipleResourceTypeToBase and TransferToAllResourceTypeToBase, or
			// a visible button could lead to a transfer that moves nothing.
			if (SelectedPlayerParty.inventoryCamels == 0 || Lists.PlayerBaseList [0].inventoryCamels >= Raiders.PlayerOperation.CalculateLivestockCapacity ())
			{
				ToggleButtons.HideButton (PartyResources [0].SmallButton);
				ToggleButtons.HideButton (PartyResources [0].LargeButton);
			}

			if (SelectedPlayerParty.inventoryCattle == 0 || Lists.PlayerBaseList [0].inventoryCattle >= Raiders.PlayerOperation.CalculateLivestockCapacity ())
			{
				ToggleButtons.HideButton (PartyResources [1].SmallButton);
				ToggleButtons.HideButton (PartyResources [1].LargeButton);
			}

			if (SelectedPlayerParty.inventoryCotton == 0 || Lists.PlayerBaseList [0].inventoryCotton >= Raiders.PlayerOperation.CalculateResourceCapacity ())
			{
				ToggleButtons.HideButton (PartyResources [2].SmallButton);
				ToggleButtons.HideButton (PartyResources [2].LargeButton);
			}

			if (SelectedPlayerParty.inventoryWood == 0 || Lists.PlayerBaseList [0].inventoryWood >= Raiders.PlayerOperation.CalculateResourceCapacity ())
			{
				ToggleButtons.HideButton (PartyResources [3].SmallButton);
				ToggleButtons.HideButton (PartyResources [3].LargeButton);
			}

			if (SelectedPlayerParty.inventoryBarley == 0 || Lists.PlayerBaseList [0].inventoryBarley >= Raiders.PlayerOperation.CalculateResourceCapacity ())
			{
				ToggleButtons.HideButton (PartyResources [4].SmallButton);
				ToggleButtons.HideButton (PartyResources [4].LargeButton);
			}

			if (SelectedPlayerParty.inventoryGarbage == 0 || Lists.PlayerBaseList [0].inventoryGarbage >= Raiders.PlayerOperation.CalculateResourceCapacity ())
			{
				ToggleButtons.HideButton (PartyResources [5].SmallButton);
				ToggleButtons.HideButton (PartyResources [5].LargeButton);
			}

			if (SelectedPlayerParty.inventoryScrap == 0 || Lists.PlayerBaseList [0].inventoryScrap >= Raiders.PlayerOperation.CalculateResourceCapacity ())
			{
				ToggleButtons.HideButton (PartyResources [6].SmallButton);
				ToggleButtons.HideButton (PartyResources [6].LargeButton);
			}

			if (SelectedPlayerParty.inventoryHide == 0 || Lists.PlayerBaseList [0].inventoryHide >= Raiders.PlayerOperation.CalculateResourceCapacity ())
			{
				ToggleButtons.HideButton (PartyResources [7].SmallButton);
				ToggleButtons.HideButton (PartyResources [7].LargeButton);
			}

			if (SelectedPlayerParty.inventorySaltpeter == 0 || Lists.PlayerBaseList [0].inventorySaltpeter >= Raiders.PlayerOperation.CalculateResourceCapacity ())
			{
				ToggleButtons.HideButton (PartyResources [8].SmallButton);
				ToggleButtons.HideButton (PartyResources [8].LargeButton);
			}

			if (SelectedPlayerParty.inventoryPlastic == 0 || Lists.PlayerBaseList [0].inventoryPlastic >= Raiders.PlayerOperation.CalculateResourceCapacity ())
			{
				ToggleButtons.HideButton (PartyResources [9].SmallButton);
				ToggleButtons.HideButton (PartyResources [9].LargeButton);
			}

			if (SelectedPlayerParty.inventoryLeather == 0 || Lists.PlayerBaseList [0].inventoryLeather >= Raiders.PlayerOperation.CalculateResourceCapacity ())
			{
				ToggleButtons.HideButton (PartyResources [10].SmallButton);
				ToggleButtons.HideButton (PartyResources [10].LargeButton);
			}

			if (SelectedPlayerParty.inventorySteel == 0 || Lists.PlayerBaseList [0].inventorySteel >= Raiders.PlayerOperation.CalculateResourceCapacity ())
			{
				ToggleButtons.HideButton (PartyResources [11].SmallButton);
				ToggleButtons.HideButton (PartyResources [11].LargeButton);
			}

			if (SelectedPlayerParty.inventoryCloth == 0 || Lists.PlayerBaseList [0].inventoryCloth >= Raiders.PlayerOperation.CalculateResourceCapacity ())
			{
				ToggleButtons.HideButton (PartyResources [12].SmallButton);
				ToggleButtons.HideButton (PartyResources [12].LargeButton);
			}

			if (SelectedPlayerParty.inventoryRubber == 0 || Lists.PlayerBaseList [0].inventoryRubber >= Raiders.PlayerOperation.CalculateResourceCapacity ())
			{
				ToggleButtons.HideButton (PartyResources [13].SmallButton);
				ToggleButtons.HideButton (PartyResources [13].LargeButton);
			}
		} else
		{
			foreach (IconTextTwoButtons icon in PartyResources)
			{
				ToggleButtons.HideButton (icon.SmallButton);
				ToggleButtons.HideButton (icon.LargeButton);
			}
		}
	}

	/// <summary>
	/// Fills the fourteen base resource rows as "base count/capacity" and decides whether each
	/// row's base-to-party buttons appear, based on whether the party can carry one more of that
	/// resource.
	/// </summary>
	public void PopulateOrganizationResourcesSection()
	{
		OrganizationResources [0].Label.text = GameText.camels;
		// Livestock rows show the livestock capacity; for example, 8 camels with a livestock
		// capacity of 20 reads "8/20". The remaining rows show the resource capacity.
		OrganizationResources [0].LabelTwo.text = Lists.PlayerBaseList [0].inventoryCamels + "/" + Raiders.PlayerOperation.CalculateLivestockCapacity ();

		OrganizationResources [1].Label.text = GameText.cattle;
		OrganizationResources [1].LabelTwo.text = Lists.PlayerBaseList [0].inventoryCattle + "/" + Raiders.PlayerOperation.CalculateLivestockCapacity ();

		OrganizationResources [2].Label.text = GameText.cotton;
		OrganizationResources [2].LabelTwo.text = Lists.PlayerBaseList [0].inventoryCotton + "/" + Raiders.PlayerOperation.CalculateResourceCapacity ();

		OrganizationResources [3].Label.text = GameText.wood;
		OrganizationResources [3].LabelTwo.text = Lists.PlayerBaseList [0].inventoryWood + "/" + Raiders.PlayerOperation.CalculateResourceCapacity ();

		OrganizationResources [4].Label.text = GameText.barley;
		OrganizationResources [4].LabelTwo.text = Lists.PlayerBaseList [0].inventoryBarley + "/" + Raiders.PlayerOperation.CalculateResourceCapacity ();

		OrganizationResources [5].Label.text = GameText.garbage;
		OrganizationResources [5].LabelTwo.text = Lists.PlayerBaseList [0].inventoryGarbage + "/" + Raiders.PlayerOperation.CalculateResourceCapacity ();

		OrganizationResources [6].Label.text = GameText.scrap;
		OrganizationResources [6].LabelTwo.text = Lists.PlayerBaseList [0].inventoryScrap + "/" + Raiders.PlayerOperation.CalculateResourceCapacity ();

		OrganizationResources [7].Label.text = GameText.hide;
		OrganizationResources [7].LabelTwo.text = Lists.PlayerBaseList [0].inventoryHide + "/" + Raiders.PlayerOperation.CalculateResourceCapacity ();

		OrganizationResources [8].Label.text = GameText.saltpeter;
		OrganizationResources [8].LabelTwo.text = Lists.PlayerBaseList [0].inventorySaltpeter + "/" + Raiders.PlayerOperation.CalculateResourceCapacity ();

		OrganizationResources [9].Label.text = GameText.plastic;
		OrganizationResources [9].LabelTwo.text = Lists.PlayerBaseList [0].inventoryPlastic + "/" + Raiders.PlayerOperation.CalculateResourceCapacity ();

		OrganizationResources [10].Label.text = GameText.leather;
		OrganizationResources [10].LabelTwo.text = Lists.PlayerBaseList [0].inventoryLeather + "/" + Raiders.PlayerOperation.CalculateResourceCapacity ();

		OrganizationResources [11].Label.text = GameText.steel;
		OrganizationResources [11].LabelTwo.text = Lists.PlayerBaseList [0].inventorySteel + "/" + Raiders.PlayerOperation.CalculateResourceCapacity ();

		OrganizationResources [12].Label.text = GameText.cloth;
		OrganizationResources [12].LabelTwo.text = Lists.PlayerBaseList [0].inventoryCloth + "/" + Raiders.PlayerOperation.CalculateResourceCapacity ();

		OrganizationResources [13].Label.text = GameText.rubber;
		OrganizationResources [13].LabelTwo.text = Lists.PlayerBaseList [0].inventoryRubber + "/" + Raiders.PlayerOperation.CalculateResourceCapacity ();

		if (!rightClicked)
		{
			foreach (IconTextTwoButtons icon in OrganizationResources)
			{
				ToggleButtons.ShowButton (icon.SmallButton);
				ToggleButtons.ShowButton (icon.LargeButton);
			}

			// A base-to-party button stays visible only when the base holds some of the item and
			// ProduceUtility.WeightCheck passes for the party's current weight, the number given
			// for that resource, and the party. The same three arguments drive the loop conditions
			// of the party-bound bulk transfers.
			if (Lists.PlayerBaseList [0].inventoryCamels == 0 || !ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 8, SelectedPlayerParty))
			{
				ToggleButtons.HideButton (OrganizationResources [0].SmallButton);
				ToggleButtons.HideButton (OrganizationResources [0].LargeButton);
			}

			if (Lists.PlayerBaseList [0].inventoryCattle == 0 || !ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 7, SelectedPlayerParty))
			{
				ToggleButtons.HideButton (OrganizationResources [1].SmallButton);
				ToggleButtons.HideButton (OrganizationResources [1].LargeButton);
			}

			if (Lists.PlayerBaseList [0].inventoryCotton == 0 || !ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 0, SelectedPlayerParty))
			{
				ToggleButtons.HideButton (OrganizationResources [2].SmallButton);
				ToggleButtons.HideButton (OrganizationResources [2].LargeButton);
			}

			if (Lists.PlayerBaseList [0].inventoryWood == 0 || !ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 1, SelectedPlayerParty))
			{
				ToggleButtons.HideButton (OrganizationResources [3].SmallButton);
				ToggleButtons.HideButton (OrganizationResources [3].LargeButton);
			}

			if (Lists.PlayerBaseList [0].inventoryBarley == 0 || !ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 2, SelectedPlayerParty))
			{
				ToggleButtons.HideButton (OrganizationResources [4].SmallButton);
				ToggleButtons.HideButton (OrganizationResources [4].LargeButton);
			}

			if (Lists.PlayerBaseList [0].inventoryGarbage == 0 || !ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 4, SelectedPlayerParty))
			{
				ToggleButtons.HideButton (OrganizationResources [5].SmallButton);
				ToggleButtons.HideButton (OrganizationResources [5].LargeButton);
			}

			if (Lists.PlayerBaseList [0].inventoryScrap == 0 || !ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 6, SelectedPlayerParty))
			{
				ToggleButtons.HideButton (OrganizationResources [6].SmallButton);
				ToggleButtons.HideButton (OrganizationResources [6].LargeButton);
			}

			if (Lists.PlayerBaseList [0].inventoryHide == 0 || !ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 5, SelectedPlayerParty))
			{
				ToggleButtons.HideButton (OrganizationResources [7].SmallButton);
				ToggleButtons.HideButton (OrganizationResources [7].LargeButton);
			}

			if (Lists.PlayerBaseList [0].inventorySaltpeter == 0 || !ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 3, SelectedPlayerParty))
			{
				ToggleButtons.HideButton (OrganizationResources [8].SmallButton);
				ToggleButtons.HideButton (OrganizationResources [8].LargeButton);
			}

			// Rows 9 to 13 pass 40 to 44. Each number here must stay identical to the one in the
			// matching case of TransferToMultipleResourceTypeToParty and
			// TransferToAllResourceTypeToParty, or button visibility and bulk transfers would
			// disagree about whether the party can take more.
			if (Lists.PlayerBaseList [0].inventoryPlastic == 0 || !ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 40, SelectedPlayerParty))
			{
				ToggleButtons.HideButton (OrganizationResources [9].SmallButton);
				ToggleButtons.HideButton (OrganizationResources [9].LargeButton);
			}

			if (Lists.PlayerBaseList [0].inventoryLeather == 0 || !ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 41, SelectedPlayerParty))
			{
				ToggleButtons.HideButton (OrganizationResources [10].SmallButton);
				ToggleButtons.HideButton (OrganizationResources [10].LargeButton);
			}

			if (Lists.PlayerBaseList [0].inventorySteel == 0 || !ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 42, SelectedPlayerParty))
			{
				ToggleButtons.HideButton (OrganizationResources [11].SmallButton);
				ToggleButtons.HideButton (OrganizationResources [11].LargeButton);
			}

			if (Lists.PlayerBaseList [0].inventoryCloth == 0 || !ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 43, SelectedPlayerParty))
			{
				ToggleButtons.HideButton (OrganizationResources [12].SmallButton);
				ToggleButtons.HideButton (OrganizationResources [12].LargeButton);
			}

			if (Lists.PlayerBaseList [0].inventoryRubber == 0 || !ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 44, SelectedPlayerParty))
			{
				ToggleButtons.HideButton (OrganizationResources [13].SmallButton);
				ToggleButtons.HideButton (OrganizationResources [13].LargeButton);
			}
		} else
		{
			// Right-click mode hides the base-side buttons too, so no transfer in either direction
			// can be started from this view.
			foreach (IconTextTwoButtons icon in OrganizationResources)
			{
				ToggleButtons.HideButton (icon.SmallButton);
				ToggleButtons.HideButton (icon.LargeButton);
			}
		}
	}

	/// <summary>
	/// Moves one unit of the resource selected by _type (0 camels to 13 rubber) from the party to
	/// the base. With Shift held it hands off to the bounded bulk version instead. The click sound
	/// plays before either path.
	/// </summary>
	public void TransferToBase(int _type)
	{
		GameSounds.instance.PlaySmallButton ();

		// Either Shift key counts. The early return matters, because otherwise the single-unit
		// move below would also run after the bulk move.
		if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
		{
			TransferToMultipleResourceTypeToBase (_type);
			return;
		}

		// This path checks neither the party's count nor the base's capacity. It depends on
		// PopulatePartyResources having hidden the button when the party has none or the base is
		// full; called with those buttons visible, it would drive the party count below zero or
		// push the base past capacity.
		int amount = 1;
		switch (_type)
		{
        // An unknown _type matches no case, so nothing moves, but the screen is still redrawn
        // below.
        case 0:
                Lists.PlayerBaseList[0].inventoryCamels += amount;
                SelectedPlayerParty.inventoryCamels -= amount;
                break;
            case 1:
                Lists.PlayerBaseList[0].inventoryCattle += amount;
                SelectedPlayerParty.inventoryCattle -= amount;
                break;
            case 2:
                Lists.PlayerBaseList[0].inventoryCotton += amount;
                SelectedPlayerParty.inventoryCotton -= amount;
                break;
            case 3:
                Lists.PlayerBaseList[0].inventoryWood += amount;
                SelectedPlayerParty.inventoryWood -= amount;
                break;
            case 4:
                Lists.PlayerBaseList[0].inventoryBarley += amount;
                SelectedPlayerParty.inventoryBarley -= amount;
                break;
            case 5:
                Lists.PlayerBaseList[0].inventoryGarbage += amount;
                SelectedPlayerParty.inventoryGarbage -= amount;
                break;
            case 6:
                Lists.PlayerBaseList[0].inventoryScrap += amount;
                SelectedPlayerParty.inventoryScrap -= amount;
                break;
            case 7:
                Lists.PlayerBaseList[0].inventoryHide += amount;
                SelectedPlayerParty.inventoryHide -= amount;
                break;
            case 8:
                Lists.PlayerBaseList[0].inventorySaltpeter += amount;
                SelectedPlayerParty.inventorySaltpeter -= amount;
                break;
            case 9:
                Lists.PlayerBaseList[0].inventoryPlastic += amount;
                SelectedPlayerParty.inventoryPlastic -= amount;
                break;
            case 10:
                Lists.PlayerBaseList[0].inventoryLeather += amount;
                SelectedPlayerParty.inventoryLeather -= amount;
                break;
            case 11:
                Lists.PlayerBaseList[0].inventorySteel += amount;
                SelectedPlayerParty.inventorySteel -= amount;
                break;
            case 12:
                Lists.PlayerBaseList[0].inventoryCloth += amount;
                SelectedPlayerParty.inventoryCloth -= amount;
                break;
            case 13:
                Lists.PlayerBaseList[0].inventoryRubber += amount;
                SelectedPlayerParty.inventoryRubber -= amount;
                break;
        }
        // Weight is recomputed after the move, and the reopen with rightClicked false then redraws
        // every row, weight label and button from the updated counts.
        SelectedPlayerParty.GetInventoryWeight();
        Open(SelectedPlayerParty, SelectedRaiderBase, false);
	}

	/// <summary>
	/// Shift-click variant of TransferToBase: moves up to ten units, one at a time, stopping early
	/// if the base reaches its capacity or the party runs out. Because each unit is checked
	/// separately, it never overfills the base or empties the party below zero.
	/// </summary>
	public void TransferToMultipleResourceTypeToBase(int _type)
	{
		int amount = 1;
		// The counter starts at 1 and the loop continues while it is below 11, so it runs for
		// amount 1 through 10: at most ten units. Example: base cotton 95 of capacity 100 with
		// party cotton 12 stops at capacity after moving 5 units, leaving the party with 7.
		int maxAmount = 11;
		switch (_type)
		{
			case 0:
				// Capacity is recalculated on every pass, and the party's count is tested with >
				// 0, so a party holding 3 camels moves exactly 3 even though the cap allows ten.
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryCamels < Raiders.PlayerOperation.CalculateLivestockCapacity () && SelectedPlayerParty.inventoryCamels > 0)
				{
					SelectedPlayerParty.inventoryCamels--;
					Lists.PlayerBaseList [0].inventoryCamels++;
					// The weight is recomputed after every unit, keeping the party's weight
					// current as its cargo shrinks.
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}

				break;
			case 1:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryCattle < Raiders.PlayerOperation.CalculateLivestockCapacity () && SelectedPlayerParty.inventoryCattle > 0)
				{
					SelectedPlayerParty.inventoryCattle--;
					Lists.PlayerBaseList [0].inventoryCattle++;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 2:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryCotton < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryCotton > 0)
				{
					SelectedPlayerParty.inventoryCotton--;
					Lists.PlayerBaseList [0].inventoryCotton++;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 3:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryWood < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryWood > 0)
				{
					SelectedPlayerParty.inventoryWood--;
					Lists.PlayerBaseList [0].inventoryWood++;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 4:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryBarley < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryBarley > 0)
				{
					SelectedPlayerParty.inventoryBarley--;
					Lists.PlayerBaseList [0].inventoryBarley++;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 5:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryGarbage < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryGarbage > 0)
				{
					SelectedPlayerParty.inventoryGarbage--;
					Lists.PlayerBaseList [0].inventoryGarbage++;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 6:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryScrap < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryScrap > 0)
				{
					SelectedPlayerParty.inventoryScrap--;
					Lists.PlayerBaseList [0].inventoryScrap++;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 7:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryHide < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryHide > 0)
				{
					SelectedPlayerParty.inventoryHide--;
					Lists.PlayerBaseList [0].inventoryHide++;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 8:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventorySaltpeter < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventorySaltpeter > 0)
				{
					SelectedPlayerParty.inventorySaltpeter--;
					Lists.PlayerBaseList [0].inventorySaltpeter++;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 9:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryPlastic < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryPlastic > 0)
				{
					SelectedPlayerParty.inventoryPlastic--;
					Lists.PlayerBaseList [0].inventoryPlastic++;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 10:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryLeather < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryLeather > 0)
				{
					SelectedPlayerParty.inventoryLeather--;
					Lists.PlayerBaseList [0].inventoryLeather++;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 11:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventorySteel < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventorySteel > 0)
				{
					SelectedPlayerParty.inventorySteel--;
					Lists.PlayerBaseList [0].inventorySteel++;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 12:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryCloth < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryCloth > 0)
				{
					SelectedPlayerParty.inventoryCloth--;
					Lists.PlayerBaseList [0].inventoryCloth++;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 13:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryRubber < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryRubber > 0)
				{
					SelectedPlayerParty.inventoryRubber--;
					Lists.PlayerBaseList [0].inventoryRubber++;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
		}
		// Reaches the same full redraw as the single-unit path. No sound plays here because
		// TransferToBase has already played it before handing off.
		SelectedPlayerParty.GetInventoryWeight();
		Open(SelectedPlayerParty, SelectedRaiderBase, false);
	}

	/// <summary>
	/// Moves as much of one resource as possible from the party to the base, with no ten-unit cap.
	/// Each loop stops only when the base hits its capacity or the party's count reaches zero.
	/// </summary>
	public void TransferToAllResourceTypeToBase(int _type)
	{
		GameSounds.instance.PlaySmallButton ();

		switch (_type)
		{
			case 0:
				// Example: base camels 18 with livestock capacity 20 and party camels 7 moves 2
				// camels, leaving the base at 20 and the party with 5. Camels and cattle stop at
				// the livestock capacity; the other resources stop at the resource capacity.
				while (Lists.PlayerBaseList [0].inventoryCamels < Raiders.PlayerOperation.CalculateLivestockCapacity () && SelectedPlayerParty.inventoryCamels > 0)
				{
					SelectedPlayerParty.inventoryCamels--;
					Lists.PlayerBaseList [0].inventoryCamels++;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 1:
				while (Lists.PlayerBaseList [0].inventoryCattle < Raiders.PlayerOperation.CalculateLivestockCapacity () && SelectedPlayerParty.inventoryCattle > 0)
				{
					SelectedPlayerParty.inventoryCattle--;
					Lists.PlayerBaseList [0].inventoryCattle++;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 2:
				while (Lists.PlayerBaseList [0].inventoryCotton < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryCotton > 0)
				{
					SelectedPlayerParty.inventoryCotton--;
					Lists.PlayerBaseList [0].inventoryCotton++;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 3:
				while (Lists.PlayerBaseList [0].inventoryWood < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryWood > 0)
				{
					SelectedPlayerParty.inventoryWood--;
					Lists.PlayerBaseList [0].inventoryWood++;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 4:
				while (Lists.PlayerBaseList [0].inventoryBarley < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryBarley > 0)
				{
					SelectedPlayerParty.inventoryBarley--;
					Lists.PlayerBaseList [0].inventoryBarley++;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 5:
				while (Lists.PlayerBaseList [0].inventoryGarbage < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryGarbage > 0)
				{
					SelectedPlayerParty.inventoryGarbage--;
					Lists.PlayerBaseList [0].inventoryGarbage++;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 6:
				while (Lists.PlayerBaseList [0].inventoryScrap < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryScrap > 0)
				{
					SelectedPlayerParty.inventoryScrap--;
					Lists.PlayerBaseList [0].inventoryScrap++;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 7:
				while (Lists.PlayerBaseList [0].inventoryHide < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryHide > 0)
				{
					SelectedPlayerParty.inventoryHide--;
					Lists.PlayerBaseList [0].inventoryHide++;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 8:
				while (Lists.PlayerBaseList [0].inventorySaltpeter < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventorySaltpeter > 0)
				{
					SelectedPlayerParty.inventorySaltpeter--;
					Lists.PlayerBaseList [0].inventorySaltpeter++;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 9:
				while (Lists.PlayerBaseList [0].inventoryPlastic < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryPlastic > 0)
				{
					SelectedPlayerParty.inventoryPlastic--;
					Lists.PlayerBaseList [0].inventoryPlastic++;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 10:
				while (Lists.PlayerBaseList [0].inventoryLeather < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryLeather > 0)
				{
					SelectedPlayerParty.inventoryLeather--;
					Lists.PlayerBaseList [0].inventoryLeather++;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 11:
				while (Lists.PlayerBaseList [0].inventorySteel < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventorySteel > 0)
				{
					SelectedPlayerParty.inventorySteel--;
					Lists.PlayerBaseList [0].inventorySteel++;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 12:
				while (Lists.PlayerBaseList [0].inventoryCloth < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryCloth > 0)
				{
					SelectedPlayerParty.inventoryCloth--;
					Lists.PlayerBaseList [0].inventoryCloth++;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 13:
				while (Lists.PlayerBaseList [0].inventoryRubber < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryRubber > 0)
				{
					SelectedPlayerParty.inventoryRubber--;
					Lists.PlayerBaseList [0].inventoryRubber++;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
		}
		SelectedPlayerParty.GetInventoryWeight();
		// The redraw will hide this row's party-to-base buttons if the base is now full or the
		// party is now empty.
		Open(SelectedPlayerParty, SelectedRaiderBase, false);
	}

	/// <summary>
	/// Moves one unit of a resource from the base to the party, or with Shift held hands off to the
	/// bounded bulk version. The _type values use the same 0 to 13 row order as TransferToBase.
	/// </summary>
	public void TransferToParty(int _type)
	{
		GameSounds.instance.PlaySmallButton ();

		// Either Shift key counts, and the return keeps the single-unit move from running as well.
		if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
		{
			TransferToMultipleResourceTypeToParty (_type);
			return;
		}

		// No weight or stock check happens here. The path relies on
		// PopulateOrganizationResourcesSection having hidden the button when the base is empty or
		// WeightCheck fails for this resource, so it must only be reachable through a visible
		// button.
		int amount = 1;
		switch (_type)
		{
			case 0:
				Lists.PlayerBaseList[0].inventoryCamels -= amount;
				SelectedPlayerParty.inventoryCamels += amount;
				break;
			case 1:
				Lists.PlayerBaseList[0].inventoryCattle -= amount;
				SelectedPlayerParty.inventoryCattle += amount;
				break;
			case 2:
				Lists.PlayerBaseList[0].inventoryCotton -= amount;
				SelectedPlayerParty.inventoryCotton += amount;
				break;
			case 3:
				Lists.PlayerBaseList[0].inventoryWood -= amount;
				SelectedPlayerParty.inventoryWood += amount;
				break;
			case 4:
				Lists.PlayerBaseList[0].inventoryBarley -= amount;
				SelectedPlayerParty.inventoryBarley += amount;
				break;
			case 5:
				Lists.PlayerBaseList[0].inventoryGarbage -= amount;
				SelectedPlayerParty.inventoryGarbage += amount;
				break;
			case 6:
				Lists.PlayerBaseList[0].inventoryScrap -= amount;
				SelectedPlayerParty.inventoryScrap += amount;
				break;
			case 7:
				Lists.PlayerBaseList[0].inventoryHide -= amount;
				SelectedPlayerParty.inventoryHide += amount;
				break;
			case 8:
				Lists.PlayerBaseList[0].inventorySaltpeter -= amount;
				SelectedPlayerParty.inventorySaltpeter += amount;
				break;
			case 9:
				Lists.PlayerBaseList[0].inventoryPlastic -= amount;
				SelectedPlayerParty.inventoryPlastic += amount;
				break;
			case 10:
				Lists.PlayerBaseList[0].inventoryLeather -= amount;
				SelectedPlayerParty.inventoryLeather += amount;
				break;
			case 11:
				Lists.PlayerBaseList[0].inventorySteel -= amount;
				SelectedPlayerParty.inventorySteel += amount;
				break;
			case 12:
				Lists.PlayerBaseList[0].inventoryCloth -= amount;
				SelectedPlayerParty.inventoryCloth += amount;
				break;
			case 13:
				Lists.PlayerBaseList[0].inventoryRubber -= amount;
				SelectedPlayerParty.inventoryRubber += amount;
				break;
		}
		// Weight is recomputed after the move, and the screen is reopened in normal mode so every
		// row reflects the new counts.
		SelectedPlayerParty.GetInventoryWeight();
		Open(SelectedPlayerParty, SelectedRaiderBase, false);
	}

	/// <summary>
	/// Shift-click variant of TransferToParty: moves up to ten units from the base, stopping early
	/// when WeightCheck rejects the next unit or the base runs out. The per-resource number passed
	/// to WeightCheck is the same one used when deciding button visibility.
	/// </summary>
	public void TransferToMultipleResourceTypeToParty(int _type)
	{
		int amount = 1;
		int maxAmount = 11;
		switch (_type)
		{
			case 0:
				// GetInventoryWeight is called inside the condition, so every pass checks the
				// weight as it stands after the previous unit was added. With the counter running
				// from 1 to 10, at most ten units move.
				while (amount < maxAmount && ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 8, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryCamels != 0)
				{
					// The camel and cattle bodies make no separate weight call; the condition's
					// own GetInventoryWeight on the next pass already reflects the animal just
					// added.
					SelectedPlayerParty.inventoryCamels++;
					Lists.PlayerBaseList [0].inventoryCamels--;
					amount++;
				}
				break;
			case 1:
				while (amount < maxAmount && ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 7, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryCattle != 0)
				{
					SelectedPlayerParty.inventoryCattle++;
					Lists.PlayerBaseList [0].inventoryCattle--;
					amount++;
				}
				break;
			case 2:
				while (amount < maxAmount && ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 0, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryCotton != 0)
				{
					// For the other resources, the weight is also recomputed inside the body after
					// each unit, before the condition computes it again for the next pass.
					SelectedPlayerParty.inventoryCotton++;
					Lists.PlayerBaseList [0].inventoryCotton--;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 3:
				while (amount < maxAmount && ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 1, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryWood != 0)
				{
					SelectedPlayerParty.inventoryWood++;
					Lists.PlayerBaseList [0].inventoryWood--;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 4:
				while (amount < maxAmount && ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 2, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryBarley != 0)
				{
					SelectedPlayerParty.inventoryBarley++;
					Lists.PlayerBaseList [0].inventoryBarley--;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 5:
				while (amount < maxAmount && ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 4, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryGarbage != 0)
				{
					SelectedPlayerParty.inventoryGarbage++;
					Lists.PlayerBaseList [0].inventoryGarbage--;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 6:
				while (amount < maxAmount && ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 6, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryScrap != 0)
				{
					SelectedPlayerParty.inventoryScrap++;
					Lists.PlayerBaseList [0].inventoryScrap--;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 7:
				while (amount < maxAmount && ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 5, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryHide != 0)
				{
					SelectedPlayerParty.inventoryHide++;
					Lists.PlayerBaseList [0].inventoryHide--;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 8:
				while (amount < maxAmount && ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 3, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventorySaltpeter != 0)
				{
					SelectedPlayerParty.inventorySaltpeter++;
					Lists.PlayerBaseList [0].inventorySaltpeter--;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 9:
				while (amount < maxAmount && ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 40, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryPlastic != 0)
				{
					SelectedPlayerParty.inventoryPlastic++;
					Lists.PlayerBaseList [0].inventoryPlastic--;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 10:
				while (amount < maxAmount && ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 41, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryLeather != 0)
				{
					SelectedPlayerParty.inventoryLeather++;
					Lists.PlayerBaseList [0].inventoryLeather--;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 11:
				while (amount < maxAmount && ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 42, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventorySteel != 0)
				{
					SelectedPlayerParty.inventorySteel++;
					Lists.PlayerBaseList [0].inventorySteel--;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 12:
				while (amount < maxAmount && ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 43, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryCloth != 0)
				{
					SelectedPlayerParty.inventoryCloth++;
					Lists.PlayerBaseList [0].inventoryCloth--;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 13:
				while (amount < maxAmount && ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 44, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryRubber != 0)
				{
					SelectedPlayerParty.inventoryRubber++;
					Lists.PlayerBaseList [0].inventoryRubber--;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
		}
		// No sound plays here because TransferToParty has already played it. The redraw re-runs
		// WeightCheck for every base row to decide which buttons stay visible.
		Open(SelectedPlayerParty, SelectedRaiderBase, false);
	}

	/// <summary>
	/// Moves as much of one resource from the base as the party can carry, with no ten-unit cap.
	/// Each loop ends only when WeightCheck fails for the current weight or the base's count
	/// reaches zero.
	/// </summary>
	public void TransferToAllResourceTypeToParty(int _type)
	{
		GameSounds.instance.PlaySmallButton ();

		switch (_type)
		{
			case 0:
				// Example: if WeightCheck for camels allows the party exactly 4 more and the base
				// holds 9, four passes succeed, the fifth check fails, and the base is left with
				// 5. The loop can only end if WeightCheck eventually fails or the base stock
				// reaches zero.
				while (ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 8, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryCamels != 0)
				{
					SelectedPlayerParty.inventoryCamels++;
					Lists.PlayerBaseList [0].inventoryCamels--;
				}
				break;
			case 1:
				while (ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 7, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryCattle != 0)
				{
					SelectedPlayerParty.inventoryCattle++;
					Lists.PlayerBaseList [0].inventoryCattle--;
				}
				break;
			case 2:
				// Same pattern for the twelve non-livestock resources, each with its own number
				// for WeightCheck. Those numbers must stay identical to the ones in
				// PopulateOrganizationResourcesSection.
				while (ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 0, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryCotton != 0)
				{
					SelectedPlayerParty.inventoryCotton++;
					Lists.PlayerBaseList [0].inventoryCotton--;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 3:
				while (ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 1, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryWood != 0)
				{
					SelectedPlayerParty.inventoryWood++;
					Lists.PlayerBaseList [0].inventoryWood--;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 4:
				while (ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 2, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryBarley != 0)
				{
					SelectedPlayerParty.inventoryBarley++;
					Lists.PlayerBaseList [0].inventoryBarley--;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 5:
				while (ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 4, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryGarbage != 0)
				{
					SelectedPlayerParty.inventoryGarbage++;
					Lists.PlayerBaseList [0].inventoryGarbage--;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 6:
				while (ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 6, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryScrap != 0)
				{
					SelectedPlayerParty.inventoryScrap++;
					Lists.PlayerBaseList [0].inventoryScrap--;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 7:
				while (ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 5, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryHide != 0)
				{
					SelectedPlayerParty.inventoryHide++;
					Lists.PlayerBaseList [0].inventoryHide--;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 8:
				while (ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 3, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventorySaltpeter != 0)
				{
					SelectedPlayerParty.inventorySaltpeter++;
					Lists.PlayerBaseList [0].inventorySaltpeter--;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 9:
				while (ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 40, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryPlastic != 0)
				{
					SelectedPlayerParty.inventoryPlastic++;
					Lists.PlayerBaseList [0].inventoryPlastic--;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 10:
				while (ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 41, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryLeather != 0)
				{
					SelectedPlayerParty.inventoryLeather++;
					Lists.PlayerBaseList [0].inventoryLeather--;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 11:
				while (ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 42, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventorySteel != 0)
				{
					SelectedPlayerParty.inventorySteel++;
					Lists.PlayerBaseList [0].inventorySteel--;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 12:
				while (ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 43, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryCloth != 0)
				{
					SelectedPlayerParty.inventoryCloth++;
					Lists.PlayerBaseList [0].inventoryCloth--;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 13:
				while (ProduceUtility.WeightCheck (SelectedPlayerParty.GetInventoryWeight (), 44, SelectedPlayerParty) && Lists.PlayerBaseList [0].inventoryRubber != 0)
				{
					SelectedPlayerParty.inventoryRubber++;
					Lists.PlayerBaseList [0].inventoryRubber--;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
		}
		// The redraw updates the weight label, which now shows how close the party is to its
		// capacity after the bulk load.
		Open(SelectedPlayerParty, SelectedRaiderBase, false);
	}

	/// <summary>
	/// Moves one unit of a consumable from the party to the base, with _type 0 water, 1 meat, 2
	/// beer, 3 ammo; Shift hands off to the bounded bulk version.
	/// </summary>
	public void TransferConsumableToBase(int _type)
	{
		GameSounds.instance.PlaySmallButton ();

		if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
		{
			TransferToMultiplelConsumableTypeToBase (_type);
			return;
		}

		// As with the resource transfers, this path checks neither stock nor capacity.
		// PopulatePartyConsumables hides the button when the party has none or the base is at its
		// resource capacity.
		int amount = 1;
		switch (_type)
		{
			case 0:
				Lists.PlayerBaseList[0].inventoryWater += amount;
				SelectedPlayerParty.inventoryWater -= amount;
				break;
			case 1:
				Lists.PlayerBaseList[0].inventoryMeat += amount;
				SelectedPlayerParty.inventoryMeat -= amount;
				break;
			case 2:
				Lists.PlayerBaseList[0].inventoryBeer += amount;
				SelectedPlayerParty.inventoryBeer -= amount;
				break;
            case 3:
                Lists.PlayerBaseList[0].inventoryAmmo += amount;
                SelectedPlayerParty.inventoryAmmo -= amount;
                break;
        }
		// There is no separate weight call before the redraw. Open recomputes the weight itself
		// when it fills the weight label in normal mode.
		Open(SelectedPlayerParty, SelectedRaiderBase, false);
	}

	/// <summary>
	/// Shift-click variant for consumables going to the base: up to ten units, stopping at the
	/// base's resource capacity or when the party runs out. The counter runs from 1 to 10, as in
	/// the resource version.
	/// </summary>
	public void TransferToMultiplelConsumableTypeToBase(int _type)
	{
		int amount = 1;
		int maxAmount = 11;
		switch (_type)
		{
			case 0:
				// Example: base water 96 of capacity 100 with party water 20 moves 4 units, then
				// stops at capacity with the party at 16.
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryWater < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryWater > 0)
				{
					SelectedPlayerParty.inventoryWater--;
					Lists.PlayerBaseList [0].inventoryWater++;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 1:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryMeat < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryMeat > 0)
				{
					SelectedPlayerParty.inventoryMeat--;
					Lists.PlayerBaseList [0].inventoryMeat++;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 2:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryBeer < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryBeer > 0)
				{
					SelectedPlayerParty.inventoryBeer--;
					Lists.PlayerBaseList [0].inventoryBeer++;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 3:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryAmmo < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryAmmo > 0)
				{
					SelectedPlayerParty.inventoryAmmo--;
					Lists.PlayerBaseList [0].inventoryAmmo++;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
		}
		// No sound plays here because TransferConsumableToBase has already played it before
		// handing off.
		Open(SelectedPlayerParty, SelectedRaiderBase, false);

	}

	/// <summary>
	/// Moves as much of one consumable as fits from the party into the base, stopping only at the
	/// base's resource capacity or when the party's count reaches zero.
	/// </summary>
	public void TransferToAllConsumableTypeToBase(int _type)
	{
		GameSounds.instance.PlaySmallButton ();

		switch (_type)
		{
			case 0:
				// All four consumables share the single CalculateResourceCapacity limit on the
				// base side, the same limit the base consumable rows display after the slash.
				while (Lists.PlayerBaseList [0].inventoryWater < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryWater > 0)
				{
					SelectedPlayerParty.inventoryWater--;
					Lists.PlayerBaseList [0].inventoryWater++;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 1:
				while (Lists.PlayerBaseList [0].inventoryMeat < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryMeat > 0)
				{
					SelectedPlayerParty.inventoryMeat--;
					Lists.PlayerBaseList [0].inventoryMeat++;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 2:
				while (Lists.PlayerBaseList [0].inventoryBeer < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryBeer > 0)
				{
					SelectedPlayerParty.inventoryBeer--;
					Lists.PlayerBaseList [0].inventoryBeer++;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
            case 3:
                while (Lists.PlayerBaseList [0].inventoryAmmo < Raiders.PlayerOperation.CalculateResourceCapacity () && SelectedPlayerParty.inventoryAmmo > 0)
                {
                    SelectedPlayerParty.inventoryAmmo--;
                    Lists.PlayerBaseList [0].inventoryAmmo++;
                    SelectedPlayerParty.GetInventoryWeight();
                }
                break;
        }
		// The redraw re-applies the hide rules, so this row's party-to-base buttons disappear if
		// the base is now at capacity.
		Open(SelectedPlayerParty, SelectedRaiderBase, false);
    }

    /// <summary>
    /// Moves one unit of a consumable from the base to the party, or with Shift held hands off to
    /// the bounded bulk version.
    /// </summary>
    public void TransferConsumableToParty(int _type)
	{
		GameSounds.instance.PlaySmallButton();

		if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
		{
			TransferToMultipleConsumablesToParty (_type);
			return;
		}

		// Neither the base stock nor the party's consumable capacity is checked here.
		// PopulateOrganizationConsumablesSection hides this button when the base is empty or the
		// party is at or over its capacity.
		int amount = 1;
		switch (_type)
		{
			case 0:
				Lists.PlayerBaseList[0].inventoryWater -= amount;
				SelectedPlayerParty.inventoryWater += amount;
				break;
			case 1:
				Lists.PlayerBaseList[0].inventoryMeat -= amount;
				SelectedPlayerParty.inventoryMeat += amount;
				break;
			case 2:
				Lists.PlayerBaseList[0].inventoryBeer -= amount;
				SelectedPlayerParty.inventoryBeer += amount;
				break;
            case 3:
                Lists.PlayerBaseList[0].inventoryAmmo -= amount;
                SelectedPlayerParty.inventoryAmmo += amount;
                break;
        }
		Open(SelectedPlayerParty, SelectedRaiderBase, false);
	}

	/// <summary>
	/// Shift-click variant for consumables going to the party: up to ten units, stopping when the
	/// base empties or the party reaches its consumable capacity. Unlike the resource version,
	/// weight is not part of the stop condition.
	/// </summary>
	public void TransferToMultipleConsumablesToParty(int _type)
	{
		int amount = 1;
		int maxAmount = 11;
		switch (_type)
		{
			case 0:
				// Example: party water 48 with a consumable capacity of 50 and base water 30 moves
				// 2 units; the third pass fails because 50 < 50 is false.
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryWater != 0 && SelectedPlayerParty.inventoryWater < SelectedPlayerParty.GetConsumableCapacity ())
				{
					SelectedPlayerParty.inventoryWater++;
					Lists.PlayerBaseList [0].inventoryWater--;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 1:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryMeat != 0 && SelectedPlayerParty.inventoryMeat < SelectedPlayerParty.GetConsumableCapacity ())
				{
					SelectedPlayerParty.inventoryMeat++;
					Lists.PlayerBaseList [0].inventoryMeat--;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 2:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryBeer != 0 && SelectedPlayerParty.inventoryBeer < SelectedPlayerParty.GetConsumableCapacity ())
				{
					SelectedPlayerParty.inventoryBeer++;
					Lists.PlayerBaseList [0].inventoryBeer--;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
			case 3:
				while (amount < maxAmount && Lists.PlayerBaseList [0].inventoryAmmo != 0 && SelectedPlayerParty.inventoryAmmo < SelectedPlayerParty.GetConsumableCapacity ())
				{
					SelectedPlayerParty.inventoryAmmo++;
					Lists.PlayerBaseList [0].inventoryAmmo--;
					SelectedPlayerParty.GetInventoryWeight();
					amount++;
				}
				break;
		}
		// No sound plays here because TransferConsumableToParty has already played it.
		Open(SelectedPlayerParty, SelectedRaiderBase, false);
	}

	/// <summary>
	/// Fills the party with one consumable from the base until the base's count reaches zero or the
	/// party's count reaches its consumable capacity. There is no ten-unit cap.
	/// </summary>
	public void TransferToAllConsumablesToParty(int _type)
	{
		GameSounds.instance.PlaySmallButton();

		switch (_type)
		{
			case 0:
				// The stop test is the consumable capacity rather than weight. The water loop
				// makes no weight call in its body; the weight is recomputed when Open redraws the
				// weight label below.
				while (Lists.PlayerBaseList [0].inventoryWater != 0 && SelectedPlayerParty.inventoryWater < SelectedPlayerParty.GetConsumableCapacity ())
				{
					SelectedPlayerParty.inventoryWater++;
					Lists.PlayerBaseList [0].inventoryWater--;
				}
				break;
			case 1:
				while (Lists.PlayerBaseList [0].inventoryMeat != 0 && SelectedPlayerParty.inventoryMeat < SelectedPlayerParty.GetConsumableCapacity ())
				{
					SelectedPlayerParty.inventoryMeat++;
					Lists.PlayerBaseList [0].inventoryMeat--;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 2:
				while (Lists.PlayerBaseList [0].inventoryBeer != 0 && SelectedPlayerParty.inventoryBeer < SelectedPlayerParty.GetConsumableCapacity ())
				{
					SelectedPlayerParty.inventoryBeer++;
					Lists.PlayerBaseList [0].inventoryBeer--;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
			case 3:
				while (Lists.PlayerBaseList [0].inventoryAmmo != 0 && SelectedPlayerParty.inventoryAmmo < SelectedPlayerParty.GetConsumableCapacity ())
				{
					SelectedPlayerParty.inventoryAmmo++;
					Lists.PlayerBaseList [0].inventoryAmmo--;
					SelectedPlayerParty.GetInventoryWeight();
				}
				break;
		}
		// Reopens in normal mode. The redraw hides this row's base-to-party buttons if the party
		// has reached capacity or the base has run out.
		Open(SelectedPlayerParty, SelectedRaiderBase, false);
	}
}
