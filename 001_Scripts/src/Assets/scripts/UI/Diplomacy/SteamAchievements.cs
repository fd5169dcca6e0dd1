/*
 * Keeps one instance reachable through instance and unlocks an achievement by its Steam API name,
 * then calls StoreStats so the change is sent to Steam.
 */
using Steamworks;
using UnityEngine;

// The game's achievements, unlocked on Steam.
public class SteamAchievements : MonoBehaviour
{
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
        SteamUserStats.SetAchievement(_achievement);
        SteamUserStats.StoreStats();
    }
}
