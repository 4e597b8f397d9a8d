// Stand-in for Unity's Social API as Google Play Games serves it: a sign-in service, not rebuilt.
// The player is signed in at once; reported scores and achievement progress are kept in memory
// and printed when the achievements or leaderboard UI is shown.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Social
    {
        static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

        public static LocalUser localUser { get; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log($"Social: score {score} reported to {board}");
            scores[board] = score;
            callback(true);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log($"Social: {achievementID} at {progress}%");
            achievements[achievementID] = progress;
            callback(true);
        }

        public static void ShowAchievementsUI()
        {
            Debug.Log("Achievements:");
            foreach (var a in achievements) Debug.Log($"  {a.Key} {a.Value}%");
        }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("Leaderboards:");
            foreach (var s in scores) Debug.Log($"  {s.Key} {s.Value}");
        }
    }

    public class LocalUser
    {
        public void Authenticate(Action<bool> callback) => callback(true);
    }
}
