/*
 * Open rebuilds all four grids: recipes, items to break down, schematics and upgrades. Crafting,
 * breaking down, upgrading and building a schematic each end by calling Open again, so the grids
 * follow the latest inventory. Selections survive rebuilds in SelectedRecipe and SelectedUpgrade
 * and fall back to the first entry once the selected one is gone. Each grid is emptied by Clear
 * and refilled with boxes instantiated from prefabs under Resources, each box's button bound to
 * its own entry. Resource stock always comes from the first hideout in PlayerBaseList. The craft
 * and upgrade actions repeat their checks when clicked.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Raiders;

// Crafting at the hideout (a screen of the organisation window): gear made from the known recipes with the hideout's
// resources and buildings, equipment broken down into recipes, helmets, armour and weapons upgraded with the hideout's
// resources, and the land sail and artillery parts built from the schematics found.
public class CraftingScreen : MonoBehaviour
{
    /// <summary>
    /// Kept across rebuilds. It is reset to the first recipe when no longer among the known ones,
    /// or to null when none are known.
    /// </summary>
    [HideInInspector]
    public Recipe SelectedRecipe;
    /// <summary>
    /// Can hold an item that has just been upgraded, since PopulateUpgrades keeps it as long as it
    /// is still owned.
    /// </summary>
    [HideInInspector]
    public Item SelectedUpgrade;

    [Header("Labels")]
    public Text ScreenLabel;
    public Text RecipeNoneLabel;
    public Text BreakDownNoneLabel;
    public Text SchematicNoneLabel;
    public Text UpgradeNoneLabel;

    [Header("Recipe")]
    public CraftingPanel RecipePanel;
    public Button CraftButton;

    [Header("Upgrade")]
    public ModificationPanel UpgradePanel;
    public Button UpgradeButton;

    [Header("Grids")]
    public GridLayoutGroup RecipeGrid;
    public GridLayoutGroup BreakDownGrid;
    public GridLayoutGroup SchematicGrid;
    public GridLayoutGroup UpgradeGrid;

    void Awake()
    {
        CraftButton.onClick.AddListener(CraftRecipe);
        UpgradeButton.onClick.AddListener(UpgradeSelectedItem);
    }

    public void Open()
    {
        ScreenLabel.text = GameText.crafting;
        PopulateRecipes();
        PopulateBreakDown();
        PopulateSchematics();
        PopulateUpgrades();
    }

    void PopulateRecipes()
    {
        Clear(RecipeGrid);
        // Order of the grid: helmets, armour, shields, weapons, then siege machines.
        List<Recipe> _recipes = Lists.HelmetRecipes.Concat(Lists.ArmorRecipes).Concat(Lists.ShieldRecipes)
            .Concat(Lists.WeaponRecipes).Concat(Lists.SiegeMachineRecipes).ToList();
        if (!_recipes.Contains(SelectedRecipe))
        {
            // FirstOrDefault gives null on an empty list, which hides the panel and the craft
            // button.
            SelectedRecipe = _recipes.FirstOrDefault();
        }
        foreach (Recipe _recipe in _recipes)
        {
            InventoryBoxSmall _box = NewBox(RecipeGrid);
            _box.ItemLabel.text = _recipe.GetName();
            _box.SelectPanel.SetActive(_recipe == SelectedRecipe);
            _box.RecipeKnownImage.gameObject.SetActive(true);
            // foreach gives each pass its own _recipe, so each box selects its own recipe.
            _box.PanelButton.onClick.AddListener(delegate { SelectRecipe(_recipe); });
        }
        RecipeNoneLabel.text = GameText.none;
        RecipeNoneLabel.gameObject.SetActive(_recipes.Count == 0);
        PopulateRecipePanel();
    }

    public void SelectRecipe(Recipe _recipe)
    {
        GameSounds.instance.PlaySelect();
        SelectedRecipe = _recipe;
        // The whole grid is rebuilt to move the highlight to the new choice.
        PopulateRecipes();
    }

    // The selected recipe: what it makes, the resources it takes (and the hideout's stock), whether it can be made
    void PopulateRecipePanel()
    {
        RecipePanel.gameObject.SetActive(SelectedRecipe != null);
        CraftButton.gameObject.SetActive(SelectedRecipe != null);
        if (SelectedRecipe == null)
        {
            return;
        }
        RaiderHideout _base = Lists.PlayerBaseList[0];
        RecipePanel.Label.text = SelectedRecipe.GetName();
        RecipePanel.Description.text = SelectedRecipe.GetDescription();
        RecipePanel.PenaltyDescription.text = SelectedRecipe.GetPenalty();

        // The three arrays are parallel: index i names, requires and stocks the same resource, so
        // their orders must match.
        string[] _names = { GameText.steel, GameText.cloth, GameText.leather, GameText.plastic, GameText.rubber, GameText.saltpeter, GameText.camels, GameText.wood };
        int[] _required = { SelectedRecipe.steelRequired, SelectedRecipe.clothRequired, SelectedRecipe.leatherRequired, SelectedRecipe.plasticRequired,
            SelectedRecipe.rubberRequired, SelectedRecipe.saltpeterRequired, SelectedRecipe.camelsRequired, SelectedRecipe.woodRequired };
        int[] _stored = { _base.inventorySteel, _base.inventoryCloth, _base.inventoryLeather, _base.inventoryPlastic, _base.inventoryRubber,
            _base.inventorySaltpeter, _base.inventoryCamels, _base.inventoryWood };
        foreach (IconTextTwoColumns _line in RecipePanel.ResourceTextArray)
        {
            _line.gameObject.SetActive(false);
        }
        int _index = 0;
        // Resources not needed are skipped, and the rest fill the panel's lines from the top until
        // the lines run out. A recipe needing 3 steel and 2 wood, with the hideout holding 5 steel
        // and no wood, fills two lines: steel with 3 (5) and wood with 2 (0). The other lines stay
        // hidden.
        for (int i = 0; i < _names.Length && _index < RecipePanel.ResourceTextArray.Length; i++)
        {
            if (_required[i] == 0)
            {
                continue;
            }
            IconTextTwoColumns _line = RecipePanel.ResourceTextArray[_index++];
            _line.gameObject.SetActive(true);
            _line.Label.text = _names[i];
            _line.LabelTwo.text = _required[i] + " (" + _stored[i] + ")";
        }

        bool _building = SelectedRecipe.CheckIfBuildingPresent();
        bool _resources = SelectedRecipe.CheckEnoughResources();
        // A missing building is reported before missing resources; the text is empty when both
        // checks pass.
        RecipePanel.ChanceDescription.text = !_building ? GameText.properBuildingRequired : !_resources ? GameText.notEnoughResources : "";
        if (_building && _resources)
        {
            ToggleButtons.ShowButton(CraftButton);
        }
        else
        {
            ToggleButtons.HideButton(CraftButton);
        }
    }

    public void CraftRecipe()
    {
        // Checked again on click, since the panel's state dates from the last rebuild; a failure
        // only plays the cancel sound.
        if (!SelectedRecipe.CheckIfBuildingPresent() || !SelectedRecipe.CheckEnoughResources())
        {
            GameSounds.instance.PlayCancel();
            return;
        }
        SelectedRecipe.CraftItem();
        GameSounds.instance.PlayCrafting(0);
        Open();
    }

    void PopulateBreakDown()
    {
        Clear(BreakDownGrid);
        // Only stored items are offered, not those the raiders wear. Clicking a box breaks the
        // item down at once, with no selection step.
        List<Item> _items = PlayerOperation.OrganizationWeapons.Cast<Item>().Concat(PlayerOperation.OrganizationArmor)
            .Concat(PlayerOperation.OrganizationHelmets).Concat(PlayerOperation.OrganizationShields).ToList();
        foreach (Item _item in _items)
        {
            InventoryBoxSmall _box = NewBox(BreakDownGrid);
            _box.ItemLabel.text = _item.GetName();
            _box.SelectPanel.SetActive(false);
            // Marks items whose recipe is already owned.
            _box.RecipeKnownImage.gameObject.SetActive(_item.CheckIfAlreadyOwnRecipe());
            _box.PanelButton.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.breakdownItem);
            _box.PanelButton.onClick.AddListener(delegate { BreakDownItem(_item); });
        }
        BreakDownNoneLabel.text = GameText.none;
        BreakDownNoneLabel.gameObject.SetActive(_items.Count == 0);
    }

    // The item is taken apart: some of its resources go back to the hideout and its recipe is learned
    public void BreakDownItem(Item _item)
    {
        _item.BreakDownItem();
        // The cast gives null for the three other types, so the item is matched only in its own
        // list.
        PlayerOperation.OrganizationWeapons.Remove(_item as Weapon);
        PlayerOperation.OrganizationArmor.Remove(_item as Armor);
        PlayerOperation.OrganizationHelmets.Remove(_item as Helmet);
        PlayerOperation.OrganizationShields.Remove(_item as Shield);
        GameSounds.instance.PlayCrafting(1);
        Tooltip.instance.HideToolTip();
        Open();
    }

    // The helmets, armour and weapons worn by the raiders or stored, those not yet upgraded offered; the item just
    // upgraded stays selected with its new stats
    void PopulateUpgrades()
    {
        Clear(UpgradeGrid);
        // Every player unit's equipped helmets, armour and weapons, plus the stored ones; shields
        // are not included.
        List<Item> _owned = Lists.PlayerUnits.SelectMany(x => x.HelmetEquipped.Cast<Item>().Concat(x.ArmorEquipped).Concat(x.WeaponEquipped))
            .Concat(PlayerOperation.OrganizationHelmets).Concat(PlayerOperation.OrganizationArmor).Concat(PlayerOperation.OrganizationWeapons).ToList();
        List<Item> _items = _owned.Where(x => !x.isUpgraded).ToList();
        // Checked against all owned items rather than the offered ones, which is how an item just
        // upgraded stays selected after it leaves the grid.
        if (!_owned.Contains(SelectedUpgrade))
        {
            SelectedUpgrade = _items.FirstOrDefault();
        }
        foreach (Item _item in _items)
        {
            GameObject _newBox = Instantiate(Resources.Load("UI-ModificationBox")) as GameObject;
            _newBox.transform.SetParent(UpgradeGrid.transform, false);
            _newBox.transform.localPosition = Vector3.zero;
            ModificationBox _box = _newBox.GetComponent<ModificationBox>();
            _box.ItemLabel.text = _item.GetName();
            _box.ItemDescription.text = Holder(_item);
            _box.SelectPanel.SetActive(_item == SelectedUpgrade);
            _box.PanelButton.onClick.AddListener(delegate { SelectUpgrade(_item); });
        }
        UpgradeNoneLabel.text = GameText.none;
        UpgradeNoneLabel.gameObject.SetActive(_items.Count == 0);
        PopulateUpgradePanel();
    }

    public void SelectUpgrade(Item _item)
    {
        GameSounds.instance.PlaySelect();
        SelectedUpgrade = _item;
        PopulateUpgrades();
    }

    // Who wears the item, or the hideout that stores it
    string Holder(Item _item)
    {
        return _item.isEquipped ? GameText.equipped + ": " + _item.ownerName : GameText.hideout;
    }

    // The selected item: its stats with the upgrade's bonus, and what the upgrade takes (and the hideout's stock)
    void PopulateUpgradePanel()
    {
        UpgradePanel.gameObject.SetActive(SelectedUpgrade != null);
        // An upgraded item still shows its panel, but without the button.
        UpgradeButton.gameObject.SetActive(SelectedUpgrade != null && !SelectedUpgrade.isUpgraded);
        if (SelectedUpgrade == null)
        {
            return;
        }
        UpgradePanel.Label.text = SelectedUpgrade.GetName();
        UpgradePanel.EquippedLabel.text = Holder(SelectedUpgrade);
        UpgradePanel.Description.text = SelectedUpgrade.GetDescription();
        UpgradePanel.UnitPortrait.gameObject.SetActive(false);

        Item _item = SelectedUpgrade;
        // Weapons show hit chance and damage; every other category shows armour and hit points.
        List<string> _lines = _item.itemMasterCategory == (int)ItemCategoryList.weapon
            ? new List<string> { GameText.hitChance + ": " + _item.hitChanceBonus + UpgradeBonus(GameData.upgradeHitChanceBonus),
                GameText.hitDamage + ": " + _item.GetWeaponDamage() + UpgradeBonus(GameData.upgradeHitDamageBonus) }
            : new List<string> { GameText.armor + ": " + _item.GetArmorPoints() + UpgradeBonus(GameData.upgradeArmorBonus),
                GameText.hitPoints + ": " + _item.GetHitPoints() + UpgradeBonus(GameData.upgradeHitPointBonus) };
        string[] _resources = { GameText.plastic, GameText.leather, GameText.cloth, GameText.steel };
        int[] _cost = UpgradeCost(_item);
        int[] _stock = HideoutStock();
        // Cost lines follow the two stat lines and are left out once the item is upgraded, or
        // where a resource costs nothing. Helmets and armour never list steel and weapons never
        // list cloth, so at most five lines appear.
        for (int i = 0; i < _cost.Length && !_item.isUpgraded; i++)
        {
            if (_cost[i] != 0)
            {
                _lines.Add(_resources[i] + ": " + _cost[i] + " (" + _stock[i] + ")");
            }
        }
        // Lines beyond the list are hidden and emptied, so nothing from the previous item remains.
        for (int i = 0; i < UpgradePanel.StatTextArray.Length; i++)
        {
            UpgradePanel.StatTextArray[i].gameObject.SetActive(i < _lines.Count);
            UpgradePanel.StatTextArray[i].Label.text = i < _lines.Count ? _lines[i] : "";
        }

        bool _enough = EnoughForUpgrade(_item);
        UpgradeButton.GetComponent<TooltipTrigger>().CustomTooltipMessage(_enough ? GameText.upgrade : GameText.notEnoughResources);
        if (_enough)
        {
            ToggleButtons.ShowButton(UpgradeButton);
        }
        else
        {
            ToggleButtons.HideButton(UpgradeButton);
        }
    }

    // The bonus an upgrade adds to a stat, shown until the item is upgraded
    string UpgradeBonus(int _bonus)
    {
        // Reads SelectedUpgrade rather than an argument; it is only called while that item is the
        // one shown.
        return SelectedUpgrade.isUpgraded ? "" : " (+" + _bonus + ")";
    }

    // What UpgradeItem takes from the hideout: plastic, leather, cloth and steel
    int[] UpgradeCost(Item _item)
    {
        // Order plastic, leather, cloth, steel, matching _resources in PopulateUpgradePanel and
        // HideoutStock. Anything that is neither helmet nor armour is costed as a weapon.
        switch (_item.itemMasterCategory)
        {
            case (int)ItemCategoryList.helmet:
                return new[] { GameData.helmetUpgradePlastic, GameData.helmetUpgradeLeather, GameData.helmetUpgradeCloth, 0 };
            case (int)ItemCategoryList.armor:
                return new[] { GameData.armorUpgradePlastic, GameData.armorUpgradeLeather, GameData.armorUpgradeCloth, 0 };
            default:
                return new[] { GameData.weaponUpgradePlastic, GameData.weaponUpgradeLeather, 0, GameData.weaponUpgradeSteel };
        }
    }

    int[] HideoutStock()
    {
        RaiderHideout _base = Lists.PlayerBaseList[0];
        return new[] { _base.inventoryPlastic, _base.inventoryLeather, _base.inventoryCloth, _base.inventorySteel };
    }

    bool EnoughForUpgrade(Item _item)
    {
        int[] _cost = UpgradeCost(_item);
        // True when no resource's stock is below its cost. Stock {4, 1, 0, 9} against cost {2, 1,
        // 0, 0} is enough; with leather stock at 0 it is not.
        return !HideoutStock().Where((x, i) => x < _cost[i]).Any();
    }

    // The hideout pays the upgrade (UpgradeItem does not check that it can)
    public void UpgradeSelectedItem()
    {
        // A failed check plays the cancel sound and changes nothing.
        if (!EnoughForUpgrade(SelectedUpgrade))
        {
            GameSounds.instance.PlayCancel();
            return;
        }
        SelectedUpgrade.UpgradeItem();
        GameSounds.instance.PlayCrafting(0);
        // After the rebuild the item no longer appears in the grid but stays selected, showing its
        // stats without bonuses or cost lines.
        Open();
    }

    void PopulateSchematics()
    {
        Clear(SchematicGrid);
        // Land sails and artillery share the same box prefab; each box's build button crafts its
        // own schematic.
        foreach (LandSailSchematic _schematic in PlayerOperation.OrganizationLandSailSchematics)
        {
            LandSailBox _box = NewSchematicBox(_schematic.GetName(), _schematic.GetDescription(), _schematic.isBuilt, _schematic.CheckEnoughResources());
            _box.BuildButton.onClick.AddListener(delegate { CraftLandSailSchematic(_schematic); });
        }
        foreach (ArtillerySchematic _schematic in PlayerOperation.OrganizationArtillerySchematics)
        {
            LandSailBox _box = NewSchematicBox(_schematic.GetName(), _schematic.GetDescription(), _schematic.isBuilt, _schematic.CheckEnoughResources());
            _box.BuildButton.onClick.AddListener(delegate { CraftArtillerySchematic(_schematic); });
        }
        SchematicNoneLabel.text = GameText.none;
        SchematicNoneLabel.gameObject.SetActive(PlayerOperation.OrganizationLandSailSchematics.Count + PlayerOperation.OrganizationArtillerySchematics.Count == 0);
    }

    LandSailBox NewSchematicBox(string _name, string _description, bool _built, bool _enough)
    {
        GameObject _newBox = Instantiate(Resources.Load("UI-LandSailBox")) as GameObject;
        _newBox.transform.SetParent(SchematicGrid.transform, false);
        _newBox.transform.localPosition = Vector3.zero;
        LandSailBox _box = _newBox.GetComponent<LandSailBox>();
        _box.ItemLabel.text = _name;
        _box.ItemDescription.text = _description;
        // A built schematic shows the built label and no button. Otherwise the button is shown or
        // disabled by whether the resources suffice, with a matching tooltip.
        _box.NoneLabel.text = _built ? GameText.built : "";
        _box.BuildButton.gameObject.SetActive(!_built);
        if (_enough)
        {
            ToggleButtons.ShowButton(_box.BuildButton);
            _box.BuildButton.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.craft);
        }
        else
        {
            ToggleButtons.HideButton(_box.BuildButton);
            _box.BuildButton.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.notEnoughResources);
        }
        return _box;
    }

    public void CraftLandSailSchematic(LandSailSchematic _schematic)
    {
        _schematic.CraftSchematic();
        GameSounds.instance.PlayCrafting(0);
        Open();
    }

    public void CraftArtillerySchematic(ArtillerySchematic _schematic)
    {
        _schematic.CraftSchematic();
        GameSounds.instance.PlayCrafting(0);
        Open();
    }

    InventoryBoxSmall NewBox(GridLayoutGroup _grid)
    {
        // Hides the accessory label and portrait, which the recipe and breakdown boxes do not use.
        GameObject _newBox = Instantiate(Resources.Load("UI-InventoryBoxSmall")) as GameObject;
        _newBox.transform.SetParent(_grid.transform, false);
        _newBox.transform.localPosition = Vector3.zero;
        InventoryBoxSmall _box = _newBox.GetComponent<InventoryBoxSmall>();
        _box.AccessoryLabel.gameObject.SetActive(false);
        _box.UnitPortrait.gameObject.SetActive(false);
        return _box;
    }

    void Clear(GridLayoutGroup _grid)
    {
        // Destroy takes effect at the end of the frame, so childCount stays the same while the
        // loop walks the children by index.
        for (int i = 0; i < _grid.transform.childCount; i++)
        {
            Destroy(_grid.transform.GetChild(i).gameObject);
        }
    }
}
