/*
 * Checks that GameOverScore.CalculateScore adds up a hand-built organisation, location list and
 * hideout, and that the blurb ends with that total.
 */
using UnityEngine;
using Xunit;

public class GameOverScoreTests
{
    // Governorship 20,000, each chip 1, each captured location 1,000, each party destroyed 100, each duel won
    // 1,000, each person captured 1,000, each hideout building 100.
    [Fact]
    public void TheFinalScoreAddsUpTheReign()
    {
        GameText.English();
        Raiders.PlayerOperation = new PlayerOrganization { isGovernor = true, chips = 500, caravansDestroyed = 2, duelsWon = 1, hostagesCaptured = 1 };
        Raiders.WastelandVigilance = new Alertness();
        Location captured = new GameObject("Settlement").AddComponent<Location>();
        captured.isCaptured = true;
        Lists.MainLocationList.Clear();
        // Only the captured settlement should count; the second location adds nothing.
        Lists.MainLocationList.Add(captured);
        Lists.MainLocationList.Add(new GameObject("Industry").AddComponent<Location>());
        RaiderHideout hideout = new GameObject("Hideout").AddComponent<RaiderHideout>();
        hideout.BuildingsConstructed.AddRange(new[] { new Building(), new Building(), new Building() });
        Lists.PlayerBaseList.Clear();
        Lists.PlayerBaseList.Add(hideout);

        GameOverScore.CalculateScore();

        // 20000 + 500 + 1000 + 200 + 1000 + 1000 + 300 = 24000, matching the blurb's comma-grouped
        // "24,000".
        Assert.Equal(20000 + 500 + 1000 + 200 + 1000 + 1000 + 300, GameOverScore.finalScore);
        Assert.EndsWith("Final Score: 24,000", GameOverScore.finalScoreBlurb);
    }
}
