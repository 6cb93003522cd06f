// Stand-in for the Steam client as Steamworks.NET exposes it: SteamAPI.Init succeeds and
// SteamUserStats keeps achievements and stats in memory. SteamManager (global namespace) is the
// component the scenes carry to say Steam is up.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Steamworks
{
    public static class SteamAPI
    {
        public static bool Init() => true;
    }

    public static class SteamUserStats
    {
        static readonly Dictionary<string, bool> achievements = new Dictionary<string, bool>();
        static readonly Dictionary<string, int> stats = new Dictionary<string, int>();

        static SteamUserStats() => Engine.Resetting += () => { achievements.Clear(); stats.Clear(); };

        public static bool RequestCurrentStats() => true;
        public static bool StoreStats() => true;

        public static bool SetAchievement(string name)
        {
            achievements[name] = true;
            return true;
        }

        public static bool ClearAchievement(string name)
        {
            achievements[name] = false;
            return true;
        }

        public static bool GetAchievement(string name, out bool achieved)
        {
            achievements.TryGetValue(name, out achieved);
            return true;
        }

        public static bool SetStat(string name, int data)
        {
            stats[name] = data;
            return true;
        }

        /// <summary>Stand-in only: the unlocked achievements and the stats, for the host's show.</summary>
        public static string Describe() =>
            $"achievements [{string.Join(", ", achievements.Where(a => a.Value).Select(a => a.Key))}], stats [{string.Join(", ", stats.Select(s => $"{s.Key}={s.Value}"))}]";

        /// <summary>Reads a stat (for the host and tests); false if it was never set.</summary>
        public static bool GetStat(string name, out int data) => stats.TryGetValue(name, out data);
    }
}

public class SteamManager : MonoBehaviour
{
    [NonSerialized] bool initialized;

    /// <summary>True once an enabled, active SteamManager exists whose SteamAPI.Init succeeded.</summary>
    public static bool Initialized
    {
        get
        {
            var manager = FindAnyObjectByType<SteamManager>();
            return manager != null && manager.initialized;
        }
    }

    void Awake() => initialized = Steamworks.SteamAPI.Init();
}
