using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The world map, time and the world's life, through the scene as the host builds it: a new game from the setup
// screen, clicks on the map, the time panel and the frame loop.
public class WorldTests : IDisposable
{
    public WorldTests() => Play.NewScene();

    public void Dispose() => Play.NewScene(build: false);

    static Party NewGame(string seed = "1234567890") => Play.NewGame(seed);

    // The player closes the hideout's window (which unpauses the game) and plays on, at a speed of 1 to 3.
    static void PlayAt(int speed = 1)
    {
        BanditBaseWindow.instance.Close();
        while (GameTime.instance.gameSpeedSetting != speed) TimePanel.instance.GameSpeedClick();
    }

    static void Steps(int frames)
    {
        for (int i = 0; i < frames; i++) Frame.Step();
    }

    static void UntilMidnight()
    {
        GameTime.instance.LoadString("22|1|0|2101|2101|22");
        while (GameTime.instance.day == 1) Frame.Step();
    }

    static string MapOf() => string.Join(",", Lists.TilesList.Select(t => t.tileType + (t.isRoad ? "r" : "") + (t.isLocation ? "L" : "")
        + (t.SchematicsAttached.Count + t.ArtillerySchematicsAttached.Count > 0 ? "s" : "")))
        + string.Join(",", Lists.MainLocationList.Select(l => l.GetType().Name + l.LocationVector));

    // The same seed gives the same map, another seed another; a short seed is padded to ten digits. The map holds the
    // locations in the numbers GameData gives, and the player's party of leader and raiders waits at the hideout.
    [Fact]
    public void ASeedMakesItsMap()
    {
        Party party = NewGame();
        string map = MapOf();
        Assert.Equal(WorldMapHex.gridWidth * WorldMapHex.gridHeight, Lists.TilesList.Count);
        Assert.Equal((GameData.settlementsToGenerate, GameData.industryToGenerate, 1, 1, 1), (Lists.SettlementList.Count,
            Lists.IndustryList.Count, Lists.CitadelList.Count, Lists.PlayerBaseList.Count, Lists.EnemyRaiderBaseList.Count));
        Assert.Equal(Lists.PlayerBaseList[0].LocationVector, party.transform.position);
        Assert.Equal(1 + GameData.startingRaiderAmount, party.UnitsAttached.Count);
        Assert.Equal(party.UnitsAttached, Lists.PlayerUnits.Where(u => u.isInParty));
        Assert.Equal(GameData.roadSpeed, Lists.TilesList.First(t => t.isRoad).movementSpeed);

        NewGame();
        Assert.Equal(map, MapOf());
        NewGame("9876543210");
        Assert.NotEqual(map, MapOf());

        NewGame("12345");
        Assert.Matches("^12345[0-9]{5}$", WorldMapHex.instance.sharableSeed);
    }

    // A click on a location's tile sends the party along its path, hex by hex, frame by frame; arriving, it stops
    // and the game pauses for the location.
    [Fact]
    public void APartySentToALocationFollowsItsPathThere()
    {
        Party party = NewGame();
        PlayAt();
        Location town = Lists.MainLocationList.Where(l => l != Lists.PlayerBaseList[0])
            .OrderBy(l => Vector3.Distance(l.LocationVector, party.transform.position)).First();

        // a click anywhere on the hex finds its tile, its corners too
        Assert.Same(town.GetComponent<Tile>(), Physics2D.Raycast(town.LocationVector + new Vector3(0, 55, 0), Vector2.zero).collider.GetComponent<Tile>());
        Input.Click(0, town.LocationVector);
        Frame.Step();
        List<Vector3> path = party.GetComponent<PartyMovement>().path.ToList();
        var visited = new List<Vector3>();
        for (int i = 0; i < 200 && !TimePanel.instance.timePaused; i++)
        {
            Vector3 before = party.transform.position;
            Frame.Step();
            Assert.True(Vector3.Distance(before, party.transform.position) <= party.speed * GameTime.instance.moveSpeed + 0.01f);
            visited.Add(party.transform.position);
        }

        Assert.True(path.Count > 1 && path.Last() == town.LocationVector);
        Assert.All(path.Skip(1).SkipLast(1), waypoint => Assert.Contains(waypoint, visited));
        Assert.True(TimePanel.instance.timePaused);
        Assert.InRange(Vector3.Distance(party.transform.position, town.LocationVector), 0, WorldMapHex.instance.hexWidth / 2 + 10);
    }

    // A party on the way stops the player's party for the encounter.
    [Fact]
    public void APartyMetOnTheWayStopsTheParty()
    {
        Party party = NewGame();
        PlayAt();
        GenerateAsset.instance.GenerateRefugees(Lists.SettlementList[0]);
        Party refugees = Lists.RefugeeList[0];
        Tile next = Lists.TilesList.Where(t => !t.isLocation).OrderBy(t => Vector3.Distance(t.transform.position, party.transform.position)).First();
        refugees.transform.position = next.transform.position;
        refugees.ThisPartyPathing.pauseCountdown = 5;

        Input.Click(0, next.transform.position);
        for (int i = 0; i < 40 && !TimePanel.instance.timePaused; i++) Frame.Step();

        Assert.True(TimePanel.instance.timePaused);
        Assert.InRange(Vector3.Distance(party.transform.position, refugees.transform.position), 0, 2 * GenerateAsset.instance.partyRadius);
    }

    // A click on a fighter is the combat screen's: the map's tile under it does not send the party there.
    [Fact]
    public void AClickInAFightDoesNotMoveTheParty()
    {
        Party party = NewGame();
        PlayAt();
        GenerateAsset.instance.GenerateRefugees(Lists.SettlementList[0]);
        CombatUI.instance.OpenPartyCombat((NPCParty)Lists.RefugeeList[0], party);
        Vector3 at = CombatUI.instance.CombatUnitList.Last().transform.position;
        Assert.NotNull(Physics2D.Raycast(at, Vector2.zero).collider.GetComponent<Tile>());
        Play.Run(FormattableString.Invariant($"mouse {at.x} {at.y}"));
        Assert.Equal(party.transform.position, party.GetComponent<PartyMovement>().Target);
    }

    // A leader dead of thirst with succession off ends the game on the clock's next hour: the failed ending, with its
    // score and story, once; its button leads back to the main menu.
    [Fact]
    public void ADeadLeaderWithNoSuccessionEndsTheGame()
    {
        Party party = NewGame();
        Raiders.MiscGameData.successionAllowed = false;
        PlayAt(3);
        party.UnitsAttached.First(u => u.isPlayerLeader).UnitKill(1);
        Steps(10);

        Assert.True(GameOverScreen.instance.gameObject.activeSelf);
        Assert.Equal((GameText.youHaveFailed, GameOverScore.finalScoreBlurb), (GameOverScreen.instance.EndingLabel.text, GameOverScreen.instance.ScoreLabel.text));
        Assert.Contains("[shown] StartScreen", Play.Run("click GameOverScreen.MainMenuButton", "frames 5"));
    }

    // A party that loses every raider in a fight is gone once the loot window closes; a raider of the hideout leads
    // now, and the garrison's New Party raises a party that travels.
    [Fact]
    public void AWipedOutPartyIsGoneAndANewOneIsRaised()
    {
        Party party = NewGame();
        PlayAt();
        NPCParty enemy = World.HostileRaiders(party.transform.position + new Vector3(400, 0, 0), 6);
        enemy.UnitsAttached.ForEach(u => { u.hitChance = 100; u.hitDamage = 1000; u.initiative = 500; });
        CombatUI.instance.OpenPartyCombat(enemy, party);
        Play.Run("click CombatUI.StartCombatButton");
        for (int i = 0; i < 3000 && !Combat.combatOver; i++)
            if (Combat.humanTurn && CombatActionKeyPress.instance.keyPressAllowed) Play.Run("click CombatUI.CommandBar.SkipTurnButton");
            else Frame.Step();
        Play.Run("click CombatUI.EndCombatButton", "frames 30", "click CombatUI.LootScreen.NextButton");

        Assert.Empty(Lists.PlayerPartyList);
        Assert.False(party);
        Assert.Contains(Lists.PlayerUnits.Single(u => u.isPlayerLeader), Lists.PlayerBaseList[0].UnitsAttached);
        BanditBaseWindow.instance.Open(Lists.PlayerBaseList[0], null, null, false, false);
        Play.Run("click BanditBaseWindow.GarrisonButton", "click BanditBaseWindow.BaseGarrisonSubScreen.PartyButton", "click BanditBaseWindow.CloseButton");
        Party raised = Assert.Single(Lists.PlayerPartyList);
        Vector3 start = raised.transform.position, town = Lists.IndustryList.OrderBy(l => Vector3.Distance(l.LocationVector, start)).First().LocationVector;
        Play.Run(FormattableString.Invariant($"mouse {town.x} {town.y}"), "frames 10");
        Assert.NotEqual(start, raised.transform.position);
        Assert.Empty(Frame.exceptions);
    }

    static int FramesOfAnHour()
    {
        int hour = GameTime.instance.hour, frames = 0;
        while (GameTime.instance.hour == hour) Frame.Step();
        for (hour = GameTime.instance.hour; GameTime.instance.hour == hour; frames++) Frame.Step();
        return frames;
    }

    // The time panel: play, the speed button through 1, 2 and 3 (an hour in 20, 10 and 5 frames), pause (no hour passes).
    [Fact]
    public void TheTimePanelPlaysPausesAndSpeedsTheClock()
    {
        NewGame();
        TimePanel panel = TimePanel.instance;
        Assert.True(panel.timePaused);
        PlayAt();
        panel.PauseButtonPress();
        Assert.True(panel.timePaused);

        panel.PlayButtonPress();
        Assert.Equal((1, 5f, false), (GameTime.instance.gameSpeedSetting, GameTime.instance.moveSpeed, ScreenController.instance.PausedBox.gameObject.activeSelf));
        Assert.Equal(20, FramesOfAnHour());
        panel.GameSpeedClick();
        Assert.Equal(10, FramesOfAnHour());
        panel.GameSpeedClick();
        Assert.Equal(5, FramesOfAnHour());
        Assert.Equal(ButtonSprites.instance.SpeedButtons[3], panel.SpeedButton.GetComponent<Image>().sprite);
        Assert.Equal(GameTime.instance.hour + ":00 " + GameTime.instance.timePeriodLabel, panel.HourLabel.text);

        panel.PauseButtonPress();
        int hour = GameTime.instance.hour;
        Steps(30);
        Assert.Equal((hour, 0, 0f, true, false), (GameTime.instance.hour, GameTime.instance.gameSpeedSetting, GameTime.instance.moveSpeed,
            Raiders.MiscGameData.noMovement, panel.SpeedButton.interactable));
        panel.PlayButtonPress();
        Assert.Equal(3, GameTime.instance.gameSpeedSetting);
        panel.GameSpeedClick();
        Assert.Equal(1, GameTime.instance.gameSpeedSetting);
    }

    // The calendar turns over at the end of the month and the year, and a saved date loads back.
    [Fact]
    public void TheCalendarTurnsOverAndLoadsBack()
    {
        NewGame();
        PlayAt(3);
        GameTime.instance.LoadString("23|30|11|2101|2101|24");
        Steps(5);
        Assert.Equal((0, 1, 0, 2102, 1), (GameTime.instance.hour, GameTime.instance.day, GameTime.instance.month, GameTime.instance.year, GameTime.instance.counter));
        Assert.Equal((GameText.january, GameText.night), (GameTime.instance.GetMonthLabel(), GameTime.instance.timePeriodLabel));

        string saved = GameTime.instance.SaveString();
        GameTime.instance.GameReset();
        Assert.Equal((8, 2101), (GameTime.instance.hour, GameTime.instance.year));
        GameTime.instance.LoadString(saved);
        Assert.Equal(saved, GameTime.instance.SaveString());
    }

    // At midnight the party drinks, eats and drinks beer (MiscData.consumableAmount each), its raiders lose morale for
    // no pay and gain it for the beer; each hour counts down the building under construction at the hideout. Under
    // Prohibition the beer stays in the stores and the raiders sober up.
    [Fact]
    public void TheDayFeedsThePartyAndTheHoursBuild()
    {
        Party party = NewGame();
        PlayAt(3);
        Building pen = Lists.PlayerBaseList[0].BuildingsAvailableForConstruction[0];
        pen.BuildBuilding();
        int countdown = pen.buildTimeHoursCountdown;
        var before = (party.inventoryWater, party.inventoryMeat, party.inventoryBeer);
        Unit raider = party.UnitsAttached.First(u => !u.isPlayerLeader);
        int morale = raider.morale;

        UntilMidnight();

        int used = Raiders.MiscGameData.consumableAmount * party.UnitsAttached.Count;
        Assert.Equal((before.inventoryWater - used, before.inventoryMeat - used, before.inventoryBeer - used),
            (party.inventoryWater, party.inventoryMeat, party.inventoryBeer));
        Assert.Equal(morale + GameData.moraleNoPay + GameData.moraleAlcohol, raider.morale);
        Assert.Equal(countdown - 2, pen.buildTimeHoursCountdown);

        Lists.AdoptedLaws.Add(new Law { lawNumber = 1 });
        int beer = party.inventoryBeer;
        UntilMidnight();
        Assert.Equal((beer, false), (party.inventoryBeer, raider.isDrunk));
    }

    // The world lives: at day's end the enemy hideout sends out its raiders; a caravan sets out along its path from its
    // settlement; raiders that reach it fight it out (SimulatedCombat): the loser leaves debris, the wasteland grows
    // more vigilant and the hours count the expedition down.
    [Fact]
    public void RaidersFromTheHideoutFallOnACaravan()
    {
        NewGame();
        PlayAt(3);
        int arrival = Raiders.WastelandVigilance.countdownUntilArrival;
        UntilMidnight();
        Party raiders = Assert.Single(Lists.EnemyRaiderPartyList);
        Assert.Equal(Lists.EnemyRaiderBaseList[0].LocationVector, raiders.transform.position);
        Assert.Equal(arrival - 1, Raiders.WastelandVigilance.countdownUntilArrival);

        Settlement town = (Settlement)Lists.SettlementList[0];
        GenerateAsset.instance.GenerateCaravan(town, 0, WorldMapHex.instance.MapArea.transform);
        Party caravan = Lists.CaravanList.Last();
        Pathing route = caravan.ThisPartyPathing;
        Assert.Equal(town.LocationVector, route.path[0]);
        Assert.Equal(route.DestinationTarget.LocationVector, route.path.Last());
        for (int i = 0; i < 60 && Vector3.Distance(caravan.transform.position, town.LocationVector) < 20; i++) Frame.Step();
        Steps(2);
        Assert.True(Vector3.Distance(caravan.transform.position, route.path[1]) < Vector3.Distance(town.LocationVector, route.path[1]));

        GenerateAsset.instance.GenerateEnemyRaiderParty(caravan.transform.position + new Vector3(3 * GenerateAsset.instance.partyRadius, 0, 0), Lists.EnemyRaiderBaseList[0]);
        raiders = Lists.EnemyRaiderPartyList.Last();
        int vigilance = Raiders.WastelandVigilance.vigilance;
        for (int i = 0; i < 60 && !caravan.isDestroyed && !raiders.isDestroyed; i++) Frame.Step();

        Party loser = caravan.isDestroyed ? caravan : raiders;
        Assert.True(caravan.isDestroyed ^ raiders.isDestroyed);
        Assert.DoesNotContain(loser, Lists.MainPartyList);
        Assert.Equal(loser.partyName, Lists.DebrisList.Last().partyName);
        int attack = GameData.infamyFromPartyAttack / GameData.infamyFromEnemyAttacksDivider;
        Assert.Equal(vigilance + attack - Raiders.WastelandVigilance.ReduceVigilance(attack), Raiders.WastelandVigilance.vigilance);
    }

    // A caravan that has found its way out finds its way anew: the path back home from where it traded starts there and
    // ends at home, hex by neighbouring hex.
    [Fact]
    public void ACaravanFindsItsWayHomeAnew()
    {
        NewGame();
        Settlement town = (Settlement)Lists.SettlementList[0];
        GenerateAsset.instance.GenerateCaravan(town, 0, WorldMapHex.instance.MapArea.transform);
        Pathing route = Lists.CaravanList.Last().ThisPartyPathing;
        Vector3 market = route.DestinationTarget.LocationVector;

        var search = new Thread(() => route.EffecientPathfinding(market, town.LocationVector)) { IsBackground = true };
        search.Start();
        Assert.True(search.Join(10000), "the search never ends");
        Assert.Equal((market, town.LocationVector), (route.path[0], route.path.Last()));
        Assert.All(route.path.Zip(route.path.Skip(1)), step => Assert.InRange(Vector3.Distance(step.First, step.Second), 99, 101));
    }

    // A razed settlement burns down (RazingTimer), its people leave as refugees, the wasteland grows vigilant; each day
    // it sends wood and scrap to the hideout, until it is rebuilt.
    [Fact]
    public void ARazedSettlementBurnsDownThenFeedsTheHideout()
    {
        NewGame();
        Location town = Lists.SettlementList[0];
        int wood = Lists.PlayerBaseList[0].inventoryWood;
        int vigilance = Raiders.WastelandVigilance.vigilance;

        town.RazeLocation();
        Steps(10);
        Assert.False(town.isDestroyed);
        Steps((int)(RazingTimer.instance.razeSeconds / Frame.step));
        Assert.True(town.isDestroyed);
        Assert.DoesNotContain(town, Lists.SettlementList);
        Assert.Equal(TileSpritesHexArray.instance.SettlementDebrisSprites[town.spriteNumber], town.LocationSprite.sprite);
        Assert.Single(Lists.RefugeeList);
        Assert.True(Raiders.WastelandVigilance.vigilance > vigilance);

        PlayAt(3);
        town.rebuildCountdown = 2;
        UntilMidnight();
        Assert.Equal((wood + town.razeWoodAmount, 1, 1), (Lists.PlayerBaseList[0].inventoryWood, town.daysRazed, town.rebuildCountdown));
        GameTime.instance.LoadString("23|2|0|2101|2101|23");
        while (GameTime.instance.day == 2) Frame.Step();
        Assert.False(town.isDestroyed);
        Assert.Equal(TileSpritesHexArray.instance.SettlementSprites[town.spriteNumber], town.LocationSprite.sprite);
        Assert.Contains(town, Lists.SettlementList);
    }

    // A razed settlement's refugees take their share of its people with them, and its caravan makes the one settlement
    // still standing (not captured, not the ruin) its new home.
    [Fact]
    public void ARazedSettlementsPeopleAndCaravanMoveOn()
    {
        NewGame();
        Location town = Lists.SettlementList[0], refuge = Lists.SettlementList[3];
        Lists.SettlementList[1].CaptureLocation();
        Lists.SettlementList[2].CaptureLocation();
        GenerateAsset.instance.GenerateCaravan((Settlement)town, 0, WorldMapHex.instance.MapArea.transform);
        Party caravan = Lists.CaravanList.Last();
        int manpower = town.manpower;

        town.RazeLocation();
        Steps((int)(RazingTimer.instance.razeSeconds / Frame.step) + 10);

        Assert.True(town.isDestroyed);
        Assert.Equal(manpower - Lists.RefugeeList.Single().captives, town.manpower);
        Assert.Same(refuge, caravan.ThisPartyPathing.HomeTarget);
    }

    // A deed that makes the wasteland far more vigilant at once, past two of its thresholds, raises its infamy two
    // levels.
    [Fact]
    public void AGainPastTwoThresholdsRaisesTheInfamyTwoLevels()
    {
        NewGame();
        Alertness wasteland = Raiders.WastelandVigilance;
        wasteland.AdjustVigilance((GameData.vigilanceLevelTwo + GameData.vigilanceLevelThree) / 2);
        Assert.InRange(wasteland.vigilance, GameData.vigilanceLevelTwo, GameData.vigilanceLevelThree - 1);
        Assert.Equal(2, wasteland.infamyLevel);
    }

    // A garrison restocked at infamy three takes a guard in armour; the next level strips no one of his armour.
    [Fact]
    public void ARisingInfamyStripsNoOneOfHisArmour()
    {
        NewGame();
        Alertness wasteland = Raiders.WastelandVigilance;
        void RaiseInfamyTo(int level)
        {
            for (int i = 0; i < 100 && wasteland.infamyLevel < level; i++) wasteland.AdjustVigilance(1000);
        }
        RaiseInfamyTo(3);
        Location town = Lists.SettlementList[0];
        town.GenerateUnit(wasteland.unitQuality);
        Unit guard = town.UnitsAttached.Last();
        Assert.NotEmpty(guard.ArmorEquipped);

        RaiseInfamyTo(4);
        Assert.NotEmpty(guard.ArmorEquipped);
    }

    // The side list follows the party: the locations it has discovered, with their distance in hexes and direction;
    // every location once a scout uncovers them; a click on one sends the party there; a box for each of the player's units.
    [Fact]
    public void TheSideListSendsThePartyToWhatItShows()
    {
        Party party = NewGame();
        UnitTracker tracker = UnitTracker.instance;
        Location town = Lists.SettlementList[0];
        string Listed() => string.Join(",", tracker.PartyContent.GetComponentsInChildren<RightBarBox>().Select(b => b.TextLabel.text + " " + b.BottomLabel.text));
        Steps(2);
        Assert.Equal(string.Join(",", Lists.MainLocationList.Where(l => l.locationDiscovered).Select(l => l.locationName + " " + l.distanceFromParty + " " + l.directionFromParty)), Listed());
        party.transform.position = town.LocationVector - new Vector3(3 * WorldMapHex.instance.hexWidth, 0, 0);
        Steps(2);
        Assert.Contains(town.locationName + " 3 E", Listed());
        tracker.UncoverAllLocations();
        tracker.PopulateUnitsExternally();
        Frame.Flush();

        RightBarBox[] boxes = tracker.PartyContent.GetComponentsInChildren<RightBarBox>();
        Assert.Equal(Lists.MainLocationList.Select(l => l.locationName), boxes.Select(b => b.TextLabel.text));
        Assert.Equal((3f, "E"), (town.distanceFromParty, town.directionFromParty));
        Assert.Equal("3 E", boxes[Lists.MainLocationList.IndexOf(town)].BottomLabel.text);

        boxes[Lists.MainLocationList.IndexOf(town)].ClickButton.onClick.Invoke();
        Assert.Equal(town.LocationVector, party.GetComponent<PartyMovement>().path.Last());
        Assert.Equal(Lists.PlayerUnits.Select(u => u.unitName), tracker.UnitContent.GetComponentsInChildren<RightBarBoxUnit>().Select(b => b.TextLabel.text));
    }

    // A tile's blueprint: the tile's event hides the scavenge box, closing it brings the box back while the party stands
    // on the tile; scavenging takes the blueprint to the organisation, and the side list no longer leads there.
    [Fact]
    public void ATilesBlueprintIsScavengedFromItsBox()
    {
        Party party = NewGame();
        PlayAt();
        ScavengeBox box = ScreenController.instance.ScavengeBox;
        Tile tile = Lists.SpecialTilesForQuests.OrderBy(t => Vector3.Distance(t.transform.position, party.transform.position)).First();
        int blueprints = tile.SchematicsAttached.Count + tile.ArtillerySchematicsAttached.Count;
        Input.Click(0, tile.transform.position);
        for (int i = 0; i < 100 && !EventsWindow.instance.gameObject.activeSelf; i++) Frame.Step();
        Assert.False(box.gameObject.activeSelf);

        Play.Run("click EventsWindow.ChoiceButtons[0]");
        Assert.True(box.gameObject.activeSelf);
        Play.Run("click ScreenController.ScavengeBox.ScavengeButton");
        Assert.Equal(blueprints, Raiders.PlayerOperation.OrganizationLandSailSchematics.Count + Raiders.PlayerOperation.OrganizationArtillerySchematics.Count);
        Assert.Equal((GameText.nothingMoreToScavenge, false), (box.Label.text, box.ScavengeButton.interactable));
        Steps(2);
        Assert.DoesNotContain(GameText.schematic, UnitTracker.instance.PartyContent.GetComponentsInChildren<RightBarBox>().Select(b => b.TextLabel.text));
    }

    static NPCParty PartyOf(params (int hitPoints, int hitChance, int hitDamage)[] units)
    {
        if (Lists.PlayerBaseList.Count == 0) Lists.PlayerBaseList.Add(new GameObject("Hideout").AddComponent<RaiderHideout>());
        var party = new GameObject("Party").AddComponent<NPCParty>();
        foreach (var u in units)
            party.UnitsAttached.Add(new Unit { unitName = "U", hitPoints = u.hitPoints, hitChance = u.hitChance, hitDamage = u.hitDamage, initiative = 100 });
        return party;
    }

    // SimulatedCombat: the side left standing wins; the winner's fallen are struck off its party.
    [Fact]
    public void ASimulatedFightGoesToTheSideLeftStanding()
    {
        NPCParty strong = PartyOf((100, 100, 30), (5, 0, 0)), weak = PartyOf((20, 50, 10), (20, 50, 10));
        SimulatedCombat.instance.SetUpSimulatedCombat(strong, weak);
        Assert.True(SimulatedCombat.instance.attackersWon);
        Assert.All(weak.UnitsAttached, u => Assert.True(u.wasKilled));
        Assert.True(strong.UnitsAttached.Count >= 1 && strong.UnitsAttached.All(u => !u.wasKilled));

        NPCParty attackers = PartyOf((10, 0, 0));
        SimulatedCombat.instance.SetUpSimulatedCombat(attackers, PartyOf((100, 100, 30)));
        Assert.False(SimulatedCombat.instance.attackersWon);
        SimulatedCombat.instance.SetUpSimulatedCombat(attackers, PartyOf());
        Assert.True(SimulatedCombat.instance.attackersWon);
    }

    // A tile keeps through a save what can change on it (what lies there to scavenge, its blueprint, its event), and
    // shows the blueprint while it holds one, its terrain once it is taken.
    [Fact]
    public void ATileSavesWhatLiesOnItAndShowsItsBlueprint()
    {
        Tile Hex() { var go = new GameObject("Hex"); var t = go.AddComponent<Tile>(); t.TileSprite = go.AddComponent<SpriteRenderer>(); return t; }
        Tile tile = Hex(), loaded = Hex();
        tile.tileType = 5;
        tile.movementSpeed = GameData.hillSpeed;
        tile.inventoryScrap = 12;
        tile.eventTrigger = true;
        tile.eventNumber = 3;
        tile.ArtillerySchematicsAttached.Add(new ArtillerySchematic(2));

        loaded.Load(tile.Save());
        Assert.Equal(tile.Save(), loaded.Save());
        Assert.False(loaded.CheckIfEmpty());
        loaded.ChangeTileSprite();
        Assert.Equal(TileSpritesHexArray.instance.SpecialSprites[6 + 2], loaded.TileSprite.sprite);

        loaded.ArtillerySchematicsAttached.Clear();
        loaded.inventoryScrap = 0;
        loaded.ChangeTileSprite();
        Assert.Equal(WorldMapHex.instance.TerrainSprites[5], loaded.TileSprite.sprite);
        Assert.True(loaded.CheckIfEmpty());
    }

    // Once a day at most, and never over an open window, the event monitor opens one of the random events.
    [Fact]
    public void ARandomEventComesOnceADayAndNotOverAWindow()
    {
        NewGame();
        Assert.True(UIStatus.mapWindowOpen);
        EventMonitor.instance.RandomEvents();
        Assert.False(Raiders.MiscGameData.dailyEventTriggered);

        PlayAt();
        EventMonitor.instance.RandomEvents();
        Assert.True(Raiders.MiscGameData.dailyEventTriggered);
        Assert.InRange(EventsWindow.instance.eventNumber, EventMonitor.instance.firstRandomEvent, EventMonitor.instance.lastRandomEvent);
    }
}
