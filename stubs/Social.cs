// Stand-in for Unity's Social API, which the Google Play Games service serves on Android. Sign-in
// answers success, or failure where STANDIN_SIGN_IN_FAILS is set; the reports answer success and
// are recorded; the achievement and leaderboard screens print what was recorded.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>Every ReportProgress call, in order: achievement id and progress.</summary>
        public static readonly List<(string id, double value)> Achievements = new List<(string id, double value)>();
        /// <summary>Every ReportScore call, in order: leaderboard id and score.</summary>
        public static readonly List<(string id, long value)> Scores = new List<(string id, long value)>();

        public static LocalUser localUser { get; } = new LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Achievements.Add((achievementID, progress));
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Scores.Add((board, score));
            callback(true);
        }

        public static void ShowAchievementsUI() =>
            Console.WriteLine("achievements: " + string.Join(", ", Achievements.Select(a => a.id).Distinct()));

        public static void ShowLeaderboardUI() =>
            Console.WriteLine("leaderboards: " + string.Join(", ", Scores.GroupBy(s => s.id).Select(g => $"{g.Key} {g.Max(s => s.value)}")));
    }

    public class LocalUser
    {
        public void Authenticate(Action<bool> callback) =>
            callback(string.IsNullOrEmpty(Environment.GetEnvironmentVariable("STANDIN_SIGN_IN_FAILS")));
    }
}
