/*
 * Connects the game to Play Games. Start signs in once the object is active, and the static
 * helpers pass achievement, leaderboard and UI requests to the service. A request that fails is
 * only logged, so gameplay goes on unchanged, and a success prints nothing.
 */
using UnityEngine;
using GooglePlayGames;

public class PlayGamesScript : MonoBehaviour
{
    void Start ()
    {
        PlayGamesService.SignIn(success => { if (!success) Debug.Log("Play Games sign-in failed"); });
    }

    public static void IncrementAchievement(string id, int steps)
    {
        PlayGamesService.IncrementAchievement(id, steps, success => { if (!success) Debug.Log("Increment achievement failed: " + id); });
    }

    public static void UnlockAchievement(string id)
    {
        PlayGamesService.UnlockAchievement(id, success => { if (!success) Debug.Log("Unlock achievement failed: " + id); });
    }

    public static void AddScoreToLeaderboard(string leaderboardId, long score)
    {
        PlayGamesService.ReportScore(leaderboardId, score, success => { if (!success) Debug.Log("Leaderboard update failed: " + leaderboardId); });
    }

    public static void ShowAchievementUI()
    {
        PlayGamesService.ShowAchievementsUI();
    }

    public static void ShowLeaderboardUI()
    {
        PlayGamesService.ShowLeaderboardUI();
    }
}
