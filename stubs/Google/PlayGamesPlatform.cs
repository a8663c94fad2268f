// Stand-in for the Google Play Games plugin's platform: there is no Play Games service here. Signing in
// succeeds; it keeps the best score of each leaderboard and the unlocked achievements, and logs them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform instance;
		readonly SortedDictionary<string, long> scores = new SortedDictionary<string, long>();
		readonly SortedSet<string> achievements = new SortedSet<string>();

		/// <summary>Makes the platform Social.Active; what it keeps lasts as long as the program.</summary>
		public static PlayGamesPlatform Activate()
		{
			Social.Active = instance = instance ?? new PlayGamesPlatform();
			return instance;
		}

		public ILocalUser localUser => this;

		public void Authenticate(Action<bool> callback)
		{
			Logger.d("signed in");
			callback(true);
		}

		/// <summary>The boards hold times, so the lower score is the better one.</summary>
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!scores.TryGetValue(board, out long best) || score < best)
				scores[board] = score;
			Logger.d("score " + score + " reported to " + board);
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (progress >= 100)
				achievements.Add(achievementID);
			Logger.d("progress " + progress + " reported to " + achievementID);
			callback(true);
		}

		public void ShowLeaderboardUI()
		{
			Logger.d("leaderboards: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));
		}

		public void ShowAchievementsUI()
		{
			Logger.d("achievements: " + string.Join(", ", achievements));
		}
	}
}

namespace GooglePlayGames.OurUtils
{
	public static class Logger
	{
		public static void d(string msg) { Debug.Log("[Play Games] " + msg); }
	}
}
