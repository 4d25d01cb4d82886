/*
 * Tests for the end of a run: deaths, the saved best score, leaderboard and achievement posts, and
 * the countdown to ads. Every test calls Boot first and writes the PlayerPrefs it needs before the
 * first Load or Game call. Play is then advanced with Run or Step. Results are read back from
 * PlayerPrefs, PlayGamesService's static records and the text Log.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static G;

/// <summary>Deaths, the best score and the ads after deaths.</summary>
public class GameOverTests
{
    /// <summary>
    /// Runs twice, with a saved best below the score reached (5) and above it (50). After 0.5 s the
    /// meteor has been shot for 10 points, but the saved best is still unchanged. After 2 s more
    /// the test expects max(best, 10): 10 in the first pass and 50 in the second. A leaderboard
    /// post is expected only in the first pass, where best &lt; 10.
    /// </summary>
    [Fact]
    public void BestScoreIsSavedOnlyAfterGameOverAndOnlyWhenBeaten()
    {
        foreach (int best in new[] { 5, 50 })
        {
            Boot();
            PlayerPrefs.SetInt("BestScore", best);
            Load(1, 2);
            Spawn(Get<Spawner>().smallMeteor, 0, 1.5f);
            Run(0.5f);
            Assert.Equal("Score: 10", Txt("Score"));
            Assert.Equal(best, PlayerPrefs.GetInt("BestScore"));
            Run(2);
            Assert.Equal(System.Math.Max(best, 10), PlayerPrefs.GetInt("BestScore"));
            Assert.Equal(best < 10, PlayGamesService.BestScores.ContainsKey("LEADERBOARD_BEST_SCORE_ID"));
        }
    }

    [Fact]
    public void CommanderAchievementsUnlockAtTheirScores()
    {
        Boot();
        Game();
        // 300 points must be enough for the level 2 achievement and not for level 3. The test
        // gives one Step before checking.
        Get<ScoreManager>().AddScore(300);
        Step();
        Assert.Contains("ACHIEVEMENT_COMMANDER_LEVEL_2_ID", PlayGamesService.UnlockedAchievements);
        Assert.DoesNotContain("ACHIEVEMENT_COMMANDER_LEVEL_3_ID", PlayGamesService.UnlockedAchievements);
    }

    [Fact]
    public void TheEighthDeathShowsAnAdAndRestartsTheCount()
    {
        Boot();
        // lifeToAds counts down by one per death. From 2, the first death leaves 1 and shows no
        // ad. The second death comes after PlayAgainBtn has restored timeScale 1. It logs the
        // video ad and refills the count to 8.
        PlayerPrefs.SetInt("lifeToAds", 2);
        Game();
        Run(2.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("lifeToAds"));
        Assert.DoesNotContain("Ad shown", Log.ToString());
        Click("PlayAgainBtn");
        Step();
        Assert.Equal(1f, Time.timeScale);
        Run(2.5f);
        Assert.Contains("Ad shown: video", Log.ToString());
        Assert.Equal(8, PlayerPrefs.GetInt("lifeToAds"));
    }

    [Fact]
    public void DonorDeathsNeitherCountNorShowAds()
    {
        Boot();
        // With donor set to 1, a death leaves lifeToAds at 0 and logs no ad, though the game-over
        // panel still appears.
        PlayerPrefs.SetInt("donor", 1);
        PlayerPrefs.SetInt("lifeToAds", 0);
        Game();
        Run(2.5f);
        Assert.NotNull(Find("GameOverPanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("lifeToAds"));
        Assert.DoesNotContain("Ad shown", Log.ToString());
    }

    [Fact]
    public void MeteorsEnemiesAndEnemyShotsKillTheShipInItsWeaponColour()
    {
        // Each killer is tried on a fresh Boot: small meteor, big meteor, enemy, and the first
        // object the enemy's child spawner shoots. Each is spawned on the ship. With typeOfWeapon
        // 3, exactly one ExplosionYellow is expected each time.
        for (int killer = 0; killer < 4; killer++)
        {
            Boot();
            PlayerPrefs.SetInt("typeOfWeapon", 3);
            Player p = Game();
            GameObject enemy = Get<SpawnerEnemy>().Enemies[0];
            GameObject[] killers = { Get<Spawner>().smallMeteor, Get<Spawner>().bigMeteor, enemy,
                enemy.transform.GetChild(0).GetComponent<SpawnerUniversal>().ObjectsToSpawn[0] };
            Spawn(killers[killer], p.transform.position.x, p.transform.position.y);
            Step(2);
            Assert.False(p.gameObject.activeSelf);
            Assert.NotNull(Find("GameOverPanel"));
            Assert.Equal(1, Count("ExplosionYellow(Clone)"));
        }
    }
}
