/*
 * Wraps Unity's Social API; sign-in and score reports pass the success flag to one of two optional
 * callbacks.
 */
using UnityEngine;

namespace CyneVik.Utils
{
    /// <summary>
    /// Play Games calls through Social; a leaderboard index picks its id from GPGSIds.
    /// </summary>
    public static class GpGames
    {
        /// <summary>
        /// Index 0 and index 1 map to these two ids, and any other index throws when a score is
        /// reported.
        /// </summary>
        static readonly string[] leaderboards = { GPGSIds.leaderboard_test0, GPGSIds.leaderboard_test1 };

        public static void Auth(System.Action onSuccess, System.Action onFail)
        {
            Social.localUser.Authenticate(success => (success ? onSuccess : onFail)?.Invoke());
        }

        public static void ShowAchievementsUI()
        {
            Social.ShowAchievementsUI();
        }

        public static void ShowLeaderboardUI(int index)
        {
            Social.ShowLeaderboardUI();
        }

        public static void ReportLeaderboardScore(int index, long score, System.Action onSuccess, System.Action onFail)
        {
            Social.ReportScore(score, leaderboards[index], success => (success ? onSuccess : onFail)?.Invoke());
        }
    }
}
