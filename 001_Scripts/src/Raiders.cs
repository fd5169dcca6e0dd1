/*
 * Holds the game's global state as static fields behind a singleton component. Awake keeps the
 * first instance, destroys duplicate objects and asks the screen controller to prepare the UI.
 * GameStart seeds alertness, chips, recipes, the world map and six accessory slots once per game.
 * GameReset replaces the organization, alertness and misc data when returning to the menu.
 */
using UnityEngine;

public class Raiders : MonoBehaviour
{

    public static Raiders instance;

    /// <summary>
    /// GameLists is not replaced by GameReset, unlike the three fields below it.
    /// </summary>
    public static Lists GameLists = new Lists();
    public static PlayerOrganization PlayerOperation = new PlayerOrganization();
    public static Alertness WastelandVigilance = new Alertness();

    public static MiscData MiscGameData = new MiscData();

    public WorldMapHex GameMapHex;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        ScreenController.instance.PrepareGameUIBeforeStart();
    }

    // initialize gam data when the game starts - happens once per game
    public void GameStart()
    {
        WastelandVigilance.InitializeStats();
        PlayerOperation.chips = GameData.startingChipsAmount;
        // The header refresh comes after chips are set, so it shows the starting amount.
        HeaderPanel.instance.UpdateStats();
        PlayerOperation.CreateInitialRecipes();

        GameMapHex.CreateNewMap();

        MiscGameData.gameStarted = true;

        // initialize accessories slots
        for (int i = 0; i < 6; i++)
        {
            Accessory newAccessory = new Accessory();
            newAccessory.InitializeNonCombatAccessory(i);
            PlayerOperation.OrganizationAccessories.Add(newAccessory);
        }
    }

    // reset global data - used when going back to main menu
    public void GameReset()
    {
        PlayerOperation = new PlayerOrganization();
        WastelandVigilance = new Alertness();
        MiscGameData = new MiscData();
    }



}
