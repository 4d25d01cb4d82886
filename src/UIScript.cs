/*
 * Exposes UI button handlers that forward to PlayGamesScript to unlock the first-death achievement
 * and show the achievements and leaderboard screens. Start publishes the instance through
 * Instance.
 */
using UnityEngine;

public class UIScript: MonoBehaviour
{ 
	public static UIScript Instance { get; private set; }
		
	void Start ()
	{ 
		// Instance stays null until Start has run, so other scripts must not read it before then.
		Instance = this;
		
	}
	
    public void UnlockAchi_first_death()
	{
		PlayGamesScript.UnlockAchievement(GPGSIds.achievement_the_first_death);
	}

	public void ShowAchievemnts()
	{
		PlayGamesScript.ShowAchievementUI();
	}

	public void ShowLeaderboard()
	{
		PlayGamesScript.ShowLeaderboardUI();
	}

}
