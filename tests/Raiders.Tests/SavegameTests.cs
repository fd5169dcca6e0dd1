using System.Collections.Generic;
using System.IO;
using SavegamePro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests in the assembly run one at a time, because they share the game's static data, the scene
/// and the data folder.
/// </summary>
public class SavegameTests
{
    // What SaveLoad.Save writes (the organisation, a party's position, the recipe lists) reads back equal from disk.
    [Fact]
    public void TheGamesOwnStateReadsBackFromDisk()
    {
        // Each test gets a random folder, so one test never reads another's save file.
        string folder = Path.Combine(Path.GetTempPath(), "raiders-save-" + Path.GetRandomFileName());
        Raiders.PlayerOperation = new PlayerOrganization { chips = 1234, fear = 56, organizationName = "The Dust" };
        var recipe = new Recipe();
        recipe.InitializeRecipe(10, 100, 3);

        var savegame = new Savegame(new SavegameSettings("SaveGame-1", folder));
        savegame.Save("PlayerOperation", Raiders.PlayerOperation);
        savegame.Save("PlayerPartyPosition-0", new Vector3(1.5f, -2f, 0.25f));
        savegame.Save("WeaponRecipes", new List<Recipe> { recipe });
        // The second Savegame below shares only the name and folder with this one, so the values
        // reach it through the written file.
        savegame.WriteToDisk();

        var loaded = new Savegame(new SavegameSettings("SaveGame-1", folder));
        var organisation = loaded.Load<PlayerOrganization>("PlayerOperation");
        Assert.Equal((1234, 56, "The Dust"), (organisation.chips, organisation.fear, organisation.organizationName));
        Assert.Equal(new Vector3(1.5f, -2f, 0.25f), loaded.Load<Vector3>("PlayerPartyPosition-0"));
        Recipe read = Assert.Single(loaded.Load<List<Recipe>>("WeaponRecipes"));
        // The fields are compared one by one, because the recipe read back is a different object
        // from the one saved.
        Assert.Equal((recipe.recipeCategory, recipe.weaponDamage, recipe.steelRequired), (read.recipeCategory, read.weaponDamage, read.steelRequired));
    }

    /// <summary>
    /// Nothing was written to this folder. Loading a key that was never saved throws
    /// ArgumentException instead of returning a default.
    /// </summary>
    [Fact]
    public void AKeyNeverSavedIsRefused()
    {
        var savegame = new Savegame(new SavegameSettings("Empty", Path.Combine(Path.GetTempPath(), "raiders-save-" + Path.GetRandomFileName())));
        Assert.Throws<System.ArgumentException>(() => savegame.Load<int>("TrapCount"));
    }

    // A save file cut short on disk is read as a corrupt, empty save: its keys are missing, nothing is thrown on opening it
    [Fact]
    public void ASaveFileCutShortReadsAsEmpty()
    {
        var settings = new SavegameSettings("SaveGame-1", Path.Combine(Path.GetTempPath(), "raiders-save-" + Path.GetRandomFileName()));
        var savegame = new Savegame(settings);
        savegame.Save("SaveName", "The Dust");
        savegame.WriteToDisk();
        byte[] bytes = File.ReadAllBytes(settings.FullFilePath);
        // Only the first half of the file is kept; a 200-byte save becomes 100 bytes.
        File.WriteAllBytes(settings.FullFilePath, bytes[..(bytes.Length / 2)]);

        // Opening the cut file throws nothing. The failure comes only when a key is loaded.
        var loaded = new Savegame(settings);
        Assert.Throws<System.ArgumentException>(() => loaded.Load<string>("SaveName"));
    }
}
