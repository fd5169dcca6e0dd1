using System;
using System.IO;
using System.Linq;
using UnityEngine;

// The scene as the host builds it, with the player's organisation made by hand: a hideout, a party and raiders
// (not spawned on a map). The game's clock is paused so that opening a window does not
// reach it.
static class Organisation
{
    public static StringWriter Output;
    public static Session Session;

    public static void Start()
    {
        GameText.English();
        UnityEngine.Random.InitState(8);
        Raiders.PlayerOperation = new PlayerOrganization();
        // the new game's settings, as the setup screen leaves them by default
        Raiders.MiscGameData = new MiscData { showTutorials = false, fearDivider = 1, scavengeMultiplier = 2, alertnessDivider = 2,
            buildingDivider = 2, consumableMultiplier = 4, consumableAmount = 4, successionAllowed = true };
        Raiders.WastelandVigilance = new Alertness();
        Lists.ResetLists();
        // The scene is built once; later tests reuse it.
        if (GameSprites.instance == null) Scene.Build();
        // One frame lets the scene's objects start before the clock is paused over them.
        Frame.Step();
        TimePanel.instance.timePaused = true;
        UIStatus.GameReset();
        // Exceptions raised while setting up are dropped, so each test checks only its own.
        Frame.exceptions.Clear();
        // A new writer for each start, so output from earlier tests never reaches Run.
        Session = new Session(Output = new StringWriter());
    }

    public static void End()
    {
        // Windows the game can leave open, hidden so the next test starts with them closed.
        foreach (MonoBehaviour window in new MonoBehaviour[] { BanditBaseWindow.instance, OperationWindow.instance, ProceedBox.instance, Tutorial.instance })
            window.gameObject.SetActive(false);
        Raiders.PlayerOperation = new PlayerOrganization();
        Raiders.MiscGameData = new MiscData();
        Raiders.WastelandVigilance = new Alertness();
        Lists.ResetLists();
        UIStatus.GameReset();
        Frame.exceptions.Clear();
    }

    // The player's hideout as the map makes it: five raiders in its garrison, its fortifications and buildings
    public static RaiderHideout Hideout()
    {
        RaiderHideout hideout = new GameObject("Hideout").AddComponent<RaiderHideout>();
        hideout.LocationSprite = hideout.gameObject.AddComponent<SpriteRenderer>();
        hideout.isPlayerBase = true;
        hideout.GenerateRaiderBaseName();
        hideout.InitializeLocation();
        Lists.PlayerBaseList.Add(hideout);
        return hideout;
    }

    // The player's party with the leader and some raiders
    public static Party Party(int raiders)
    {
        Party party = new GameObject("Party").AddComponent<Party>();
        party.isPlayerParty = true;
        party.partyName = "The Band";
        // Runs raiders + 1 times: the leader at 0 and then the raiders, so Party(3) gives four
        // units.
        for (int i = 0; i <= raiders; i++)
        {
            var unit = new Raider(true, false) { isInParty = true, location = GameText.party };
            if (i == 0) unit.isPlayerLeader = true;
            party.UnitsAttached.Add(unit);
            // Insert keeps the party's units at the front of PlayerUnits, in party order.
            Lists.PlayerUnits.Insert(i, unit);
        }
        Lists.PlayerPartyList.Add(party);
        return party;
    }

    public static string Run(params string[] lines)
    {
        // Only the text written by these lines is returned.
        int before = Output.ToString().Length;
        foreach (string line in lines) Session.Run(line);
        return Output.ToString().Substring(before);
    }
}
