/*
 * Builds the player's captured-property panel: Open sets the fixed labels, clears the grid, then
 * adds one row prefab per holding in a set order (the hideout, the citadel if captured, captured
 * villages, captured industries). Each row is a ManageCaptured prefab loaded from Resources. Its
 * five status blocks are filled or hidden according to the kind of holding, and its buttons are
 * wired to closures over that holding. The view buttons close the operation window and hand off to
 * LocationScreen or BanditBaseWindow. The abandon button goes through ProceedBox, and a confirmed
 * surrender rebuilds this panel through OperationWindow.
 */
using static Raiders;
using UnityEngine;
using UnityEngine.UI;

public class CapturedScreen : MonoBehaviour
{
    public Text ScreenLabel;
    public Text NoneLabel;
    public Text MiscLabel;
    /// <summary>
    /// Parent of every row; Open empties it before refilling, so anything else placed under it is
    /// destroyed as well.
    /// </summary>
    public GridLayoutGroup PropertyGrid;

    /// <summary>
    /// Rebuilds every row from current game state each time it is called instead of updating
    /// existing rows, so it can be called again after a surrender.
    /// </summary>
    public void Open()
    {
        // Label texts are read from GameText on every call, so they follow whatever values
        // GameText holds when Open runs.
        ScreenLabel.text = GameText.captured;
        NoneLabel.text = GameText.none;
        MiscLabel.text = GameText.capturedMisc;
        PropertyGrid.gameObject.SetActive(true);
        // Unity's Destroy is deferred to the end of the frame, so childCount does not shrink
        // during this loop and every old row is reached; the old rows still sit beside the new
        // ones until that frame ends.
        for (int i = 0; i < PropertyGrid.transform.childCount; i++)
        {
            Destroy(PropertyGrid.transform.GetChild(i).gameObject);
        }
        // The call order sets the row order in the grid: hideout first, then citadel, then
        // villages and industries in MainLocationList order.
        PopulateHideout();
        PopulateCitadel();
        PopulateSettlements();
        PopulateIndustry();
    }
    /// <summary>
    /// The hideout row is added with no captured check; it reads the first entry of PlayerBaseList,
    /// so that list must not be empty.
    /// </summary>
    void PopulateHideout()
    {
        RaiderHideout _hideout = Lists.PlayerBaseList[0];
        // The cast yields null if the resource is missing or is not a GameObject, and the
        // following lines would then throw.
        GameObject go = Instantiate(Resources.Load("UI-ManageCaptured")) as GameObject;
        // Passing false keeps the prefab's local layout values so the GridLayoutGroup can place
        // the row.
        go.transform.SetParent(PropertyGrid.transform, false);
        go.transform.localPosition = Vector3.zero;
        ManageCaptured manage = go.GetComponent<ManageCaptured>();
        manage.Portrait.sprite = GameSprites.instance.Hideout[0];
        manage.Name.text = _hideout.locationName;
        // Here the building icon shows for either a building or a fortification under
        // construction; the citadel, village and industry rows check only fortifications.
        if (_hideout.buildingIsBeingBuilt || _hideout.fortificationIsBeingBuilt)
        {
            manage.BuildingIcon.gameObject.SetActive(true);
        }
        else
        {
            manage.BuildingIcon.gameObject.SetActive(false);
        }
        if (_hideout.isTrapped)
        {
            manage.TrapIcon.gameObject.SetActive(true);
        }
        else
        {
            manage.TrapIcon.gameObject.SetActive(false);
        }
        //PARTY SIZE
        manage.StatusBlocks[0].gameObject.SetActive(true);
        manage.StatusBlocks[0].Portrait.sprite = GameSprites.instance.Icons[2];
        manage.StatusBlocks[0].Label.text = GameText.population + ": ";
        manage.StatusBlocks[0].LabelTwo.text = _hideout.manpower.ToString();
        manage.StatusBlocks[0].ToolTrigger.tooltipNumber = 250;
        //GARRISON
        manage.StatusBlocks[1].gameObject.SetActive(true);
        manage.StatusBlocks[1].Portrait.sprite = GameSprites.instance.Icons[13];
        manage.StatusBlocks[1].Label.text = GameText.garrison + ": ";
        // Shown as units attached over capacity, e.g. 3 attached and a capacity of 5 give "3/5".
        // The hideout and citadel pass true to the capacity call, villages and industries pass
        // false.
        manage.StatusBlocks[1].LabelTwo.text = _hideout.UnitsAttached.Count + "/" + PlayerOperation.CalculateGarrisonCapacity(true);
        manage.StatusBlocks[1].ToolTrigger.tooltipNumber = 270;
        //FORTIFICATIONS
        manage.StatusBlocks[2].gameObject.SetActive(true);
        manage.StatusBlocks[2].Portrait.sprite = GameSprites.instance.Icons[16];
        manage.StatusBlocks[2].Label.text = GameText.fortifications + ": ";
        // Built over available, e.g. 2 built out of 4 in FortificationsAvailable gives "2/4".
        manage.StatusBlocks[2].LabelTwo.text = _hideout.CheckHowManyFortificationsBuilt() + "/" + _hideout.FortificationsAvailable.Count;
        manage.StatusBlocks[2].ToolTrigger.tooltipNumber = 271;
        //CHANCE OF COMPROMISE
        manage.StatusBlocks[3].gameObject.SetActive(true);
        manage.StatusBlocks[3].Portrait.sprite = GameSprites.instance.Icons[15];
        manage.StatusBlocks[3].Label.text = GameText.chanceOfHideoutDiscovery + ": ";
        // The chance is printed with a percent sign appended, e.g. 15 gives "15%".
        manage.StatusBlocks[3].LabelTwo.text = _hideout.chanceOfCompromise + "%";
        manage.StatusBlocks[3].ToolTrigger.tooltipNumber = 505;
        //SURRENDER
        manage.StatusBlocks[4].gameObject.SetActive(false);
        manage.ViewButtonSmall.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.clickToViewTwo);
        // Both view buttons open the same window; the row was just instantiated, so each button
        // gets a single listener.
        manage.ViewButton.onClick.AddListener(delegate { OpenHideout(); });
        manage.ViewButtonSmall.onClick.AddListener(delegate { OpenHideout(); });
        // The hideout cannot be surrendered from this panel, so its abandon button is hidden.
        manage.AbandonButton.gameObject.SetActive(false);
    }
    /// <summary>
    /// Adds a row only if the first citadel in CitadelList is captured; the list must hold at least
    /// one entry even when nothing is captured.
    /// </summary>
    void PopulateCitadel()
    {
        Location citadel = Lists.CitadelList[0];
        if (citadel.isCaptured == false)
        {
            return;
        }
        GameObject go = Instantiate(Resources.Load("UI-ManageCaptured")) as GameObject;
        go.transform.SetParent(PropertyGrid.transform, false);
        go.transform.localPosition = Vector3.zero;
        ManageCaptured manage = go.GetComponent<ManageCaptured>();
        manage.Portrait.sprite = GameSprites.instance.Citadel[0];
        manage.Name.text = citadel.locationName;
        if (citadel.fortificationIsBeingBuilt)
        {
            manage.BuildingIcon.gameObject.SetActive(true);
        }
        else
        {
            manage.BuildingIcon.gameObject.SetActive(false);
        }
        if (citadel.isTrapped)
        {
            manage.TrapIcon.gameObject.SetActive(true);
        }
        else
        {
            manage.TrapIcon.gameObject.SetActive(false);
        }
        // The citadel row shows only garrison and fortifications; blocks 0, 3 and 4 are hidden.
        manage.StatusBlocks[0].gameObject.SetActive(false);
        //GARRISON
        manage.StatusBlocks[1].gameObject.SetActive(true);
        manage.StatusBlocks[1].Portrait.sprite = GameSprites.instance.Icons[13];
        manage.StatusBlocks[1].Label.text = GameText.garrison + ": ";
        manage.StatusBlocks[1].LabelTwo.text = citadel.UnitsAttached.Count + "/" + PlayerOperation.CalculateGarrisonCapacity(true);
        manage.StatusBlocks[1].ToolTrigger.tooltipNumber = 270;
        //FORTIFICATIONS
        manage.StatusBlocks[2].gameObject.SetActive(true);
        manage.StatusBlocks[2].Portrait.sprite = GameSprites.instance.Icons[16];
        manage.StatusBlocks[2].Label.text = GameText.fortifications + ": ";
        manage.StatusBlocks[2].LabelTwo.text = citadel.CheckHowManyFortificationsBuilt() + "/" + citadel.FortificationsAvailable.Count;
        manage.StatusBlocks[2].ToolTrigger.tooltipNumber = 271;
        //CHANCE OF COMPROMISE
        manage.StatusBlocks[3].gameObject.SetActive(false);
        manage.StatusBlocks[4].gameObject.SetActive(false);
        manage.ViewButtonSmall.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.clickToViewTwo);
        manage.ViewButton.onClick.AddListener(delegate { OpenLocation(citadel); });
        manage.ViewButtonSmall.onClick.AddListener(delegate { OpenLocation(citadel); });
        manage.AbandonButton.gameObject.SetActive(false);
    }
    void PopulateSettlements()
    {
        // Each captured village gets a row, in MainLocationList order; locations of other types
        // are skipped here and industries are handled by PopulateIndustry.
        foreach (Location _location in Lists.MainLocationList)
        {
            //VILLAGE PORTION
            if (_location.locationType == Location.LocationType.village)
            {
                if (_location.isCaptured == false)
                {
                    continue;
                }
                GameObject go = Instantiate(Resources.Load("UI-ManageCaptured")) as GameObject;
                go.transform.SetParent(PropertyGrid.transform, false);
                go.transform.localPosition = Vector3.zero;
                ManageCaptured manage = go.GetComponent<ManageCaptured>();
                // spriteNumber indexes the Settlements sprite array, so it must lie within that
                // array's bounds.
                manage.Portrait.sprite = GameSprites.instance.Settlements[_location.spriteNumber];
                manage.Name.text = _location.locationName;
                if (_location.fortificationIsBeingBuilt)
                {
                    manage.BuildingIcon.gameObject.SetActive(true);
                }
                else
                {
                    manage.BuildingIcon.gameObject.SetActive(false);
                }
                if (_location.isTrapped)
                {
                    manage.TrapIcon.gameObject.SetActive(true);
                }
                else
                {
                    manage.TrapIcon.gameObject.SetActive(false);
                }
                //MANPOWER
                manage.StatusBlocks[0].gameObject.SetActive(true);
                manage.StatusBlocks[0].Portrait.sprite = GameSprites.instance.Icons[2];
                manage.StatusBlocks[0].Label.text = GameText.population + ": ";
                manage.StatusBlocks[0].LabelTwo.text = _location.manpower.ToString();
                manage.StatusBlocks[0].ToolTrigger.tooltipNumber = 250;
                //GARRISON
                manage.StatusBlocks[1].gameObject.SetActive(true);
                manage.StatusBlocks[1].Portrait.sprite = GameSprites.instance.Icons[13];
                manage.StatusBlocks[1].Label.text = GameText.garrison + ": ";
                manage.StatusBlocks[1].LabelTwo.text = _location.UnitsAttached.Count + "/" + PlayerOperation.CalculateGarrisonCapacity(false);
                manage.StatusBlocks[1].ToolTrigger.tooltipNumber = 270;
                //FORTIFICATIONS
                manage.StatusBlocks[2].gameObject.SetActive(true);
                manage.StatusBlocks[2].Portrait.sprite = GameSprites.instance.Icons[16];
                manage.StatusBlocks[2].Label.text = GameText.fortifications + ": ";
                manage.StatusBlocks[2].LabelTwo.text = _location.CheckHowManyFortificationsBuilt() + "/" + _location.FortificationsAvailable.Count;
                manage.StatusBlocks[2].ToolTrigger.tooltipNumber = 271;
                //UPRISING
                manage.StatusBlocks[3].gameObject.SetActive(true);
				manage.StatusBlocks[3].Portrait.sprite = GameSprites.instance.Icons[8];
				manage.StatusBlocks[3].Label.text = GameText.chanceOfUprising + ": ";
                // Printed with a percent sign, as for the hideout's compromise chance.
                manage.StatusBlocks[3].LabelTwo.text = _location.chanceOfUprising + "%";
                manage.StatusBlocks[3].ToolTrigger.tooltipNumber = 251;
                //TAXES
                manage.StatusBlocks[4].gameObject.SetActive(true);
                manage.StatusBlocks[4].Portrait.sprite = GameSprites.instance.Icons[1];
                manage.StatusBlocks[4].Label.text = GameText.taxes + ": ";
                // Tax is shown per day, e.g. a result of 12 gives "12/day".
                manage.StatusBlocks[4].LabelTwo.text = _location.CalculateTaxPerPeriod() + "/day";
                manage.StatusBlocks[4].ToolTrigger.tooltipNumber = 253;
                manage.ViewButtonSmall.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.clickToViewTwo);
                manage.AbandonButton.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.surrenderLocation);
                // In C# each foreach iteration has its own _location, so every row's delegates
                // capture that row's village and not the last one in the list.
                manage.ViewButton.onClick.AddListener(delegate { OpenSettlement(_location); });
                manage.ViewButtonSmall.onClick.AddListener(delegate { OpenSettlement(_location); });
                // The abandon button is shown and wired first, then hidden again when the player
                // is governor, so a governor cannot surrender villages from this panel.
                manage.AbandonButton.gameObject.SetActive(true);
                manage.AbandonButton.onClick.AddListener(delegate { SurrenderLocationButton(_location); });
                if (PlayerOperation.isGovernor == true)
                {
                    manage.AbandonButton.gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Same row layout as villages, but for captured industry locations; produceType picks both the
    /// row portrait and the production icon, so it must be a valid index into both Industries and
    /// Resources.
    /// </summary>
    void PopulateIndustry()
    {
        foreach (Location _location in Lists.MainLocationList)
        {
            if (_location.locationType == Location.LocationType.industry)
            {
                if (_location.isCaptured == false)
                {
                    continue;
                }
                GameObject go = Instantiate(Resources.Load("UI-ManageCaptured")) as GameObject;
                go.transform.SetParent(PropertyGrid.transform, false);
                go.transform.localPosition = Vector3.zero;
                ManageCaptured manage = go.GetComponent<ManageCaptured>();
                manage.Portrait.sprite = GameSprites.instance.Industries[_location.produceType];
                manage.Name.text = _location.locationName;
                if (_location.fortificationIsBeingBuilt)
                {
                    manage.BuildingIcon.gameObject.SetActive(true);
                }
                else
                {
                    manage.BuildingIcon.gameObject.SetActive(false);
                }
                if (_location.isTrapped)
                {
                    manage.TrapIcon.gameObject.SetActive(true);
                }
                else
                {
                    manage.TrapIcon.gameObject.SetActive(false);
                }
                //WORKERS
                manage.StatusBlocks[0].Portrait.sprite = GameSprites.instance.Icons[2];
                manage.StatusBlocks[0].Label.text = GameText.workers + ": ";
                // Workers are shown against the shared maximum from GameData, e.g. 8 workers with
                // a maximum of 20 give "8/20".
                manage.StatusBlocks[0].LabelTwo.text = _location.manpower + "/" + GameData.industryManpowerMaximum;
                manage.StatusBlocks[0].ToolTrigger.tooltipNumber = 254;
                //GARRISON
                manage.StatusBlocks[1].gameObject.SetActive(true);
                manage.StatusBlocks[1].Portrait.sprite = GameSprites.instance.Icons[13];
                manage.StatusBlocks[1].Label.text = GameText.garrison + ": ";
                manage.StatusBlocks[1].LabelTwo.text = _location.UnitsAttached.Count + "/" + PlayerOperation.CalculateGarrisonCapacity(false);
                manage.StatusBlocks[1].ToolTrigger.tooltipNumber = 270;
                //FORTIFICATIONS
                manage.StatusBlocks[2].gameObject.SetActive(true);
                manage.StatusBlocks[2].Portrait.sprite = GameSprites.instance.Icons[16];
                manage.StatusBlocks[2].Label.text = GameText.fortifications + ": ";
                manage.StatusBlocks[2].LabelTwo.text = _location.CheckHowManyFortificationsBuilt() + "/" + _location.FortificationsAvailable.Count;
                manage.StatusBlocks[2].ToolTrigger.tooltipNumber = 271;
                //PRODUCTION
                manage.StatusBlocks[3].gameObject.SetActive(true);
                manage.StatusBlocks[3].Portrait.sprite = GameSprites.instance.Resources[_location.produceType];
                manage.StatusBlocks[3].Label.text = GameText.productionPerDay + ": ";
                // Production is shown per day, e.g. 6 gives "6/day".
                manage.StatusBlocks[3].LabelTwo.text = _location.CalculateProductionPerDay() + "/day";
                manage.StatusBlocks[3].ToolTrigger.tooltipNumber = 255;
                // Industries have no fifth stat, so block 4 is hidden.
                manage.StatusBlocks[4].gameObject.SetActive(false);
                manage.ViewButtonSmall.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.clickToViewTwo);
                manage.AbandonButton.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.surrenderLocation);
                manage.ViewButton.onClick.AddListener(delegate { OpenIndustry(_location); });
                manage.ViewButtonSmall.onClick.AddListener(delegate { OpenIndustry(_location); });
                manage.AbandonButton.gameObject.SetActive(true);
                manage.AbandonButton.onClick.AddListener(delegate { SurrenderLocationButton(_location); });
                // As with villages, a governor gets no abandon button on industry rows.
                if (PlayerOperation.isGovernor == true)
                {
                    manage.AbandonButton.gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Plays the click sound, closes the operation window and rebuilds LocationScreen's owned list
    /// before opening the chosen location, then hides any tooltip left over from the row.
    /// </summary>
    void OpenLocation(Location _location)
    {
        GameSounds.instance.PlaySubButton();
        OperationWindow.instance.Close();
        LocationScreen.instance.BuildOwnedList();
        LocationScreen.instance.Open(_location);
        Tooltip.instance.HideToolTip();
    }
    /// <summary>
    /// Runs the same steps in the same order as OpenLocation.
    /// </summary>
    void OpenSettlement(Location _settlement)
    {
        GameSounds.instance.PlaySubButton();
        OperationWindow.instance.Close();
        LocationScreen.instance.BuildOwnedList();
        LocationScreen.instance.Open(_settlement);
        Tooltip.instance.HideToolTip();
    }
    /// <summary>
    /// Runs the same steps in the same order as OpenLocation.
    /// </summary>
    void OpenIndustry(Location _industry)
    {
        GameSounds.instance.PlaySubButton();
        OperationWindow.instance.Close();
        LocationScreen.instance.BuildOwnedList();
        LocationScreen.instance.Open(_industry);
        Tooltip.instance.HideToolTip();
    }
    /// <summary>
    /// Reads the hideout again from PlayerBaseList[0] instead of capturing it. It sets rightClicked
    /// on BanditBaseWindow before calling Open, passing the hideout with null and false for the
    /// remaining arguments.
    /// </summary>
    void OpenHideout()
    {
        GameSounds.instance.PlaySubButton();
        OperationWindow.instance.Close();
        RaiderHideout _hideoutLocation = Lists.PlayerBaseList[0];
        BanditBaseWindow.instance.rightClicked = true;
        BanditBaseWindow.instance.Open(_hideoutLocation, null, null, false, false);
        Tooltip.instance.HideToolTip();
    }
    /// <summary>
    /// Asks for confirmation instead of surrendering at once: it shows ProceedBox, fills it with
    /// the surrender text and binds the Yes button to ProceedWithSurrender for this location.
    /// Nothing changes until Yes is pressed.
    /// </summary>
    void SurrenderLocationButton(Location _location)
    {
        GameSounds.instance.PlayOther(11);
        ProceedBox.instance.gameObject.SetActive(true);
        ProceedBox.instance.PopulateSurrenderBox();
        ProceedBox.instance.YesButton.onClick.AddListener(delegate { ProceedWithSurrender(_location); });
        Tooltip.instance.HideToolTip();
    }
    /// <summary>
    /// Runs when Yes is pressed: it clears the proceedBoxOpen flag and hides the box before calling
    /// SurrenderLocation. It then opens the captured sub-screen again through OperationWindow, so
    /// the grid is rebuilt from the updated state.
    /// </summary>
    void ProceedWithSurrender(Location _location)
    {
        UIStatus.proceedBoxOpen = false;
        ProceedBox.instance.gameObject.SetActive(false);
        Tooltip.instance.HideToolTip();
        _location.SurrenderLocation();        
        OperationWindow.instance.CapturedSubScreen.Open();
        Tooltip.instance.HideToolTip();
    }
}
