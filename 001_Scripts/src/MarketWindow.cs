/*
 * Drives a two-mode trading window between the player's party and a location. Open stores the two
 * sides, fills the portrait panel and shows the buy view. Each view first deactivates every row.
 * It then refills the shared water, meat and beer rows plus the rows chosen by the location's
 * locationType, rewires each row's click handlers, and finally shows or hides each trade button
 * according to stock, capacity, weight and funds. Every trade handler moves goods and chips, adds
 * the chip amount to a per-good running total, and rebuilds the current view. Close posts the
 * non-zero totals to News before leaving.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System;
using System.Linq;

/// <summary>
/// Every view addresses AvailableItems by fixed index: 0 slaves, 1 water, 2 meat, 3 beer, 4
/// plastic, 5 leather, 6 steel, 7 cloth, 8 ammo, 9 the location's own produce, 10 napalm, 11
/// mustard gas, 12 tactical nuke, 13 siege machine, 14 tradesman, 15 rubber. The array must
/// therefore hold at least 16 rows. Handler type numbers match these indexes except for row 9,
/// whose handlers pass 100 so that the trade methods take their produce path.
/// </summary>
public class MarketWindow : MonoBehaviour
{
    /// <summary>
    /// Trading partner set by Open. Every view reads its stock, chips, produce fields and
    /// locationType, and each trade writes to it, so Open must run before any other method of this
    /// window.
    /// </summary>
    [HideInInspector]
    Location SelectedLocation;
    /// <summary>
    /// Party set by Open that receives bought goods and gives up sold ones. Consumables, materials,
    /// captives and siege machines are stored on it, while napalm, gas and nukes are held on
    /// Raiders.PlayerOperation instead.
    /// </summary>
    [HideInInspector]
    Party SelectedPlayerParty;

    /// <summary>
    /// Set to true by Open and BuyToggle and to false by SellToggle, marking which of the two views
    /// was built last.
    /// </summary>
    [HideInInspector]
    public bool tradeBuyScreen;

    [Header("Message Panel")]
    public MessagePanel MessageSection;

    /// <summary>
    /// Party inventory weight, cached from GetInventoryWeight each time a view is built.
    /// ButtonStatusPurchase and the material cases of BuyAllItem and BuyMultiple pass this cached
    /// value to ProduceUtility.WeightCheck, while the produce cases query the party afresh on every
    /// pass.
    /// </summary>
    [HideInInspector]
    public int weight;

    /// <summary>
    /// The fields from here to produceBuy hold chips spent per good since the last
    /// AddAllTransactions, not unit counts. Buying three units at a cost of 4 adds 12 to the
    /// matching field.
    /// </summary>
    [HideInInspector]
    public int slaveBuy;
    [HideInInspector]
    public int waterBuy;
    [HideInInspector]
    public int meatBuy;
    [HideInInspector]
    public int beerBuy;
    [HideInInspector]
    public int ammoBuy;
    [HideInInspector]
    public int napalmBuy;
    [HideInInspector]
    public int gasBuy;
    [HideInInspector]
    public int nukeBuy;
    [HideInInspector]
    public int siegeMachineBuy;
    [HideInInspector]
    public int leatherBuy;
    [HideInInspector]
    public int steelBuy;
    [HideInInspector]
    public int clothBuy;
    [HideInInspector]
    public int plasticBuy;
    [HideInInspector]
    public int rubberBuy;
    [HideInInspector]
    public int produceBuy;

    /// <summary>
    /// Chips spent on tradesmen. AddAllTransactions posts this total with a first argument of 54,
    /// unlike the 50 used for all other purchases.
    /// </summary>
    [HideInInspector]
    public int tradesmanBuy;

    /// <summary>
    /// These fields hold chips received per good since the last AddAllTransactions. Each unit adds
    /// its cost divided by GameData.produceSellDivider using integer division, so a cost of 7 with
    /// a divider of 2 adds 3 per unit.
    /// </summary>
    [HideInInspector]
    public int slaveSell;
    [HideInInspector]
    public int waterSell;
    [HideInInspector]
    public int meatSell;
    [HideInInspector]
    public int beerSell;
    [HideInInspector]
    public int ammoSell;
    [HideInInspector]
    public int napalmSell;
    [HideInInspector]
    public int gasSell;
    [HideInInspector]
    public int nukeSell;
    [HideInInspector]
    public int siegeMachineSell;
    [HideInInspector]
    public int leatherSell;
    [HideInInspector]
    public int steelSell;
    [HideInInspector]
    public int clothSell;
    [HideInInspector]
    public int plasticSell;
    [HideInInspector]
    public int rubberSell;
    /// <summary>
    /// Chips received for the location's produce. The industry cases add the per-unit price they
    /// already computed into this field rather than recomputing it from GameData.
    /// </summary>
    [HideInInspector]
    public int produceSell;

    [Header("ToggleButtons")]
    public Button BuyButton;
    public Button SellButton;

    [Header("Arrays")]
    public IconTextTwoColumns[] PartyStatus;
    /// <summary>
    /// One row per tradable good, at the fixed indexes listed on the class. Each row has a label, a
    /// count label, a cost label, an optional portrait and three buttons. ButtonOne is always
    /// deactivated here. ButtonTwo trades one unit, or up to ten with Shift held for the goods that
    /// support it. ButtonThree trades as many units as the limits allow.
    /// </summary>
    public IconTextTwoColumnsButtonsMarket[] AvailableItems;


    /// <summary>
    /// Entry point. It stores the trading partners, resets all rows, builds the portraits, then
    /// enters buy mode with the same steps BuyToggle uses. Portraits are built only here, not on
    /// mode switches or trades, so they stay fixed while the window remains open.
    /// </summary>
    public void Open(Location _location, Party _party)
    {
        SelectedLocation = _location;
        SelectedPlayerParty = _party;

        // Clears rows left from an earlier location before the portraits are set up. OpenBuyScreen
        // repeats this reset itself, so the buy view does not depend on this call.
        SetUpScreen();

        PopulateMessagePanel();
        // Mirrors BuyToggle: marks buy mode, hides the Buy toggle, shows the Sell toggle, then
        // builds the buy view.
        tradeBuyScreen = true;
        ToggleButtons.HideButton(BuyButton);
        ToggleButtons.ShowButton(SellButton);
        OpenBuyScreen();
    }

    /// <summary>
    /// Deactivates every row and its ButtonOne so each view starts blank; the populate steps then
    /// reactivate only the rows they fill. Without this reset, rows enabled for another location
    /// type or for the other mode would stay visible with stale labels and handlers wired to the
    /// wrong trade direction.
    /// </summary>
    void SetUpScreen()
    {
        foreach (IconTextTwoColumnsButtonsMarket a in AvailableItems)
        {
            a.ButtonOne.gameObject.SetActive(false);
        }

        for (int i = 0; i < AvailableItems.Length; i++)
        {
            AvailableItems[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Enables or disables the buy buttons of every row from the current state, after the populate
    /// step has filled the labels. Consumables are capped per good by GetConsumableCapacity.
    /// Materials and produce are capped by ProduceUtility.WeightCheck against the cached weight,
    /// and slaves by captive capacity. Weapon rows 10 to 12 are limited only by stock and funds.
    /// For most rows ButtonTwo and ButtonThree share one condition, so both turn on or off
    /// together. Inactive rows are updated as well.
    /// </summary>
    void ButtonStatusPurchase()
    {
        // Slaves are blocked when the location's manpower is 0, when the party's captives are at
        // or above its captive capacity, or when the party cannot afford one unit under code 60.
        // For example, 5 captives with a capacity of 5 disables both buttons whatever the chip
        // balance.
        if (SelectedLocation.manpower == 0 || SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity() || !ProduceUtility.PartyCanAffordCheck(60, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[0].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[0].ButtonTwo);
        }
        if (SelectedLocation.manpower == 0 || SelectedPlayerParty.captives >= SelectedPlayerParty.GetCaptiveCapacity() || !ProduceUtility.PartyCanAffordCheck(60, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[0].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[0].ButtonThree);
        }
        // Water is blocked on empty location stock (0 or less), on a full party store
        // (inventoryWater at or above consumable capacity), or on lack of funds under code 50. The
        // meat and beer rows that follow have the same shape, using codes 52 and 51.
        if (SelectedLocation.inventoryWater <= 0 || SelectedPlayerParty.inventoryWater >= SelectedPlayerParty.GetConsumableCapacity() || !ProduceUtility.PartyCanAffordCheck(50, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[1].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[1].ButtonTwo);
        }
        if (SelectedLocation.inventoryWater <= 0 || SelectedPlayerParty.inventoryWater >= SelectedPlayerParty.GetConsumableCapacity() || !ProduceUtility.PartyCanAffordCheck(50, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[1].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[1].ButtonThree);
        }
        if (SelectedLocation.inventoryMeat <= 0 || SelectedPlayerParty.inventoryMeat >= SelectedPlayerParty.GetConsumableCapacity() || !ProduceUtility.PartyCanAffordCheck(52, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[2].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[2].ButtonTwo);
        }
        if (SelectedLocation.inventoryMeat <= 0 || SelectedPlayerParty.inventoryMeat >= SelectedPlayerParty.GetConsumableCapacity() || !ProduceUtility.PartyCanAffordCheck(52, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[2].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[2].ButtonThree);
        }
        if (SelectedLocation.inventoryBeer <= 0 || SelectedPlayerParty.inventoryBeer >= SelectedPlayerParty.GetConsumableCapacity() || !ProduceUtility.PartyCanAffordCheck(51, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[3].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[3].ButtonTwo);
        }
        if (SelectedLocation.inventoryBeer <= 0 || SelectedPlayerParty.inventoryBeer >= SelectedPlayerParty.GetConsumableCapacity() || !ProduceUtility.PartyCanAffordCheck(51, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[3].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[3].ButtonThree);
        }

        // Plastic carries weight, so instead of a count cap this row asks WeightCheck whether one
        // more unit under code 40 fits, given the weight cached at the last view build. Leather,
        // steel and cloth below, and rubber further down, use codes 41, 42, 43 and 44 the same
        // way.
        if (SelectedLocation.inventoryPlastic <= 0 || !ProduceUtility.WeightCheck(weight, 40, SelectedPlayerParty) || !ProduceUtility.PartyCanAffordCheck(40, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[4].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[4].ButtonTwo);
        }
        if (SelectedLocation.inventoryPlastic <= 0 || !ProduceUtility.WeightCheck(weight, 40, SelectedPlayerParty) || !ProduceUtility.PartyCanAffordCheck(40, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[4].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[4].ButtonThree);
        }
        if (SelectedLocation.inventoryLeather <= 0 || !ProduceUtility.WeightCheck(weight, 41, SelectedPlayerParty) || !ProduceUtility.PartyCanAffordCheck(41, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[5].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[5].ButtonTwo);
        }
        if (SelectedLocation.inventoryLeather <= 0 || !ProduceUtility.WeightCheck(weight, 41, SelectedPlayerParty) || !ProduceUtility.PartyCanAffordCheck(41, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[5].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[5].ButtonThree);
        }
        if (SelectedLocation.inventorySteel <= 0 || !ProduceUtility.WeightCheck(weight, 42, SelectedPlayerParty) || !ProduceUtility.PartyCanAffordCheck(42, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[6].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[6].ButtonTwo);
        }
        if (SelectedLocation.inventorySteel <= 0 || !ProduceUtility.WeightCheck(weight, 42, SelectedPlayerParty) || !ProduceUtility.PartyCanAffordCheck(42, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[6].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[6].ButtonThree);
        }
        if (SelectedLocation.inventoryCloth <= 0 || !ProduceUtility.WeightCheck(weight, 43, SelectedPlayerParty) || !ProduceUtility.PartyCanAffordCheck(43, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[7].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[7].ButtonTwo);
        }
        if (SelectedLocation.inventoryCloth <= 0 || !ProduceUtility.WeightCheck(weight, 43, SelectedPlayerParty) || !ProduceUtility.PartyCanAffordCheck(43, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[7].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[7].ButtonThree);
        }

        // Ammo is capped by the same GetConsumableCapacity as food and drink, not by weight, and
        // its funds check uses code 53.
        if (SelectedLocation.inventoryAmmo <= 0 || SelectedPlayerParty.inventoryAmmo >= SelectedPlayerParty.GetConsumableCapacity() || !ProduceUtility.PartyCanAffordCheck(53, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[8].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[8].ButtonTwo);
        }
        if (SelectedLocation.inventoryAmmo <= 0 || SelectedPlayerParty.inventoryAmmo >= SelectedPlayerParty.GetConsumableCapacity() || !ProduceUtility.PartyCanAffordCheck(53, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[8].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[8].ButtonThree);
        }
        // Napalm, gas and nukes are credited to Raiders.PlayerOperation rather than to the party,
        // so no party capacity or weight applies. Only location stock and funds are tested, under
        // codes 70, 71 and 72.
        if (SelectedLocation.inventoryNapalm <= 0 || !ProduceUtility.PartyCanAffordCheck(70, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[10].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[10].ButtonTwo);
        }
        if (SelectedLocation.inventoryNapalm <= 0 || !ProduceUtility.PartyCanAffordCheck(70, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[10].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[10].ButtonThree);
        }
        if (SelectedLocation.inventoryGas <= 0 || !ProduceUtility.PartyCanAffordCheck(71, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[11].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[11].ButtonTwo);
        }
        if (SelectedLocation.inventoryGas <= 0 || !ProduceUtility.PartyCanAffordCheck(71, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[11].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[11].ButtonThree);
        }
        if (SelectedLocation.inventoryNukes <= 0 || !ProduceUtility.PartyCanAffordCheck(72, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[12].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[12].ButtonTwo);
        }
        if (SelectedLocation.inventoryNukes <= 0 || !ProduceUtility.PartyCanAffordCheck(72, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[12].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[12].ButtonThree);
        }
        // The siege machine is offered only when the location has one for sale, the party can
        // afford code 73, and the first entry of Lists.PlayerPartyList has no siege machine
        // attached. That last test reads PlayerPartyList[0], not SelectedPlayerParty.
        if (SelectedLocation.SiegeMachineForSale.Count <= 0 || !ProduceUtility.PartyCanAffordCheck(73, SelectedPlayerParty) || Lists.PlayerPartyList[0].SiegeMachinesAttached.Count != 0)
        {
            ToggleButtons.HideButton(AvailableItems[13].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[13].ButtonTwo);
        }
        // Siege machines are bought one at a time, so this row's buy-all button is always hidden
        // whatever the state.
        ToggleButtons.HideButton(AvailableItems[13].ButtonThree);

        // For the tradesman, affordability compares Raiders.PlayerOperation.chips with
        // GameData.tradesmanCost directly instead of using PartyCanAffordCheck, so chips exactly
        // equal to the cost are enough. Buy-all is always hidden, since one purchase clears the
        // whole TradesmenToBeCaptured list.
        if (SelectedLocation.TradesmenToBeCaptured.Count <= 0 || Raiders.PlayerOperation.chips < GameData.tradesmanCost)
        {
            ToggleButtons.HideButton(AvailableItems[14].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[14].ButtonTwo);
        }
        ToggleButtons.HideButton(AvailableItems[14].ButtonThree);

        // The produce row uses the location's produceType both as the weight code and as the
        // affordability code, so its limits follow whatever good the industry makes. Stock is read
        // from produceStored rather than an inventory field.
        if (SelectedLocation.produceStored == 0 || !ProduceUtility.WeightCheck(weight, SelectedLocation.produceType, SelectedPlayerParty) || !ProduceUtility.PartyCanAffordCheck(SelectedLocation.produceType, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[9].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[9].ButtonTwo);
        }
        if (SelectedLocation.produceStored == 0 || !ProduceUtility.WeightCheck(weight, SelectedLocation.produceType, SelectedPlayerParty) || !ProduceUtility.PartyCanAffordCheck(SelectedLocation.produceType, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[9].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[9].ButtonThree);
        }

        // Rubber sits in row 15 but follows the same weight-and-funds pattern as the other
        // materials, with code 44.
        if (SelectedLocation.inventoryRubber <= 0 || !ProduceUtility.WeightCheck(weight, 44, SelectedPlayerParty) || !ProduceUtility.PartyCanAffordCheck(44, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[15].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[15].ButtonTwo);
        }
        if (SelectedLocation.inventoryRubber <= 0 || !ProduceUtility.WeightCheck(weight, 44, SelectedPlayerParty) || !ProduceUtility.PartyCanAffordCheck(44, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[15].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[15].ButtonThree);
        }

        //Tooltips
        for (int i = 0; i < AvailableItems.Length; i++)
        {
            // Runs after every show or hide call above and reads each button's interactable flag.
            // A disabled buy button gets tooltip number 526 and an enabled one is set back to 0.
            // The reset matters because the view is rebuilt after every trade, and a button
            // disabled earlier can become enabled again. Rows that are inactive are included in
            // the loop.
            TooltipTrigger sell = AvailableItems[i].ButtonTwo.GetComponent<TooltipTrigger>();
            TooltipTrigger sellall = AvailableItems[i].ButtonThree.GetComponent<TooltipTrigger>();

            if (!AvailableItems[i].ButtonTwo.interactable)
            {
                sell.tooltipNumber = 526;
            }
            else
            {
                sell.tooltipNumber = 0;
            }
            if (!AvailableItems[i].ButtonThree.interactable)
            {
                sellall.tooltipNumber = 526;
            }
            else
            {
                sellall.tooltipNumber = 0;
            }
        }
    }
    /// <summary>
    /// Sell-side counterpart of ButtonStatusPurchase. A row's sell buttons are disabled when the
    /// party, or Raiders.PlayerOperation for rows 10 to 12, holds none of the good, or when
    /// ProduceUtility.LocationCanAfford reports the location cannot pay. No capacity or weight
    /// limit applies on the location's side. Row 14 is not touched in this method.
    /// </summary>
    void ButtonStatusSell()
    {
        // The location's chips are compared with one unit's sale price, slaveCost integer-divided
        // by produceSellDivider. With a cost of 25 and a divider of 2 the price is 12, so the
        // location needs at least 12 chips.
        if (SelectedPlayerParty.captives == 0 || SelectedLocation.inventoryChips < GameData.slaveCost / GameData.produceSellDivider)
        {
            ToggleButtons.HideButton(AvailableItems[0].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[0].ButtonTwo);
        }
        if (SelectedPlayerParty.captives == 0 || SelectedLocation.inventoryChips < GameData.slaveCost / GameData.produceSellDivider)
        {
            ToggleButtons.HideButton(AvailableItems[0].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[0].ButtonThree);
        }
        // Water, meat, beer, the materials and ammo below each pair the party's count with
        // LocationCanAfford, using the same codes as the buy side: 50, 52, 51, 40 to 44 and 53.
        if (SelectedPlayerParty.inventoryWater == 0 || !ProduceUtility.LocationCanAfford(50, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[1].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[1].ButtonTwo);
        }
        if (SelectedPlayerParty.inventoryWater == 0 || !ProduceUtility.LocationCanAfford(50, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[1].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[1].ButtonThree);
        }
        if (SelectedPlayerParty.inventoryMeat == 0 || !ProduceUtility.LocationCanAfford(52, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[2].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[2].ButtonTwo);
        }
        if (SelectedPlayerParty.inventoryMeat == 0 || !ProduceUtility.LocationCanAfford(52, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[2].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[2].ButtonThree);
        }
        if (SelectedPlayerParty.inventoryBeer == 0 || !ProduceUtility.LocationCanAfford(51, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[3].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[3].ButtonTwo);
        }
        if (SelectedPlayerParty.inventoryBeer == 0 || !ProduceUtility.LocationCanAfford(51, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[3].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[3].ButtonThree);
        }

        if (SelectedPlayerParty.inventoryPlastic == 0 || !ProduceUtility.LocationCanAfford(40, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[4].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[4].ButtonTwo);
        }
        if (SelectedPlayerParty.inventoryPlastic == 0 || !ProduceUtility.LocationCanAfford(40, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[4].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[4].ButtonThree);
        }
        if (SelectedPlayerParty.inventoryLeather == 0 || !ProduceUtility.LocationCanAfford(41, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[5].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[5].ButtonTwo);
        }
        if (SelectedPlayerParty.inventoryLeather == 0 || !ProduceUtility.LocationCanAfford(41, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[5].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[5].ButtonThree);
        }
        if (SelectedPlayerParty.inventorySteel == 0 || !ProduceUtility.LocationCanAfford(42, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[6].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[6].ButtonTwo);
        }
        if (SelectedPlayerParty.inventorySteel == 0 || !ProduceUtility.LocationCanAfford(42, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[6].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[6].ButtonThree);
        }
        if (SelectedPlayerParty.inventoryCloth == 0 || !ProduceUtility.LocationCanAfford(43, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[7].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[7].ButtonTwo);
        }
        if (SelectedPlayerParty.inventoryCloth == 0 || !ProduceUtility.LocationCanAfford(43, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[7].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[7].ButtonThree);
        }

        if (SelectedPlayerParty.inventoryAmmo == 0 || !ProduceUtility.LocationCanAfford(53, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[8].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[8].ButtonTwo);
        }
        if (SelectedPlayerParty.inventoryAmmo == 0 || !ProduceUtility.LocationCanAfford(53, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[8].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[8].ButtonThree);
        }

        // The produce row is hidden when ProduceUtility.PartyCheckInventoryNotEmpty returns true
        // for the location's produceType or when the location cannot afford that type. Selling is
        // therefore offered only while that call returns false. SellAllItem and SellMultiple loop
        // on the same negated call.
        if (ProduceUtility.PartyCheckInventoryNotEmpty(SelectedLocation.produceType, SelectedPlayerParty) || !ProduceUtility.LocationCanAfford(SelectedLocation.produceType, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[9].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[9].ButtonTwo);
        }
        if (ProduceUtility.PartyCheckInventoryNotEmpty(SelectedLocation.produceType, SelectedPlayerParty) || !ProduceUtility.LocationCanAfford(SelectedLocation.produceType, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[9].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[9].ButtonThree);
        }

        // Rows 10 to 12 read the weapon stocks on Raiders.PlayerOperation, which is where BuyItem
        // credits them.
        if (Raiders.PlayerOperation.inventoryNapalm == 0 || !ProduceUtility.LocationCanAfford(70, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[10].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[10].ButtonTwo);
        }
        if (Raiders.PlayerOperation.inventoryNapalm == 0 || !ProduceUtility.LocationCanAfford(70, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[10].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[10].ButtonThree);
        }
        if (Raiders.PlayerOperation.inventoryMustardGas == 0 || !ProduceUtility.LocationCanAfford(71, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[11].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[11].ButtonTwo);
        }
        if (Raiders.PlayerOperation.inventoryMustardGas == 0 || !ProduceUtility.LocationCanAfford(71, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[11].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[11].ButtonThree);
        }
        if (Raiders.PlayerOperation.inventoryTacticalNuke == 0 || !ProduceUtility.LocationCanAfford(72, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[12].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[12].ButtonTwo);
        }
        if (Raiders.PlayerOperation.inventoryTacticalNuke == 0 || !ProduceUtility.LocationCanAfford(72, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[12].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[12].ButtonThree);
        }
        // A siege machine is sellable when the selected party has at least one attached; unlike
        // the buy side, this reads SelectedPlayerParty. Its sell-all button is always hidden, and
        // SellAllItem has no case for 13 either.
        if (SelectedPlayerParty.SiegeMachinesAttached.Count == 0 || !ProduceUtility.LocationCanAfford(73, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[13].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[13].ButtonTwo);
        }
        ToggleButtons.HideButton(AvailableItems[13].ButtonThree);
        // Rubber is checked last but follows the material pattern, with code 44.
        if (SelectedPlayerParty.inventoryRubber == 0 || !ProduceUtility.LocationCanAfford(44, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[15].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[15].ButtonTwo);
        }
        if (SelectedPlayerParty.inventoryRubber == 0 || !ProduceUtility.LocationCanAfford(44, SelectedLocation))
        {
            ToggleButtons.HideButton(AvailableItems[15].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[15].ButtonThree);
        }

        //Tooltips

        for (int i = 0; i < AvailableItems.Length; i++)
        {
            // Same tooltip refresh as on the buy side, with number 527 for disabled sell buttons
            // and 0 for enabled ones.
            TooltipTrigger sell = AvailableItems[i].ButtonTwo.GetComponent<TooltipTrigger>();
            TooltipTrigger sellall = AvailableItems[i].ButtonThree.GetComponent<TooltipTrigger>();

            if (!AvailableItems[i].ButtonTwo.interactable)
            {
                sell.tooltipNumber = 527;
            }
            else
            {
                sell.tooltipNumber = 0;
            }
            if (!AvailableItems[i].ButtonThree.interactable)
            {
                sellall.tooltipNumber = 527;
            }
            else
            {
                sellall.tooltipNumber = 0;
            }
        }
    }

    /// <summary>
    /// Shows both portraits, then builds the player portrait from the unit that
    /// Raiders.PlayerOperation.UnitIndexToShow picks out of the party's UnitsAttached. That index
    /// is used directly, so the party needs at least one unit. The enemy portrait uses the
    /// location's first unit and is hidden again when the location has none.
    /// </summary>
    public void PopulateMessagePanel()
    {
        MessageSection.PlayerPortrait.gameObject.SetActive(true);
        MessageSection.EnemyPortrait.gameObject.SetActive(true);

        MessageSection.PlayerPortrait.BuildPortrait(SelectedPlayerParty.UnitsAttached[Raiders.PlayerOperation.UnitIndexToShow(SelectedPlayerParty.UnitsAttached)]);
        if (SelectedLocation.UnitsAttached.Count > 0)
        {
            MessageSection.EnemyPortrait.BuildPortrait(SelectedLocation.UnitsAttached[0]);
        }
        else
        {
            MessageSection.EnemyPortrait.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Click handler for the Buy toggle. It rebuilds the buy view from scratch, so switching modes
    /// also refreshes all counts and button states.
    /// </summary>
    public void BuyToggle()
    {
        tradeBuyScreen = true;
        ToggleButtons.HideButton(BuyButton);
        ToggleButtons.ShowButton(SellButton);
        OpenBuyScreen();
    }

    /// <summary>
    /// Click handler for the Sell toggle, the reverse of BuyToggle. After it runs, only the Buy
    /// toggle is visible.
    /// </summary>
    public void SellToggle()
    {
        tradeBuyScreen = false;
        ToggleButtons.ShowButton(BuyButton);
        ToggleButtons.HideButton(SellButton);
        OpenSellScreen();
    }

    /// <summary>
    /// Rebuilds the buy view in a fixed order: reset rows, set the dialogue, reactivate buttons,
    /// refresh weight and chips, fill the shared rows, fill the rows for the location type, and
    /// finally compute button states. ButtonStatusPurchase must come last, because it reads the
    /// freshly cached weight and expects the rows' buttons to be filled. Every buy handler calls
    /// this method afterwards, so the displayed counts follow each trade.
    /// </summary>
    void OpenBuyScreen()
    {
        SetUpScreen();
        MessageSection.MessageLabel.text = MessageOutput.GetMarketDialogue(0);

        // SetUpScreen does not reactivate ButtonThree, so it is turned on here for every row. The
        // tradesman populate step may switch it off again for row 14.
        foreach (IconTextTwoColumnsButtonsMarket a in AvailableItems)
        {
            a.ButtonOne.gameObject.SetActive(false);
            a.ButtonThree.gameObject.SetActive(true);
        }

        // Caches weight before any check reads it. The n0 format adds group separators from the
        // current culture, giving a label such as 1,250/2,000.
        weight = SelectedPlayerParty.GetInventoryWeight();
        PartyStatus[0].Label.text = GameText.weight;
        PartyStatus[0].LabelTwo.text = weight.ToString("n0") + "/" + SelectedPlayerParty.GetWeightCapacity().ToString("n0");
        PartyStatus[0].ToolTrigger.tooltipNumber = 53;

        PartyStatus[1].Label.text = GameText.chips;
        // In buy mode the chips row shows the player's own funds from Raiders.PlayerOperation, the
        // balance that every purchase reduces through AdjustChips.
        PartyStatus[1].LabelTwo.text = Raiders.PlayerOperation.chips.ToString("n0");
        PartyStatus[1].ToolTrigger.tooltipNumber = 56;

        // Water, meat and beer are offered at every location type, so they are filled before the
        // switch. Each row shows the location's stock as its count and the full GameData cost as
        // its price.
        AvailableItems[1].gameObject.SetActive(true);
        AvailableItems[1].Label.text = GameText.water;
        AvailableItems[1].LabelTwo.text = SelectedLocation.inventoryWater.ToString();
        AvailableItems[1].CostLabel.text = GameData.waterCost.ToString();
        // Listeners are removed before being added because this method runs after every trade.
        // Without the removal, each rebuild would stack another handler and a single click would
        // buy several times.
        AvailableItems[1].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[1].ButtonTwo.onClick.AddListener(delegate { BuyItem(1); });
        AvailableItems[1].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[1].ButtonThree.onClick.AddListener(delegate { BuyAllItem(1); });

        AvailableItems[2].gameObject.SetActive(true);
        AvailableItems[2].Label.text = GameText.meat;
        AvailableItems[2].LabelTwo.text = SelectedLocation.inventoryMeat.ToString();
        AvailableItems[2].CostLabel.text = GameData.meatCost.ToString();
        AvailableItems[2].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[2].ButtonTwo.onClick.AddListener(delegate { BuyItem(2); });
        AvailableItems[2].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[2].ButtonThree.onClick.AddListener(delegate { BuyAllItem(2); });

        AvailableItems[3].gameObject.SetActive(true);
        AvailableItems[3].Label.text = GameText.beer;
        AvailableItems[3].LabelTwo.text = SelectedLocation.inventoryBeer.ToString();
        AvailableItems[3].CostLabel.text = GameData.beerCost.ToString();
        AvailableItems[3].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[3].ButtonTwo.onClick.AddListener(delegate { BuyItem(3); });
        AvailableItems[3].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[3].ButtonThree.onClick.AddListener(delegate { BuyAllItem(3); });

        // Location types with their own stock: 0 uses the industry rows, 1 settlement, 5 tribe, 7
        // slavers and 8 arms dealer. Any other value shows only the three shared rows.
        switch (SelectedLocation.locationType)
        {
            case 0:
                PopulateIndustryPurchase();
                break;
            case 1:
                PopulateSettlementPurchase();
                break;
            case 5:
                PopulateTribePurchase();
                break;
            case 7:
                PopulateSlaversPurchase();
                break;
            case 8:
                PopulateArmsDealerPurchase();
                break;
        }

        // Runs last so button states reflect the rows just filled and the weight cached above.
        ButtonStatusPurchase();
    }

    /// <summary>
    /// Adds the material rows (plastic, leather, steel, cloth and rubber) plus ammo. Each row shows
    /// the location's stock and the full cost.
    /// </summary>
    void PopulateSettlementPurchase()
    {
        AvailableItems[4].gameObject.SetActive(true);
        AvailableItems[4].Label.text = GameText.plastic;
        AvailableItems[4].LabelTwo.text = SelectedLocation.inventoryPlastic.ToString();
        AvailableItems[4].CostLabel.text = GameData.plasticCost.ToString();
        AvailableItems[4].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[4].ButtonTwo.onClick.AddListener(delegate { BuyItem(4); });
        AvailableItems[4].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[4].ButtonThree.onClick.AddListener(delegate { BuyAllItem(4); });

        AvailableItems[5].gameObject.SetActive(true);
        AvailableItems[5].Label.text = GameText.leather;
        AvailableItems[5].LabelTwo.text = SelectedLocation.inventoryLeather.ToString();
        AvailableItems[5].CostLabel.text = GameData.leatherCost.ToString();
        AvailableItems[5].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[5].ButtonTwo.onClick.AddListener(delegate { BuyItem(5); });
        AvailableItems[5].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[5].ButtonThree.onClick.AddListener(delegate { BuyAllItem(5); });

        AvailableItems[6].gameObject.SetActive(true);
        AvailableItems[6].Label.text = GameText.steel;
        AvailableItems[6].LabelTwo.text = SelectedLocation.inventorySteel.ToString();
        AvailableItems[6].CostLabel.text = GameData.steelCost.ToString();
        AvailableItems[6].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[6].ButtonTwo.onClick.AddListener(delegate { BuyItem(6); });
        AvailableItems[6].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[6].ButtonThree.onClick.AddListener(delegate { BuyAllItem(6); });

        AvailableItems[7].gameObject.SetActive(true);
        AvailableItems[7].Label.text = GameText.cloth;
        AvailableItems[7].LabelTwo.text = SelectedLocation.inventoryCloth.ToString();
        AvailableItems[7].CostLabel.text = GameData.clothCost.ToString();
        AvailableItems[7].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[7].ButtonTwo.onClick.AddListener(delegate { BuyItem(7); });
        AvailableItems[7].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[7].ButtonThree.onClick.AddListener(delegate { BuyAllItem(7); });

        AvailableItems[8].gameObject.SetActive(true);
        AvailableItems[8].Label.text = GameText.ammo;
        AvailableItems[8].LabelTwo.text = SelectedLocation.inventoryAmmo.ToString();
        AvailableItems[8].CostLabel.text = GameData.ammoCost.ToString();
        AvailableItems[8].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[8].ButtonTwo.onClick.AddListener(delegate { BuyItem(8); });
        AvailableItems[8].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[8].ButtonThree.onClick.AddListener(delegate { BuyAllItem(8); });

        AvailableItems[15].gameObject.SetActive(true);
        AvailableItems[15].Label.text = GameText.rubber;
        AvailableItems[15].LabelTwo.text = SelectedLocation.inventoryRubber.ToString();
        AvailableItems[15].CostLabel.text = GameData.rubberCost.ToString();
        AvailableItems[15].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[15].ButtonTwo.onClick.AddListener(delegate { BuyItem(15); });
        AvailableItems[15].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[15].ButtonThree.onClick.AddListener(delegate { BuyAllItem(15); });

        // Infamy closes the ammo row. At infamyLevel 4 or above, the row configured just above is
        // deactivated again: level 3 still shows ammo and level 4 does not. Its handlers stay
        // wired while the row is hidden.
        if (Raiders.WastelandVigilance.infamyLevel >= 4)
        {
            AvailableItems[8].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// An industry sells only its own good, in row 9. The sprite comes from
    /// GameSprites.instance.Resources, indexed by produceType. The handlers pass 100 rather than 9
    /// so that BuyItem and BuyAllItem take their produce path.
    /// </summary>
    void PopulateIndustryPurchase()
    {
        AvailableItems[9].gameObject.SetActive(true);
        AvailableItems[9].Portrait.sprite = GameSprites.instance.Resources[SelectedLocation.produceType];
        AvailableItems[9].Label.text = SelectedLocation.produceName;
        AvailableItems[9].LabelTwo.text = SelectedLocation.produceStored.ToString();
        // The shown price is the location's produceCost, the same field BuyItem charges for a
        // single unit.
        AvailableItems[9].CostLabel.text = SelectedLocation.produceCost.ToString();
        AvailableItems[9].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[9].ButtonTwo.onClick.AddListener(delegate { BuyItem(100); });
        AvailableItems[9].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[9].ButtonThree.onClick.AddListener(delegate { BuyAllItem(100); });

    }

    void PopulateTribePurchase()
    {

    }

    /// <summary>
    /// Offers captives in row 0, with stock taken from the location's manpower, and ammo. It also
    /// offers at most one tradesman, when the location holds one the player's organization does not
    /// already have.
    /// </summary>
    void PopulateSlaversPurchase()
    {
        AvailableItems[0].gameObject.SetActive(true);
        AvailableItems[0].Label.text = GameText.slaves;
        AvailableItems[0].LabelTwo.text = SelectedLocation.manpower.ToString();
        // Captives are priced at the full GameData.slaveCost and counted from manpower, so buying
        // one takes a unit of the location's manpower.
        AvailableItems[0].CostLabel.text = GameData.slaveCost.ToString();
        AvailableItems[0].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[0].ButtonTwo.onClick.AddListener(delegate { BuyItem(0); });
        AvailableItems[0].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[0].ButtonThree.onClick.AddListener(delegate { BuyAllItem(0); });

        AvailableItems[8].gameObject.SetActive(true);
        AvailableItems[8].Label.text = GameText.ammo;
        AvailableItems[8].LabelTwo.text = SelectedLocation.inventoryAmmo.ToString();
        AvailableItems[8].CostLabel.text = GameData.ammoCost.ToString();
        AvailableItems[8].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[8].ButtonTwo.onClick.AddListener(delegate { BuyItem(8); });
        AvailableItems[8].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[8].ButtonThree.onClick.AddListener(delegate { BuyAllItem(8); });

        // Only TradesmenToBeCaptured[0] is ever offered. The offer is skipped when
        // CheckIfPlayerHasTradesman reports that tradesman is already owned, so the row stays
        // inactive from SetUpScreen.
        if (SelectedLocation.TradesmenToBeCaptured.Count != 0 && !Raiders.PlayerOperation.CheckIfPlayerHasTradesman(SelectedLocation.TradesmenToBeCaptured[0]))
        {
            AvailableItems[14].gameObject.SetActive(true);
            // The portrait is GameSprites.instance.TradesmenPortraits at the tradesman's
            // GetTradesPortraitNumber. The count label is fixed at 1 because only the first list
            // entry is offered.
            AvailableItems[14].Portrait.sprite = GameSprites.instance.TradesmenPortraits[SelectedLocation.TradesmenToBeCaptured[0].GetTradesPortraitNumber()];
            AvailableItems[14].Label.text = GameText.tradesman;
            AvailableItems[14].LabelTwo.text = "1";
            AvailableItems[14].CostLabel.text = GameData.tradesmanCost.ToString();
            AvailableItems[14].ButtonTwo.onClick.RemoveAllListeners();
            AvailableItems[14].ButtonTwo.onClick.AddListener(delegate { BuyItem(14); });
            // The tradesman row has no buy-all. This deactivates the button, overriding the
            // reactivation done in OpenBuyScreen, and BuyAllItem has no case 14.
            AvailableItems[14].ButtonThree.gameObject.SetActive(false);
            // The portrait tooltip joins the tradesman's name and description around a separator
            // character, so the player can read who is on offer before buying.
            AvailableItems[14].Portrait.GetComponent<TooltipTrigger>().CustomTooltipMessage(SelectedLocation.TradesmenToBeCaptured[0].GetName() + " ■ " + SelectedLocation.TradesmenToBeCaptured[0].GetDescription());
        }
    }

    /// <summary>
    /// Offers ammo, the three weapon rows and a siege machine slot. The siege machine count shown
    /// is the length of SiegeMachineForSale.
    /// </summary>
    void PopulateArmsDealerPurchase()
    {
        AvailableItems[8].gameObject.SetActive(true);
        AvailableItems[8].Label.text = GameText.ammo;
        AvailableItems[8].LabelTwo.text = SelectedLocation.inventoryAmmo.ToString();
        AvailableItems[8].CostLabel.text = GameData.ammoCost.ToString();
        AvailableItems[8].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[8].ButtonTwo.onClick.AddListener(delegate { BuyItem(8); });
        AvailableItems[8].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[8].ButtonThree.onClick.AddListener(delegate { BuyAllItem(8); });

        AvailableItems[10].gameObject.SetActive(true);
        AvailableItems[10].Label.text = GameText.napalm;
        AvailableItems[10].LabelTwo.text = SelectedLocation.inventoryNapalm.ToString();
        AvailableItems[10].CostLabel.text = GameData.napalmCost.ToString();
        AvailableItems[10].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[10].ButtonTwo.onClick.AddListener(delegate { BuyItem(10); });
        AvailableItems[10].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[10].ButtonThree.onClick.AddListener(delegate { BuyAllItem(10); });

        AvailableItems[11].gameObject.SetActive(true);
        AvailableItems[11].Label.text = GameText.mustardGas;
        AvailableItems[11].LabelTwo.text = SelectedLocation.inventoryGas.ToString();
        AvailableItems[11].CostLabel.text = GameData.gasCost.ToString();
        AvailableItems[11].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[11].ButtonTwo.onClick.AddListener(delegate { BuyItem(11); });
        AvailableItems[11].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[11].ButtonThree.onClick.AddListener(delegate { BuyAllItem(11); });

        AvailableItems[12].gameObject.SetActive(true);
        AvailableItems[12].Label.text = GameText.tacticalNuke;
        AvailableItems[12].LabelTwo.text = SelectedLocation.inventoryNukes.ToString();
        AvailableItems[12].CostLabel.text = GameData.nukeCost.ToString();
        AvailableItems[12].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[12].ButtonTwo.onClick.AddListener(delegate { BuyItem(12); });
        AvailableItems[12].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[12].ButtonThree.onClick.AddListener(delegate { BuyAllItem(12); });

        // Row 13 is wired to BuyAllItem(13) here as well, but ButtonStatusPurchase always hides
        // that button and BuyAllItem has no case 13.
        AvailableItems[13].gameObject.SetActive(true);
        AvailableItems[13].Label.text = GameText.siegeMachine;
        AvailableItems[13].LabelTwo.text = SelectedLocation.SiegeMachineForSale.Count.ToString();
        AvailableItems[13].CostLabel.text = GameData.siegeMachineCost.ToString();
        AvailableItems[13].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[13].ButtonTwo.onClick.AddListener(delegate { BuyItem(13); });
        AvailableItems[13].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[13].ButtonThree.onClick.AddListener(delegate { BuyAllItem(13); });
    }

    /// <summary>
    /// Mirror of OpenBuyScreen for selling. Counts come from the party, or from
    /// Raiders.PlayerOperation for weapons, and prices are GameData costs integer-divided by
    /// produceSellDivider. The steps run in the same order, and ButtonStatusSell again has to run
    /// last.
    /// </summary>
    void OpenSellScreen()
    {
        SetUpScreen();
        MessageSection.MessageLabel.text = MessageOutput.GetMarketDialogue(1);

        foreach (IconTextTwoColumnsButtonsMarket a in AvailableItems)
        {
            a.ButtonOne.gameObject.SetActive(false);
            a.ButtonThree.gameObject.SetActive(true);
        }

        // Weight is recached and shown as in the buy view, so the label follows goods leaving the
        // party.
        weight = SelectedPlayerParty.GetInventoryWeight();
        PartyStatus[0].Label.text = GameText.weight;
        PartyStatus[0].LabelTwo.text = weight.ToString("n0") + "/" + SelectedPlayerParty.GetWeightCapacity().ToString("n0");
        PartyStatus[0].ToolTrigger.tooltipNumber = 53;

        PartyStatus[1].Label.text = GameText.chips;
        // The chips row switches to the location's inventoryChips because the location pays in
        // this mode: SellItem and the sell-all helpers debit its chips.
        PartyStatus[1].LabelTwo.text = SelectedLocation.inventoryChips.ToString("n0");
        PartyStatus[1].ToolTrigger.tooltipNumber = 514;

        AvailableItems[1].gameObject.SetActive(true);
        AvailableItems[1].Label.text = GameText.water;
        AvailableItems[1].LabelTwo.text = SelectedPlayerParty.inventoryWater.ToString();
        // The sale price uses integer division. With a waterCost of 9 and a produceSellDivider of
        // 2, the label reads 4, and SellItem pays the same 4.
        AvailableItems[1].CostLabel.text = (GameData.waterCost / GameData.produceSellDivider).ToString();
        AvailableItems[1].ButtonTwo.onClick.RemoveAllListeners();
        // Handlers point to SellItem and SellAllItem here. Because listeners are cleared first, a
        // row used in the buy view no longer triggers purchases once this view is built.
        AvailableItems[1].ButtonTwo.onClick.AddListener(delegate { SellItem(1); });
        AvailableItems[1].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[1].ButtonThree.onClick.AddListener(delegate { SellAllItem(1); });

        AvailableItems[2].gameObject.SetActive(true);
        AvailableItems[2].Label.text = GameText.meat;
        AvailableItems[2].LabelTwo.text = SelectedPlayerParty.inventoryMeat.ToString();
        AvailableItems[2].CostLabel.text = (GameData.meatCost / GameData.produceSellDivider).ToString();
        AvailableItems[2].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[2].ButtonTwo.onClick.AddListener(delegate { SellItem(2); });
        AvailableItems[2].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[2].ButtonThree.onClick.AddListener(delegate { SellAllItem(2); });

        AvailableItems[3].gameObject.SetActive(true);
        AvailableItems[3].Label.text = GameText.beer;
        AvailableItems[3].LabelTwo.text = SelectedPlayerParty.inventoryBeer.ToString();
        AvailableItems[3].CostLabel.text = (GameData.beerCost / GameData.produceSellDivider).ToString();
        AvailableItems[3].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[3].ButtonTwo.onClick.AddListener(delegate { SellItem(3); });
        AvailableItems[3].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[3].ButtonThree.onClick.AddListener(delegate { SellAllItem(3); });

        // Same location-type mapping as the buy view. Settlements buy back materials and ammo,
        // slavers buy captives and ammo, and arms dealers buy ammo, weapons and siege machines.
        switch (SelectedLocation.locationType)
        {
            case 0:
                PopulateIndustrySell();
                break;
            case 1:
                PopulateSettlementSell();
                break;
            case 5:
                PopulateTribeSell();
                break;
            case 7:
                PopulateSlaversSell();
                break;
            case 8:
                PopulateArmsDealerSell();
                break;
        }

        // Must follow the populate calls, as in the buy view, so that states are set on rows just
        // filled.
        ButtonStatusSell();
    }

    /// <summary>
    /// Same rows as PopulateSettlementPurchase, but showing party counts and sale prices. No infamy
    /// test is applied to the ammo row on this side.
    /// </summary>
    void PopulateSettlementSell()
    {
        AvailableItems[4].gameObject.SetActive(true);
        AvailableItems[4].Label.text = GameText.plastic;
        AvailableItems[4].LabelTwo.text = SelectedPlayerParty.inventoryPlastic.ToString();
        AvailableItems[4].CostLabel.text = (GameData.plasticCost / GameData.produceSellDivider).ToString();
        AvailableItems[4].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[4].ButtonTwo.onClick.AddListener(delegate { SellItem(4); });
        AvailableItems[4].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[4].ButtonThree.onClick.AddListener(delegate { SellAllItem(4); });

        AvailableItems[5].gameObject.SetActive(true);
        AvailableItems[5].Label.text = GameText.leather;
        AvailableItems[5].LabelTwo.text = SelectedPlayerParty.inventoryLeather.ToString();
        AvailableItems[5].CostLabel.text = (GameData.leatherCost / GameData.produceSellDivider).ToString();
        AvailableItems[5].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[5].ButtonTwo.onClick.AddListener(delegate { SellItem(5); });
        AvailableItems[5].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[5].ButtonThree.onClick.AddListener(delegate { SellAllItem(5); });

        AvailableItems[6].gameObject.SetActive(true);
        AvailableItems[6].Label.text = GameText.steel;
        AvailableItems[6].LabelTwo.text = SelectedPlayerParty.inventorySteel.ToString();
        AvailableItems[6].CostLabel.text = (GameData.steelCost / GameData.produceSellDivider).ToString();
        AvailableItems[6].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[6].ButtonTwo.onClick.AddListener(delegate { SellItem(6); });
        AvailableItems[6].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[6].ButtonThree.onClick.AddListener(delegate { SellAllItem(6); });

        AvailableItems[7].gameObject.SetActive(true);
        AvailableItems[7].Label.text = GameText.cloth;
        AvailableItems[7].LabelTwo.text = SelectedPlayerParty.inventoryCloth.ToString();
        AvailableItems[7].CostLabel.text = (GameData.clothCost / GameData.produceSellDivider).ToString();
        AvailableItems[7].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[7].ButtonTwo.onClick.AddListener(delegate { SellItem(7); });
        AvailableItems[7].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[7].ButtonThree.onClick.AddListener(delegate { SellAllItem(7); });

        AvailableItems[8].gameObject.SetActive(true);
        AvailableItems[8].Label.text = GameText.ammo;
        AvailableItems[8].LabelTwo.text = SelectedPlayerParty.inventoryAmmo.ToString();
        AvailableItems[8].CostLabel.text = (GameData.ammoCost / GameData.produceSellDivider).ToString();
        AvailableItems[8].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[8].ButtonTwo.onClick.AddListener(delegate { SellItem(8); });
        AvailableItems[8].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[8].ButtonThree.onClick.AddListener(delegate { SellAllItem(8); });

        AvailableItems[15].gameObject.SetActive(true);
        AvailableItems[15].Label.text = GameText.rubber;
        AvailableItems[15].LabelTwo.text = SelectedPlayerParty.inventoryRubber.ToString();
        AvailableItems[15].CostLabel.text = (GameData.rubberCost / GameData.produceSellDivider).ToString();
        AvailableItems[15].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[15].ButtonTwo.onClick.AddListener(delegate { SellItem(15); });
        AvailableItems[15].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[15].ButtonThree.onClick.AddListener(delegate { SellAllItem(15); });
    }

    /// <summary>
    /// The row 9 count comes from ProduceUtility.PartyInventory for the location's produceType, so
    /// the party can sell back only the good this industry makes.
    /// </summary>
    void PopulateIndustrySell()
    {
        AvailableItems[9].gameObject.SetActive(true);
        AvailableItems[9].Portrait.sprite = GameSprites.instance.Resources[SelectedLocation.produceType];
        AvailableItems[9].Label.text = SelectedLocation.produceName;
        AvailableItems[9].LabelTwo.text = ProduceUtility.PartyInventory(SelectedLocation.produceType, SelectedPlayerParty).ToString();
        AvailableItems[9].CostLabel.text = (SelectedLocation.produceCost / GameData.produceSellDivider).ToString();
        AvailableItems[9].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[9].ButtonTwo.onClick.AddListener(delegate { SellItem(100); });
        AvailableItems[9].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[9].ButtonThree.onClick.AddListener(delegate { SellAllItem(100); });

    }

    void PopulateTribeSell()
    {

    }

    /// <summary>
    /// Slavers buy the party's captives (row 0, counted from captives) and ammo. The tradesman row
    /// is not offered in this view.
    /// </summary>
    void PopulateSlaversSell()
    {
        // Selling a captive gives the location one unit of manpower, the reverse of the buy path.
        AvailableItems[0].gameObject.SetActive(true);
        AvailableItems[0].Label.text = GameText.slaves;
        AvailableItems[0].LabelTwo.text = SelectedPlayerParty.captives.ToString();
        AvailableItems[0].CostLabel.text = (GameData.slaveCost / GameData.produceSellDivider).ToString();
        AvailableItems[0].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[0].ButtonTwo.onClick.AddListener(delegate { SellItem(0); });
        AvailableItems[0].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[0].ButtonThree.onClick.AddListener(delegate { SellAllItem(0); });

        AvailableItems[8].gameObject.SetActive(true);
        AvailableItems[8].Label.text = GameText.ammo;
        AvailableItems[8].LabelTwo.text = SelectedPlayerParty.inventoryAmmo.ToString();
        AvailableItems[8].CostLabel.text = (GameData.ammoCost / GameData.produceSellDivider).ToString();
        AvailableItems[8].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[8].ButtonTwo.onClick.AddListener(delegate { SellItem(8); });
        AvailableItems[8].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[8].ButtonThree.onClick.AddListener(delegate { SellAllItem(8); });
    }

    /// <summary>
    /// Weapon counts come from Raiders.PlayerOperation, while ammo and siege machine counts come
    /// from the selected party.
    /// </summary>
    void PopulateArmsDealerSell()
    {
        AvailableItems[8].gameObject.SetActive(true);
        AvailableItems[8].Label.text = GameText.ammo;
        AvailableItems[8].LabelTwo.text = SelectedPlayerParty.inventoryAmmo.ToString();
        AvailableItems[8].CostLabel.text = (GameData.ammoCost / GameData.produceSellDivider).ToString();
        AvailableItems[8].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[8].ButtonTwo.onClick.AddListener(delegate { SellItem(8); });
        AvailableItems[8].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[8].ButtonThree.onClick.AddListener(delegate { SellAllItem(8); });

        AvailableItems[10].gameObject.SetActive(true);
        AvailableItems[10].Label.text = GameText.napalm;
        AvailableItems[10].LabelTwo.text = Raiders.PlayerOperation.inventoryNapalm.ToString();
        AvailableItems[10].CostLabel.text = (GameData.napalmCost / GameData.produceSellDivider).ToString();
        AvailableItems[10].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[10].ButtonTwo.onClick.AddListener(delegate { SellItem(10); });
        AvailableItems[10].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[10].ButtonThree.onClick.AddListener(delegate { SellAllItem(10); });

        AvailableItems[11].gameObject.SetActive(true);
        AvailableItems[11].Label.text = GameText.mustardGas;
        AvailableItems[11].LabelTwo.text = Raiders.PlayerOperation.inventoryMustardGas.ToString();
        AvailableItems[11].CostLabel.text = (GameData.gasCost / GameData.produceSellDivider).ToString();
        AvailableItems[11].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[11].ButtonTwo.onClick.AddListener(delegate { SellItem(11); });
        AvailableItems[11].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[11].ButtonThree.onClick.AddListener(delegate { SellAllItem(11); });

        AvailableItems[12].gameObject.SetActive(true);
        AvailableItems[12].Label.text = GameText.tacticalNuke;
        AvailableItems[12].LabelTwo.text = Raiders.PlayerOperation.inventoryTacticalNuke.ToString();
        AvailableItems[12].CostLabel.text = (GameData.nukeCost / GameData.produceSellDivider).ToString();
        AvailableItems[12].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[12].ButtonTwo.onClick.AddListener(delegate { SellItem(12); });
        AvailableItems[12].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[12].ButtonThree.onClick.AddListener(delegate { SellAllItem(12); });

        AvailableItems[13].gameObject.SetActive(true);
        AvailableItems[13].Label.text = GameText.siegeMachine;
        // Shows how many siege machines the party has attached; a single sale clears that list.
        AvailableItems[13].LabelTwo.text = SelectedPlayerParty.SiegeMachinesAttached.Count.ToString();
        AvailableItems[13].CostLabel.text = (GameData.siegeMachineCost / GameData.produceSellDivider).ToString();
        AvailableItems[13].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[13].ButtonTwo.onClick.AddListener(delegate { SellItem(13); });
        AvailableItems[13].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[13].ButtonThree.onClick.AddListener(delegate { SellAllItem(13); });
    }

    /// <summary>
    /// Single-unit purchase for row type _type. Most goods check Shift: with either Shift key held,
    /// the whole job goes to BuyMultiple, which moves chips itself. On that path cost stays 0, so
    /// the shared adjustment at the end changes nothing. Otherwise one unit moves from the location
    /// to the party, the running total grows by one unit's cost, and chips move once after the
    /// switch. This method does not test stock or funds itself; it relies on ButtonStatusPurchase
    /// having disabled the button.
    /// </summary>
    void BuyItem(int _type)
    {
        // Stays 0 on the Shift path and for any type without a case, so the closing chip calls
        // then transfer nothing.
        int cost = 0;

        // Sounds play before the switch, so they play even when a Shift batch ends up buying
        // nothing.
        GameSounds.instance.PlaySmallButton();
        GameSounds.instance.PlayChips();

        switch(_type)
        {
            case 0:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    BuyMultiple(_type);
                }
                else
                {
                    // Captives come from the location's manpower. Unlike the other goods, no
                    // bought counter on Raiders.PlayerOperation is raised for them.
                    cost = GameData.slaveCost;
                    SelectedLocation.manpower--;
                    SelectedPlayerParty.captives += 1;
                    slaveBuy += GameData.slaveCost;
                }
                break;
            case 1:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    BuyMultiple(_type);
                }
                else
                {
                    // Example with a waterCost of 5: location water 10 becomes 9 and party water 3
                    // becomes 4. waterBought rises by 1 and waterBuy by 5. After the switch, the
                    // location gains 5 chips and the player loses 5.
                    cost = GameData.waterCost;
                    SelectedLocation.inventoryWater--;
                    SelectedPlayerParty.inventoryWater += 1;
                    Raiders.PlayerOperation.waterBought += 1;
                    waterBuy += GameData.waterCost;
                }
                break;
            case 2:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    BuyMultiple(_type);
                }
                else
                {
                    cost = GameData.meatCost;
                    SelectedLocation.inventoryMeat--;
                    SelectedPlayerParty.inventoryMeat += 1;
                    Raiders.PlayerOperation.meatBought += 1;
                    meatBuy += GameData.meatCost;
                }
                break;
            case 3:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    BuyMultiple(_type);
                }
                else
                {
                    cost = GameData.beerCost;
                    SelectedLocation.inventoryBeer--;
                    SelectedPlayerParty.inventoryBeer += 1;
                    Raiders.PlayerOperation.beerBought += 1;
                    beerBuy += GameData.beerCost;
                }
                break;
            case 4:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    BuyMultiple(_type);
                }
                else
                {
                    // Plastic, like the other materials, updates both the party stock and the
                    // plasticBought counter on Raiders.PlayerOperation.
                    cost = GameData.plasticCost;
                    SelectedLocation.inventoryPlastic--;
                    SelectedPlayerParty.inventoryPlastic += 1;
                    Raiders.PlayerOperation.plasticBought += 1;
                    plasticBuy += GameData.plasticCost;
                }
                break;
            case 5:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    BuyMultiple(_type);
                }
                else
                {
                    cost = GameData.leatherCost;
                    SelectedLocation.inventoryLeather--;
                    SelectedPlayerParty.inventoryLeather += 1;
                    Raiders.PlayerOperation.leatherBought += 1;
                    leatherBuy += GameData.leatherCost;
                }
                break;
            case 6:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    BuyMultiple(_type);
                }
                else
                {
                    cost = GameData.steelCost;
                    SelectedLocation.inventorySteel--;
                    SelectedPlayerParty.inventorySteel += 1;
                    Raiders.PlayerOperation.steelBought += 1;
                    steelBuy += GameData.steelCost;
                }
                break;
            case 7:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    BuyMultiple(_type);
                }
                else
                {
                    cost = GameData.clothCost;
                    SelectedLocation.inventoryCloth--;
                    SelectedPlayerParty.inventoryCloth += 1;
                    Raiders.PlayerOperation.clothBought += 1;
                    clothBuy += GameData.clothCost;
                }
                break;
            case 8:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    BuyMultiple(_type);
                }
                else
                {
                    // A single ammo unit follows the consumable pattern: it lowers the location's
                    // stock and raises the party's, plus ammoBought.
                    cost = GameData.ammoCost;
                    SelectedLocation.inventoryAmmo--;
                    SelectedPlayerParty.inventoryAmmo += 1;
                    Raiders.PlayerOperation.ammoBought += 1;
                    ammoBuy += GameData.ammoCost;
                }
                break;
            case 10:
                // Weapons have no Shift path, so each click buys exactly one unit. The unit is
                // credited to Raiders.PlayerOperation, and the branch calls
                // SteamAchievements.instance.ActivateAchievement with a fixed ID.
                cost = GameData.napalmCost;
                SelectedLocation.inventoryNapalm--;
                Raiders.PlayerOperation.inventoryNapalm += 1;
                napalmBuy += GameData.napalmCost;
                SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_20");
                break;
            case 11:
                cost = GameData.gasCost;
                SelectedLocation.inventoryGas--;
                Raiders.PlayerOperation.inventoryMustardGas += 1;
                gasBuy += GameData.gasCost;
                SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_20");
                break;
            case 12:
                cost = GameData.nukeCost;
                SelectedLocation.inventoryNukes--;
                Raiders.PlayerOperation.inventoryTacticalNuke += 1;
                nukeBuy += GameData.nukeCost;
                SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_20");
                break;
            case 13:
                cost = GameData.siegeMachineCost;
                // The location's whole SiegeMachineForSale list is cleared, and a newly
                // constructed SiegeMachine is attached to the party instead of the offered object
                // being moved.
                SelectedLocation.SiegeMachineForSale.Clear();
                SelectedPlayerParty.SiegeMachinesAttached.Add(new SiegeMachine());
                siegeMachineBuy += GameData.siegeMachineCost;
                SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_20");
                break;

            case 14:
                cost = GameData.tradesmanCost;
                // Hands the first offered tradesman to the organization, then clears the entire
                // list. On the rebuild, PopulateSlaversPurchase sees an empty list and leaves row
                // 14 inactive.
                Raiders.PlayerOperation.AddTradesmanToOrganization(SelectedLocation.TradesmenToBeCaptured[0]);
                SelectedLocation.TradesmenToBeCaptured.Clear();
                tradesmanBuy += GameData.tradesmanCost;
                // Tradesman purchases call ActivateAchievement with a different fixed ID from the
                // weapon and siege machine branches.
                SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_1");
                break;

            case 15:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    BuyMultiple(_type);
                }
                else
                {
                    cost = GameData.rubberCost;
                    SelectedLocation.inventoryRubber--;
                    SelectedPlayerParty.inventoryRubber += 1;
                    Raiders.PlayerOperation.rubberBought += 1;
                    rubberBuy += GameData.rubberCost;
                }
                break;

            case 100:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    BuyMultiple(_type);
                }
                else
                {
                    // A single produce unit is charged the location's produceCost and moved
                    // through ProduceUtility.AddProduceFromIndustryPurchase with a quantity of 1.
                    cost = SelectedLocation.produceCost;
                    ProduceUtility.AddProduceFromIndustryPurchase(SelectedLocation, SelectedPlayerParty, 1);
                    produceBuy += SelectedLocation.produceCost;
                }
                break;
            case 9:
                break;
        }

        // Chips move once here for every single-unit path: the location gains cost, the player
        // loses it, and goodsPurchased records it.
        SelectedLocation.AdjustChips(cost);
        Raiders.PlayerOperation.AdjustChips(-cost);
        Raiders.PlayerOperation.goodsPurchased += cost;

        SelectedPlayerParty.GetInventoryWeight();

        // Rebuilding refreshes the counts and reruns ButtonStatusPurchase, which disables the
        // button once stock, capacity, weight or funds run out. After a Shift-click, the view is
        // rebuilt by BuyMultiple and then once more here.
        OpenBuyScreen();
    }

    /// <summary>
    /// Single-unit sale, the reverse of BuyItem. One unit goes from the party, or from
    /// Raiders.PlayerOperation for weapons, to the location, and the location pays one unit's sale
    /// price. Shift sends the goods that support it to SellMultiple and leaves chips at 0, so the
    /// closing transfer moves nothing. Unlike buying, no counters on Raiders.PlayerOperation are
    /// raised and no achievement calls are made.
    /// </summary>
    void SellItem(int _type)
    {
        // The sale price for this click; it stays 0 on the Shift path and for types with no
        // effect.
        int chips = 0;

        GameSounds.instance.PlaySmallButton();
        GameSounds.instance.PlayChips();

        switch(_type)
        {
            case 0:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    SellMultiple(_type);
                }
                else
                {
                    // Example with a slaveCost of 25 and a produceSellDivider of 2: chips is 12 by
                    // integer division. The location regains one unit of manpower and the party
                    // loses one captive.
                    chips = GameData.slaveCost / GameData.produceSellDivider;
                    SelectedLocation.manpower += 1;
                    SelectedPlayerParty.captives -= 1;
                    slaveSell += GameData.slaveCost / GameData.produceSellDivider;
                }
                break;
            case 1:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    SellMultiple(_type);
                }
                else
                {
                    chips = GameData.waterCost / GameData.produceSellDivider;
                    SelectedLocation.inventoryWater += 1;
                    SelectedPlayerParty.inventoryWater -= 1;
                    waterSell += GameData.waterCost / GameData.produceSellDivider;
                }
                break;
            case 2:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    SellMultiple(_type);
                }
                else
                {
                    chips = GameData.meatCost / GameData.produceSellDivider;
                    SelectedLocation.inventoryMeat += 1;
                    SelectedPlayerParty.inventoryMeat -= 1;
                    meatSell += GameData.meatCost / GameData.produceSellDivider;
                }
                break;
            case 3:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    SellMultiple(_type);
                }
                else
                {
                    chips = GameData.beerCost / GameData.produceSellDivider;
                    SelectedLocation.inventoryBeer += 1;
                    SelectedPlayerParty.inventoryBeer -= 1;
                    beerSell += GameData.beerCost / GameData.produceSellDivider;
                }
                break;
            case 4:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    SellMultiple(_type);
                }
                else
                {
                    chips = GameData.plasticCost / GameData.produceSellDivider;
                    SelectedLocation.inventoryPlastic += 1;
                    SelectedPlayerParty.inventoryPlastic -= 1;
                    plasticSell += GameData.plasticCost / GameData.produceSellDivider;
                }
                break;
            case 5:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    SellMultiple(_type);
                }
                else
                {
                    chips = GameData.leatherCost / GameData.produceSellDivider;
                    SelectedLocation.inventoryLeather += 1;
                    SelectedPlayerParty.inventoryLeather -= 1;
                    leatherSell += GameData.leatherCost / GameData.produceSellDivider;
                }
                break;
            case 6:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    SellMultiple(_type);
                }
                else
                {
                    chips = GameData.steelCost / GameData.produceSellDivider;
                    SelectedLocation.inventorySteel += 1;
                    SelectedPlayerParty.inventorySteel -= 1;
                    steelSell += GameData.steelCost / GameData.produceSellDivider;
                }
                break;
            case 7:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    SellMultiple(_type);
                }
                else
                {
                    chips = GameData.clothCost / GameData.produceSellDivider;
                    SelectedLocation.inventoryCloth += 1;
                    SelectedPlayerParty.inventoryCloth -= 1;
                    clothSell += GameData.clothCost / GameData.produceSellDivider;
                }
                break;
            case 8:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    SellMultiple(_type);
                }
                else
                {
                    chips = GameData.ammoCost / GameData.produceSellDivider;
                    SelectedLocation.inventoryAmmo += 1;
                    SelectedPlayerParty.inventoryAmmo -= 1;
                    ammoSell += GameData.ammoCost / GameData.produceSellDivider;
                }
                break;
            case 10:
                // Weapons are sold one at a time with no Shift path, each drawn from
                // Raiders.PlayerOperation's stock.
                chips = GameData.napalmCost / GameData.produceSellDivider;
                SelectedLocation.inventoryNapalm += 1;
                Raiders.PlayerOperation.inventoryNapalm -= 1;
                napalmSell += GameData.napalmCost / GameData.produceSellDivider;
                break;
            case 11:
                chips = GameData.gasCost / GameData.produceSellDivider;
                SelectedLocation.inventoryGas += 1;
                Raiders.PlayerOperation.inventoryMustardGas -= 1;
                gasSell += GameData.gasCost / GameData.produceSellDivider;
                break;
            case 12:
                chips = GameData.nukeCost / GameData.produceSellDivider;
                SelectedLocation.inventoryNukes += 1;
                Raiders.PlayerOperation.inventoryTacticalNuke -= 1;
                nukeSell += GameData.nukeCost / GameData.produceSellDivider;
                break;
            case 13:
                // Clears the party's SiegeMachinesAttached list and adds one new machine to the
                // location's sale list, paying the price of one machine.
                chips = GameData.siegeMachineCost / GameData.produceSellDivider;
                SelectedLocation.SiegeMachineForSale.Add(new SiegeMachine());
                SelectedPlayerParty.SiegeMachinesAttached.Clear();
                siegeMachineSell += GameData.siegeMachineCost / GameData.produceSellDivider;
                break;
            case 15:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    SellMultiple(_type);
                }
                else
                {
                    chips = GameData.rubberCost / GameData.produceSellDivider;
                    SelectedLocation.inventoryRubber += 1;
                    SelectedPlayerParty.inventoryRubber -= 1;
                    rubberSell += GameData.rubberCost / GameData.produceSellDivider;
                }
                break;

            case 100:
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    SellMultiple(_type);
                }
                else
                {
                    // The produce price is ProduceUtility.ProduceCost for the location's
                    // produceType, divided by the divider. The same value is added to produceSell.
                    chips = ProduceUtility.ProduceCost(SelectedLocation.produceType) / GameData.produceSellDivider;
                    ProduceUtility.AddProduceToIndustrySell(SelectedLocation, SelectedPlayerParty, 1);
                    produceSell += chips;
                }
                break;
            case 9:
                break;
            case 14:
                break;
        }

        // The location pays, the player receives, and goodsSold records the amount. On a Shift
        // path chips is 0, so all three calls add nothing.
        SelectedLocation.AdjustChips(-chips);
        Raiders.PlayerOperation.AdjustChips(chips);
        Raiders.PlayerOperation.goodsSold += chips;

        SelectedPlayerParty.GetInventoryWeight();

        // Rebuilds the sell view so ButtonStatusSell can disable the row once the party runs out
        // or the location can no longer pay.
        OpenSellScreen();
    }

    /// <summary>
    /// Buys repeatedly until a limit stops it. Each pass retests location stock and party capacity
    /// or weight in the loop condition, then affordability inside, and breaks as soon as funds run
    /// short. Chips move per unit through AdjustChipsBuyAll instead of once at the end. Rows with
    /// no case here (9, 13 and 14) only play sounds and rebuild. There are no Shift checks and no
    /// achievement calls in this method.
    /// </summary>
    void BuyAllItem(int _type)
    {
        // Holds only the current unit's price. Totals accumulate in the running fields and through
        // AdjustChipsBuyAll, not in this variable.
        int cost = 0;

        GameSounds.instance.PlaySmallButton();
        GameSounds.instance.PlayChips();

        switch (_type)
        {
            case 0:
                // Stops when the location's manpower reaches 0 or the party fills its captive
                // capacity. Example: with capacity 8, 5 captives, 10 manpower and enough chips,
                // three captives are bought and manpower ends at 7.
                while (SelectedLocation.manpower != 0 && SelectedPlayerParty.captives < SelectedPlayerParty.GetCaptiveCapacity())
                {
                    if (ProduceUtility.PartyCanAffordCheck(60, SelectedPlayerParty) == true)
                    {
                        cost = GameData.slaveCost;
                        SelectedLocation.manpower--;
                        SelectedPlayerParty.captives += 1;
                        AdjustChipsBuyAll(cost);
                        slaveBuy += GameData.slaveCost;
                    }
                    else break;
                }
                break;
            case 1:
                // The loop ends when the location's water reaches 0 or the party's water reaches
                // its consumable capacity. Meat, beer and ammo below use the same two bounds.
                while (SelectedLocation.inventoryWater != 0 && SelectedPlayerParty.inventoryWater < SelectedPlayerParty.GetConsumableCapacity())
                {
                    if (ProduceUtility.PartyCanAffordCheck(50, SelectedPlayerParty) == true)
                    {
                        cost = GameData.waterCost;
                        SelectedLocation.inventoryWater--;
                        SelectedPlayerParty.inventoryWater += 1;
                        Raiders.PlayerOperation.waterBought += 1;
                        AdjustChipsBuyAll(cost);
                        waterBuy += GameData.waterCost;
                    }
                    else break;
                }
                break;
            case 2:
                while (SelectedLocation.inventoryMeat != 0 && SelectedPlayerParty.inventoryMeat < SelectedPlayerParty.GetConsumableCapacity())
                {
                    if (ProduceUtility.PartyCanAffordCheck(52, SelectedPlayerParty) == true)
                    {
                        cost = GameData.meatCost;
                        SelectedLocation.inventoryMeat--;
                        SelectedPlayerParty.inventoryMeat += 1;
                        Raiders.PlayerOperation.meatBought += 1;
                        AdjustChipsBuyAll(cost);
                        meatBuy += GameData.meatCost;
                    }
                    else break;
                }
                break;
            case 3:
                while (SelectedLocation.inventoryBeer != 0 && SelectedPlayerParty.inventoryBeer < SelectedPlayerParty.GetConsumableCapacity())
                {
                    if (ProduceUtility.PartyCanAffordCheck(51, SelectedPlayerParty) == true)
                    {
                        cost = GameData.beerCost;
                        SelectedLocation.inventoryBeer--;
                        SelectedPlayerParty.inventoryBeer += 1;
                        Raiders.PlayerOperation.beerBought += 1;
                        AdjustChipsBuyAll(cost);
                        beerBuy += GameData.beerCost;
                    }
                    else break;
                }
                break;
            case 4:
                // Material loops are bounded by the location's stock and by WeightCheck, with code
                // 40 here and 41, 42, 43 and 44 for leather, steel, cloth and rubber.
                while (SelectedLocation.inventoryPlastic != 0 && ProduceUtility.WeightCheck(weight, 40, SelectedPlayerParty))
                {
                    if (ProduceUtility.PartyCanAffordCheck(40, SelectedPlayerParty) == true)
                    {
                        cost = GameData.plasticCost;
                        SelectedLocation.inventoryPlastic--;
                        SelectedPlayerParty.inventoryPlastic += 1;
                        Raiders.PlayerOperation.plasticBought += 1;
                        AdjustChipsBuyAll(cost);
                        plasticBuy += GameData.plasticCost;
                    }
                    else break;
                }
                break;
            case 5:
                while (SelectedLocation.inventoryLeather != 0 && ProduceUtility.WeightCheck(weight, 41, SelectedPlayerParty))
                {
                    if (ProduceUtility.PartyCanAffordCheck(41, SelectedPlayerParty) == true)
                    {
                        cost = GameData.leatherCost;
                        SelectedLocation.inventoryLeather--;
                        SelectedPlayerParty.inventoryLeather += 1;
                        Raiders.PlayerOperation.leatherBought += 1;
                        AdjustChipsBuyAll(cost);
                        leatherBuy += GameData.leatherCost;
                    }
                    else break;
                }
                break;
            case 6:
                while (SelectedLocation.inventorySteel != 0 && ProduceUtility.WeightCheck(weight, 42, SelectedPlayerParty))
                {
                    if (ProduceUtility.PartyCanAffordCheck(42, SelectedPlayerParty) == true)
                    {
                        cost = GameData.steelCost;
                        SelectedLocation.inventorySteel--;
                        SelectedPlayerParty.inventorySteel += 1;
                        Raiders.PlayerOperation.steelBought += 1;
                        AdjustChipsBuyAll(cost);
                        steelBuy += GameData.steelCost;
                    }
                    else break;
                }
                break;
            case 7:
                while (SelectedLocation.inventoryCloth != 0 && ProduceUtility.WeightCheck(weight, 43, SelectedPlayerParty))
                {
                    if (ProduceUtility.PartyCanAffordCheck(43, SelectedPlayerParty) == true)
                    {
                        cost = GameData.clothCost;
                        SelectedLocation.inventoryCloth--;
                        SelectedPlayerParty.inventoryCloth += 1;
                        Raiders.PlayerOperation.clothBought += 1;
                        AdjustChipsBuyAll(cost);
                        clothBuy += GameData.clothCost;
                    }
                    else break;
                }
                break;
            case 8:
                while (SelectedLocation.inventoryAmmo != 0 && SelectedPlayerParty.inventoryAmmo < SelectedPlayerParty.GetConsumableCapacity())
                {
                    if (ProduceUtility.PartyCanAffordCheck(53, SelectedPlayerParty) == true)
                    {
                        cost = GameData.ammoCost;
                        SelectedLocation.inventoryAmmo--;
                        SelectedPlayerParty.inventoryAmmo += 1;
                        Raiders.PlayerOperation.ammoBought += 1;
                        AdjustChipsBuyAll(cost);
                        ammoBuy += GameData.ammoCost;
                    }
                    else break;
                }
                break;
            case 10:
                // Weapon loops have no capacity limit: they run until the location's stock is gone
                // or funds fail, each unit going to Raiders.PlayerOperation.
                while (SelectedLocation.inventoryNapalm != 0)
                {
                    if (ProduceUtility.PartyCanAffordCheck(70, SelectedPlayerParty) == true)
                    {
                        cost = GameData.napalmCost;
                        SelectedLocation.inventoryNapalm--;
                        Raiders.PlayerOperation.inventoryNapalm += 1;
                        AdjustChipsBuyAll(cost);
                        napalmBuy += GameData.napalmCost;
                    }
                    else break;
                }
                break;
            case 11:
                while (SelectedLocation.inventoryGas != 0)
                {
                    if (ProduceUtility.PartyCanAffordCheck(71, SelectedPlayerParty) == true)
                    {
                        cost = GameData.gasCost;
                        SelectedLocation.inventoryGas--;
                        Raiders.PlayerOperation.inventoryMustardGas += 1;
                        AdjustChipsBuyAll(cost);
                        gasBuy += GameData.gasCost;
                    }
                    else break;
                }
                break;
            case 12:
                while (SelectedLocation.inventoryNukes != 0)
                {
                    if (ProduceUtility.PartyCanAffordCheck(72, SelectedPlayerParty) == true)
                    {
                        cost = GameData.nukeCost;
                        SelectedLocation.inventoryNukes--;
                        Raiders.PlayerOperation.inventoryTacticalNuke += 1;
                        AdjustChipsBuyAll(cost);
                        nukeBuy += GameData.nukeCost;
                    }
                    else break;
                }
                break;

            case 15:
                while (SelectedLocation.inventoryRubber != 0 && ProduceUtility.WeightCheck(weight, 44, SelectedPlayerParty))
                {
                    if (ProduceUtility.PartyCanAffordCheck(44, SelectedPlayerParty) == true)
                    {
                        cost = GameData.rubberCost;
                        SelectedLocation.inventoryRubber--;
                        SelectedPlayerParty.inventoryRubber += 1;
                        Raiders.PlayerOperation.rubberBought += 1;
                        AdjustChipsBuyAll(cost);
                        rubberBuy += GameData.rubberCost;
                    }
                    else break;
                }
                break;

            case 100:
                // The produce loop puts every limit in its condition and recomputes the party's
                // weight with GetInventoryWeight on each pass. It stops as soon as stock is 0, the
                // next unit would not fit, or funds fail. Each unit is charged
                // ProduceUtility.ProduceCost(produceType).
                while (SelectedLocation.produceStored != 0 && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), SelectedLocation.produceType, SelectedPlayerParty) && ProduceUtility.PartyCanAffordCheck(SelectedLocation.produceType, SelectedPlayerParty))
                {
                    cost = ProduceUtility.ProduceCost(SelectedLocation.produceType);
                    ProduceUtility.AddProduceFromIndustryPurchase(SelectedLocation, SelectedPlayerParty, 1);
                    AdjustChipsBuyAll(cost);
                    produceBuy += ProduceUtility.ProduceCost(SelectedLocation.produceType);
                }
                break;

        }

        // One rebuild after the loop shows the final counts and button states.
        OpenBuyScreen();
    }

    /// <summary>
    /// Sells repeatedly until the party's holding of the good reaches 0 or the location can no
    /// longer pay. Each unit is paid through AdjustChipsSellAll, so the location's chips fall as
    /// the loop goes on. There are no cases for rows 9, 13 and 14; clicking those only plays sounds
    /// and rebuilds.
    /// </summary>
    void SellAllItem(int _type)
    {
        int cost = 0;

        GameSounds.instance.PlaySmallButton();
        GameSounds.instance.PlayChips();

        switch (_type)
        {
            case 0:
                while (SelectedPlayerParty.captives != 0)
                {
                    // Captives sell while the location's chips are strictly greater than one
                    // unit's price. Example with a price of 12 and 40 chips: sales at 40, 28 and
                    // 16 chips go through, leaving 4, and the next test fails, so three captives
                    // are sold.
                    if (SelectedLocation.inventoryChips > GameData.slaveCost / GameData.produceSellDivider)
                    {
                        cost = GameData.slaveCost / GameData.produceSellDivider;
                        SelectedLocation.manpower += 1;
                        SelectedPlayerParty.captives -= 1;
                        AdjustChipsSellAll(cost);
                        slaveSell += GameData.slaveCost / GameData.produceSellDivider;
                    }
                    else break;
                }
                break;
            case 1:
                while (SelectedPlayerParty.inventoryWater != 0)
                {
                    // Each pass asks LocationCanAfford under code 50 again after the previous
                    // unit's chips have moved, so the loop can stop with water still in the
                    // party's hands.
                    if (ProduceUtility.LocationCanAfford(50, SelectedLocation) == true)
                    {
                        cost = GameData.waterCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryWater += 1;
                        SelectedPlayerParty.inventoryWater -= 1;
                        AdjustChipsSellAll(cost);
                        waterSell += GameData.waterCost / GameData.produceSellDivider;
                    }
                    else break;
                }
                break;
            case 2:
                while (SelectedPlayerParty.inventoryMeat != 0)
                {
                    if (ProduceUtility.LocationCanAfford(52, SelectedLocation) == true)
                    {
                        cost = GameData.meatCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryMeat += 1;
                        SelectedPlayerParty.inventoryMeat -= 1;
                        AdjustChipsSellAll(cost);
                        meatSell += GameData.meatCost / GameData.produceSellDivider;
                    }
                    else break;
                }
                break;
            case 3:
                while (SelectedPlayerParty.inventoryBeer != 0)
                {
                    if (ProduceUtility.LocationCanAfford(51, SelectedLocation) == true)
                    {
                        cost = GameData.beerCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryBeer += 1;
                        SelectedPlayerParty.inventoryBeer -= 1;
                        AdjustChipsSellAll(cost);
                        beerSell += GameData.beerCost / GameData.produceSellDivider;
                    }
                    else break;
                }
                break;
            case 4:
                while (SelectedPlayerParty.inventoryPlastic != 0)
                {
                    if (ProduceUtility.LocationCanAfford(40, SelectedLocation) == true)
                    {
                        cost = GameData.plasticCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryPlastic += 1;
                        SelectedPlayerParty.inventoryPlastic -= 1;
                        AdjustChipsSellAll(cost);
                        plasticSell += GameData.plasticCost / GameData.produceSellDivider;
                    }
                    else break;
                }
                break;
            case 5:
                while (SelectedPlayerParty.inventoryLeather != 0)
                {
                    if (ProduceUtility.LocationCanAfford(41, SelectedLocation) == true)
                    {
                        cost = GameData.leatherCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryLeather += 1;
                        SelectedPlayerParty.inventoryLeather -= 1;
                        AdjustChipsSellAll(cost);
                        leatherSell += GameData.leatherCost / GameData.produceSellDivider;
                    }
                    else break;
                }
                break;
            case 6:
                while (SelectedPlayerParty.inventorySteel != 0)
                {
                    if (ProduceUtility.LocationCanAfford(42, SelectedLocation) == true)
                    {
                        cost = GameData.steelCost / GameData.produceSellDivider;
                        SelectedLocation.inventorySteel += 1;
                        SelectedPlayerParty.inventorySteel -= 1;
                        AdjustChipsSellAll(cost);
                        steelSell += GameData.steelCost / GameData.produceSellDivider;
                    }
                    else break;
                }
                break;
            case 7:
                while (SelectedPlayerParty.inventoryCloth != 0)
                {
                    if (ProduceUtility.LocationCanAfford(43, SelectedLocation) == true)
                    {
                        cost = GameData.clothCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryCloth += 1;
                        SelectedPlayerParty.inventoryCloth -= 1;
                        AdjustChipsSellAll(cost);
                        clothSell += GameData.clothCost / GameData.produceSellDivider;
                    }
                    else break;
                }
                break;
            case 8:
                while (SelectedPlayerParty.inventoryAmmo != 0)
                {
                    if (ProduceUtility.LocationCanAfford(53, SelectedLocation) == true)
                    {
                        cost = GameData.ammoCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryAmmo += 1;
                        SelectedPlayerParty.inventoryAmmo -= 1;
                        AdjustChipsSellAll(cost);
                        ammoSell += GameData.ammoCost / GameData.produceSellDivider;
                    }
                    else break;
                }
                break;
            case 10:
                // Weapons are drawn from Raiders.PlayerOperation's stocks, matching where
                // purchases put them.
                while (Raiders.PlayerOperation.inventoryNapalm != 0)
                {
                    if (ProduceUtility.LocationCanAfford(70, SelectedLocation) == true)
                    {
                        cost = GameData.napalmCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryNapalm += 1;
                        Raiders.PlayerOperation.inventoryNapalm -= 1;
                        AdjustChipsSellAll(cost);
                        napalmSell += GameData.napalmCost / GameData.produceSellDivider;
                    }
                    else break;
                }
                break;
            case 11:
                while (Raiders.PlayerOperation.inventoryMustardGas != 0)
                {
                    if (ProduceUtility.LocationCanAfford(71, SelectedLocation) == true)
                    {
                        cost = GameData.gasCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryGas += 1;
                        Raiders.PlayerOperation.inventoryMustardGas -= 1;
                        AdjustChipsSellAll(cost);
                        gasSell += GameData.gasCost / GameData.produceSellDivider;
                    }
                    else break;
                }
                break;
            case 12:
                while (Raiders.PlayerOperation.inventoryTacticalNuke != 0)
                {
                    if (ProduceUtility.LocationCanAfford(72, SelectedLocation) == true)
                    {
                        cost = GameData.nukeCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryNukes += 1;
                        Raiders.PlayerOperation.inventoryTacticalNuke -= 1;
                        AdjustChipsSellAll(cost);
                        nukeSell += GameData.nukeCost / GameData.produceSellDivider;
                    }
                    else break;
                }
                break;

            case 15:
                while (SelectedPlayerParty.inventoryRubber != 0)
                {
                    if (ProduceUtility.LocationCanAfford(44, SelectedLocation) == true)
                    {
                        cost = GameData.rubberCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryRubber += 1;
                        SelectedPlayerParty.inventoryRubber -= 1;
                        AdjustChipsSellAll(cost);
                        rubberSell += GameData.rubberCost / GameData.produceSellDivider;
                    }
                    else break;
                }
                break;

            case 100:
                // Produce sells while PartyCheckInventoryNotEmpty returns false for the location's
                // produceType and the location can afford it. The running total is raised before
                // chips move, but both use the same per-unit price.
                while (!ProduceUtility.PartyCheckInventoryNotEmpty(SelectedLocation.produceType, SelectedPlayerParty) && ProduceUtility.LocationCanAfford(SelectedLocation.produceType, SelectedLocation))
                {
                    cost = ProduceUtility.ProduceCost(SelectedLocation.produceType) / GameData.produceSellDivider;
                    ProduceUtility.AddProduceToIndustrySell(SelectedLocation, SelectedPlayerParty, 1);
                    produceSell += cost;
                    AdjustChipsSellAll(cost);
                }
                break;

        }

        // One rebuild after the loop refreshes the counts.
        OpenSellScreen();
    }

    /// <summary>
    /// Shift-click purchase capped at ten units. i starts at 1 and the loops run while i is below
    /// 11, so i takes the values 1 to 10 and at most ten units are bought. Each loop also stops
    /// early on the same stock, capacity, weight and funds limits as BuyAllItem, and chips move per
    /// unit through AdjustChipsBuyAll. Only goods whose BuyItem case tests Shift have a case here.
    /// </summary>
    void BuyMultiple(int _type)
    {
        int cost = 0;

        int i = 1;
        // Exclusive bound for i. A value of 11 gives batches of ten, and changing it alters the
        // Shift batch size in this method only.
        int sell = 11;

        switch (_type)
        {
            case 0:
                // Example: with 4 manpower and room for 20 captives, 4 are bought, and the loop
                // ends on the stock test before i reaches 11.
                while (i < sell && SelectedLocation.manpower != 0 && SelectedPlayerParty.captives < SelectedPlayerParty.GetCaptiveCapacity())
                {
                    if (ProduceUtility.PartyCanAffordCheck(60, SelectedPlayerParty) == true)
                    {
                        cost = GameData.slaveCost;
                        SelectedLocation.manpower--;
                        SelectedPlayerParty.captives += 1;
                        AdjustChipsBuyAll(cost);
                        slaveBuy += GameData.slaveCost;
                        // i advances only after a completed purchase, so the cap counts units
                        // actually bought.
                        i++;
                    }
                    else break;
                }
                break;
            case 1:
                while (i < sell && SelectedLocation.inventoryWater != 0 && SelectedPlayerParty.inventoryWater < SelectedPlayerParty.GetConsumableCapacity())
                {
                    if (ProduceUtility.PartyCanAffordCheck(50, SelectedPlayerParty) == true)
                    {
                        cost = GameData.waterCost;
                        SelectedLocation.inventoryWater--;
                        SelectedPlayerParty.inventoryWater += 1;
                        Raiders.PlayerOperation.waterBought += 1;
                        AdjustChipsBuyAll(cost);
                        waterBuy += GameData.waterCost;
                        i++;
                    }
                    else break;
                }
                break;
            case 2:
                while (i < sell && SelectedLocation.inventoryMeat != 0 && SelectedPlayerParty.inventoryMeat < SelectedPlayerParty.GetConsumableCapacity())
                {
                    if (ProduceUtility.PartyCanAffordCheck(52, SelectedPlayerParty) == true)
                    {
                        cost = GameData.meatCost;
                        SelectedLocation.inventoryMeat--;
                        SelectedPlayerParty.inventoryMeat += 1;
                        Raiders.PlayerOperation.meatBought += 1;
                        AdjustChipsBuyAll(cost);
                        meatBuy += GameData.meatCost;
                        i++;
                    }
                    else break;
                }
                break;
            case 3:
                while (i < sell && SelectedLocation.inventoryBeer != 0 && SelectedPlayerParty.inventoryBeer < SelectedPlayerParty.GetConsumableCapacity())
                {
                    if (ProduceUtility.PartyCanAffordCheck(51, SelectedPlayerParty) == true)
                    {
                        cost = GameData.beerCost;
                        SelectedLocation.inventoryBeer--;
                        SelectedPlayerParty.inventoryBeer += 1;
                        Raiders.PlayerOperation.beerBought += 1;
                        AdjustChipsBuyAll(cost);
                        beerBuy += GameData.beerCost;
                        i++;
                    }
                    else break;
                }
                break;
            case 4:
                // The material batches use the cached weight field with WeightCheck, as BuyAllItem
                // does.
                while (i < sell && SelectedLocation.inventoryPlastic != 0 && ProduceUtility.WeightCheck(weight, 40, SelectedPlayerParty))
                {
                    if (ProduceUtility.PartyCanAffordCheck(40, SelectedPlayerParty) == true)
                    {
                        cost = GameData.plasticCost;
                        SelectedLocation.inventoryPlastic--;
                        SelectedPlayerParty.inventoryPlastic += 1;
                        Raiders.PlayerOperation.plasticBought += 1;
                        AdjustChipsBuyAll(cost);
                        plasticBuy += GameData.plasticCost;
                        i++;
                    }
                    else break;
                }
                break;
            case 5:
                while (i < sell && SelectedLocation.inventoryLeather != 0 && ProduceUtility.WeightCheck(weight, 41, SelectedPlayerParty))
                {
                    if (ProduceUtility.PartyCanAffordCheck(41, SelectedPlayerParty) == true)
                    {
                        cost = GameData.leatherCost;
                        SelectedLocation.inventoryLeather--;
                        SelectedPlayerParty.inventoryLeather += 1;
                        Raiders.PlayerOperation.leatherBought += 1;
                        AdjustChipsBuyAll(cost);
                        leatherBuy += GameData.leatherCost;
                        i++;
                    }
                    else break;
                }
                break;
            case 6:
                while (i < sell && SelectedLocation.inventorySteel != 0 && ProduceUtility.WeightCheck(weight, 42, SelectedPlayerParty))
                {
                    if (ProduceUtility.PartyCanAffordCheck(42, SelectedPlayerParty) == true)
                    {
                        cost = GameData.steelCost;
                        SelectedLocation.inventorySteel--;
                        SelectedPlayerParty.inventorySteel += 1;
                        Raiders.PlayerOperation.steelBought += 1;
                        AdjustChipsBuyAll(cost);
                        steelBuy += GameData.steelCost;
                        i++;
                    }
                    else break;
                }
                break;
            case 7:
                while (i < sell && SelectedLocation.inventoryCloth != 0 && ProduceUtility.WeightCheck(weight, 43, SelectedPlayerParty))
                {
                    if (ProduceUtility.PartyCanAffordCheck(43, SelectedPlayerParty) == true)
                    {
                        cost = GameData.clothCost;
                        SelectedLocation.inventoryCloth--;
                        SelectedPlayerParty.inventoryCloth += 1;
                        Raiders.PlayerOperation.clothBought += 1;
                        AdjustChipsBuyAll(cost);
                        clothBuy += GameData.clothCost;
                        i++;
                    }
                    else break;
                }
                break;
            case 8:
                while (i < sell && SelectedLocation.inventoryAmmo != 0 && SelectedPlayerParty.inventoryAmmo < SelectedPlayerParty.GetConsumableCapacity())
                {
                    if (ProduceUtility.PartyCanAffordCheck(53, SelectedPlayerParty) == true)
                    {
                        cost = GameData.ammoCost;
                        SelectedLocation.inventoryAmmo--;
                        SelectedPlayerParty.inventoryAmmo += 1;
                        Raiders.PlayerOperation.ammoBought += 1;
                        AdjustChipsBuyAll(cost);
                        ammoBuy += GameData.ammoCost;
                        i++;
                    }
                    else break;
                }
                break;

            case 15:
                while (i < sell && SelectedLocation.inventoryRubber != 0 && ProduceUtility.WeightCheck(weight, 44, SelectedPlayerParty))
                {
                    if (ProduceUtility.PartyCanAffordCheck(44, SelectedPlayerParty) == true)
                    {
                        cost = GameData.rubberCost;
                        SelectedLocation.inventoryRubber--;
                        SelectedPlayerParty.inventoryRubber += 1;
                        Raiders.PlayerOperation.rubberBought += 1;
                        AdjustChipsBuyAll(cost);
                        rubberBuy += GameData.rubberCost;
                        i++;
                    }
                    else break;
                }
                break;

            case 100:
                // The produce case folds every limit into the condition and recomputes weight on
                // each pass, as in BuyAllItem.
                while (i < sell && SelectedLocation.produceStored != 0 && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), SelectedLocation.produceType, SelectedPlayerParty) && ProduceUtility.PartyCanAffordCheck(SelectedLocation.produceType, SelectedPlayerParty))
                {
                    cost = ProduceUtility.ProduceCost(SelectedLocation.produceType);
                    ProduceUtility.AddProduceFromIndustryPurchase(SelectedLocation, SelectedPlayerParty, 1);
                    AdjustChipsBuyAll(cost);
                    produceBuy += ProduceUtility.ProduceCost(SelectedLocation.produceType);
                    i++;
                }
                break;

        }

        // Rebuilds the view; BuyItem then rebuilds it once more after this returns.
        OpenBuyScreen();
    }

    /// <summary>
    /// Shift-click sale capped at ten units by the same counter and bound as BuyMultiple, otherwise
    /// following SellAllItem's per-unit checks and chip moves. There are no weapon cases here, and
    /// SellItem never sends weapons to this method.
    /// </summary>
    void SellMultiple(int _type)
    {
        int cost = 0;

        int i = 1;
        int sell = 11;

        switch (_type)
        {
            case 0:
                while (i < sell && SelectedPlayerParty.captives != 0)
                {
                    // Same strict comparison as in SellAllItem: the location's chips must exceed
                    // one captive's price for each unit.
                    if (SelectedLocation.inventoryChips > GameData.slaveCost / GameData.produceSellDivider)
                    {
                        cost = GameData.slaveCost / GameData.produceSellDivider;
                        SelectedLocation.manpower += 1;
                        SelectedPlayerParty.captives -= 1;
                        AdjustChipsSellAll(cost);
                        slaveSell += GameData.slaveCost / GameData.produceSellDivider;
                        i++;
                    }
                    else break;
                }
                break;
            case 1:
                while (i < sell && SelectedPlayerParty.inventoryWater != 0)
                {
                    if (ProduceUtility.LocationCanAfford(50, SelectedLocation) == true)
                    {
                        cost = GameData.waterCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryWater += 1;
                        SelectedPlayerParty.inventoryWater -= 1;
                        AdjustChipsSellAll(cost);
                        waterSell += GameData.waterCost / GameData.produceSellDivider;
                        i++;
                    }
                    else break;
                }
                break;
            case 2:
                while (i < sell && SelectedPlayerParty.inventoryMeat != 0)
                {
                    if (ProduceUtility.LocationCanAfford(52, SelectedLocation) == true)
                    {
                        cost = GameData.meatCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryMeat += 1;
                        SelectedPlayerParty.inventoryMeat -= 1;
                        AdjustChipsSellAll(cost);
                        meatSell += GameData.meatCost / GameData.produceSellDivider;
                        i++;
                    }
                    else break;
                }
                break;
            case 3:
                while (i < sell && SelectedPlayerParty.inventoryBeer != 0)
                {
                    if (ProduceUtility.LocationCanAfford(51, SelectedLocation) == true)
                    {
                        cost = GameData.beerCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryBeer += 1;
                        SelectedPlayerParty.inventoryBeer -= 1;
                        AdjustChipsSellAll(cost);
                        beerSell += GameData.beerCost / GameData.produceSellDivider;
                        i++;
                    }
                    else break;
                }
                break;
            case 4:
                while (i < sell && SelectedPlayerParty.inventoryPlastic != 0)
                {
                    if (ProduceUtility.LocationCanAfford(40, SelectedLocation) == true)
                    {
                        cost = GameData.plasticCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryPlastic += 1;
                        SelectedPlayerParty.inventoryPlastic -= 1;
                        AdjustChipsSellAll(cost);
                        plasticSell += GameData.plasticCost / GameData.produceSellDivider;
                        i++;
                    }
                    else break;
                }
                break;
            case 5:
                while (i < sell && SelectedPlayerParty.inventoryLeather != 0)
                {
                    if (ProduceUtility.LocationCanAfford(41, SelectedLocation) == true)
                    {
                        cost = GameData.leatherCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryLeather += 1;
                        SelectedPlayerParty.inventoryLeather -= 1;
                        AdjustChipsSellAll(cost);
                        leatherSell += GameData.leatherCost / GameData.produceSellDivider;
                        i++;
                    }
                    else break;
                }
                break;
            case 6:
                while (i < sell && SelectedPlayerParty.inventorySteel != 0)
                {
                    if (ProduceUtility.LocationCanAfford(42, SelectedLocation) == true)
                    {
                        cost = GameData.steelCost / GameData.produceSellDivider;
                        SelectedLocation.inventorySteel += 1;
                        SelectedPlayerParty.inventorySteel -= 1;
                        AdjustChipsSellAll(cost);
                        steelSell += GameData.steelCost / GameData.produceSellDivider;
                        i++;
                    }
                    else break;
                }
                break;
            case 7:
                while (i < sell && SelectedPlayerParty.inventoryCloth != 0)
                {
                    if (ProduceUtility.LocationCanAfford(43, SelectedLocation) == true)
                    {
                        cost = GameData.clothCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryCloth += 1;
                        SelectedPlayerParty.inventoryCloth -= 1;
                        AdjustChipsSellAll(cost);
                        clothSell += GameData.clothCost / GameData.produceSellDivider;
                        i++;
                    }
                    else break;
                }
                break;
            case 8:
                while (i < sell && SelectedPlayerParty.inventoryAmmo != 0)
                {
                    if (ProduceUtility.LocationCanAfford(53, SelectedLocation) == true)
                    {
                        cost = GameData.ammoCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryAmmo += 1;
                        SelectedPlayerParty.inventoryAmmo -= 1;
                        AdjustChipsSellAll(cost);
                        ammoSell += GameData.ammoCost / GameData.produceSellDivider;
                        i++;
                    }
                    else break;
                }
                break;

            case 15:
                while (i < sell && SelectedPlayerParty.inventoryRubber != 0)
                {
                    if (ProduceUtility.LocationCanAfford(44, SelectedLocation) == true)
                    {
                        cost = GameData.rubberCost / GameData.produceSellDivider;
                        SelectedLocation.inventoryRubber += 1;
                        SelectedPlayerParty.inventoryRubber -= 1;
                        AdjustChipsSellAll(cost);
                        rubberSell += GameData.rubberCost / GameData.produceSellDivider;
                        i++;
                    }
                    else break;
                }
                break;

            case 100:
                // Produce batch sale, looping on the same negated PartyCheckInventoryNotEmpty call
                // as SellAllItem, capped at ten passes.
                while (i < sell && !ProduceUtility.PartyCheckInventoryNotEmpty(SelectedLocation.produceType, SelectedPlayerParty) && ProduceUtility.LocationCanAfford(SelectedLocation.produceType, SelectedLocation))
                {
                    cost = ProduceUtility.ProduceCost(SelectedLocation.produceType) / GameData.produceSellDivider;
                    ProduceUtility.AddProduceToIndustrySell(SelectedLocation, SelectedPlayerParty, 1);
                    produceSell += cost;
                    AdjustChipsSellAll(cost);
                    i++;
                }
                break;

        }

        // SellItem rebuilds the view again after this returns.
        OpenSellScreen();
    }

    /// <summary>
    /// Per-unit chip transfer for the looping buy paths. The location gains _amount, the player's
    /// operation loses it, and goodsPurchased grows by it, matching the single transfer at the end
    /// of BuyItem. Calling it inside every pass keeps both balances current between units, so each
    /// affordability test sees the funds left.
    /// </summary>
    void AdjustChipsBuyAll(int _amount)
    {
        SelectedLocation.AdjustChips(_amount);
        Raiders.PlayerOperation.AdjustChips(-_amount);
        Raiders.PlayerOperation.goodsPurchased += _amount;

        SelectedPlayerParty.GetInventoryWeight();
    }

    /// <summary>
    /// Reverse transfer for the looping sell paths. The location pays _amount, the operation
    /// receives it, and goodsSold records it, keeping the location's balance current for the next
    /// LocationCanAfford test.
    /// </summary>
    void AdjustChipsSellAll(int _amount)
    {
        SelectedLocation.AdjustChips(-_amount);
        Raiders.PlayerOperation.AdjustChips(_amount);
        Raiders.PlayerOperation.goodsSold += _amount;

        SelectedPlayerParty.GetInventoryWeight();
    }

    /// <summary>
    /// Posts each non-zero running total to News. Purchases use a first argument of 50, the
    /// tradesman total 54 and sales 01, each labelled by a GameText string or the location's
    /// produceName. Zero totals are skipped, so goods not traded leave no entry. The totals listed
    /// at the end are then set back to 0.
    /// </summary>
    public void AddAllTransactions()
    {
        if (slaveBuy != 0)
        {
            // Captive purchases are posted under GameText.workers, while captive sales below use
            // GameText.slaver.
            News.AddTransactions(50, slaveBuy, GameText.workers);
        }
        if (waterBuy != 0)
        {
            News.AddTransactions(50, waterBuy, GameText.water);
        }
        if (meatBuy != 0)
        {
            News.AddTransactions(50, meatBuy, GameText.meat);
        }
        if (beerBuy != 0)
        {
            News.AddTransactions(50, beerBuy, GameText.beer);
        }
        if (ammoBuy != 0)
        {
            News.AddTransactions(50, ammoBuy, GameText.ammo);
        }
        if (napalmBuy != 0)
        {
            News.AddTransactions(50, napalmBuy, GameText.napalm);
        }
        if (gasBuy != 0)
        {
            News.AddTransactions(50, gasBuy, GameText.mustardGas);
        }
        if (nukeBuy != 0)
        {
            News.AddTransactions(50, nukeBuy, GameText.tacticalNuke);
        }
        if (siegeMachineBuy != 0)
        {
            News.AddTransactions(50, siegeMachineBuy, GameText.siegeMachine);
        }
        if (steelBuy != 0)
        {
            News.AddTransactions(50, steelBuy, GameText.steel);
        }
        if (leatherBuy != 0)
        {
            News.AddTransactions(50, leatherBuy, GameText.leather);
        }
        if (clothBuy != 0)
        {
            News.AddTransactions(50, clothBuy, GameText.cloth);
        }
        if (plasticBuy != 0)
        {
            News.AddTransactions(50, plasticBuy, GameText.plastic);
        }
        if (produceBuy != 0)
        {
            // Produce totals are labelled with SelectedLocation.produceName, so this has to run
            // while the location of the visit is still stored.
            News.AddTransactions(50, produceBuy, SelectedLocation.produceName);
        }
        if (rubberBuy != 0)
        {
            News.AddTransactions(50, rubberBuy, GameText.rubber);
        }

        if (tradesmanBuy != 0)
        {
            // The tradesman total is posted with GameText.tradesmen as its label and its own first
            // argument.
            News.AddTransactions(54, tradesmanBuy, GameText.tradesmen);
        }

        if (slaveSell != 0)
        {
            // 01 is the integer 1; every sale entry uses it.
            News.AddTransactions(01, slaveSell, GameText.slaver);
        }
        if (waterSell != 0)
        {
            News.AddTransactions(01, waterSell, GameText.water);
        }
        if (meatSell != 0)
        {
            News.AddTransactions(01, meatSell, GameText.meat);
        }
        if (beerSell != 0)
        {
            News.AddTransactions(01, beerSell, GameText.beer);
        }
        if (ammoSell != 0)
        {
            News.AddTransactions(01, ammoSell, GameText.ammo);
        }
        if (napalmSell != 0)
        {
            News.AddTransactions(01, napalmSell, GameText.napalm);
        }
        if (gasSell != 0)
        {
            News.AddTransactions(01, gasSell, GameText.mustardGas);
        }
        if (nukeSell != 0)
        {
            News.AddTransactions(01, nukeSell, GameText.tacticalNuke);
        }
        if (siegeMachineSell != 0)
        {
            News.AddTransactions(01, siegeMachineSell, GameText.siegeMachine);
        }
        if (steelSell != 0)
        {
            News.AddTransactions(01, steelSell, GameText.steel);
        }
        if (leatherSell != 0)
        {
            News.AddTransactions(01, leatherSell, GameText.leather);
        }
        if (clothSell != 0)
        {
            News.AddTransactions(01, clothSell, GameText.cloth);
        }
        if (plasticSell != 0)
        {
            News.AddTransactions(01, plasticSell, GameText.plastic);
        }
        if (rubberSell != 0)
        {
            News.AddTransactions(01, rubberSell, GameText.rubber);
        }
        if (produceSell != 0)
        {
            News.AddTransactions(01, produceSell, SelectedLocation.produceName);
        }

        // Resets the purchase totals, so a later Close does not post the same amounts again.
        slaveBuy = 0;
        waterBuy = 0;
        meatBuy = 0;
        beerBuy = 0;
        ammoBuy = 0;
        rubberBuy = 0;
        napalmBuy = 0;
        gasBuy = 0;
        nukeBuy = 0;
        siegeMachineBuy = 0;
        tradesmanBuy = 0;
        steelBuy = 0;
        clothBuy = 0;
        leatherBuy = 0;
        plasticBuy = 0;
        produceBuy = 0;

        // Resets the sale totals listed here, for the same reason as the purchase totals.
        slaveSell = 0;
        waterSell = 0;
        meatSell = 0;
        beerSell = 0;
        ammoSell = 0;
        napalmSell = 0;
        gasSell = 0;
        nukeSell = 0;
        siegeMachineSell = 0;
        steelSell = 0;
        clothSell = 0;
        leatherSell = 0;
        plasticSell = 0;
        rubberSell = 0;
    }

    //Back Button
    public void Close()
    {
        // Posts the totals before leaving, while SelectedLocation still refers to the visited
        // location. Control then passes to LocationScreen.instance.Back.
        AddAllTransactions();
        LocationScreen.instance.Back();
    }


}
