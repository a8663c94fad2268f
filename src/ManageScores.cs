/*
 * Connects the game to Google Play Games through Unity's Social API and lets other scripts report
 * scores and achievements by short string keys. Start activates the platform, fills two tables
 * that map keys to service ids, then begins sign-in. reportScore and reportAchievement look ids up
 * in those tables, so they only work after Start has run. Results come back through callbacks that
 * only log.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine.SocialPlatforms.GameCenter;


public class ManageScores : MonoBehaviour {

	/// <summary>
	/// Keys "1" to "9" are the board size and difficulty pairs, "10" to "12" are playtime and "13"
	/// to "14" are game overs; an unknown key makes the lookup throw.
	/// </summary>
	private Dictionary<string, string> achievements;
	private Dictionary<string, string> scores;
	public ILeaderboard leaderboard;

	// Use this for initialization
	void Start () {
		// Activate comes before Authenticate so that the Social calls below go to Play Games.
		PlayGamesPlatform.Activate ();
		DontDestroyOnLoad(this.gameObject);
		achievements = new Dictionary<string, string> ();
		achievements.Add ("1", GPGSIds.achievement_10_x_10_simple);
		achievements.Add ("2", GPGSIds.achievement_10_x_10_middle);
		achievements.Add ("3", GPGSIds.achievement_10_x_10_hard);
		achievements.Add ("4", GPGSIds.achievement_12_x_12_simple);
		achievements.Add ("5", GPGSIds.achievement_12_x_12_middle);
		achievements.Add ("6", GPGSIds.achievement_12_x_12_hard);
		achievements.Add ("7", GPGSIds.achievement_15_x_15_simple);
		achievements.Add ("8", GPGSIds.achievement_15_x_15_middle);
		achievements.Add ("9", GPGSIds.achievement_15_x_15_hard);
		achievements.Add ("10", GPGSIds.achievement_10_minutes_playtime);
		achievements.Add ("11", GPGSIds.achievement_30_minutes_playtime);
		achievements.Add ("12", GPGSIds.achievement_60_minutes_playtime);
		achievements.Add ("13", GPGSIds.achievement_5_game_overs);
		achievements.Add ("14", GPGSIds.achievement_15_game_overs);

		// Only keys "1" to "9" exist here, matching the first nine achievement keys, so passing
		// "10" or higher to reportScore throws.
		scores = new Dictionary<string, string>();
		scores.Add ("1", GPGSIds.leaderboard_10_x_10_simple);
		scores.Add ("2", GPGSIds.leaderboard_10_x_10_middle);
		scores.Add ("3", GPGSIds.leaderboard_10_x_10_hard);
		scores.Add ("4", GPGSIds.leaderboard_12_x_12_simple);
		scores.Add ("5", GPGSIds.leaderboard_12_x_12_middle);
		scores.Add ("6", GPGSIds.leaderboard_12_x_12_hard);
		scores.Add ("7", GPGSIds.leaderboard_15_x_15_simple);
		scores.Add ("8", GPGSIds.leaderboard_15_x_15_middle);
		scores.Add ("9", GPGSIds.leaderboard_15_x_15_hard);

		Social.localUser.Authenticate(ProcessAuthentication);
	}


	void ProcessAuthentication (bool success) {
		if (success) {
			Debug.Log ("Authenticated, checking achievements");	
		} else {
			Debug.Log ("Failed to authenticate");
		}
	}

	public void showLeaderboard () {
		Social.ShowLeaderboardUI();
	}

	public void showAchievements () {
		Social.ShowAchievementsUI ();
	}

	public void reportScore (string name, int score) {
		// name must be one of the keys in scores; the int score is widened to a long for the call.
		Social.ReportScore(score, scores[name], (bool success) => {
			if(success){
				Debug.Log("Reported score successfully");
			} else {
				Debug.Log("Failed to report score");
			} 
		}); 
	}

	public void reportAchievement (string achievementName) {
		// A progress value of 100 marks the achievement as fully unlocked.
		Social.ReportProgress (achievements [achievementName], 100, (bool success) => {
			if(success){
				Debug.Log("Reported achievement successfully");
			} else {
				Debug.Log("Failed to report score");
			} 
		}); 
	}
}
