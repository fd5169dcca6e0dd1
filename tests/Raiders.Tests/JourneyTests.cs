/*
 * Drives the built game as a player would, through Play's scripted mouse, wheel, key and click
 * commands and Frame's stepping. Each test starts a new game, closes the hideout window, then
 * checks the location screen, the paused clock and the camera. xUnit calls Dispose after each
 * test, so every test gets a new scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// From the start, as the player plays: a new game, the hideout's window closed, a click on the nearest settlement;
// the party travels there and the settlement's screen opens.
public class JourneyTests : IDisposable
{
    public void Dispose() => Play.NewScene(build: false);

    [Fact]
    public void ANewGamesPartyTravelsToASettlement()
    {
        Play.NewGame();
        Play.Run("call BanditBaseWindow.Close");
        Party party = Lists.PlayerPartyList[0];
        // Picks the settlement whose LocationVector is nearest the party; First throws if the new
        // game placed no settlement.
        Location town = Lists.SettlementList.OrderBy(l => Vector3.Distance(l.LocationVector, party.transform.position)).First();

        // Invariant formatting keeps the coordinates' decimal point a period under any culture, so
        // the command receives the numbers as written.
        Play.Run(FormattableString.Invariant($"mouse {town.LocationVector.x} {town.LocationVector.y}"));
        // Steps at most 400 frames and stops as soon as the screen opens; if the party never
        // arrives, the assertion below fails instead of the loop hanging.
        for (int i = 0; i < 400 && !LocationScreen.instance.gameObject.activeSelf; i++) Frame.Step();

        Assert.True(LocationScreen.instance.gameObject.activeSelf);
        Assert.True(TimePanel.instance.timePaused);
        Assert.Contains("LocationScreen/NameLabel: " + town.locationName, Play.Run("frames 1"));
        Play.Run("click LocationScreen.CloseButton");
        Assert.False(LocationScreen.instance.gameObject.activeSelf);
        Assert.False(TimePanel.instance.timePaused);
        Assert.Empty(Frame.exceptions);
    }

    [Fact]
    public void TheWheelZoomsAndTheKeysScrollTheMapsOneCamera()
    {
        Party party = Play.NewGame();
        Play.Run("call BanditBaseWindow.Close");
        Camera view = Camera.main;
        Assert.Equal((Vector2)party.transform.position, (Vector2)view.transform.position);

        // Thirty steps each way are meant to hit the clamp, so orthographicSize must equal the
        // exact zoom limit.
        for (int i = 0; i < 30; i++) Play.Run("wheel 0.1");
        Assert.Equal(CameraZoom.instance.MaxZoomIn, view.orthographicSize);
        for (int i = 0; i < 30; i++) Play.Run("wheel -0.1");
        Assert.Equal(CameraZoom.instance.MaxZoomOut, view.orthographicSize);

        Play.Run("key W", "key A");
        Vector3 scrolled = view.transform.position;
        Assert.True(scrolled.y > party.transform.position.y && scrolled.x < party.transform.position.x);
        Location town = Lists.SettlementList.OrderBy(l => Vector3.Distance(l.LocationVector, party.transform.position)).First();
        Vector3 start = party.transform.position;
        Play.Run(FormattableString.Invariant($"mouse {town.LocationVector.x} {town.LocationVector.y}"), "frames 10");
        Assert.NotEqual(start, party.transform.position);
        // The camera stays where the keys scrolled it while the party travels.
        Assert.Equal(scrolled, view.transform.position);
        Assert.Empty(Frame.exceptions);
    }
}
