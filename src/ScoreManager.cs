/*
 * Keeps the current and best score for the scene and shows them on whichever Text fields are
 * assigned. AddScore and ResetScore change the score; Update copies it to the labels, unlocks
 * score achievements in the Game scene, and once UiManager reports game over writes an improved
 * best score to PlayerPrefs and the leaderboard.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public Text scoreTxt;
    public Text yourScoreTxt;
    public Text bestScoreTxt;
    public Text bestScoreTxtGO;
    public Text coinsTxt;
    public UiManager uImanagerScript;
    private int cash;


    private string sceneName;
    private int score;
    private int bestScore;
    /// <summary>
    /// Best score last written; compared with bestScore so that a finished run saves only once, and
    /// only when it beats the stored value.
    /// </summary>
    private int bestScoreSaved;

    void Start()
    {
        Scene scene = SceneManager.GetActiveScene();
        sceneName = scene.name;
        Load();

    }
    void Update()
    {
        if (sceneName == "Game")
        {
            scoreTxt.text = "Score: " + score;
            bestScoreTxtGO.text = "Best: " + bestScore;
            // Unlocks are requested every frame while the score stays above a threshold; a score
            // of 350 requests levels 1 and 2 again on each frame.
            if (score >= 100)
            {
                PlayGamesScript.UnlockAchievement("ACHIEVEMENT_COMMANDER_LEVEL_1_ID");
            }
            if (score >= 300)
            {
                PlayGamesScript.UnlockAchievement("ACHIEVEMENT_COMMANDER_LEVEL_2_ID");
            }
            if (score >= 600)
            {
                PlayGamesScript.UnlockAchievement("ACHIEVEMENT_COMMANDER_LEVEL_3_ID");
            }
            if (score >= 900)
            {
                PlayGamesScript.UnlockAchievement("ACHIEVEMENT_COMMANDER_LEVEL_4_ID");
            }
            if (score >= 1200)
            {
                PlayGamesScript.UnlockAchievement("ACHIEVEMENT_COMMANDER_LEVEL_5_ID");
            }
            if (score >= 1800)
            {
                PlayGamesScript.UnlockAchievement("ACHIEVEMENT_COMMANDER_LEVEL_6_ID");
            }
        }

        bestScoreTxt.text = "Best: " + bestScore;
        if (yourScoreTxt != null)
        {
            yourScoreTxt.text = "Your Score: " + score;
        }
        if (coinsTxt != null)
        {
            // Cash is re-read from PlayerPrefs every frame, so any saved change shows at once.
            cash= PlayerPrefs.GetInt("cash");
            coinsTxt.text = "Cash: " + cash;
        }



        if (score > bestScore)
        {
            bestScore = score;
        }
        if (uImanagerScript.CheckGameOver() && bestScore > bestScoreSaved&&sceneName=="Game")
        {
            Save();
            bestScoreSaved = bestScore;
        }




    }
    public void AddScore(int x)
    {
        score += x;
    }
    public void ResetScore()
    {
        score = 0;
    }
    void Save()
    {
        PlayerPrefs.SetInt("BestScore", bestScore);
        PlayGamesScript.AddScoreToLeaderboard("LEADERBOARD_BEST_SCORE_ID", bestScore);
       
        Debug.Log("Leaderboard Update skore");
    }
    void Load()
    {
        bestScoreSaved = PlayerPrefs.GetInt("BestScore");
        bestScore = bestScoreSaved;
    }

    

}
