using System;
using System.IO;
using System.Linq;
using UnityEngine;

// The game as the host starts it: a fresh scene (the last one gone, the game's static data new) on a data folder of
// its own, and the player at the keyboard, through the host's Session.
static class Play
{
    /// <summary>
    /// The writer the current Session prints to; NewScene replaces it, so Run only ever reads the
    /// output of the present scene.
    /// </summary>
    public static StringWriter Output;
    public static Session Session;

    // Every test's saves and options go to a temp folder of the run's own, not the player's
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void UseATempFolder() =>
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "raiders-tests-" + Environment.ProcessId));

    public static void NewScene(bool build = true)
    {
        // Only root objects are destroyed, since destroying a parent takes its children with it.
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Where(g => g.transform.parent == null))
            UnityEngine.Object.Destroy(go);
        Frame.Flush();
        Lists.ResetLists();
        Raiders.PlayerOperation = new PlayerOrganization();
        Raiders.WastelandVigilance = new Alertness();
        Raiders.MiscGameData = new MiscData();
        GameData.isLoading = false;
        Application.quitRequested = false;
        // Loading any scene index rebuilds the test scene, so going back to the main menu reloads
        // it instead of failing.
        UnityEngine.SceneManagement.SceneManager.loader = index => Scene.Build();
        UIStatus.mapWindowOpen = UIStatus.operationWindowOpen = UIStatus.utilityWindowOpen = UIStatus.proceedBoxOpen = false;
        GameText.English();
        // A fixed seed keeps every test's random rolls the same from run to run.
        UnityEngine.Random.InitState(4);
        // With build false the scene is only emptied; StartTests uses this to clear up without
        // building a scene it won't use.
        if (build)
        {
            Scene.Build();
            Frame.Step();
        }
        // Exceptions raised while building are dropped, so a test's Assert.Empty(Frame.exceptions)
        // sees only those from its own steps.
        Frame.exceptions.Clear();
        Session = new Session(Output = new StringWriter());
    }

    // A new game from the main menu: the leader's points spent, the map seed entered (a shorter one set as the map
    // takes it), the game started and its first frames run. The party begins in its hideout, whose window pauses the game.
    public static Party NewGame(string seed = "1234567890")
    {
        NewScene();
        Run("click StartScreen.StartButton");
        while (Raiders.PlayerOperation.OrganizationPlayerCharacter.skillPoints > 0) Run("call GameSetupScreen.LevelUpStats 1");
        while (Raiders.PlayerOperation.OrganizationPlayerCharacter.leadershipPoints > 0) Run("call GameSetupScreen.LevelLeadership 0");
        Run("set GameSetupScreen.MapSeed " + seed, "call GameSetupScreen.ChangeMapSeed");
        if (seed.Length < 10) WorldMapHex.instance.sharableSeed = seed;
        Run("click GameSetupScreen.StartButton", "frames 45");
        // Auto save is off so a game writes saves only when a test asks; the auto save test turns
        // it back on.
        Raiders.MiscGameData.enableAutoSave = false;
        return Lists.PlayerPartyList[0];
    }

    // Runs input lines; returns what they printed
    public static string Run(params string[] lines)
    {
        // Start of this call's output. If 120 characters were already written and the lines print
        // 30 more, only those 30 are returned.
        int before = Output.ToString().Length;
        foreach (string line in lines) Session.Run(line);
        return Output.ToString().Substring(before);
    }
}
