using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Fights through the combat screen as the player plays them: the openings set the sides and the kind of fight, the
// start button starts it, number keys choose an action, a click on a fighter targets it, the end button leads to the
// aftermath and the loot window.
public class CombatTests : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly Session session;
    readonly Party party;
    readonly NPCParty enemy;

    public CombatTests()
    {
        GameText.English();
        UnityEngine.Random.InitState(7);
        Raiders.PlayerOperation = new PlayerOrganization();
        Raiders.MiscGameData = new MiscData { fearDivider = 1 };
        if (CombatUI.instance == null) Scene.Build();
        session = new Session(output);
        var hideout = new GameObject("Hideout").AddComponent<RaiderHideout>();
        hideout.isPlayerBase = true;
        Lists.PlayerBaseList.Add(hideout);
        Frame.Step();
        party = new GameObject("Party").AddComponent<Party>();
        party.inventoryAmmo = 20;
        Lists.PlayerPartyList.Add(party);
        enemy = new GameObject("Enemy").AddComponent<NPCParty>();
        enemy.partyName = "The Dust Eaters";
        enemy.partyType = PartyType.Mercenary;
    }

    public void Dispose()
    {
        Frame.exceptions.Clear();
        Combat.LootedEquipment.Clear();
        session.Run("mouse 100 100");
        if (CombatUI.instance.gameObject.activeSelf && Combat.combatOver) session.Run("click CombatUI.EndCombatButton");
        CombatUI.instance.gameObject.SetActive(false);
        CombatUI.instance.LootScreen.gameObject.SetActive(false);
        Combat.partyDuel = false;
        Raiders.PlayerOperation = new PlayerOrganization();
        Raiders.MiscGameData = new MiscData();
        Lists.PlayerBaseList.Clear();
        Lists.PlayerPartyList.Clear();
        Lists.PlayerUnits.Clear();
        Lists.HumanShields.Clear();
        Lists.PlayerDuelist.Clear();
        Lists.EnemyDuelist.Clear();
    }

    // A fighter with round figures: a strong one hits every time and fells anyone at once, a weak one barely scratches.
    static Unit Fighter(string name, bool player, bool strong, bool ranged = false)
    {
        var unit = new Unit { unitName = name, isPlayerOwned = player, hitPoints = strong ? 200 : 30, stamina = 8, initiative = strong ? 150 : 100,
            hitChance = strong ? 100 : 0, hitDamage = strong ? 300 : 1, criticalChance = 0, morale = 650 };
        unit.AssignUnitNumber();
        var weapon = new Weapon();
        if (ranged)
            weapon.InitializeItem(15, 1500, false);
        else
            weapon.InitializeItem(10, 1000, false);
        unit.AddWeapon(weapon);
        weapon.ammo = weapon.GetWeaponAmmoCapacity();
        return unit;
    }

    Unit Raider(string name, bool strong, bool ranged = false)
    {
        Unit unit = Fighter(name, true, strong, ranged);
        party.UnitsAttached.Add(unit);
        Lists.PlayerUnits.Add(unit);
        return unit;
    }

    CombatUnit Drawn(Unit unit) => CombatUI.instance.CombatUnitList.Single(c => c.UnitContained == unit);

    void ClickOn(Unit unit)
    {
        Vector3 at = Drawn(unit).transform.position;
        session.Run(FormattableString.Invariant($"mouse {at.x} {at.y}"));
    }

    // Waits out the movements until the player may act (or the fight is over).
    void WaitForPlayer()
    {
        for (int i = 0; i < 400 && !Combat.combatOver && !(Combat.humanTurn && CombatActionKeyPress.instance.keyPressAllowed); i++) Frame.Step();
    }

    // The player's fighters attack the first enemy they can reach with their first action until the fight is over.
    void FightToTheEnd()
    {
        for (WaitForPlayer(); !Combat.combatOver; WaitForPlayer())
        {
            session.Run("key Alpha1");
            Unit target = Combat.EnemyList.First(e => { Combat.DetermineDefendingUnit(e); return Combat.CheckIfTargetValid(); });
            ClickOn(target);
        }
        Assert.True(CombatUI.instance.EndCombatButton.gameObject.activeInHierarchy);
        session.Run("click CombatUI.EndCombatButton");
        Assert.False(CombatUI.instance.gameObject.activeSelf);
        Assert.Empty(Frame.exceptions);
    }

    // A party fight from the opening to the loot: both sides drawn, the enemy's fighters fall one by one, the end button
    // concludes it against the party and opens the loot window with the party's name.
    [Fact]
    public void AFightAgainstAPartyIsWonAndOpensTheLoot()
    {
        Unit gus = Raider("Gus", strong: true);
        enemy.UnitsAttached.AddRange(new[] { Fighter("Mort", false, false), Fighter("Vex", false, false) });

        CombatUI.instance.OpenPartyCombat(enemy, party);
        Assert.Equal(3, Combat.combatType);
        Assert.Equal(new[] { gus }, Combat.PlayerList);
        Assert.Equal(enemy.UnitsAttached, Combat.EnemyList);
        Assert.Equal(3, CombatUI.instance.CombatUnitList.Count);
        Assert.Equal(gus.GetHitPoints(), Drawn(gus).UnitHealthBar.HealthSlider.value);
        session.Run("click CombatUI.StartCombatButton");
        FightToTheEnd();

        Assert.True(Combat.humanWon);
        List<string> log = CombatUI.instance.CombatLog.CombatLogMessages;
        Assert.DoesNotContain(true, log.Zip(log.Skip(1), (newer, older) => newer == "-" && older == "-"));
        Assert.True(CombatUI.instance.LootScreen.gameObject.activeSelf);
        Assert.Equal("The Dust Eaters", CombatUI.instance.LootScreen.NameLabel.text);
        Assert.Empty(enemy.UnitsAttached);
        Assert.Contains("Gus attacks Mort", CombatUI.instance.CombatLog.CombatLogMessages);
    }

    // A lost party fight: the player's raiders fall, the defeat window opens and the party's raiders are dead or taken.
    [Fact]
    public void AFightAgainstAPartyIsLost()
    {
        Unit gus = Raider("Gus", strong: false);
        var citadel = new GameObject("Citadel").AddComponent<Citadel>();
        Lists.CitadelList.Add(citadel);
        enemy.UnitsAttached.Add(Fighter("Mort", false, true));

        CombatUI.instance.OpenPartyCombat(enemy, party);
        session.Run("click CombatUI.StartCombatButton");
        FightToTheEnd();
        Lists.CitadelList.Remove(citadel);

        Assert.False(Combat.humanWon);
        Assert.Equal(500, CombatUI.instance.LootScreen.lootWindowType);
        Assert.True(gus.wasKilled || gus.isPrisoner);
    }

    // A melee raider's action waits for a target; an enemy in the back row behind a front row is refused (the screen
    // says why) and the action stays chosen; an enemy in the front row is attacked.
    [Fact]
    public void AnActionWaitsForATargetAndAnUnreachableTargetIsRefused()
    {
        Unit gus = Raider("Gus", strong: true);
        Unit mort = Fighter("Mort", false, false), sniper = Fighter("Sniper", false, false, ranged: true);
        enemy.UnitsAttached.AddRange(new[] { mort, sniper });
        CombatUI.instance.OpenPartyCombat(enemy, party);
        session.Run("click CombatUI.StartCombatButton");
        WaitForPlayer();
        Assert.Same(gus, Combat.AttackingUnit);

        session.Run("key Alpha1");
        Assert.True(Combat.actionSelected);
        Assert.Equal(0, Combat.SelectedAction.actionNumber);
        Assert.Equal(GameText.chooseTarget, CombatUI.instance.ChooseTargetLabel.text);

        ClickOn(sniper);
        Assert.True(Combat.actionSelected);
        Assert.Equal(GameText.protectedByFrontRow, Drawn(sniper).ActionText.text);
        Assert.DoesNotContain("Gus attacks", output.ToString());

        ClickOn(mort);
        Assert.False(Combat.actionSelected);
        for (int i = 0; i < 20; i++) Frame.Step();
        Assert.Contains("Gus attacks Mort", CombatUI.instance.CombatLog.CombatLogMessages);
        Assert.True(mort.wasDefeated);
    }

    // Skipping the turn logs it and hands the turn to the next fighter in the initiative.
    [Fact]
    public void SkippingATurnPassesItOn()
    {
        Raider("Gus", strong: true);
        enemy.UnitsAttached.Add(Fighter("Mort", false, false));
        CombatUI.instance.OpenPartyCombat(enemy, party);
        session.Run("click CombatUI.StartCombatButton");
        WaitForPlayer();

        session.Run("click CombatUI.CommandBar.SkipTurnButton");

        Assert.Contains("Gus " + GameText.skipsTurn, CombatUI.instance.CombatLog.CombatLogMessages);
        Assert.Equal("Mort", Combat.AttackingUnit.unitName);
        Assert.False(Combat.humanTurn);
    }

    // Attacking a settlement: the kind of fight is the location's type, its garrison the other side.
    [Fact]
    public void AFightAtALocation()
    {
        Raider("Gus", strong: true);
        var settlement = new GameObject("Settlement").AddComponent<Location>();
        settlement.locationType = 1;
        settlement.locationName = "Rust Hollow";
        settlement.UnitsAttached.Add(Fighter("Guard", false, false));

        CombatUI.instance.OpenLocationCombat(settlement, party);
        Assert.Equal(1, Combat.combatType);
        Assert.Same(settlement, Combat.SelectedLocation);
        Assert.Equal(settlement.UnitsAttached, Combat.EnemyList);
        session.Run("click CombatUI.StartCombatButton");
        FightToTheEnd();

        Assert.True(Combat.humanWon);
        Assert.Equal("Rust Hollow", CombatUI.instance.LootScreen.NameLabel.text);
    }

    // A raider without a weapon goes into the fight with the others: the fight starts and the turns come.
    [Fact]
    public void ARaiderWithoutAWeaponJoinsTheFight()
    {
        Raider("Gus", strong: true);
        Raider("Fists", strong: false).RemoveWeapon(false);
        enemy.UnitsAttached.Add(Fighter("Mort", false, false));
        CombatUI.instance.OpenPartyCombat(enemy, party);
        session.Run("click CombatUI.StartCombatButton");
        WaitForPlayer();

        Assert.Empty(Frame.exceptions);
        Assert.True(Combat.humanTurn && CombatActionKeyPress.instance.keyPressAllowed);
    }

    // A hellion with the opposites-attract perk aims better by its bonus once for each opponent of many hit points.
    [Fact]
    public void AHellionAimsBetterForEachStrongOpponent()
    {
        Unit gus = Raider("Gus", strong: false);
        gus.hitChance = 50;
        gus.oppositesAttractHellionPerkTaken = true;
        enemy.UnitsAttached.AddRange(new[] { Fighter("Mort", false, true), Fighter("Vex", false, true) });
        CombatUI.instance.OpenPartyCombat(enemy, party);
        session.Run("click CombatUI.StartCombatButton");

        int bonus = gus.oppositesAttractHellionBonus, hitChance = gus.GetHitChance();
        gus.oppositesAttractHellionBonus = 0;
        Assert.Equal((2 * GameData.oppositesAttractHellionBonus, hitChance - bonus), (bonus, gus.GetHitChance()));
    }

    // A duel after a parley: the party's leader alone against the enemy's first fighter; it ends as a duel.
    [Fact]
    public void ADuel()
    {
        Raider("Gus", strong: false);
        Unit boss = Raider("Boss", strong: true);
        boss.isPlayerLeader = true;
        enemy.UnitsAttached.AddRange(new[] { Fighter("Mort", false, false), Fighter("Vex", false, false) });
        Combat.partyDuel = true;

        CombatUI.instance.OpenPartyCombat(enemy, party);
        Assert.Equal(20, Combat.combatType);
        Assert.Equal(new[] { boss }, Combat.PlayerList);
        Assert.Equal("Mort", Assert.Single(Combat.EnemyList).unitName);
        session.Run("click CombatUI.StartCombatButton");
        FightToTheEnd();

        Assert.True(enemy.wasDefeatedInDuel);
        Assert.Equal(GameText.duel, CombatUI.instance.LootScreen.NameLabel.text);
    }

    // The hideout arena: two of the player's raiders, the second on the other side until the fight is over; a bout
    // of the fight pit, which nobody dies of, the leader neither.
    [Fact]
    public void TheHideoutArena()
    {
        Unit gus = Raider("Gus", strong: true), mort = Raider("Mort", strong: false);
        mort.isPlayerLeader = true;

        CombatUI.instance.OpenArenaCombat(gus, mort, party);
        Assert.Equal(22, Combat.combatType);
        Assert.Equal(new[] { gus }, Combat.PlayerList);
        Assert.Equal(new[] { mort }, Combat.EnemyList);
        Assert.False(mort.isPlayerOwned);
        session.Run("click CombatUI.StartCombatButton");
        FightToTheEnd();

        Assert.True(mort.isPlayerOwned);
        Assert.False(mort.wasKilled);
        Assert.True(mort.isPlayerLeader);
        Assert.False(Raiders.PlayerOperation.arenaFightAvailable);
    }

    // The settlement fight pit: nobody dies (one who bleeds out is knocked out), and a won bet pays double.
    [Fact]
    public void TheSettlementFightPit()
    {
        Unit gus = Raider("Gus", strong: true, ranged: true);
        Raiders.PlayerOperation.playerBet = 1000;
        var fighters = new List<Unit> { Fighter("Brute", false, false), Fighter("Ox", false, false) };

        CombatUI.instance.OpenSettlementFightPitCombat(gus, fighters);
        Assert.Equal(22, Combat.combatType);
        Assert.Equal(fighters, Combat.EnemyList);
        Assert.Equal(1000, Combat.CheckAvailableAmmo());
        CombatUI.instance.CombatLogEntry(93, fighters[0], 0);
        Assert.Equal("Brute " + GameText.wasKnockedOut + " (" + GameText.bleeding + ")", CombatUI.instance.CombatLog.CombatLogMessages[0]);
        session.Run("click CombatUI.StartCombatButton");
        FightToTheEnd();

        Assert.True(Combat.humanWon);
        Assert.DoesNotContain(fighters, f => f.wasKilled);
        Assert.Equal(2000, Raiders.PlayerOperation.gamblingEarnings);
        Assert.Equal(0, Raiders.PlayerOperation.playerBet);
    }

    // Attacking an enemy hideout: its garrison is the other side; the loot window names the hideout.
    [Fact]
    public void AttackingABase()
    {
        Raider("Gus", strong: true);
        var hideout = new GameObject("Enemy Hideout").AddComponent<RaiderHideout>();
        hideout.locationName = "Snake Pit";
        hideout.UnitsAttached.Add(Fighter("Guard", false, false));

        CombatUI.instance.OpenBaseAttackCombat(hideout, party);
        Assert.Equal(11, Combat.combatType);
        Assert.Same(hideout, Combat.SelectedRaiderBase);
        session.Run("click CombatUI.StartCombatButton");
        FightToTheEnd();

        Assert.Equal("Snake Pit", CombatUI.instance.LootScreen.NameLabel.text);
        Assert.Empty(hideout.UnitsAttached);
    }

    // Defending the player's hideout: its garrison fights with the hideout's ammo, without any party.
    [Fact]
    public void DefendingABase()
    {
        RaiderHideout home = Lists.PlayerBaseList[0];
        home.locationName = "Sunhorn Retreat";
        home.inventoryAmmo = 7;
        Unit gus = Fighter("Gus", true, true, ranged: true);
        home.UnitsAttached.Add(gus);
        Lists.PlayerUnits.Add(gus);
        enemy.UnitsAttached.Add(Fighter("Mort", false, false));

        CombatUI.instance.OpenBaseDefenseCombat(home, enemy);
        Assert.Equal(10, Combat.combatType);
        Assert.Null(Combat.SelectedPlayerParty);
        Assert.Equal(new[] { gus }, Combat.PlayerList);
        Assert.Equal(GameText.ammo + ": 7", CombatUI.instance.PartyAmmoLabel.text);
        session.Run("click CombatUI.StartCombatButton");
        FightToTheEnd();

        Assert.True(Combat.humanWon);
        Assert.Equal("Sunhorn Retreat", CombatUI.instance.LootScreen.NameLabel.text);
    }

    // Defending a captured location: its garrison against the attacking party.
    [Fact]
    public void DefendingACapturedLocation()
    {
        var captured = new GameObject("Captured").AddComponent<Location>();
        captured.locationName = "Rust Hollow";
        captured.isCaptured = true;
        Unit gus = Fighter("Gus", true, true);
        captured.UnitsAttached.Add(gus);
        enemy.UnitsAttached.Add(Fighter("Mort", false, false));

        CombatUI.instance.OpenLocationDefenseCombat(captured, enemy);
        Assert.Equal(15, Combat.combatType);
        Assert.Equal(new[] { gus }, Combat.PlayerList);
        Assert.Equal(enemy.UnitsAttached, Combat.EnemyList);
        session.Run("click CombatUI.StartCombatButton");
        FightToTheEnd();

        Assert.Equal("Rust Hollow", CombatUI.instance.LootScreen.NameLabel.text);
        Assert.Equal(15, CombatUI.instance.LootScreen.lootWindowType);
    }

    // Four melee and four ranged fighters of a side fight, the rest wait in the reserves; when a fighter falls, the
    // first reserve of the same kind takes the place and is drawn on the battlefield.
    [Fact]
    public void FourFightInEachRowAndAReserveReplacesTheFallen()
    {
        Raider("Gus", strong: true);
        for (int i = 0; i < 6; i++) enemy.UnitsAttached.Add(Fighter("Brute" + i, false, false));
        CombatUI.instance.OpenPartyCombat(enemy, party);
        Assert.Equal(enemy.UnitsAttached.Take(4), Combat.EnemyFrontRow);
        Assert.Equal(enemy.UnitsAttached.Skip(4), Combat.EnemyReserveList);
        Assert.True(CombatUI.instance.EnemyReserves.activeSelf);
        session.Run("click CombatUI.StartCombatButton");
        WaitForPlayer();

        session.Run("key Alpha1");
        ClickOn(enemy.UnitsAttached[0]);
        WaitForPlayer();

        Assert.Contains(enemy.UnitsAttached[4], Combat.EnemyFrontRow);
        Assert.Single(Combat.EnemyReserveList);
        Assert.Contains(CombatUI.instance.CombatUnitList, c => c.UnitContained == enemy.UnitsAttached[4]);
        Assert.DoesNotContain(CombatUI.instance.CombatUnitList, c => c.UnitContained == enemy.UnitsAttached[0]);
    }

    // Against a full front row a melee raider reaches only the places facing it (CheckIfCanReachUnitInRow): the far
    // end of the row is out of reach.
    [Fact]
    public void AMeleeRaiderCannotReachTheFarEndOfAFullRow()
    {
        for (int i = 0; i < 4; i++) Raider("Gus" + i, strong: i == 0);
        for (int i = 0; i < 4; i++) enemy.UnitsAttached.Add(Fighter("Brute" + i, false, false));
        CombatUI.instance.OpenPartyCombat(enemy, party);
        session.Run("click CombatUI.StartCombatButton");
        WaitForPlayer();
        Assert.Equal("Gus0", Combat.AttackingUnit.unitName);

        session.Run("key Alpha1");
        ClickOn(enemy.UnitsAttached[3]);

        Assert.True(Combat.actionSelected);
        Assert.Equal(GameText.outOfReach, Drawn(enemy.UnitsAttached[3]).ActionText.text);
    }

    // The command bar offers only what the fighter can do: an empty rifle cannot fire but can reload from the
    // party's ammo; a full one has nothing to reload; a lone enemy is no target for a shot at several.
    [Fact]
    public void AnEmptyRifleCannotFireButReloads()
    {
        Unit gus = Raider("Gus", strong: true, ranged: true);
        enemy.UnitsAttached.Add(Fighter("Mort", false, false));
        CombatUI.instance.OpenPartyCombat(enemy, party);
        session.Run("click CombatUI.StartCombatButton");
        WaitForPlayer();
        CombatActionButton Button(int action) => CombatUI.instance.CommandBar.CombatCommandGrid.GetComponentsInChildren<CombatActionButton>()
            .Single(b => b.ActionAttached.actionNumber == action);
        Assert.True(Button(0).actionButton.interactable);
        Assert.False(Button(500).actionButton.interactable);
        Assert.False(Button(201).actionButton.interactable);

        gus.WeaponEquipped[0].ammo = 0;
        CombatUI.instance.PopulateCommandBar();
        Frame.Flush();
        Assert.False(Button(0).actionButton.interactable);
        Assert.True(Button(500).actionButton.interactable);

        session.Run("click CombatUI.CommandBar.CombatCommandGrid[" + Button(500).actionButtonNumber + "].CombatActionButton.actionButton");
        Assert.Equal(gus.WeaponEquipped[0].GetWeaponAmmoCapacity(), gus.WeaponEquipped[0].ammo);
        Assert.True(party.inventoryAmmo < 20);
    }
}
