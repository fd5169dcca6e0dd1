using System;
using UnityEngine;

// The game's achievements.
public class SteamAchievements : MonoBehaviour
{
    const string Pending = "The start: host/, the main menu, a new game, save, load, options, quit and game over";

    public static SteamAchievements instance;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void ActivateAchievement(string _achievement)
    {
        throw new NotImplementedException(Pending);
    }
}
