/*
 * Builds a fresh game state for each test, then drives armour, helmets, accessories, crafting and
 * specialists through the game's own methods and checks the figures, inventories and lists that
 * result. The constructor seeds UnityEngine.Random, sets English text, puts a new
 * PlayerOrganization and MiscData in the static slots, builds the scene once, and registers one
 * hideout as the player base. Dispose puts those statics back and empties the static lists and
 * Combat fields the tests fill, so nothing carries from one test into the next. Figures and
 * CombatAccessory are helpers shared by several tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Armour, helmets and accessories through Unit, the locations, Recipe and Item; specialists through the parties.
public class EquipmentTests : IDisposable
{
    /// <summary>
    /// The player base whose cloth, leather, plastic and steel the crafting, upgrade and breakdown
    /// calls read and change.
    /// </summary>
    readonly RaiderHideout hideout;

    public EquipmentTests()
    {
        GameText.English();
        // A fixed seed makes any draw from UnityEngine.Random, such as armour rolls, looted gear
        // and accessory numbers, repeat from run to run.
        UnityEngine.Random.InitState(5);
        Raiders.PlayerOperation = new PlayerOrganization();
        Raiders.MiscGameData = new MiscData();
        // The scene outlives a single test, so it is built only while GameSprites.instance is
        // still null.
        if (GameSprites.instance == null) Scene.Build();
        hideout = new GameObject("Hideout").AddComponent<RaiderHideout>();
        Lists.PlayerBaseList.Add(hideout);
    }

    public void Dispose()
    {
        // Every test shares these statics, so each one is replaced or emptied here.
        Raiders.PlayerOperation = new PlayerOrganization();
        Raiders.MiscGameData = new MiscData();
        Lists.PlayerBaseList.Clear();
        Lists.PlayerPartyList.Clear();
        Lists.HelmetRecipes.Clear();
        // The loot test fills LootedEquipment and the aftermath test sets the Combat fields below,
        // so both are reset for later tests.
        Combat.LootedEquipment.Clear();
        (Combat.combatType, Combat.humanWon, Combat.SelectedPlayerParty, Combat.SelectedEnemyParty) = (0, false, null, null);
    }

    /// <summary>
    /// Takes a snapshot of the six combat figures from their getters, so one tuple comparison
    /// checks all of them at once.
    /// </summary>
    static (int armor, int hitPoints, int stamina, int hitChance, int critical, int initiative) Figures(Unit u) =>
        (u.GetArmorPoints(), u.GetHitPoints(), u.GetStamina(), u.GetHitChance(), u.GetCriticalChance(), u.GetInitiative());

    /// <summary>
    /// InitializeCombatAccessory picks the accessory itself, so this rolls again until the
    /// requested number comes up.
    /// </summary>
    static Accessory CombatAccessory(int number)
    {
        Accessory a;
        do { a = new Accessory(); a.InitializeCombatAccessory(); } while (a.itemNumber != number);
        return a;
    }

    // Head Banger adds its hit points to a raider in a helmet, Colossus to one in armour, as the fight counts them.
    [Fact]
    public void HeadBangerCountsTheHelmetAndColossusTheArmour()
    {
        var helmet = new Helmet();
        helmet.InitializeItem(1, 104, false);
        var armor = new Armor();
        armor.InitializeItem(6, 601, false);
        // The bare units have the same base hit points as the perk holders, so any difference
        // between them is the perk alone.
        Unit bareHead = new Unit { hitPoints = 60 }, banger = new Unit { hitPoints = 60, headBangerPerkTaken = true };
        Unit bareBody = new Unit { hitPoints = 60 }, colossus = new Unit { hitPoints = 60, colossusPerkTaken = true };
        foreach (Unit unit in new[] { bareHead, banger }) unit.AddHelmet(helmet);
        foreach (Unit unit in new[] { bareBody, colossus }) unit.AddArmor(armor);
        // The perk bonuses are refreshed only after the gear is on, so they are computed with the
        // helmet or armour in place.
        foreach (Unit unit in new[] { banger, colossus }) unit.RefreshPerkBonuses();

        Assert.Equal(bareHead.GetHitPoints() + GameData.headBangerBonus, banger.GetHitPoints());
        Assert.Equal(bareBody.GetHitPoints() + GameData.colossusBonus, colossus.GetHitPoints());
    }

    // Equipping heavy armour, a medium helmet and car dice adds their armour and hit points and takes their
    // penalties from the raider's figures; unequipping returns them to the organisation and the figures to before.
    [Fact]
    public void EquippedGearReachesTheRaidersCombatFiguresAndLeavesWithIt()
    {
        var unit = new Unit { isPlayerOwned = true, unitName = "Gus", hitPoints = 60, stamina = 10, hitChance = 50, criticalChance = 30, initiative = 100, morale = 650 };
        var armor = new Armor();
        armor.InitializeItem(6, 601, false);
        var helmet = new Helmet();
        helmet.InitializeItem(1, 104, false);
        Accessory dice = CombatAccessory(5002);
        // The armour starts in the organisation's store, and AddArmor is expected to take it out
        // (checked below).
        Raiders.PlayerOperation.OrganizationArmor.Add(armor);
        var before = Figures(unit);

        unit.AddArmor(armor);
        unit.AddHelmet(helmet);
        unit.AddAccessory(dice);

        // Both items' penalties add up: hit chance becomes 50 - penalty + diceBonus and critical
        // becomes 30 - penalty. Stamina loses only staminaPenaltyMedium, and initiative stays at
        // 100.
        int penalty = GameData.heavyPenalty + GameData.mediumPenalty;
        Assert.Equal((before.armor + armor.armorPoints + helmet.armorPoints, before.hitPoints + armor.hitPoints + helmet.hitPoints,
            before.stamina - GameData.staminaPenaltyMedium, before.hitChance - penalty + GameData.diceBonus, before.critical - penalty, before.initiative), Figures(unit));
        Assert.Empty(Raiders.PlayerOperation.OrganizationArmor);

        unit.RemoveArmor(false);
        unit.RemoveHelmet(false);
        unit.RemoveAccessory(false);

        // Unequipping must restore every figure in the snapshot exactly, not just the armour and
        // hit points.
        Assert.Equal(before, Figures(unit));
        // Each organisation list has to hold exactly its one returned item, because Equal compares
        // the whole joined sequence in order.
        Assert.Equal(new Item[] { armor, helmet, dice }, Raiders.PlayerOperation.OrganizationArmor.Cast<Item>()
            .Concat(Raiders.PlayerOperation.OrganizationHelmets).Concat(Raiders.PlayerOperation.OrganizationAccessories));
        Assert.False(armor.isEquipped || helmet.isEquipped || dice.isEquipped);
    }

    // Hostile raiders come armed (Unit.AutoEquipUnit); what the loot takes from them carries a name, an icon in the
    // sprite arrays the loot window reads, and for accessories the loot description.
    [Fact]
    public void LootedGearIsNamedAndDrawnFromTheSpriteArrays()
    {
        var image = new GameObject("Icon").AddComponent<Image>();
        // Forty generated raiders make it very likely that armour, helmets and accessories all
        // appear among the loot. With the fixed seed, the outcome is the same every run.
        for (int i = 0; i < 40; i++) new Raider(false, false).RemoveAllEquipmentForLoot(); // as CombatAftermath.LootEquipment does

        Assert.Contains(Combat.LootedEquipment, i => i is Armor);
        Assert.Contains(Combat.LootedEquipment, i => i is Helmet);
        Assert.Contains(Combat.LootedEquipment, i => i is Accessory);
        foreach (Item item in Combat.LootedEquipment)
        {
            Assert.False(string.IsNullOrEmpty(item.GetName()), "item " + item.itemNumber);
            // No result is checked for the icon getters, so these lines only fail if the getter
            // throws for the item.
            if (item is Helmet h) GameSprites.instance.GetHelmetIcon(h, image);
            if (item is Armor a) GameSprites.instance.GetArmorIcon(a, image);
            if (item is Accessory acc)
            {
                // Combat accessories use icons 0 to 21. The non-combat accessories use 22 to 27
                // (checked in a later test).
                Assert.InRange(acc.iconNumber, 0, 21);
                Assert.False(string.IsNullOrEmpty(acc.GetAccessoryBonusDescriptionForLoot()), "accessory " + acc.itemNumber);
                Assert.Contains(acc.rarityLabel, new[] { GameText.common, GameText.rare, GameText.legendary });
            }
        }
    }

    // An arms dealer stocks helmets and armour whose figures are those of their weight class (GameData), with the
    // name, description and penalty text the market shows.
    [Fact]
    public void AnArmsDealersGearHasTheFiguresOfItsClass()
    {
        var dealer = new GameObject("Arms Dealer").AddComponent<ArmsDealer>();
        dealer.AddEquipmentForSale();

        Assert.Equal(8, dealer.HelmetsForSale.Count);
        Assert.Equal(4, dealer.ArmorForSale.Count);
        // The row index is the item's itemCategory: rows 0 to 3 are helmets from light to very
        // heavy, and rows 4 to 6 are armour from light to heavy. The columns are the lowest armour
        // points, the exclusive top, the base hit points, the hit/crit penalty and the stamina
        // penalty.
        int[][] classes =
        {
            new[] { GameData.lightHelmetArmorPointBonus, GameData.lightHelmetArmorPointBonusHigh, GameData.lightHitpointBonus, GameData.lightPenalty, 0 },
            new[] { GameData.mediumHelmetArmorPointBonus, GameData.mediumHelmetArmorPointBonusHigh, GameData.mediumHitpointBonus, GameData.mediumPenalty, 0 },
            new[] { GameData.heavyHelmetArmorPointBonus, GameData.heavyHelmetArmorPointBonusHigh, GameData.heavyHitpointBonus, GameData.heavyPenalty, GameData.staminaPenaltySmall },
            new[] { GameData.veryHeavyHelmetArmorPointBonus, GameData.veryHeavyHelmetArmorPointBonusHigh, GameData.veryHeavyHitpointBonus, GameData.veryHeavyPenalty, GameData.staminaPenaltySmall },
            new[] { GameData.lightArmorPointBonus, GameData.lightArmorPointBonusHigh, GameData.lightHitpointBonus, 0, 0 },
            new[] { GameData.mediumArmorPointBonus, GameData.mediumArmorPointBonusHigh, GameData.mediumHitpointBonus, GameData.mediumPenalty, GameData.staminaPenaltySmall },
            new[] { GameData.heavyArmorPointBonus, GameData.heavyArmorPointBonusHigh, GameData.heavyHitpointBonus, GameData.heavyPenalty, GameData.staminaPenaltyMedium },
        };
        foreach (Item item in dealer.HelmetsForSale.Cast<Item>().Concat(dealer.ArmorForSale))
        {
            // For example, an armour of category 6 reads the heavy row: its armour points lie in
            // [heavyArmorPointBonus, heavyArmorPointBonusHigh - 1] and its hit points lie in
            // [heavyHitpointBonus, heavyHitpointBonus + 4].
            int[] c = classes[item.itemCategory];
            Assert.InRange(item.armorPoints, c[0], c[1] - 1);
            Assert.InRange(item.hitPoints, c[2], c[2] + 4);
            Assert.Equal((c[3], c[4]), (item.hitCritPenalty, item.staminaPenalty));
            Assert.All(new[] { item.GetName(), item.GetDescription(), item.GetPenalty() }, s => Assert.False(string.IsNullOrEmpty(s), "item " + item.itemNumber));
        }
    }

    // A crafted armour has the crafting bonus and the message of its roll, an upgrade spends plastic for an armour
    // point, and breaking down a helmet returns resources and teaches its recipe.
    [Fact]
    public void CraftingUpgradingAndBreakingDownGoThroughTheItems()
    {
        // The chained assignment puts 250 into all four hideout inventories, enough for the
        // recipe, the upgrade and the breakdown.
        hideout.inventoryCloth = hideout.inventoryLeather = hideout.inventoryPlastic = hideout.inventorySteel = 250;
        var recipe = new Recipe();
        // Category 5 is medium armour, so the crafted range below starts from the medium bonus
        // plus the initial crafting bonus. It tops out at the medium high bonus plus the critical
        // crafting bonus.
        recipe.InitializeRecipe(5, 501, 1);
        Assert.True(recipe.CheckEnoughResources());

        recipe.CraftItem();

        Armor crafted = Assert.Single(Raiders.PlayerOperation.OrganizationArmor);
        Assert.Equal((2, 5, 501, 1), (crafted.itemMasterCategory, crafted.itemCategory, crafted.itemNumber, crafted.iconNumber));
        Assert.InRange(crafted.armorPoints, GameData.mediumArmorPointBonus + GameData.armorPointCraftingInitialBonus, GameData.mediumArmorPointBonusHigh + GameData.armorPointCraftingCriticalBonus);
        // The success message has to show the final armour points in parentheses, matching what
        // the item reports.
        Assert.Contains("(" + crafted.GetArmorPoints() + ")", MessageOutput.craftingSuccessMessage);

        // These values are saved before the upgrade, so one tuple check can show that the upgrade
        // adds armour and takes plastic from this hideout.
        int armorPoints = crafted.armorPoints, plastic = hideout.inventoryPlastic;
        crafted.UpgradeItem();
        Assert.Equal((armorPoints + GameData.upgradeArmorBonus, plastic - GameData.armorUpgradePlastic), (crafted.armorPoints, hideout.inventoryPlastic));

        var helmet = new Helmet();
        helmet.InitializeItem(3, 302, false);
        int steel = hideout.inventorySteel;
        // Breaking the helmet down adds steel to the hideout and one learnt recipe to
        // Lists.HelmetRecipes, which Dispose empties.
        helmet.BreakDownItem();

        Recipe learnt = Assert.Single(Lists.HelmetRecipes);
        Assert.Equal((3, 302, 2), (learnt.recipeCategory, learnt.recipeNumber, learnt.iconNumber));
        Assert.True(hideout.inventorySteel > steel);
    }

    // A weapon upgraded at the hideout keeps its paid hit chance and damage when its wielder's kill notches it.
    [Fact]
    public void AnUpgradedWeaponKeepsItsUpgradeAfterAKill()
    {
        var unit = new Unit { isPlayerOwned = true, unitName = "Gus", hitChance = 50, morale = 650 };
        var blade = new Weapon();
        blade.InitializeItem(10, 1000, false);
        unit.AddWeapon(blade);
        // The upgrade comes before the kill, so the check shows that the kill notch adds only
        // killNotchBonus to hit chance and leaves the upgraded damage as it was.
        blade.UpgradeItem();
        int hitChance = unit.GetHitChance(), damage = blade.GetWeaponDamage();

        unit.AddKill();

        Assert.Equal((hitChance + GameData.killNotchBonus, damage), (unit.GetHitChance(), blade.GetWeaponDamage()));
    }

    // The organisation's six accessories (Raiders.GameStart) and the governor's crown (PlayerOrganization.AddItems);
    // wearing the lantern or the compass sets what the daily tick and the party's speed read, and a worn radio gives
    // its wearer the artillery strike.
    [Fact]
    public void OrganisationAccessoriesTheCrownAndActivatedAccessoriesWork()
    {
        var accessories = Enumerable.Range(0, 6).Select(slot => { var a = new Accessory(); a.InitializeNonCombatAccessory(slot); return a; }).ToList();
        // Six distinct names, none of them empty, means every slot from 0 to 5 gets its own name.
        Assert.Equal(6, accessories.Select(a => a.GetName()).Distinct().Count(n => !string.IsNullOrEmpty(n)));
        Assert.All(accessories, a => Assert.Equal(GameText.uniqueAccessory, a.rarityLabel));
        Assert.All(accessories, a => Assert.False(string.IsNullOrEmpty(a.GetBonusDescription())));
        Assert.Equal(Enumerable.Range(22, 6), accessories.Select(a => a.iconNumber));

        var unit = new Unit { isPlayerOwned = true, unitName = "Gus" };
        // Adding slot 4 on top of slot 1 clears the lantern flag and sets the organisation's
        // compass flag. The lantern goes back into the organisation's accessories.
        unit.AddAccessory(accessories[1]);
        Assert.True(unit.hasCampingLantern);
        unit.AddAccessory(accessories[4]);
        Assert.False(unit.hasCampingLantern);
        Assert.True(Raiders.PlayerOperation.hasCompassAccessory);
        Assert.Contains(accessories[1], Raiders.PlayerOperation.OrganizationAccessories);

        // Accessory 5025 adds action 1001 to the wearer's available actions.
        unit.AddAccessory(CombatAccessory(5025));
        Assert.Contains(unit.ActionsAvailable, a => a.actionNumber == 1001);

        // AddItems adds one helmet and, as the last accessory, the crown. The crown shares the
        // helmet's name text and uses the last sprite in the Accessories array.
        Raiders.PlayerOperation.AddItems();
        Assert.Equal(GameText.hHelmet6, Raiders.PlayerOperation.OrganizationHelmets.Single().GetName());
        Accessory crown = Raiders.PlayerOperation.OrganizationAccessories.Last();
        Assert.True(crown.isCrown);
        Assert.Equal((GameText.hHelmet6, GameText.legendary), (crown.GetName(), crown.rarityLabel));
        Assert.Equal(GameSprites.instance.Accessories.Length - 1, crown.iconNumber);
    }

    // A captured porter joins the player's party with its name, description and portrait, raises the weight the party
    // carries, and no caravan offers a second one.
    [Fact]
    public void ACapturedSpecialistServesThePartyAndIsNotOfferedTwice()
    {
        var party = new GameObject("Party").AddComponent<Party>();
        party.isPlayerParty = true;
        Lists.PlayerPartyList.Add(party);
        // The capacity is read before the porter joins, so the rise can be compared to
        // porterWeightBonus.
        int weight = party.GetWeightCapacity();

        // The assertions show that specialist type 1 is the porter.
        party.AddSpecialist(new Specialist(1));

        Specialist porter = party.SpecialistsCaptured.Single();
        Assert.Equal((GameText.porter, GameText.sd102), (porter.GetName(), porter.GetDescription()));
        Assert.Equal(weight + GameData.porterWeightBonus, party.GetWeightCapacity());
        // Specialist types 0 to 3 each need a portrait index inside the sprite array, plus a name
        // and a description.
        for (int type = 0; type < 4; type++)
        {
            var s = new Specialist(type);
            Assert.InRange(s.portraitNumber, 0, GameSprites.instance.SpecialistPortraits.Length - 1);
            Assert.False(string.IsNullOrEmpty(s.GetName()) || string.IsNullOrEmpty(s.GetDescription()));
        }

        var caravan = new GameObject("Caravan").AddComponent<NPCParty>();
        // Forty generations with the porter already serving; no roll may offer type 1 again.
        for (int i = 0; i < 40; i++)
        {
            caravan.GenerateSpecialist();
            Assert.DoesNotContain(caravan.SpecialistsToBeCaptured, s => s.specialistType == 1);
        }
    }

    // Beating a party whose tradesman the organisation already has still frees its porter, who joins the party.
    [Fact]
    public void ABeatenPartysSpecialistJoinsThoughItsTradesmanIsKnown()
    {
        var party = new GameObject("Party").AddComponent<Party>();
        party.isPlayerParty = true;
        Lists.PlayerPartyList.Add(party);
        var enemy = new GameObject("Enemy").AddComponent<NPCParty>();
        var tradesman = new Tradesman();
        // The tradesman is already in the organisation before the enemy offers it, which is the
        // case this test is about.
        Raiders.PlayerOperation.AddTradesmanToOrganization(tradesman);
        enemy.TradesmenToBeCaptured.Add(tradesman);
        enemy.SpecialistsToBeCaptured.Add(new Specialist(1));
        Raiders.MiscGameData.fearDivider = 1; // the new game's setting
        (Combat.combatType, Combat.humanWon, Combat.SelectedPlayerParty, Combat.SelectedEnemyParty) = (3, true, party, enemy);

        // The aftermath reads the combat type, the winner and both parties from the Combat statics
        // set just above.
        CombatAftermath.CombatConcludedVsParty();

        Assert.Equal(GameText.porter, Assert.Single(party.SpecialistsCaptured).GetName());
        // Exactly one tradesman remains, so the beaten party's known tradesman is not added a
        // second time.
        Assert.Single(Raiders.PlayerOperation.TradesmenCollected);
    }
}
