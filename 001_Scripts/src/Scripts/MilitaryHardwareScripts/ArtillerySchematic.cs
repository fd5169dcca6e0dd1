/*
 * Describes one of six artillery component schematics, identified by schematicNumber, and the
 * steel, plastic and rubber it costs. Construction fills the costs from ResourcesForItem. The name
 * and description come from text keyed by the number. CheckEnoughResources and CraftSchematic both
 * work on the first player base's inventory, and crafting then notifies the player operation.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Linq;
using System;

[System.Serializable]
public class ArtillerySchematic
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

    // Constructor
    public ArtillerySchematic(int _number)
    {
        schematicNumber =  _number; // 0 Barrel, 1 Recoil, 2 Trail, 3 Platform, 4 Suspension, 5 Sighting
        CreateSchematic();
    }

    public void CreateSchematic()
    {
        iconNumber = schematicNumber;
        AssignResources();
    }

    public void AssignResources()
    {
        // ResourcesForItem fills shared static amounts for this number, so this call has to come
        // before the reads below. Cloth, wood and leather stay at zero.
        ResourcesForItem.AssignResourceAmountArtillery(schematicNumber);
        clothRequired = 0;
        woodRequired = 0;
        plasticRequired = 0;
        steelRequired = 0;
        rubberRequired = 0;
        leatherRequired = 0;

        plasticRequired = ResourcesForItem.plasticAmount;
        steelRequired = ResourcesForItem.steelAmount;
        rubberRequired = ResourcesForItem.rubberAmount;
    }

    /// <summary>
    /// Numbers outside 0 to 5 return an empty name.
    /// </summary>
    public string GetName()
    {
        string name = "";
        switch (schematicNumber)
        {
            case 0:
                name = GameText.barrel;
                break;
            case 1:
                name = GameText.recoil;
                break;
            case 2:
                name = GameText.trail;
                break;
            case 3:
                name = GameText.platform;
                break;
            case 4:
                name = GameText.suspension;
                break;
            case 5:
                name = GameText.sighting;
                break;
        }
        return name;
    }

    public string GetDescription()
    {
        string description = "";
        switch (schematicNumber)
        {
            case 0:
                description = GameText.barrelDescription;
                break;
            case 1:
                description = GameText.recoilDescription;
                break;
            case 2:
                description = GameText.trailDescription;
                break;
            case 3:
                description = GameText.platformDescription;
                break;
            case 4:
                description = GameText.suspensionDescription;
                break;
            case 5:
                description = GameText.sightingDescription;
                break;
        }
        return description;
    }

    /// <summary>
    /// Matches by schematicNumber against the player's owned schematics, so any instance with the
    /// same number counts.
    /// </summary>
    public bool CheckIfSchematicAlreadyHave()
    {
        bool hasSchematic = false;
        if (Raiders.PlayerOperation.OrganizationArtillerySchematics.Any(p => p.schematicNumber == schematicNumber))
        {
            hasSchematic = true;
        }
        return hasSchematic;
    }

    public bool CheckEnoughResources()
    {
        // Cost checks always use the first entry in PlayerBaseList, the same base that
        // CraftSchematic takes stock from.
        RaiderHideout homeBase = Lists.PlayerBaseList[0];
        bool steel = false;
        bool plastic = false;
        bool rubber = false;

        if (homeBase.inventorySteel >= steelRequired) { steel = true; }
        if (homeBase.inventoryPlastic >= plasticRequired) { plastic = true; }
        if (homeBase.inventoryRubber >= rubberRequired) { rubber = true; }

        if (steel && plastic && rubber)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Deducts stock without checking it, so CheckEnoughResources is the guard that keeps
    /// inventories from going negative. The built flag is set before the player operation is
    /// notified.
    /// </summary>
    public void CraftSchematic()
    {
        isBuilt = true;
        Lists.PlayerBaseList[0].inventoryPlastic -= plasticRequired;
        Lists.PlayerBaseList[0].inventorySteel -= steelRequired;
        Lists.PlayerBaseList[0].inventoryRubber -= rubberRequired;
        Raiders.PlayerOperation.CheckIfArtilleryBuilt();
    }

    


}
