// Stand-in for the Play Games service (the outside plugin and its server): sign-in, achievements and leaderboards held in memory.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
    public static class PlayGamesService
    {
        static readonly Dictionary<string, int> steps = new Dictionary<string, int>();
        static readonly HashSet<string> unlocked = new HashSet<string>();
        static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

        public static bool IsSignedIn { get; private set; }
        public static IReadOnlyDictionary<string, int> AchievementSteps => steps;
        public static IReadOnlySet<string> UnlockedAchievements => unlocked;
        public static IReadOnlyDictionary<string, long> BestScores => bestScores;

        /// <summary>
        /// Sign-in always succeeds at once with true here, while real Play Games sign-in can fail
        /// or be cancelled.
        /// </summary>
        public static void SignIn(Action<bool> callback)
        {
            IsSignedIn = true;
            callback?.Invoke(true);
        }

        // Signs out and forgets everything (for tests).
        public static void Reset()
        {
            IsSignedIn = false;
            steps.Clear();
            unlocked.Clear();
            bestScores.Clear();
        }

        public static void UnlockAchievement(string id, Action<bool> callback)
        {
            if (!IsSignedIn) { callback?.Invoke(false); return; }
            steps.TryAdd(id, 0);
            unlocked.Add(id);
            callback?.Invoke(true);
        }

        public static void IncrementAchievement(string id, int stepsToAdd, Action<bool> callback)
        {
            if (!IsSignedIn) { callback?.Invoke(false); return; }
            steps.TryGetValue(id, out int n);
            steps[id] = n + stepsToAdd;
            callback?.Invoke(true);
        }

        public static void ReportScore(string boardId, long score, Action<bool> callback)
        {
            if (!IsSignedIn) { callback?.Invoke(false); return; }
            if (!bestScores.TryGetValue(boardId, out long best) || score > best)
                bestScores[boardId] = score;
            callback?.Invoke(true);
        }

        /// <summary>
        /// Only writes the stored steps to the debug log, where the real Play Games plugin opens
        /// its achievements screen.
        /// </summary>
        public static void ShowAchievementsUI()
        {
            if (!IsSignedIn) { Debug.Log("Play Games: not signed in"); return; }
            foreach (var a in steps)
                Debug.Log("Achievement " + a.Key + ": steps " + a.Value + ", unlocked " + unlocked.Contains(a.Key));
        }

        public static void ShowLeaderboardUI()
        {
            if (!IsSignedIn) { Debug.Log("Play Games: not signed in"); return; }
            foreach (var b in bestScores)
                Debug.Log("Leaderboard " + b.Key + ": best " + b.Value);
        }
    }
}
