using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

// The parties and locations the encounter and location tests meet, built by hand the way the map's spawner leaves them
// (a GameObject with the party or location class, a collider, and the player's party with PartyMovement). The clock
// stays paused, as a window over the map keeps it: this world has no map for the hourly tick to walk.
static class World
{
    /// <summary>
    /// Every object New makes is listed here, so Clear can destroy all of them whatever the test
    /// built.
    /// </summary>
    static readonly List<GameObject> made = new List<GameObject>();

    public static Party PlayerParty(int _units)
    {
        // The clock is paused before anything is built, and Clear pauses it again, so no hourly
        // tick runs over a world that has no map.
        TimePanel.instance.timePaused = true;
        var go = New("Player Party", new Vector3(50, 50, 0));
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<CircleCollider2D>();
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<FoW.FogOfWarUnit>();
        var party = go.AddComponent<Party>();
        party.isPlayerParty = true;
        party.partyName = "The Dust Dogs";
        for (int i = 0; i < _units; i++)
        {
            // Only the first raider is the player's leader, so a party of zero units has no
            // leader.
            var raider = new Raider(true, true) { isInParty = true, isPlayerLeader = i == 0 };
            party.UnitsAttached.Add(raider);
            // Each raider is in both the party's units and Lists.PlayerUnits, and Clear resets
            // both lists together.
            Lists.PlayerUnits.Add(raider);
        }
        var movement = go.AddComponent<PartyMovement>();
        movement.SpriteRenderer = go.GetComponent<SpriteRenderer>();
        movement.PartySpeechBubble = new GameObject("Speech Bubble").AddComponent<SpeechBubble>();
        // With worldPositionStays false the bubble keeps a zero local position and sits on the
        // party.
        movement.PartySpeechBubble.transform.SetParent(go.transform, false);
        Lists.PlayerPartyList.Add(party);
        // The hideout is at (-500,-500), far from the party at (50,50), so PlayerBaseList has its
        // one entry without standing in the way.
        Lists.PlayerBaseList.Add(New("Hideout", new Vector3(-500, -500, 0)).AddComponent<RaiderHideout>());
        return party;
    }

    // A caravan hauling produce, with a crew of hostile-owned raiders (the spawner's units are replaced)
    public static NPCParty Caravan(Vector3 _at, int _units = 2)
    {
        var go = New("Caravan", _at);
        go.AddComponent<CircleCollider2D>().isTrigger = true;
        var caravan = go.AddComponent<Caravan>();
        // This drops whatever was recorded in Frame.exceptions while the component was added, so a
        // test checking the list sees only its own failures.
        Frame.exceptions.Clear();
        caravan.partyName = GameText.produceHauler;
        caravan.partyType = PartyType.Caravan;
        caravan.isHostileParty = false;
        // The spawner's units are cleared first, so the crew is exactly _units raiders.
        caravan.UnitsAttached.Clear();
        Crew(caravan, _units);
        Lists.CaravanList.Add(caravan);
        return caravan;
    }

    // A hostile raider party
    public static NPCParty HostileRaiders(Vector3 _at, int _units = 2)
    {
        var go = New("Raiders", _at);
        go.AddComponent<CircleCollider2D>().isTrigger = true;
        var raiders = go.AddComponent<RaiderParty>();
        Frame.exceptions.Clear();
        raiders.partyName = "The Red Hand";
        raiders.partyType = 3;
        raiders.isHostileParty = true;
        raiders.UnitsAttached.Clear();
        Crew(raiders, _units);
        Lists.EnemyRaiderPartyList.Add(raiders);
        return raiders;
    }

    // A location on its map tile, stocked and garrisoned the way its InitializeLocation leaves it
    public static T Location<T>(Vector3 _at, int _type, string _name, int _garrison = 2) where T : Location
    {
        var go = New(_name, _at);
        go.AddComponent<Tile>().isLocation = true;
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        var location = go.AddComponent<T>();
        location.locationType = _type;
        location.locationName = _name;
        location.manpower = 30;
        location.AdjustChips(5000);
        location.inventoryWater = 50;
        location.inventoryMeat = 50;
        location.inventoryBeer = 50;
        location.inventorySteel = 20;
        location.inventoryAmmo = 20;
        for (int i = 0; i < _garrison; i++)
        {
            location.UnitsAttached.Add(new Raider(false, false));
        }
        location.GenerateAvailableFortifications(4);
        location.DetermineRazeAmounts();
        Lists.MainLocationList.Add(location);
        return location;
    }

    // A special tile with its event (and whoever holds it), and the movement trigger a party enters on it
    public static Tile EventTile(Vector3 _at, int _eventNumber, params Unit[] _holders)
    {
        var tile = New("Special Tile", _at).AddComponent<Tile>();
        tile.eventTrigger = true;
        tile.eventNumber = _eventNumber;
        // The holders are copied into a new list, and with no holders the tile gets an empty list
        // rather than null.
        tile.UnitsAttached = new List<Unit>(_holders);
        tile.SchematicsAttached = new List<LandSailSchematic>();
        tile.ArtillerySchematicsAttached = new List<ArtillerySchematic>();
        // The party enters this child trigger by its "Movement" tag. Parenting with
        // worldPositionStays false puts it at the tile's centre.
        var trigger = new GameObject("Movement") { tag = "Movement" };
        trigger.AddComponent<CircleCollider2D>().isTrigger = true;
        trigger.transform.SetParent(tile.transform, false);
        return tile;
    }

    static void Crew(Party _party, int _units)
    {
        for (int i = 0; i < _units; i++)
        {
            _party.UnitsAttached.Add(new Raider(false, false));
        }
    }

    static GameObject New(string _name, Vector3 _at)
    {
        var go = new GameObject(_name);
        go.transform.position = _at;
        made.Add(go);
        return go;
    }

    // Everything the tests set back: the objects, the lists, the windows and the static state
    public static void Clear()
    {
        foreach (GameObject go in made)
        {
            UnityEngine.Object.Destroy(go);
        }
        // Emptying the list keeps a second Clear from destroying the same objects again.
        made.Clear();
        Frame.Flush();
        Lists.ResetLists();
        // Each of these instances must exist, the LocationScreen too for its LootWindow, or the
        // loop fails before the static state is reset.
        foreach (MonoBehaviour window in new MonoBehaviour[] { PartyWindow.instance, LocationScreen.instance, LocationScreen.instance.LootWindow, EventsWindow.instance, ProceedBox.instance, CombatUI.instance, ScreenController.instance.ScavengeBox })
        {
            window.gameObject.SetActive(false);
        }
        UIStatus.GameReset();
        TimePanel.instance.timePaused = true;
        Combat.humanWon = false;
        Combat.partyDuel = false;
        Combat.eventCombat = false;
        Combat.combatType = 0;
        Combat.SelectedPlayerParty = null;
        Combat.SelectedEnemyParty = null;
        Combat.SelectedLocation = null;
        Combat.SelectedCombatTile = null;
        Raiders.PlayerOperation = new PlayerOrganization();
        // the new game's settings, as the setup screen leaves them by default
        Raiders.MiscGameData = new MiscData { showTutorials = false, fearDivider = 1, scavengeMultiplier = 2, alertnessDivider = 2,
            buildingDivider = 2, consumableMultiplier = 4, consumableAmount = 4, successionAllowed = true };
        Raiders.WastelandVigilance = new Alertness();
        // This is cleared last, so errors raised while resetting are not charged to the next test.
        Frame.exceptions.Clear();
    }
}

// The scene as the host builds it with the player's party of World, and the player at the keyboard.
public abstract class WorldFixture : IDisposable
{
    protected readonly Party party;
    protected readonly StringWriter output = new StringWriter();
    protected readonly Session session;

    protected WorldFixture(int seed)
    {
        GameText.English();
        // The seed is set before the world is built, so every random draw in setup repeats for the
        // same seed.
        UnityEngine.Random.InitState(seed);
        // The scene is built only once, while GameSprites has no instance, and later fixtures
        // reuse it.
        if (GameSprites.instance == null) Scene.Build();
        // Clearing first removes whatever an earlier test left behind, even if that test never
        // disposed its fixture.
        World.Clear();
        session = new Session(output);
        party = World.PlayerParty(3);
    }

    public void Dispose() => World.Clear();

    protected void Run(params string[] lines)
    {
        foreach (string line in lines) session.Run(line);
    }
}
