/*
 * Describes one buildable land-sail part, keyed by schematicNumber 0 to 5, which selects its name
 * and description text and doubles as its icon index. Construction stores the number and copies
 * the six resource costs out of ResourcesForItem. Before crafting, callers can test whether the
 * organization already holds a schematic with the same number and whether the first player base
 * stocks enough of every resource. CraftSchematic then marks the part built, deducts the costs
 * from that same base and asks PlayerOperation to re-evaluate the land sail.
 */
using System.Linq;

[System.Serializable]
public class LandSailSchematic
{
    public int schematicNumber;
    public int iconNumber;
    public int recipeNumber;
    public int recipeCategory;
    public bool isBuilt;
    public int steelRequired;
    public int clothRequired;
    public int woodRequired;
    public int plasticRequired;
    public int rubberRequired;
    public int leatherRequired;

    /// <summary>
    /// Numbers outside 0 to 5 return the empty string; GetDescription below follows the same rule.
    /// </summary>
    public string GetName()
    {
        string returnValue = "";

        switch (schematicNumber)
        {
            case 0:
                returnValue = GameText.sails;
                break;

            case 1:
                returnValue = GameText.hull;
                break;

            case 2:
                returnValue = GameText.skids;
                break;

            case 3:
                returnValue = GameText.navigation;
                break;

            case 4:
                returnValue = GameText.cabin;
                break;

            case 5:
                returnValue = GameText.rigging;
                break;
        }

        return returnValue;
    }

    public string GetDescription()
    {
        string returnValue = "";

        switch (schematicNumber)
        {
            case 0:
                returnValue = GameText.sailsDescription;
                break;

            case 1:
                returnValue = GameText.hullDescription;
                break;

            case 2:
                returnValue = GameText.skidsDescription;
                break;

            case 3:
                returnValue = GameText.navigationDescription;
                break;

            case 4:
                returnValue = GameText.cabinDescription;
                break;

            case 5:
                returnValue = GameText.riggingDescription;
                break;
        }

        return returnValue;
    }

    public LandSailSchematic(int _number)
    {
        schematicNumber = _number;
        // Must follow the assignment above, because the icon and every cost are derived from
        // schematicNumber.
        CreateSchematic();
    }

    public void CreateSchematic()
    {
        iconNumber = schematicNumber;
        AssignResources();
    }

    public void AssignResources()
    {
        // The costs arrive through static fields that this call fills in, so they are copied
        // straight after it; a later call for another schematic would overwrite those shared
        // fields.
        ResourcesForItem.AssignResourceAmountLandSail(schematicNumber);

        clothRequired = 0;
        woodRequired = 0;
        plasticRequired = 0;
        steelRequired = 0;
        rubberRequired = 0;
        leatherRequired = 0;

        clothRequired = ResourcesForItem.clothAmount;
        woodRequired = ResourcesForItem.woodAmount;
        plasticRequired = ResourcesForItem.plasticAmount;
        steelRequired = ResourcesForItem.steelAmount;
        rubberRequired = ResourcesForItem.rubberAmount;
        leatherRequired = ResourcesForItem.leatherAmount;
    }

    public bool CheckIfSchematicAlreadyHave() // Already has this schematic.
    {
        bool returnValue = false;

        // Matches on the schematic number, not on the instance, so any held schematic for the same
        // part counts as already owned.
        if (Raiders.PlayerOperation.OrganizationLandSailSchematics.Any(p => p.schematicNumber == this.schematicNumber))
        {
            returnValue = true;
        }

        return returnValue;
    }

    public bool CheckEnoughResources()
    {
        // Only the first entry of PlayerBaseList is checked, and CraftSchematic deducts from that
        // same base.
        RaiderHideout outpost = Lists.PlayerBaseList[0];

        bool hasEnough1 = false;
        bool hasEnough2 = false;
        bool hasEnough3 = false;
        bool hasEnough4 = false;
        bool hasEnough5 = false;
        bool hasEnough6 = false;

        // Each comparison uses >=, so holding exactly the cost passes: 12 steel against a cost of
        // 12 is enough, and a cost of 0 passes with any non-negative stock. All six checks must
        // pass for a true result.
        if (outpost.inventorySteel >= steelRequired)
            hasEnough1 = true;
        if (outpost.inventoryCloth >= clothRequired)
            hasEnough2 = true;
        if (outpost.inventoryPlastic >= plasticRequired)
            hasEnough3 = true;
        if (outpost.inventoryWood >= woodRequired)
            hasEnough4 = true;
        if (outpost.inventoryRubber >= rubberRequired)
            hasEnough5 = true;
        if (outpost.inventoryLeather >= leatherRequired)
            hasEnough6 = true;

        if (hasEnough1 && hasEnough2 && hasEnough3 && hasEnough4 && hasEnough5 && hasEnough6)
            return true;
        else
            return false;
    }

    public void CraftSchematic()
    {
        // Neither the resource check nor the ownership check runs here, so callers are expected to
        // call CheckEnoughResources first; calling this twice deducts the costs twice.
        isBuilt = true;

        Lists.PlayerBaseList[0].inventoryCloth -= clothRequired;
        Lists.PlayerBaseList[0].inventoryWood -= woodRequired;
        Lists.PlayerBaseList[0].inventoryPlastic -= plasticRequired;
        Lists.PlayerBaseList[0].inventorySteel -= steelRequired;
        Lists.PlayerBaseList[0].inventoryRubber -= rubberRequired;
        Lists.PlayerBaseList[0].inventoryLeather -= leatherRequired;

        // Check if Land Sail is already built. Allows Navigation to be built after this, for example.
        Raiders.PlayerOperation.CheckIfLandSailBuilt();
    }
}
