using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The start and the menus, played from the host's scene: the main menu, a new game, save, load, delete, quick and
// auto saves, options, credits, back to the main menu, quit, the Raiderpedia, the header, tooltips and game over.
public class StartTests : IDisposable
{
    /// <summary>
    /// The path ends in a slash; it is trimmed before being passed to SavegameSettings as a folder.
    /// </summary>
    static string Saves => Application.persistentDataPath + "/SavedGames/";

    public StartTests()
    {
        Play.NewScene(build: false);
        // Every test starts with no saves, which the main menu's Continue and Load depend on.
        if (Directory.Exists(Saves)) Directory.Delete(Saves, true);
    }

    public void Dispose() => Play.NewScene(build: false);

    static string Run(params string[] lines) => Play.Run(lines);

    [Fact]
    public void TheMainMenuOffersANewGameAndLoadsOnlyWhenThereAreSaves()
    {
        Play.NewScene();
        Assert.True(StartScreen.instance.gameObject.activeSelf);
        Assert.False(TimePanel.instance.gameObject.activeSelf);
        // The click's reply is on the second line of its output. With no saves, Continue is
        // refused.
        Assert.Equal("(not available)", Run("click StartScreen.ContinueButton").Split('\n')[1].Trim());

        Run("click StartScreen.StartButton");
        Assert.False(StartScreen.instance.gameObject.activeSelf);
        Assert.True(Scene.Find("GameSetupScreen").gameObject.activeSelf);
        Run("call GameSetupScreen.Close");
        Assert.True(StartScreen.instance.gameObject.activeSelf);
    }

    // The setup screen's choices reach the game that starts: the leader, the totem, the loot setting and the map.
    [Fact]
    public void ANewGameStartsOnTheMapWithTheSetupsChoices()
    {
        Play.NewScene();
        Run("click StartScreen.StartButton", "set GameSetupScreen.GenderDropdown 0", "call GameSetupScreen.ChangeGender",
            "call GameSetupScreen.NextPortrait", "set GameSetupScreen.LeaderName Bob", "call GameSetupScreen.ChangeCharacterName",
            "set GameSetupScreen.PartyName Dust Dogs", "call GameSetupScreen.ChangePartyName", "call GameSetupScreen.NextBanner",
            "set GameSetupScreen.OriginDropdown 3", "call GameSetupScreen.ChangeOrigin", "set GameSetupScreen.LootDropdown 1");
        PlayerCharacter leader = Raiders.PlayerOperation.OrganizationPlayerCharacter;
        // Gender dropdown 0 gives a male leader, and loot dropdown 1 gives a cruelty level of 2.
        Assert.Equal((true, "Bob", "Dust Dogs", 2), (leader.playerMale, leader.playerName, Raiders.PlayerOperation.organizationName, leader.crueltyLevel));
        // Start is refused while skill or leadership points are still unspent.
        Assert.Equal("(not available)", Run("click GameSetupScreen.StartButton").Split('\n')[1].Trim());

        while (leader.skillPoints > 0) Run("call GameSetupScreen.LevelUpStats 1");
        while (leader.leadershipPoints > 0) Run("call GameSetupScreen.LevelLeadership 0");
        string map = Run("set GameSetupScreen.MapSeed 1234567890", "call GameSetupScreen.ChangeMapSeed", "click GameSetupScreen.StartButton", "frames 45");

        Unit bob = Assert.Single(Lists.PlayerUnits, u => u.isPlayerLeader);
        Assert.Equal(("Bob", true), (bob.unitName, bob.isMale));
        Assert.Contains(bob, Lists.PlayerPartyList[0].UnitsAttached);
        Assert.Equal("1234567890", WorldMapHex.instance.sharableSeed);
        Assert.Contains("HeaderPanel/GoldLabel: 2,000", map);
        Assert.Contains("TimePanel/DayLabel: January 1, 2101", map);
        Assert.Contains("UnitTracker/UnitContent/UI-RightBarBoxUnit/TextLabel: Bob", map);
        Assert.Empty(Frame.exceptions);
    }

    // A save to a new slot, then over it: its files hold the game, and its box shows it
    [Fact]
    public void AGameIsSavedToANewSlotAndOverwritten()
    {
        Play.NewGame();
        Run("call BanditBaseWindow.Close", "click ScreenController.MenuButton", "call MenuWindow.SaveClick",
            "click MenuWindow.SavingScreen.grid[0].NewSaveBox.SaveButton", "frames 30");
        // The first new save takes slot 1 and writes both the game file and its details file.
        Assert.True(File.Exists(Saves + "SaveGame-1.sav") && File.Exists(Saves + "Details-1.sav"));

        Raiders.PlayerOperation.chips = 1234;
        string boxes = Run("click ScreenController.MenuButton", "call MenuWindow.SaveClick");
        Assert.Contains("UI-Save-Box/SaveTypeLabel: [Regular Save]", boxes);
        // The first save now sits at grid[1]; grid[0] stays the new-save box. Overwriting it has
        // to be confirmed.
        Run("call MenuWindow.SavingScreen.grid[1].SaveBox.SaveSlot", "click ProceedBoxUtility.YesButtonDelete", "frames 30");
        // The chips are read straight from the file, so the check shows the overwrite reached the
        // disk.
        Assert.Equal(1234, new SavegamePro.Savegame(new SavegamePro.SavegameSettings("SaveGame-1", Saves.TrimEnd('/'))).Load<PlayerOrganization>("PlayerOperation").chips);
        Assert.Empty(Frame.exceptions);
    }

    // Loading from the menu brings the saved world back: the party where it stood, its raiders, the clock and the chips
    [Fact]
    public void ALoadedGameIsTheGameThatWasSaved()
    {
        Play.NewGame();
        Run("call BanditBaseWindow.Close", "frames 25");
        Party party = Lists.PlayerPartyList[0];
        Run("click ScreenController.MenuButton", "call MenuWindow.SaveClick", "click MenuWindow.SavingScreen.grid[0].NewSaveBox.SaveButton", "frames 30");
        // The clock is taken from the file as saved, then compared with GameTime's save string
        // after the load.
        string clock = new SavegamePro.Savegame(new SavegamePro.SavegameSettings("SaveGame-1", Saves.TrimEnd('/'))).Load<string>("GameTime");
        var saved = (party.transform.position, string.Join(",", party.UnitsAttached.Select(u => u.unitName)), clock, Raiders.PlayerOperation.chips);

        Raiders.PlayerOperation.chips = 5;
        // The party is moved and the chips changed, so the world differs from the save before it
        // is loaded.
        Run("mouse 1500 1400", "frames 40", "click ScreenController.MenuButton", "call MenuWindow.LoadClick",
            "call MenuWindow.LoadingScreen.grid[0].SaveBox.SaveSlot");
        while (GameData.isLoading) Frame.Step();
        party = Lists.PlayerPartyList[0];
        Assert.Equal(saved, (party.transform.position, string.Join(",", party.UnitsAttached.Select(u => u.unitName)), GameTime.instance.SaveString(), Raiders.PlayerOperation.chips));
        Assert.Single(Lists.PlayerPartyList);
        // The right bar holds exactly one box per player unit after the load, with none left over
        // from before it.
        Assert.Equal(Lists.PlayerUnits, UnitTracker.instance.UnitContent.GetComponentsInChildren<RightBarBoxUnit>().Select(b => b.UnitAttached));
        Assert.False(GameData.isLoading);
        Assert.Empty(Frame.exceptions);
    }

    [Fact]
    public void ASaveIsDeleted()
    {
        Play.NewGame();
        Run("call BanditBaseWindow.Close", "key F5", "frames 30", "click ScreenController.MenuButton", "call MenuWindow.SaveClick",
            "click MenuWindow.SavingScreen.grid[0].NewSaveBox.SaveButton", "frames 30", "click ScreenController.MenuButton");
        Assert.Contains("[Quick Save]", Run("call MenuWindow.LoadClick"));

        // In this list grid[1] is the slot-1 save. Deleting it removes both of its files and
        // leaves the quick save.
        Run("call MenuWindow.LoadingScreen.grid[1].SaveBox.DeleteGameButton", "click ProceedBoxUtility.YesButtonDelete");
        Assert.False(File.Exists(Saves + "SaveGame-1.sav") || File.Exists(Saves + "Details-1.sav"));
        Assert.True(File.Exists(Saves + "SaveGame-quick.sav"));
    }

    // The newest save deleted from the main menu's load list: Continue then loads the save that is left
    [Fact]
    public void ContinueLoadsTheNewestSaveLeftAfterADelete()
    {
        Play.NewGame();
        Run("call BanditBaseWindow.Close", "key F5", "frames 30");
        int quickChips = Raiders.PlayerOperation.chips;
        // The regular save holds 1234 chips and the quick save holds quickChips, so the chips show
        // which save Continue loaded.
        Raiders.PlayerOperation.chips = 1234;
        Run("click ScreenController.MenuButton", "call MenuWindow.SaveClick", "click MenuWindow.SavingScreen.grid[0].NewSaveBox.SaveButton", "frames 30");

        // A new scene brings the game back to the main menu, with both saves still on disk.
        Play.NewScene();
        Run("click StartScreen.LoadButton", "call MenuWindow.LoadingScreen.grid[1].SaveBox.DeleteGameButton", "click ProceedBoxUtility.YesButtonDelete",
            "call MenuWindow.Close", "click StartScreen.ContinueButton", "frames 5");
        while (GameData.isLoading) Frame.Step();
        Assert.Equal(quickChips, Raiders.PlayerOperation.chips);
        Assert.Equal("quick", ((MenuWindow)Scene.Find("MenuWindow")).newestSaveSlot);
    }

    // F5 saves to the quick slot, F9 loads it: the party is back where it was; neither works over a window
    [Fact]
    public void QuickSaveAndQuickLoad()
    {
        Play.NewGame();
        // With the hideout window still open, F5 writes nothing.
        Run("key F5", "frames 30");
        Assert.False(File.Exists(Saves + "SaveGame-quick.sav"));
        Run("call BanditBaseWindow.Close", "key F5", "frames 30");
        Vector3 start = Lists.PlayerPartyList[0].transform.position;

        Run("mouse 1500 1400", "frames 30");
        // The party must have moved, or the F9 check below would prove nothing.
        Assert.NotEqual(start, Lists.PlayerPartyList[0].transform.position);
        Run("key F9", "frames 60");
        Assert.Equal(start, Lists.PlayerPartyList[0].transform.position);
        Assert.Empty(Frame.exceptions);
    }

    // A whole day played: the auto save is written at its hour
    [Fact]
    public void TheGameSavesItselfOnceADay()
    {
        Play.NewGame();
        Raiders.MiscGameData.enableAutoSave = true;
        Run("call BanditBaseWindow.Close", "call TimePanel.GameSpeedClick", "call TimePanel.GameSpeedClick");
        // The loop stops as soon as the auto save appears; 800 frames is its limit.
        for (int i = 0; i < 800 && !File.Exists(Saves + "SaveGame-auto.sav"); i++) Frame.Step();
        Assert.True(File.Exists(Saves + "SaveGame-auto.sav"));
    }

    // The volumes set on the options screen are kept in PlayerPrefs and shown again
    [Fact]
    public void OptionsKeepTheVolumes()
    {
        Play.NewScene();
        Run("click StartScreen.OptionsButton", "set MenuWindow.OptionsManagementScreen.MusicSlider 0.3",
            "set MenuWindow.OptionsManagementScreen.CombatMusicToggle false");
        // The combat music toggle is stored as an int, with 0 for off.
        Assert.Equal((0.3f, 0), (PlayerPrefs.GetFloat("musicVolume"), PlayerPrefs.GetInt("combatMusic")));
        Assert.Equal(0.3f, MusicSounds.instance.GetComponent<AudioSource>().volume);

        Play.NewScene();
        // In the new scene the slider shows the volume read back from PlayerPrefs.
        Assert.Contains("MusicSlider: 0.3", Run("click StartScreen.OptionsButton"));
        // PlayerPrefs outlive the scene, so the options are set back to 0.8 and on for the tests
        // that follow.
        Run("set MenuWindow.OptionsManagementScreen.MusicSlider 0.8", "set MenuWindow.OptionsManagementScreen.CombatMusicToggle true");
    }

    // The menu window's save and load are held in its buttons' container, hidden with it on the main menu
    [Fact]
    public void TheMainMenusOptionsOfferNoSave()
    {
        Play.NewScene();
        Run("click StartScreen.OptionsButton");
        // The save button is hidden along with its container, so the click is reported as not
        // shown.
        Assert.Contains("(not shown)", Run("click MenuWindow.SaveButton"));
    }

    [Fact]
    public void TheOperationsMenuTogglesItsPanel()
    {
        Play.NewScene();
        // The panel is compared with its state before the click, whichever state that was.
        bool shown = ((OperationsMenu)Scene.Find("OperationsMenu")).Panel.activeSelf;
        Run("click OperationsMenu.ToggleButton");
        Assert.NotEqual(shown, ((OperationsMenu)Scene.Find("OperationsMenu")).Panel.activeSelf);
    }

    // A game the player paused stays paused when the organisation window is opened and closed; a pause the window
    // made itself ends with it
    [Fact]
    public void TheOrganisationWindowKeepsThePlayersPause()
    {
        Play.NewGame();
        Run("call BanditBaseWindow.Close", "click TimePanel.PauseButton", "click OperationWindow.LedgerButton", "click OperationWindow.CloseButton");
        Assert.True(TimePanel.instance.timePaused);

        // The player's pause is lifted first, so the pause seen next is the one the window makes.
        Run("click TimePanel.PlayButton", "click OperationWindow.LedgerButton");
        Assert.True(TimePanel.instance.timePaused);
        Run("click OperationWindow.CloseButton");
        Assert.False(TimePanel.instance.timePaused);
    }

    [Fact]
    public void CreditsAreShownFromTheMenu()
    {
        Play.NewScene();
        Run("call MenuWindow.Open");
        Assert.Contains("[shown] MenuWindow/CreditsScreen", Run("call MenuWindow.CreditsClick"));
        Assert.False(((MenuWindow)Scene.Find("MenuWindow")).ButtonsContainer.activeSelf);
    }

    // Back to the main menu: the scene is loaded again and the game's data starts over
    [Fact]
    public void BackToTheMainMenuStartsOver()
    {
        Play.NewGame();
        // Going to the main menu loads the scene again, which rebuilds it through the loader set
        // in Play.NewScene.
        Run("call BanditBaseWindow.Close", "call MenuWindow.Open", "call MenuWindow.MainMenuClick", "click ProceedBoxUtility.YesButton", "frames 10");
        Assert.True(StartScreen.instance.gameObject.activeSelf);
        Assert.Empty(Lists.PlayerPartyList);
        Assert.False(Raiders.MiscGameData.gameStarted);
        // The game started with 2,000 chips, so 0 shows the data was reset.
        Assert.Equal(0, Raiders.PlayerOperation.chips);
        Assert.Empty(Frame.exceptions);
    }

    [Fact]
    public void QuitAsksFirst()
    {
        Play.NewScene();
        Run("click StartScreen.ExitButton", "click ProceedBoxUtility.NoButton");
        Assert.False(Application.quitRequested);
        Run("click StartScreen.ExitButton", "click ProceedBoxUtility.YesButton");
        Assert.True(Application.quitRequested);
    }

    // The Raiderpedia pauses the game while it is read
    [Fact]
    public void TheRaiderpediaExplainsTheWasteland()
    {
        Play.NewGame();
        Run("call BanditBaseWindow.Close");
        string page = Run("click ScreenController.RaiderPediaButton", "call Raiderpedia.RaiderpediaLineItems[3].RaiderpediaLineClick 3");
        // Only the first line of the page text is compared.
        Assert.Contains("Raiderpedia/RightPanelText: " + GameText.rp3.Split('\n')[0], page);
        Assert.True(TimePanel.instance.timePaused);
        Run("call Raiderpedia.Close");
        Assert.False(TimePanel.instance.timePaused);
    }

    // The header shows the vigilance, the fear and the chips as they change; its vigilance icon explains itself
    [Fact]
    public void TheHeaderAndItsTooltips()
    {
        Play.NewGame();
        Raiders.PlayerOperation.AdjustChips(500);
        Raiders.PlayerOperation.AddFear(true, 40, false);
        string header = Run("frames 1");
        // The label shows the chips with group separators, as "n0" formats them.
        Assert.Contains("HeaderPanel/GoldLabel: " + Raiders.PlayerOperation.chips.ToString("n0"), header);
        Assert.NotEqual(4000, Raiders.PlayerOperation.chips);
        // Only the part before the slash is checked; what follows it is left out.
        Assert.Contains("HeaderPanel/FearLabel: " + Raiders.PlayerOperation.fear + "/", header);

        Assert.Contains("Tooltip/ToolTipText: " + Raiders.WastelandVigilance.GetVigilanceTooltip().Split('\n')[0], Run("hover HeaderPanel.InfamyImage"));
    }

    // Retiring ends the game: the score and the leader's story are shown
    [Fact]
    public void RetiringTheLeaderEndsTheGameWithItsScoreAndStory()
    {
        Play.NewGame();
        string end = Run("call BanditBaseWindow.Close", "call OperationWindow.ShowRaiders", "click Tutorial.CloseButton",
            "call OperationWindow.RaidersSubScreen.BanditView.RetireLeader", "click ProceedBox.YesButton");
        Assert.Contains("GameOverScreen/EndingLabel: " + GameText.youHaveRetired, end);
        // A game retired right after it starts scores 4,000.
        Assert.Contains("Final Score: 4,000", end);
        Assert.Contains("GameOverScreen/StoryLabel: " + GameOverScore.characterStory.Split('\n')[0], end);
        Assert.True(Raiders.MiscGameData.leaderIsRetired);
    }
}
