using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// From the start, as the player plays: a new game, the hideout's window closed, a click on the nearest settlement;
// the party travels there and the settlement's screen opens.
public class JourneyTests : IDisposable
{
    public JourneyTests() => NewScene();

    public void Dispose() => NewScene(build: false);

    static void NewScene(bool build = true)
    {
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Where(g => g.transform.parent == null))
            UnityEngine.Object.Destroy(go);
        Frame.Flush();
        Lists.ResetLists();
        Raiders.PlayerOperation = new PlayerOrganization();
        Raiders.WastelandVigilance = new Alertness();
        Raiders.MiscGameData = new MiscData();
        UIStatus.mapWindowOpen = UIStatus.operationWindowOpen = UIStatus.utilityWindowOpen = UIStatus.proceedBoxOpen = false;
        GameText.English();
        UnityEngine.Random.InitState(4);
        if (build) Scene.Build();
        Frame.exceptions.Clear();
    }

    [Fact]
    public void ANewGamesPartyTravelsToASettlement()
    {
        var output = new StringWriter();
        var session = new Session(output);
        session.Run("click StartScreen.StartButton");
        session.Run("click GameSetupScreen.StartButton");
        session.Run("frames 60");
        Raiders.MiscGameData.enableAutoSave = false;
        session.Run("call BanditBaseWindow.Close");
        Party party = Lists.PlayerPartyList[0];
        Location town = Lists.SettlementList.OrderBy(l => Vector3.Distance(l.LocationVector, party.transform.position)).First();

        session.Run(FormattableString.Invariant($"mouse {town.LocationVector.x} {town.LocationVector.y}"));
        for (int i = 0; i < 400 && !LocationScreen.instance.gameObject.activeSelf; i++) Frame.Step();

        Assert.True(LocationScreen.instance.gameObject.activeSelf);
        Assert.True(TimePanel.instance.timePaused);
        session.Run("frames 1");
        Assert.Contains("LocationScreen/NameLabel: " + town.locationName, output.ToString());
        session.Run("click LocationScreen.CloseButton");
        Assert.False(LocationScreen.instance.gameObject.activeSelf);
        Assert.False(TimePanel.instance.timePaused);
        Assert.Empty(Frame.exceptions);
    }
}
