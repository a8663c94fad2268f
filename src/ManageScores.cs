using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine.SocialPlatforms.GameCenter;


public class ManageScores : MonoBehaviour {

	private Dictionary<string, string> achievements;
	private Dictionary<string, string> scores;
	public ILeaderboard leaderboard;

	// Use this for initialization
	void Start () {
		// Activate makes Play Games the Social platform, so it must run before the Social calls
		// below.
		PlayGamesPlatform.Activate ();
		DontDestroyOnLoad(this.gameObject);
		// Keys are "1" to "14"; reportAchievement throws KeyNotFoundException for any other name.
		achievements = new Dictionary<string, string> ();
		achievements.Add ("1", "ACHIEVEMENT_ID_1");
		achievements.Add ("2", "ACHIEVEMENT_ID_2");
		achievements.Add ("3", "ACHIEVEMENT_ID_3");
		achievements.Add ("4", "ACHIEVEMENT_ID_4");
		achievements.Add ("5", "ACHIEVEMENT_ID_5");
		achievements.Add ("6", "ACHIEVEMENT_ID_6");
		achievements.Add ("7", "ACHIEVEMENT_ID_7");
		achievements.Add ("8", "ACHIEVEMENT_ID_8");
		achievements.Add ("9", "ACHIEVEMENT_ID_9");
		achievements.Add ("10", "ACHIEVEMENT_ID_10");
		achievements.Add ("11", "ACHIEVEMENT_ID_11");
		achievements.Add ("12", "ACHIEVEMENT_ID_12");
		achievements.Add ("13", "ACHIEVEMENT_ID_13");
		achievements.Add ("14", "ACHIEVEMENT_ID_14");

		// Keys are "1" to "9"; reportScore throws for any other name.
		scores = new Dictionary<string, string>();
		scores.Add ("1", "LEADERBOARD_ID_1");
		scores.Add ("2", "LEADERBOARD_ID_2");
		scores.Add ("3", "LEADERBOARD_ID_3");
		scores.Add ("4", "LEADERBOARD_ID_4");
		scores.Add ("5", "LEADERBOARD_ID_5");
		scores.Add ("6", "LEADERBOARD_ID_6");
		scores.Add ("7", "LEADERBOARD_ID_7");
		scores.Add ("8", "LEADERBOARD_ID_8");
		scores.Add ("9", "LEADERBOARD_ID_9");

		// Sign-in is asynchronous, and its result is only logged; later reports do not wait for
		// it.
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
		// The score is sent as a long to the leaderboard id looked up here.
		Social.ReportScore(score, scores[name], (bool success) => {
			if(success){
				Debug.Log("Reported score successfully");
			} else {
				Debug.Log("Failed to report score");
			} 
		}); 
	}

	public void reportAchievement (string achievementName) {
		// Progress 100 marks the achievement fully unlocked.
		Social.ReportProgress (achievements [achievementName], 100, (bool success) => {
			if(success){
				Debug.Log("Reported achievement successfully");
			} else {
				Debug.Log("Failed to report score");
			} 
		}); 
	}
}
