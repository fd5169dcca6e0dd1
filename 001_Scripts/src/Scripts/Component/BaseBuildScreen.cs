/*
 * Shows the construction panel for one RaiderHideout: its resource totals plus one "UI-BuildBox"
 * per building in BuildingsAvailableForConstruction. Open sets SelectedRaiderBase, which
 * ShowResources and BuildBuilding then read. Each box's lock icon, build button, requirement row
 * and progress row come from the building's built flag, hour countdown and CheckBuildingCanBuild.
 * BuildBuilding marks the base as busy, starts the building and calls Open again to redraw the
 * grid.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class BaseBuildScreen : MonoBehaviour
{

    /// <summary>
    /// Set by Open; ShowResources and BuildBuilding read it, so Open has to run before either.
    /// </summary>
    [HideInInspector] public RaiderHideout SelectedRaiderBase;

    [Header("Grid")]
    public GridLayoutGroup BuildingGrid;

    [Header("Resources")]
    public IconTextTwoColumns[] ResourceItems;

    [Header("Label")]
    public Text MinimumManpowerLabel;

    public void Open(RaiderHideout _base)
    {
        SelectedRaiderBase = _base;
        ShowResources();

        // Unity defers Destroy to the end of the frame, so the index loop over childCount stays
        // valid and the old boxes vanish only after the new ones are added.
        for (int i = 0; i < BuildingGrid.transform.childCount; i++)
        {
            Destroy(BuildingGrid.transform.GetChild(i).gameObject);
        }
        foreach (Building building in SelectedRaiderBase.BuildingsAvailableForConstruction)
        {
            GameObject button = Instantiate(Resources.Load("UI-BuildBox")) as GameObject;
            button.transform.SetParent(BuildingGrid.transform, false);
            button.transform.localPosition = new Vector3(0, 0, 0);
            BuildingBox script = button.GetComponent<BuildingBox>();

            script.NameLabel.text = building.GetName();
            script.NameLabel.GetComponent<TooltipTrigger>().CustomTooltipMessage(building.GetDescription());
            script.Portrait.sprite = GameSprites.instance.Buildings[building.buildingType];
            script.ResourcesNeeded[0].Label.text = GameText.wood;
            // Each cost row reads "required (owned)", using the same GameData amounts for every
            // building: a wood cost of 50 with 30 in stock shows "50 (30)".
            script.ResourcesNeeded[0].LabelTwo.text = GameData.woodRequired + " (" + SelectedRaiderBase.inventoryWood + ")";
            script.ResourcesNeeded[1].Label.text = GameText.scrap;
            script.ResourcesNeeded[1].LabelTwo.text = GameData.scrapRequired + " (" + SelectedRaiderBase.inventoryScrap +")";

            script.HowManyUnitsSection.gameObject.SetActive(false);
            script.InjurySection.gameObject.SetActive(false);

            script.Portrait.GetComponent<TooltipTrigger>().CustomTooltipMessage(building.GetDescription());

            // The lock shows when CheckBuildingCanBuild fails, but the next check turns it off for
            // a building already built or with a nonzero countdown.
            if (building.CheckBuildingCanBuild())
            {
                script.LockIcon.gameObject.SetActive(false);
            }
            else
            {
                script.LockIcon.gameObject.SetActive(true);
            }
            if ((building.buildTimeHoursCountdown != 0) || building.buildingIsBuilt)
            {
                script.LockIcon.gameObject.SetActive(false);
            }

            // The build button is deactivated while this building is built or counting down, or
            // while the base has any construction under way; the ShowButton or HideButton call
            // after it follows CheckBuildingCanBuild alone.
            if (building.buildingIsBuilt || building.buildTimeHoursCountdown > 0 || SelectedRaiderBase.buildingIsBeingBuilt)
            {
                script.ButtonRegular.gameObject.SetActive(false);
            }

            if (building.CheckBuildingCanBuild())
            {
                ToggleButtons.ShowButton(script.ButtonRegular);
            }
            else
            {
                ToggleButtons.HideButton(script.ButtonRegular);
            }

            // foreach variables are fresh on each pass, so this lambda captures its own building
            // and each box builds its own entry.
            script.ButtonRegular.onClick.AddListener(() => BuildBuilding(building));

            //Requirements and Built
            script.BuiltLabel.gameObject.SetActive(false);
            if (building.buildingIsBuilt == false)
            {
                if (building.GetSpecialistRequired())
                {
                    script.RequirementSection.gameObject.SetActive(true);
                    script.RequirementSection.Portrait.sprite = GameSprites.instance.TradesmenPortraits[building.GetSpecialistPortrait()];
                    script.RequirementSection.Label.text = building.GetRequirementDescription();
                    script.RequirementSection.GetComponent<TooltipTrigger>().tooltipNumber = 512;
                }
                else
                {
                    script.RequirementSection.gameObject.SetActive(false);
                }
            }
            else
            {
                script.RequirementSection.gameObject.SetActive(false);
                script.BuiltLabel.gameObject.SetActive(true);
                script.BuiltLabel.text = GameText.built;
            }

            script.HighlightBackground.gameObject.SetActive(false);
            // An active countdown reuses the requirement row as a progress row and overrides what
            // the block above set: a countdown of 6 shows the building text followed by "(6
            // hours)".
            if (building.buildTimeHoursCountdown > 0)
            {
                script.HighlightBackground.gameObject.SetActive(true);
                script.RequirementSection.gameObject.SetActive(true);
                script.RequirementSection.Portrait.sprite = GameSprites.instance.Icons[0];
                script.RequirementSection.Label.text = GameText.building + " (" + building.buildTimeHoursCountdown + " " + GameText.hours + ")";
                script.RequirementSection.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.building);
            }
        }
    }
    /// <summary>
    /// Slot 0 shows the current construction or none, slot 1 scrap and slot 2 wood, so
    /// ResourceItems needs at least three entries.
    /// </summary>
    public void ShowResources()
    {
        if (SelectedRaiderBase.buildingIsBeingBuilt)
        {
            ResourceItems[0].Label.text = SelectedRaiderBase.CheckWhichBuildingConstructing();
        }
        else
        {
            ResourceItems[0].Label.text = GameText.building + ": " + GameText.none;
        }
        ResourceItems[1].Label.text = GameText.scrap;
        ResourceItems[1].LabelTwo.text = SelectedRaiderBase.inventoryScrap.ToString();
        ResourceItems[2].Label.text = GameText.wood;
        ResourceItems[2].LabelTwo.text = SelectedRaiderBase.inventoryWood.ToString();
    }

    /// <summary>
    /// The flag is set before Open redraws the grid, so the busy-base check in Open deactivates
    /// every box's build button.
    /// </summary>
    public void BuildBuilding(Building _building)
    {
        SelectedRaiderBase.buildingIsBeingBuilt = true;
        GameSounds.instance.PlayOther(0);
        _building.BuildBuilding();
        Open(SelectedRaiderBase);
    }
}
