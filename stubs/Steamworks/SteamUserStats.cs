// Stand-in for the Steam client's user stats (achievements): not Steam. It records the achievements the game
// unlocks and stores; no Steam client or server is reached.
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamUserStats
    {
        /// <summary>Achievements unlocked so far, and those stored (as Steam would keep them).</summary>
        public static readonly HashSet<string> unlocked = new HashSet<string>(), stored = new HashSet<string>();

        public static bool SetAchievement(string name)
        {
            unlocked.Add(name);
            // Always true here, even for names Steam would reject.
            return true;
        }

        public static bool StoreStats()
        {
            stored.UnionWith(unlocked);
            return true;
        }
    }
}
