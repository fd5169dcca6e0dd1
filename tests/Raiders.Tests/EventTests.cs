using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The events window: the special tiles' events and the random events.
public class EventTests : WorldFixture
{

    public EventTests() : base(8) { }

    // Arriving on a land sail wreck held by scavengers: the event tells of the wreck and offers the fight for it, which
    // the combat screen then takes over.
    [Fact]
    public void ArrivingOnAGuardedWreck()
    {
        // Event 3 on the party's own tile, guarded by a raider. One frame lets the arrival open
        // the window.
        Tile tile = World.EventTile(party.transform.position, 3, new Raider(false, false));
        Frame.Step();

        Assert.Empty(Frame.exceptions);
        Assert.True(EventsWindow.instance.gameObject.activeSelf);
        Assert.Same(tile, EventsWindow.instance.SelectedTile);
        Assert.Contains(3, Lists.EventsShown);
        // The wreck text and the guarded text are joined by a blank line.
        Assert.Equal(GameText.eventLandSailWreck + "\n\n" + GameText.eventSiteGuarded, EventsWindow.instance.ContentLabel.text);

        // The first choice starts the fight for the tile and closes the window.
        session.Run("click EventsWindow.ChoiceButtons[0]");
        Assert.True(Combat.eventCombat);
        Assert.Same(tile, Combat.SelectedCombatTile);
        Assert.False(EventsWindow.instance.gameObject.activeSelf);
        Assert.Empty(Frame.exceptions);
    }

    // The fight for a tile won, the loot window's close opens the event's sequel.
    [Fact]
    public void AFightForATileWonLeadsToTheClearedSite()
    {
        Tile tile = World.EventTile(new Vector3(500, 500, 0), 9, new Raider(false, false));
        // The state is set by hand, as the won fight would leave it.
        EventsWindow.instance.eventNumber = 9;
        Combat.eventCombat = true;
        Combat.humanWon = true;
        Combat.combatType = 100;
        Combat.SelectedCombatTile = tile;
        Combat.SelectedPlayerParty = party;
        LootWindow loot = LocationScreen.instance.LootWindow;
        loot.gameObject.SetActive(true);
        loot.Open(tile, party);

        // Three clicks step through the loot window until it closes.
        session.Run("click LootWindow.NextButton");
        session.Run("click LootWindow.NextButton");
        session.Run("click LootWindow.NextButton");

        Assert.False(loot.gameObject.activeSelf);
        // The sequel's number is the event's plus 1000: 9 becomes 1009.
        Assert.Equal(1009, EventsWindow.instance.eventNumber);
        Assert.Equal(GameText.eventSiteCleared, EventsWindow.instance.ContentLabel.text);
        Assert.Empty(Frame.exceptions);
    }

    // A random event happens as it opens: bad omens cost the party morale, a stash found adds chips (and a ledger line).
    [Fact]
    public void RandomEventsChangeMoraleAndChips()
    {
        int morale = party.UnitsAttached[1].morale;
        session.Run("call EventsWindow.Open 102");
        // Morale stays clamped to the range 0 to 1000.
        Assert.Equal(Mathf.Clamp(morale + GameData.moraleDecreaseEvent, 0, 1000), party.UnitsAttached[1].morale);
        // Opening a random event marks the day's event as used.
        Assert.True(Raiders.MiscGameData.dailyEventTriggered);
        session.Run("click EventsWindow.ChoiceButtons[0]");
        Assert.False(EventsWindow.instance.gameObject.activeSelf);

        session.Run("call EventsWindow.Open 103");
        Assert.True(Raiders.PlayerOperation.chips > 0);
        Assert.Equal(GameData.eventChipsFound, Raiders.PlayerOperation.eventsEarnings);
        // The chips found are counted in the event earnings and written to the ledger.
        Assert.Contains(Lists.Transactions, t => t.Contains("Gained " + GameData.eventChipsFound + " from a wasteland event"));
        Assert.Empty(Frame.exceptions);
    }

    // An event number the window does not know is refused before anything opens.
    [Fact]
    public void AnUnknownEventIsRefused()
    {
        // Refused before the window activates and before the event is recorded as shown.
        Assert.Throws<ArgumentOutOfRangeException>(() => EventsWindow.instance.Open(77));
        Assert.False(EventsWindow.instance.gameObject.activeSelf);
        Assert.Empty(Lists.EventsShown);
    }
}
