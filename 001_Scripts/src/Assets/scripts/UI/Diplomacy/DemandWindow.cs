/*
 * Runs the demand screen, where the player spends fear to take chips, manpower, consumables,
 * products or industry produce from a location into the selected party. Open stores the location
 * and party, rebuilds the dialogue and every item row, and wires each row's second button to a
 * one-unit demand (up to ten units while Shift is held) and its third button to a
 * take-as-much-as-possible handler. ButtonStatus then hides the buttons the player cannot use.
 * Every demand handler moves stock, subtracts fear and calls Open again with the same location and
 * party, so the whole window is rebuilt after each transaction. Chip demands are counted in
 * reportAmount, which Close turns into a single news entry before returning to the location
 * screen.
 */
using UnityEngine;
using static Raiders;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// All state that survives between clicks sits in the fields below. Each handler refreshes the
/// window by calling Open with the stored selection rather than updating single labels, so any new
/// row must be filled in Open or its Populate helpers and gated in ButtonStatus.
/// </summary>
public class DemandWindow : MonoBehaviour
{
    #region Variable Setup

    /// <summary>
    /// Assigned only in Open. Every demand handler reads it and passes it back to Open, so Open
    /// must have run before any row button can fire.
    /// </summary>
    [HideInInspector] private Location SelectedLocation;
    /// <summary>
    /// The party that receives the demanded goods. ButtonStatus and the bulk loops read its
    /// captives, consumable stock, inventory weight and capacities to cap how much can be taken.
    /// </summary>
    [HideInInspector] private Party SelectedPlayerParty;

    /// <summary>
    /// Holds the dialogue label and the player and enemy portraits that PopulateMessagePanel fills.
    /// </summary>
    [Header("Message Panel")]
    public MessagePanel MessageSection;

    /// <summary>
    /// PartyStatus is indexed 0 to 2 (weight, fear, captives), so it needs at least three entries.
    /// </summary>
    [Header("Arrays")]
    public IconTextTwoColumns[] PartyStatus;
    /// <summary>
    /// Row layout: 0 chips, 1 manpower, 2 to 5 water, meat, beer and ammo, 6 to 10 plastic,
    /// leather, steel, cloth and rubber, 11 the industry's produce. ButtonStatus touches index 11
    /// on every open, so the array needs at least twelve rows even for locations that show fewer.
    /// </summary>
    public IconTextTwoColumnsButtonsMarket[] AvailableItems;

    /// <summary>
    /// The party's inventory weight as computed in Open. ButtonStatus passes it to the product and
    /// produce weight checks, so it reflects the state at the last refresh, not mid-loop changes.
    /// </summary>
    [HideInInspector] public int weight;
    /// <summary>
    /// Only chip demands add to it. Open never resets it, so it keeps accumulating across refreshes
    /// and is cleared only in Close after a news entry is written.
    /// </summary>
    [HideInInspector] public int reportAmount; // Must use a report amount because country/industry names could conflict

    #endregion

    /// <summary>
    /// Rebuilds the whole window for a location and party. It runs when the window first opens and
    /// again after every demand, so it must stay idempotent: it clears listeners before adding them
    /// and hides all rows before re-showing the ones that apply.
    /// </summary>
    public void Open(Location _location, Party _party)
    {
        // These two assignments must come first, because PopulateMessagePanel and every line below
        // read the stored selection.
        SelectedLocation = _location;
        SelectedPlayerParty = _party;

        PopulateMessagePanel();

        // Deactivates all rows before any of them is filled. Rows for goods the current location
        // type does not offer therefore stay hidden even if an earlier open showed them.
        SetUpScreen();

        weight = 0;
        // Must be set before ButtonStatus runs, since that method reads the cached weight for the
        // product and produce rows.
        weight += SelectedPlayerParty.GetInventoryWeight();

        // Party Info
        PartyStatus[0].Label.text = GameText.weight;
        // The "n0" format adds group separators and no decimals. For example, 1234 out of 5000 is
        // shown as 1,234/5,000 under a culture that groups with commas.
        PartyStatus[0].LabelTwo.text = weight.ToString("n0") + "/" + SelectedPlayerParty.GetWeightCapacity().ToString("n0");

        PartyStatus[1].Label.text = GameText.fear;
        PartyStatus[1].LabelTwo.text = PlayerOperation.fear.ToString();

        PartyStatus[2].Label.text = GameText.captives;
        // Captives are shown as current over capacity. ButtonStatus compares the same two values
        // when it gates the manpower row.
        PartyStatus[2].LabelTwo.text = SelectedPlayerParty.captives + "/" + SelectedPlayerParty.GetCaptiveCapacity();

        // Chips
        AvailableItems[0].gameObject.SetActive(true);
        AvailableItems[0].Label.text = GameText.chips;
        AvailableItems[0].CostLabel.text = GameData.fearChips.ToString("n0");
        AvailableItems[0].LabelTwo.text = SelectedLocation.inventoryChips.ToString("n0");
        // Open runs again after every transaction. Without RemoveAllListeners, each refresh would
        // stack another listener, and one click would demand several times. The same pattern
        // repeats for every wired button below.
        AvailableItems[0].ButtonTwo.onClick.RemoveAllListeners();
        // AddDemandedChips is wired with 1; it charges fearChips once per call, whatever amount it
        // is given.
        AvailableItems[0].ButtonTwo.onClick.AddListener(() => AddDemandedChips(1));
        AvailableItems[0].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[0].ButtonThree.onClick.AddListener(() => AddAllChips());

        // Manpower
        AvailableItems[1].gameObject.SetActive(true);

        // Location type 7 only relabels the manpower row. The switch below has no case for it, so
        // such a location shows just rows 0 to 5.
        if (SelectedLocation.locationType == 7) // Slave Trader
        {
            AvailableItems[1].Label.text = GameText.slaves;
        }
        else
        {
            AvailableItems[1].Label.text = GameText.workers;
        }

        AvailableItems[1].CostLabel.text = GameData.fearCaptives.ToString();
        AvailableItems[1].LabelTwo.text = SelectedLocation.manpower.ToString();
        AvailableItems[1].ButtonTwo.onClick.RemoveAllListeners();
        // A single click adds one captive, and Shift routes to AddMultipleManpower. The third
        // button takes as many as fear, stock and captive capacity allow.
        AvailableItems[1].ButtonTwo.onClick.AddListener(() => AddDemandedManpower());
        AvailableItems[1].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[1].ButtonThree.onClick.AddListener(() => AddAllManpower());

        // Water
        AvailableItems[2].gameObject.SetActive(true);
        AvailableItems[2].Label.text = GameText.water;
        AvailableItems[2].CostLabel.text = GameData.fearWater.ToString();
        AvailableItems[2].LabelTwo.text = SelectedLocation.inventoryWater.ToString();
        // Consumable sprites are taken from Consumables in the order water, meat, beer, ammo. The
        // chips and manpower rows set no Portrait, so they keep whatever sprite the row already
        // holds.
        AvailableItems[2].Portrait.sprite = GameSprites.instance.Consumables[0];
        AvailableItems[2].ButtonTwo.onClick.RemoveAllListeners();
        // The row's type index 0 to 3 goes to AddDemandedConsumable, which maps it to a produce
        // code in the 50s.
        AvailableItems[2].ButtonTwo.onClick.AddListener(() => AddDemandedConsumable(0)); // 0 == Water
        AvailableItems[2].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[2].ButtonThree.onClick.AddListener(() => AddAllConsumables(0));

        // Meat
        AvailableItems[3].gameObject.SetActive(true);
        AvailableItems[3].Label.text = GameText.meat;
        AvailableItems[3].CostLabel.text = GameData.fearMeat.ToString();
        AvailableItems[3].LabelTwo.text = SelectedLocation.inventoryMeat.ToString();
        AvailableItems[3].Portrait.sprite = GameSprites.instance.Consumables[1];
        AvailableItems[3].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[3].ButtonTwo.onClick.AddListener(() => AddDemandedConsumable(1)); // 1 == Meat
        AvailableItems[3].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[3].ButtonThree.onClick.AddListener(() => AddAllConsumables(1));

        // Beer
        AvailableItems[4].gameObject.SetActive(true);
        AvailableItems[4].Label.text = GameText.beer;
        AvailableItems[4].CostLabel.text = GameData.fearBeer.ToString();
        AvailableItems[4].LabelTwo.text = SelectedLocation.inventoryBeer.ToString();
        AvailableItems[4].Portrait.sprite = GameSprites.instance.Consumables[2];
        AvailableItems[4].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[4].ButtonTwo.onClick.AddListener(() => AddDemandedConsumable(2)); // 2 == Beer
        AvailableItems[4].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[4].ButtonThree.onClick.AddListener(() => AddAllConsumables(2));

        // Ammo
        AvailableItems[5].gameObject.SetActive(true);
        AvailableItems[5].Label.text = GameText.ammo;
        AvailableItems[5].CostLabel.text = GameData.fearAmmo.ToString();
        AvailableItems[5].LabelTwo.text = SelectedLocation.inventoryAmmo.ToString();
        AvailableItems[5].Portrait.sprite = GameSprites.instance.Consumables[3];
        AvailableItems[5].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[5].ButtonTwo.onClick.AddListener(() => AddDemandedConsumable(3)); // 3 == Ammo
        AvailableItems[5].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[5].ButtonThree.onClick.AddListener(() => AddAllConsumables(3));

        // Switch
        switch (SelectedLocation.locationType)
        {
            // Industries
            case 0:
                // Type 0 adds only row 11 (the industry's own produce). Type 1 adds rows 6 to 10
                // (the five products). Any other type adds nothing, and rows 6 to 11 stay hidden
                // from SetUpScreen.
                PopulateIndustry();
                break;

            // Settlements
            case 1:
                PopulateSettlement();
                break;
        }

        // Runs after every row is filled and after weight is cached. It evaluates all twelve rows,
        // including hidden ones, so each row's buttons start in a consistent state.
        ButtonStatus();

        // No Fear/Not captured = Inactive transaction buttons
        if (PlayerOperation.fear == 0 && !SelectedLocation.isCaptured)
        {
            for (int i = 0; i < AvailableItems.Length; i++)
            {
                // Loops over every row, active or not, so the rule holds no matter which location
                // type was populated.
                ToggleButtons.HideButton(AvailableItems[i].ButtonTwo);
            }
        }
    }

    // Sets up the screen so that we don't have anything that doesn't belong showing through
    private void SetUpScreen()
    {
        // ButtonOne is not used by this window, so it is always hidden. ButtonThree is re-enabled
        // here because ButtonStatus decides its state later. The row itself is deactivated, and
        // Open or a Populate helper turns it back on.
        for (int i = 0; i < AvailableItems.Length; i++)
        {
            AvailableItems[i].ButtonOne.gameObject.SetActive(false);
            AvailableItems[i].ButtonThree.gameObject.SetActive(true);
            AvailableItems[i].gameObject.SetActive(false);
        }
    }

    // Turns off or on buttons when needed
    private void ButtonStatus()
    {
        #region Chips
        // Chips need enough fear for one unit and at least one chip in stock. The third button
        // below uses the same test written as stock at or below zero, which is the same thing for
        // integers.
        if (PlayerOperation.fear < GameData.fearChips || SelectedLocation.inventoryChips < 1)
        {
            ToggleButtons.HideButton(AvailableItems[0].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[0].ButtonTwo);
        }

        if (PlayerOperation.fear < GameData.fearChips || SelectedLocation.inventoryChips <= 0)
        {
            ToggleButtons.HideButton(AvailableItems[0].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[0].ButtonThree);
        }
        #endregion

        #region Manpower
        // A captive is offered only if one more still leaves room below capacity. For example,
        // with capacity 10, 8 captives pass (8+1 < 10), but 9 captives hide both buttons (9+1 >=
        // 10). By contrast, AddAllManpower and AddMultipleManpower loop while captives < capacity.
        if (PlayerOperation.fear < GameData.fearCaptives || SelectedLocation.manpower <= 0 || SelectedPlayerParty.captives + 1 >= SelectedPlayerParty.GetCaptiveCapacity())
        {
            ToggleButtons.HideButton(AvailableItems[1].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[1].ButtonTwo);
        }

        if (PlayerOperation.fear < GameData.fearCaptives || SelectedLocation.manpower <= 0 || SelectedPlayerParty.captives + 1 >= SelectedPlayerParty.GetCaptiveCapacity())
        {
            ToggleButtons.HideButton(AvailableItems[1].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[1].ButtonThree);
        }
        #endregion

        #region Water
        // A consumable is offered while the party holds less than its consumable capacity for that
        // type, the location has stock above zero, and fear covers one unit. Meat, beer and ammo
        // below follow the same pattern with their own stock and fear cost.
        if (PlayerOperation.fear < GameData.fearWater || SelectedLocation.inventoryWater == 0 || SelectedLocation.inventoryWater <= 0 || SelectedPlayerParty.inventoryWater >= SelectedPlayerParty.GetConsumableCapacity())
        {
            ToggleButtons.HideButton(AvailableItems[2].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[2].ButtonTwo);
        }

        if (PlayerOperation.fear < GameData.fearWater || SelectedLocation.inventoryWater == 0 || SelectedLocation.inventoryWater <= 0 || SelectedPlayerParty.inventoryWater >= SelectedPlayerParty.GetConsumableCapacity())
        {
            ToggleButtons.HideButton(AvailableItems[2].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[2].ButtonThree);
        }
        #endregion

        #region Meat
        if (PlayerOperation.fear < GameData.fearMeat || SelectedLocation.inventoryMeat == 0 || SelectedLocation.inventoryMeat <= 0 || SelectedPlayerParty.inventoryMeat >= SelectedPlayerParty.GetConsumableCapacity())
        {
            ToggleButtons.HideButton(AvailableItems[3].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[3].ButtonTwo);
        }

        if (PlayerOperation.fear < GameData.fearMeat || SelectedLocation.inventoryMeat == 0 || SelectedLocation.inventoryMeat <= 0 || SelectedPlayerParty.inventoryMeat >= SelectedPlayerParty.GetConsumableCapacity())
        {
            ToggleButtons.HideButton(AvailableItems[3].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[3].ButtonThree);
        }
        #endregion

        #region Beer
        if (PlayerOperation.fear < GameData.fearBeer || SelectedLocation.inventoryBeer == 0 || SelectedLocation.inventoryBeer <= 0 || SelectedPlayerParty.inventoryBeer >= SelectedPlayerParty.GetConsumableCapacity())
        {
            ToggleButtons.HideButton(AvailableItems[4].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[4].ButtonTwo);
        }

        if (PlayerOperation.fear < GameData.fearBeer || SelectedLocation.inventoryBeer == 0 || SelectedLocation.inventoryBeer <= 0 || SelectedPlayerParty.inventoryBeer >= SelectedPlayerParty.GetConsumableCapacity())
        {
            ToggleButtons.HideButton(AvailableItems[4].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[4].ButtonThree);
        }
        #endregion

        #region Ammo
        if (PlayerOperation.fear < GameData.fearAmmo || SelectedLocation.inventoryAmmo == 0 || SelectedLocation.inventoryAmmo <= 0 || SelectedPlayerParty.inventoryAmmo >= SelectedPlayerParty.GetConsumableCapacity())
        {
            ToggleButtons.HideButton(AvailableItems[5].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[5].ButtonTwo);
        }

        if (PlayerOperation.fear < GameData.fearAmmo || SelectedLocation.inventoryAmmo == 0 || SelectedLocation.inventoryAmmo <= 0 || SelectedPlayerParty.inventoryAmmo >= SelectedPlayerParty.GetConsumableCapacity())
        {
            ToggleButtons.HideButton(AvailableItems[5].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[5].ButtonThree);
        }
        #endregion

        #region Plastic
        // Products use the weight cached in Open plus the produce code. Here 40 is plastic, and 41
        // to 44 below match the codes that AddDemandedProduct builds as 40 plus the row's type.
        // Weight alone limits the amount; there is no per-type capacity.
        if (PlayerOperation.fear < GameData.fearPlastic || SelectedLocation.inventoryPlastic == 0 || SelectedLocation.inventoryPlastic <= 0 || !ProduceUtility.WeightCheck(weight, 40, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[6].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[6].ButtonTwo);
        }

        if (PlayerOperation.fear < GameData.fearPlastic || SelectedLocation.inventoryPlastic == 0 || SelectedLocation.inventoryPlastic <= 0 || !ProduceUtility.WeightCheck(weight, 40, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[6].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[6].ButtonThree);
        }
        #endregion

        #region Leather
        if (PlayerOperation.fear < GameData.fearLeather || SelectedLocation.inventoryLeather == 0 || SelectedLocation.inventoryLeather <= 0 || !ProduceUtility.WeightCheck(weight, 41, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[7].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[7].ButtonTwo);
        }

        if (PlayerOperation.fear < GameData.fearLeather || SelectedLocation.inventoryLeather == 0 || SelectedLocation.inventoryLeather <= 0 || !ProduceUtility.WeightCheck(weight, 41, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[7].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[7].ButtonThree);
        }
        #endregion

        #region Steel
        if (PlayerOperation.fear < GameData.fearSteel || SelectedLocation.inventorySteel == 0 || SelectedLocation.inventorySteel <= 0 || !ProduceUtility.WeightCheck(weight, 42, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[8].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[8].ButtonTwo);
        }

        if (PlayerOperation.fear < GameData.fearSteel || SelectedLocation.inventorySteel == 0 || SelectedLocation.inventorySteel <= 0 || !ProduceUtility.WeightCheck(weight, 42, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[8].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[8].ButtonThree);
        }
        #endregion

        #region Cloth
        if (PlayerOperation.fear < GameData.fearCloth || SelectedLocation.inventoryCloth == 0 || SelectedLocation.inventoryCloth <= 0 || !ProduceUtility.WeightCheck(weight, 43, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[9].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[9].ButtonTwo);
        }

        if (PlayerOperation.fear < GameData.fearCloth || SelectedLocation.inventoryCloth == 0 || SelectedLocation.inventoryCloth <= 0 || !ProduceUtility.WeightCheck(weight, 43, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[9].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[9].ButtonThree);
        }
        #endregion

        #region Rubber
        if (PlayerOperation.fear < GameData.fearRubber || SelectedLocation.inventoryRubber == 0 || SelectedLocation.inventoryRubber <= 0 || !ProduceUtility.WeightCheck(weight, 44, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[10].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[10].ButtonTwo);
        }

        if (PlayerOperation.fear < GameData.fearRubber || SelectedLocation.inventoryRubber == 0 || SelectedLocation.inventoryRubber <= 0 || !ProduceUtility.WeightCheck(weight, 44, SelectedPlayerParty))
        {
            ToggleButtons.HideButton(AvailableItems[10].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[10].ButtonThree);
        }
        #endregion

        #region Produce
        // && binds tighter than ||, so the fear test applies only when the location is not
        // captured. For example, a captured location with fear 0 shows these buttons as long as
        // produce is stored and the weight check passes.
        if (SelectedLocation.produceStored == 0 || SelectedLocation.produceStored <= 0 || !ProduceUtility.WeightCheck(weight, SelectedLocation.produceType, SelectedPlayerParty) || PlayerOperation.fear < ProduceUtility.ProduceFear(SelectedLocation.produceType) && !SelectedLocation.isCaptured)
        {
            ToggleButtons.HideButton(AvailableItems[11].ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[11].ButtonTwo);
        }

        if (SelectedLocation.produceStored == 0 || SelectedLocation.produceStored <= 0 || !ProduceUtility.WeightCheck(weight, SelectedLocation.produceType, SelectedPlayerParty) || PlayerOperation.fear < ProduceUtility.ProduceFear(SelectedLocation.produceType) && !SelectedLocation.isCaptured)
        {
            ToggleButtons.HideButton(AvailableItems[11].ButtonThree);
        }
        else
        {
            ToggleButtons.ShowButton(AvailableItems[11].ButtonThree);
        }
        #endregion

        // Sets the tooltips on the objects
        for (int i = 0; i < AvailableItems.Length; i++)
        {
            // Each of the three buttons on every row must carry a TooltipTrigger, because the loop
            // writes to the component without a null check. The loop runs after all show and hide
            // calls above and reads each button's interactable state.
            TooltipTrigger tooltip1 = AvailableItems[i].ButtonOne.GetComponent<TooltipTrigger>();
            TooltipTrigger tooltip2 = AvailableItems[i].ButtonTwo.GetComponent<TooltipTrigger>();
            TooltipTrigger tooltip3 = AvailableItems[i].ButtonThree.GetComponent<TooltipTrigger>();

            // Toggle off if not interactable
            if (!AvailableItems[i].ButtonOne.interactable)
            {
                // Non-interactable first buttons get one tooltip id, and non-interactable second
                // and third buttons get another. Interactable buttons are set back to 0, so a
                // tooltip from an earlier refresh does not linger.
                tooltip1.tooltipNumber = 524;
            }
            else
            {
                tooltip1.tooltipNumber = 0;
            }

            // Toggle off if not interactable
            if (!AvailableItems[i].ButtonTwo.interactable)
            {
                tooltip2.tooltipNumber = 525;
            }
            else
            {
                tooltip2.tooltipNumber = 0;
            }

            // Toggle off if not interactable
            if (!AvailableItems[i].ButtonThree.interactable)
            {
                tooltip3.tooltipNumber = 525;
            }
            else
            {
                tooltip3.tooltipNumber = 0;
            }
        }
    }

    /// <summary>
    /// Fills the dialogue and portraits from the stored selection, so it must run after Open
    /// assigns SelectedLocation and SelectedPlayerParty.
    /// </summary>
    public void PopulateMessagePanel()
    {
        // The dialogue is chosen from the current fear, so it changes as demands spend fear and
        // Open refreshes the panel.
        MessageSection.MessageLabel.text = MessageOutput.GetDemandDialogue(PlayerOperation.fear);

        // Both portraits are re-activated on every refresh, so an enemy portrait hidden for a
        // location without units comes back for the next one that has units.
        MessageSection.PlayerPortrait.gameObject.SetActive(true);
        MessageSection.EnemyPortrait.gameObject.SetActive(true);

        // The player portrait shows the attached unit at the index returned by UnitIndexToShow for
        // this party's units.
        MessageSection.PlayerPortrait.BuildPortrait(SelectedPlayerParty.UnitsAttached[PlayerOperation.UnitIndexToShow(SelectedPlayerParty.UnitsAttached)]);

        // The enemy portrait uses the location's first attached unit. With no units attached it is
        // hidden instead of built.
        if (SelectedLocation.UnitsAttached.Count != 0)
        {
            MessageSection.EnemyPortrait.BuildPortrait(SelectedLocation.UnitsAttached[0]);
        }
        else
        {
            MessageSection.EnemyPortrait.gameObject.SetActive(false);
        }
    }

    // Populates the market window with specific info
    private void PopulateSettlement()
    {
        // Plastic
        AvailableItems[6].gameObject.SetActive(true);
        // Settlement rows 6 to 10 carry product types 0 to 4. Each button passes that type to the
        // single and bulk product handlers.
        AvailableItems[6].Label.text = GameText.plastic;
        AvailableItems[6].CostLabel.text = GameData.fearPlastic.ToString();
        AvailableItems[6].LabelTwo.text = SelectedLocation.inventoryPlastic.ToString();
        AvailableItems[6].Portrait.sprite = GameSprites.instance.Products[0];
        AvailableItems[6].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[6].ButtonTwo.onClick.AddListener(() => AddDemandedProduct(0)); // 0 == Plastic
        AvailableItems[6].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[6].ButtonThree.onClick.AddListener(() => AddAllProduct(0));

        // Leather
        AvailableItems[7].gameObject.SetActive(true);
        AvailableItems[7].Label.text = GameText.leather;
        AvailableItems[7].CostLabel.text = GameData.fearLeather.ToString();
        AvailableItems[7].LabelTwo.text = SelectedLocation.inventoryLeather.ToString();
        // Sprite indices do not follow product order here: leather uses Products[2] and steel uses
        // Products[1], while plastic, cloth and rubber use 0, 3 and 4.
        AvailableItems[7].Portrait.sprite = GameSprites.instance.Products[2];
        AvailableItems[7].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[7].ButtonTwo.onClick.AddListener(() => AddDemandedProduct(1)); // 1 == Leather
        AvailableItems[7].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[7].ButtonThree.onClick.AddListener(() => AddAllProduct(1));

        // Steel
        AvailableItems[8].gameObject.SetActive(true);
        AvailableItems[8].Label.text = GameText.steel;
        AvailableItems[8].CostLabel.text = GameData.fearSteel.ToString();
        AvailableItems[8].LabelTwo.text = SelectedLocation.inventorySteel.ToString();
        AvailableItems[8].Portrait.sprite = GameSprites.instance.Products[1];
        AvailableItems[8].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[8].ButtonTwo.onClick.AddListener(() => AddDemandedProduct(2)); // 2 == Steel
        AvailableItems[8].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[8].ButtonThree.onClick.AddListener(() => AddAllProduct(2));

        // Clothe
        AvailableItems[9].gameObject.SetActive(true);
        AvailableItems[9].Label.text = GameText.cloth;
        AvailableItems[9].CostLabel.text = GameData.fearCloth.ToString();
        AvailableItems[9].LabelTwo.text = SelectedLocation.inventoryCloth.ToString();
        AvailableItems[9].Portrait.sprite = GameSprites.instance.Products[3];
        AvailableItems[9].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[9].ButtonTwo.onClick.AddListener(() => AddDemandedProduct(3)); // 3 == Clothe
        AvailableItems[9].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[9].ButtonThree.onClick.AddListener(() => AddAllProduct(3));

        // Rubber
        AvailableItems[10].gameObject.SetActive(true);
        AvailableItems[10].Label.text = GameText.rubber;
        AvailableItems[10].CostLabel.text = GameData.fearRubber.ToString();
        AvailableItems[10].LabelTwo.text = SelectedLocation.inventoryRubber.ToString();
        AvailableItems[10].Portrait.sprite = GameSprites.instance.Products[4];
        AvailableItems[10].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[10].ButtonTwo.onClick.AddListener(() => AddDemandedProduct(4)); // 4 == Rubber
        AvailableItems[10].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[10].ButtonThree.onClick.AddListener(() => AddAllProduct(4));
    }

    private void PopulateIndustry()
    {
        // Row 11 describes the industry's single produce. Its name, stored amount, sprite index
        // and fear cost all come from the location's produce fields, so it works for any produce
        // type without a case per type.
        AvailableItems[11].gameObject.SetActive(true);
        AvailableItems[11].Label.text = SelectedLocation.produceName;
        // The same ProduceFear value is used here for display, in ButtonStatus for gating, and in
        // the produce handlers for charging, so all three stay in step.
        AvailableItems[11].CostLabel.text = ProduceUtility.ProduceFear(SelectedLocation.produceType).ToString();
        AvailableItems[11].LabelTwo.text = SelectedLocation.produceStored.ToString();
        AvailableItems[11].Portrait.sprite = GameSprites.instance.Resources[SelectedLocation.produceType];
        AvailableItems[11].ButtonTwo.onClick.RemoveAllListeners();
        AvailableItems[11].ButtonTwo.onClick.AddListener(() => AddDemandedProduce());
        AvailableItems[11].ButtonThree.onClick.RemoveAllListeners();
        AvailableItems[11].ButtonThree.onClick.AddListener(() => AddAllProduce());
    }

    #region Add/Subtract Demanded Items

    /// <summary>
    /// Takes one unit of chips, or up to ten with Shift held. Besides the button gating in
    /// ButtonStatus, this method checks no stock or fear itself.
    /// </summary>
    public void AddDemandedChips(int _amount)
    {
        // Hold shift to multibuy
        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
        {
            // With Shift held, the given amount is ignored and AddMultipleChips takes up to ten
            // chips, checking stock and fear before each one.
            AddMultipleChips();
            return;
        }

        int amount = _amount;

        // The player's chips and the village demand counter rise by the amount, and the location
        // loses the same amount. Fear is then charged a single fearChips, so the cost is per call,
        // not per unit.
        PlayerOperation.AdjustChips(amount);
        PlayerOperation.demandsVillages += amount;
        SelectedLocation.AdjustChips(-amount);
        PlayerOperation.SubtractFear(GameData.fearChips);

        // For news report
        reportAmount += 1;
        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");

        GameSounds.instance.PlaySmallButton();

        // Re-running Open refreshes every label and re-evaluates ButtonStatus with the new fear
        // and stock.
        Open(SelectedLocation, SelectedPlayerParty);
    }

    public void AddDemandedManpower()
    {
        // Hold shift to multibuy
        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
        {
            AddMultipleManpower();
            return;
        }

        // The single path changes the location through AdjustManpower, while the bulk loops below
        // decrement manpower directly.
        SelectedPlayerParty.captives += 1;
        SelectedLocation.AdjustManpower(-1);
        PlayerOperation.SubtractFear(GameData.fearCaptives);
        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");

        GameSounds.instance.PlaySmallButton();

        Open(SelectedLocation, SelectedPlayerParty);
    }

    /// <summary>
    /// Takes one consumable of the given row type (0 water, 1 meat, 2 beer, 3 ammo), or up to ten
    /// with Shift held. The transfer goes through ProduceUtility with a produce code in the 50s.
    /// </summary>
    public void AddDemandedConsumable(int _type)
    {
        // Hold shift to multibuy
        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
        {
            AddMultipleConsumables(_type);
            return;
        }

        // To calculate type, i.e. consumables use 50-55 for water-ammo
        switch(_type)
        {
            case 0: // Water
                // 50 + 0 gives code 50 for water.
                ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, (50 + _type), 1);
                PlayerOperation.SubtractFear(GameData.fearWater);
                break;

            case 1: // Meat
                // Meat and beer do not follow 50 plus the type index: meat (type 1) sends 52 and
                // beer (type 2) sends 51. Ammo below is 50 + 3 = 53.
                ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, 52, 1);
                PlayerOperation.SubtractFear(GameData.fearMeat);
                break;

            case 2: // Beer
                ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, 51, 1);
                PlayerOperation.SubtractFear(GameData.fearBeer);
                break;

            case 3: // Ammo
                ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, (50 + _type), 1);
                PlayerOperation.SubtractFear(GameData.fearAmmo);
                break;
        }

        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");

        GameSounds.instance.PlaySmallButton();

        Open(SelectedLocation, SelectedPlayerParty);
    }

    /// <summary>
    /// Takes one settlement product of type 0 to 4, or up to ten with Shift held, charging that
    /// product's own fear cost.
    /// </summary>
    public void AddDemandedProduct(int _type)
    {
        // Hold shift to multibuy
        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
        {
            AddMultipleProduct(_type);
            return;
        }

        switch (_type)
        {
            case 0: // Plastic
                // 40 + type gives codes 40 to 44 for plastic through rubber. These are the same
                // codes that ButtonStatus and the bulk loops pass to WeightCheck.
                ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, (40 + _type), 1);
                PlayerOperation.SubtractFear(GameData.fearPlastic);
                break;

            case 1: // Leather
                ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, (40 + _type), 1);
                PlayerOperation.SubtractFear(GameData.fearLeather);
                break;

            case 2: // Steel
                ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, (40 + _type), 1);
                PlayerOperation.SubtractFear(GameData.fearSteel);
                break;

            case 3: // Clothe
                ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, (40 + _type), 1);
                PlayerOperation.SubtractFear(GameData.fearCloth);
                break;

            case 4: // Rubber
                ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, (40 + _type), 1);
                PlayerOperation.SubtractFear(GameData.fearRubber);
                break;
        }

        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");

        GameSounds.instance.PlaySmallButton();

        Open(SelectedLocation, SelectedPlayerParty);
    }

    public void AddDemandedProduce()
    {
        // Hold shift to multibuy
        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
        {
            AddMultipleProduce();
            return;
        }

        // Moves one unit of the industry's stored produce into the party, then charges the fear
        // cost for that produce type.
        ProduceUtility.AddProduceFromIndustryDemand(SelectedLocation, SelectedPlayerParty, 1);
        PlayerOperation.SubtractFear(ProduceUtility.ProduceFear(SelectedLocation.produceType));
        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");

        GameSounds.instance.PlaySmallButton();

        Open(SelectedLocation, SelectedPlayerParty);
    }

    #region Add/Subtract All

    /// <summary>
    /// Takes chips one at a time until the location is out of chips or fear no longer covers one
    /// unit. For example, with fear 25, fearChips 10 and 5 chips in stock, it takes 2 chips (fear
    /// 25 to 15 to 5) and stops.
    /// </summary>
    public void AddAllChips()
    {
        while (SelectedLocation.inventoryChips != 0 && PlayerOperation.fear >= GameData.fearChips)
        {
            PlayerOperation.AdjustChips(1);
            PlayerOperation.demandsVillages += 1;
            SelectedLocation.AdjustChips(-1);
            PlayerOperation.SubtractFear(GameData.fearChips);

            // For news report
            reportAmount += 1;
        }

        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
        GameSounds.instance.PlaySmallButton();
        // The bulk and multiple handlers refresh the header stats before reopening, so the shown
        // chips and fear match the new totals.
        HeaderPanel.instance.UpdateStats();
        Open(SelectedLocation, SelectedPlayerParty);
    }

    /// <summary>
    /// Takes captives while the location has manpower, fear covers one more, and the party is below
    /// capacity. For example, with capacity 10, 7 captives, 5 manpower and ample fear, it takes 3.
    /// </summary>
    public void AddAllManpower()
    {
        while(SelectedLocation.manpower != 0 && PlayerOperation.fear >= GameData.fearCaptives && SelectedPlayerParty.captives < SelectedPlayerParty.GetCaptiveCapacity())
        {
            SelectedPlayerParty.captives += 1;
            // Decrements the location field directly instead of going through AdjustManpower as
            // the single demand does.
            SelectedLocation.manpower -= 1;
            PlayerOperation.SubtractFear(GameData.fearCaptives);
            SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
        }

        GameSounds.instance.PlaySmallButton();
        HeaderPanel.instance.UpdateStats();
        Open(SelectedLocation, SelectedPlayerParty);
    }

    /// <summary>
    /// Drains one consumable type into the party until the location runs out, fear falls below the
    /// unit cost, or the party reaches its consumable capacity. The transfer writes the fields
    /// directly rather than going through ProduceUtility.
    /// </summary>
    public void AddAllConsumables(int _type)
    {
        // To calculate type, i.e. consumables use 50-55 for water-ammo
        switch (_type)
        {
            case 0: // Water
                while (SelectedLocation.inventoryWater != 0 && PlayerOperation.fear >= GameData.fearWater && SelectedPlayerParty.inventoryWater < SelectedPlayerParty.GetConsumableCapacity())
                {
                    // Each unit also raises the matching demanded counter on PlayerOperation. The
                    // meat, beer and ammo cases below repeat this with their own fields.
                    SelectedPlayerParty.inventoryWater += 1;
                    SelectedLocation.inventoryWater -= 1;
                    PlayerOperation.waterDemanded += 1;
                    PlayerOperation.SubtractFear(GameData.fearWater);
                    // The achievement call repeats on every unit taken, not once per call.
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
                }
                break;

            case 1: // Meat
                while (SelectedLocation.inventoryMeat != 0 && PlayerOperation.fear >= GameData.fearMeat && SelectedPlayerParty.inventoryMeat < SelectedPlayerParty.GetConsumableCapacity()) // Algorithm only does one at a time 
                {
                    SelectedPlayerParty.inventoryMeat += 1;
                    SelectedLocation.inventoryMeat -= 1;
                    PlayerOperation.meatDemanded += 1;
                    PlayerOperation.SubtractFear(GameData.fearMeat);
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
                }
                break;

            case 2: // Beer
                while (SelectedLocation.inventoryBeer != 0 && PlayerOperation.fear >= GameData.fearBeer && SelectedPlayerParty.inventoryBeer < SelectedPlayerParty.GetConsumableCapacity())
                {
                    SelectedPlayerParty.inventoryBeer += 1;
                    SelectedLocation.inventoryBeer -= 1;
                    PlayerOperation.beerDemanded += 1;
                    PlayerOperation.SubtractFear(GameData.fearBeer);
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
                }
                break;

            case 3: // Ammo
                while (SelectedLocation.inventoryAmmo != 0 && PlayerOperation.fear >= GameData.fearAmmo && SelectedPlayerParty.inventoryAmmo < SelectedPlayerParty.GetConsumableCapacity()) 
                {
                    SelectedPlayerParty.inventoryAmmo += 1;
                    SelectedLocation.inventoryAmmo -= 1;
                    PlayerOperation.ammoDemanded += 1;
                    PlayerOperation.SubtractFear(GameData.fearAmmo);
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
                }
                break;
        }

        GameSounds.instance.PlaySmallButton();
        HeaderPanel.instance.UpdateStats();
        Open(SelectedLocation, SelectedPlayerParty);
    }

    /// <summary>
    /// Drains one product type while stock remains, fear covers one unit, and the weight check
    /// passes. Each unit goes through AddProduceFromLocationDemand with code 40 plus the type.
    /// </summary>
    public void AddAllProduct(int _type)
    {
        switch (_type)
        {
            case 0: // Plastic
                // Weight is re-read with GetInventoryWeight on every pass, not from the cached
                // weight field, so the loop stops as soon as the next unit would fail the weight
                // check.
                while (SelectedLocation.inventoryPlastic != 0 && PlayerOperation.fear >= GameData.fearPlastic && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 40, SelectedPlayerParty))
                {
                    ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, (40 + _type), 1);
                    PlayerOperation.SubtractFear(GameData.fearPlastic);
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
                }
                break;

            case 1: // Leather
                while (SelectedLocation.inventoryLeather != 0 && PlayerOperation.fear >= GameData.fearLeather && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 41, SelectedPlayerParty))
                {
                    ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, (40 + _type), 1);
                    PlayerOperation.SubtractFear(GameData.fearLeather);
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
                }
                break;

            case 2: // Steel
                while (SelectedLocation.inventorySteel != 0 && PlayerOperation.fear >= GameData.fearSteel && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 42, SelectedPlayerParty))
                {
                    ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, (40 + _type), 1);
                    PlayerOperation.SubtractFear(GameData.fearSteel);
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
                }
                break;

            case 3: // Clothe
                while (SelectedLocation.inventoryCloth != 0 && PlayerOperation.fear >= GameData.fearCloth && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 43, SelectedPlayerParty))
                {
                    ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, (40 + _type), 1);
                    PlayerOperation.SubtractFear(GameData.fearCloth);
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
                }
                break;

            case 4: // Rubber
                while (SelectedLocation.inventoryRubber != 0 && PlayerOperation.fear >= GameData.fearRubber && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 44, SelectedPlayerParty))
                {
                    ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, (40 + _type), 1);
                    PlayerOperation.SubtractFear(GameData.fearRubber);
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
                }
                break;
        }

        GameSounds.instance.PlaySmallButton();
        HeaderPanel.instance.UpdateStats();
        Open(SelectedLocation, SelectedPlayerParty);
    }

    /// <summary>
    /// Drains the industry's stored produce under the same three limits: stock left, fear for one
    /// unit at ProduceFear's cost, and the weight check for the produce type. Both the cost and the
    /// weight are recomputed on each pass.
    /// </summary>
    public void AddAllProduce()
    {
        while (SelectedLocation.produceStored != 0 && PlayerOperation.fear >= ProduceUtility.ProduceFear(SelectedLocation.produceType) && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), SelectedLocation.produceType, SelectedPlayerParty))
        {
            ProduceUtility.AddProduceFromIndustryDemand(SelectedLocation, SelectedPlayerParty, 1);
            PlayerOperation.SubtractFear(ProduceUtility.ProduceFear(SelectedLocation.produceType));
            SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
        }

        GameSounds.instance.PlaySmallButton();
        HeaderPanel.instance.UpdateStats();
        Open(SelectedLocation, SelectedPlayerParty);
    }
    #endregion

    #region Multiple Versions

    /// <summary>
    /// The Shift-click variants cap a take at ten units and re-check the limits before each unit.
    /// </summary>
    public void AddMultipleChips()
    {
        // i runs 1 to 10, so there are ten attempts. Each attempt takes a chip only if stock and
        // fear allow. For example, with fear 35, fearChips 10 and plenty of stock, 3 chips are
        // taken, and the remaining seven attempts do nothing.
        for (int i = 1; i < 11; i++)
        {
            if (SelectedLocation.inventoryChips != 0 && PlayerOperation.fear >= GameData.fearChips)
            {
                PlayerOperation.AdjustChips(1);
                PlayerOperation.demandsVillages += 1;
                SelectedLocation.AdjustChips(-1);
                PlayerOperation.SubtractFear(GameData.fearChips);

                // For news report
                reportAmount += 1;
            }
        }

        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
        GameSounds.instance.PlaySmallButton();
        HeaderPanel.instance.UpdateStats();
        Open(SelectedLocation, SelectedPlayerParty);
    }

    public void AddMultipleManpower()
    {
        // Ten attempts, each needing manpower, fear for one captive and room under capacity. The
        // fields are changed directly, as in AddAllManpower.
        for (int i = 1; i < 11; i++)
        {
            if (SelectedLocation.manpower != 0 && PlayerOperation.fear >= GameData.fearCaptives && SelectedPlayerParty.captives < SelectedPlayerParty.GetCaptiveCapacity())
            {
                SelectedPlayerParty.captives += 1;
                SelectedLocation.manpower -= 1;
                PlayerOperation.SubtractFear(GameData.fearCaptives);
                SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
            }
        }

        GameSounds.instance.PlaySmallButton();
        HeaderPanel.instance.UpdateStats();
        Open(SelectedLocation, SelectedPlayerParty);
    }

    public void AddMultipleConsumables(int _type)
    {
        // Starting at 1 with the loop running while i < 11 allows at most ten units. Each while
        // loop also stops early once any of its stock, fear or capacity limits fails.
        int i = 1;
        int n = 11;

        // To calculate type, i.e. consumables use 50-55 for water-ammo
        switch (_type)
        {
            case 0: // Water
                // Same per-unit transfer as AddAllConsumables, capped by i. Water, meat, beer and
                // ammo counters and fields are updated directly.
                while (i < n && SelectedLocation.inventoryWater != 0 && PlayerOperation.fear >= GameData.fearWater && SelectedPlayerParty.inventoryWater < SelectedPlayerParty.GetConsumableCapacity())
                {
                    SelectedPlayerParty.inventoryWater += 1;
                    SelectedLocation.inventoryWater -= 1;
                    PlayerOperation.waterDemanded += 1;
                    PlayerOperation.SubtractFear(GameData.fearWater);
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
                    i += 1;
                }
                break;

            case 1: // Meat
                while (i < n && SelectedLocation.inventoryMeat != 0 && PlayerOperation.fear >= GameData.fearMeat && SelectedPlayerParty.inventoryMeat < SelectedPlayerParty.GetConsumableCapacity()) // Algorithm only does one at a time 
                {
                    SelectedPlayerParty.inventoryMeat += 1;
                    SelectedLocation.inventoryMeat -= 1;
                    PlayerOperation.meatDemanded += 1;
                    PlayerOperation.SubtractFear(GameData.fearMeat);
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
                    i += 1;
                }
                break;

            case 2: // Beer
                while (i < n && SelectedLocation.inventoryBeer != 0 && PlayerOperation.fear >= GameData.fearBeer && SelectedPlayerParty.inventoryBeer < SelectedPlayerParty.GetConsumableCapacity())
                {
                    SelectedPlayerParty.inventoryBeer += 1;
                    SelectedLocation.inventoryBeer -= 1;
                    PlayerOperation.beerDemanded += 1;
                    PlayerOperation.SubtractFear(GameData.fearBeer);
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
                    i += 1;
                }
                break;

            case 3: // Ammo
                while (i < n && SelectedLocation.inventoryAmmo != 0 && PlayerOperation.fear >= GameData.fearAmmo && SelectedPlayerParty.inventoryAmmo < SelectedPlayerParty.GetConsumableCapacity())
                {
                    SelectedPlayerParty.inventoryAmmo += 1;
                    SelectedLocation.inventoryAmmo -= 1;
                    PlayerOperation.ammoDemanded += 1;
                    PlayerOperation.SubtractFear(GameData.fearAmmo);
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
                    i += 1;
                }
                break;
        }
        
        GameSounds.instance.PlaySmallButton();
        HeaderPanel.instance.UpdateStats();
        Open(SelectedLocation, SelectedPlayerParty);
    }

    public void AddMultipleProduct(int _type)
    {
        // Same ten-unit cap as the consumable version, with the product loops from AddAllProduct.
        int i = 1;
        int n = 11;

        switch (_type)
        {
            case 0: // Plastic
                // The weight is recomputed per unit here as well, so a heavy product can stop the
                // loop before ten units.
                while (i < n && SelectedLocation.inventoryPlastic != 0 && PlayerOperation.fear >= GameData.fearPlastic && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 40, SelectedPlayerParty))
                {
                    ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, (40 + _type), 1);
                    PlayerOperation.SubtractFear(GameData.fearPlastic);
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
                    i += 1;
                }
                break;

            case 1: // Leather
                while (i < n && SelectedLocation.inventoryLeather != 0 && PlayerOperation.fear >= GameData.fearLeather && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 41, SelectedPlayerParty))
                {
                    ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, (40 + _type), 1);
                    PlayerOperation.SubtractFear(GameData.fearLeather);
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
                    i += 1;
                }
                break;

            case 2: // Steel
                while (i < n && SelectedLocation.inventorySteel != 0 && PlayerOperation.fear >= GameData.fearSteel && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 42, SelectedPlayerParty))
                {
                    ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, (40 + _type), 1);
                    PlayerOperation.SubtractFear(GameData.fearSteel);
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
                    i += 1;
                }
                break;

            case 3: // Cloth
                while (i < n && SelectedLocation.inventoryCloth != 0 && PlayerOperation.fear >= GameData.fearCloth && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 43, SelectedPlayerParty))
                {
                    ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, (40 + _type), 1);
                    PlayerOperation.SubtractFear(GameData.fearCloth);
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
                    i += 1;
                }
                break;

            case 4: // Rubber
                while (i < n && SelectedLocation.inventoryRubber != 0 && PlayerOperation.fear >= GameData.fearRubber && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), 44, SelectedPlayerParty))
                {
                    ProduceUtility.AddProduceFromLocationDemand(SelectedLocation, SelectedPlayerParty, (40 + _type), 1);
                    PlayerOperation.SubtractFear(GameData.fearRubber);
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
                    i += 1;
                }
                break;
        }

        GameSounds.instance.PlaySmallButton();
        HeaderPanel.instance.UpdateStats();
        Open(SelectedLocation, SelectedPlayerParty);
    }

    public void AddMultipleProduce()
    {
        // Ten attempts at one unit of the industry's produce. Fear cost and weight are checked
        // fresh on each attempt.
        for (int i = 1; i < 11; i++)
        {
            if (SelectedLocation.produceStored != 0 && PlayerOperation.fear >= ProduceUtility.ProduceFear(SelectedLocation.produceType) && ProduceUtility.WeightCheck(SelectedPlayerParty.GetInventoryWeight(), SelectedLocation.produceType, SelectedPlayerParty))
            {
                ProduceUtility.AddProduceFromIndustryDemand(SelectedLocation, SelectedPlayerParty, 1);
                PlayerOperation.SubtractFear(ProduceUtility.ProduceFear(SelectedLocation.produceType));
                SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_2");
            }
        }
        GameSounds.instance.PlaySmallButton();
        HeaderPanel.instance.UpdateStats();
        Open(SelectedLocation, SelectedPlayerParty);
    }

    #endregion

    #endregion

    /// <summary>
    /// Ends the demand session. Any chip demands counted since the last close become one news entry
    /// before control returns to the location screen.
    /// </summary>
    public void Close()
    {
        // Reports transactions, no report if no items traded
        if (reportAmount != 0)
        {
            // Reports under category 4 with the accumulated count and the location's name. Demands
            // of goods other than chips never reach this count.
            News.AddTransactions(4, reportAmount, SelectedLocation.locationName); // 4 == Demanded

            // Cleared only after a report is written, so the next session at any location starts
            // counting from zero.
            reportAmount = 0;
        }

        // Hands control back to the location screen's Back method; this window does not deactivate
        // itself here.
        LocationScreen.instance.Back();
    }    
}
