/*
 * Checks the rules that the jobs rest on by reading fields of the tile, main and tutorial scripts.
 * It covers neighbour counts and the open cascade on the tutorial board, whose one mine is
 * (2,2,1), and on the main board. It then checks the win rule, the choice of leaderboard,
 * achievement thresholds, the timer's format and the tutorial's pages.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : Game
{
	[Fact]
	public void NeighboursAreCountedOnTheTilesOwnFace()
	{
		Run("click Yes");
		// The tutorial's one mine, (2,2,1), counts for the eight tiles around it on the z = 1 face only.
		Assert.Equal((1, 5), (TutorialTile(1, 1, 1).countMines, TutorialTile(1, 1, 1).countFields));
		Assert.Equal(1, TutorialTile(1, 2, 1).countMines);
		Assert.Equal(0, TutorialTile(1, 2, 2).countMines);
		Assert.Equal((0, 8), (TutorialTile(2, 1, 2).countMines, TutorialTile(2, 1, 2).countFields));
		// The back face's centre counts its edge neighbours (1,2,3) and (3,2,3) too.
		var back = TutorialTile(2, 2, 3);
		Assert.Equal((0, 8), (back.countMines, back.countFields));
		// Only the first countFields entries, here eight, are checked as the listed fields.
		Assert.Contains(TutorialTile(1, 2, 3).gameObject, back.nextToField.Take(8));
		Assert.Contains(TutorialTile(3, 2, 3).gameObject, back.nextToField.Take(8));

		// Restart gives a main board of the stored size 12, where (5,5,1) is inside a face,
		// (1,1,5) is on an edge and (1,1,1) is a corner.
		Restart();
		Run("click Start");
		// Each neighbour is either a listed mine or a listed field: eight on a face or an edge, six at a corner.
		foreach (var (tile, neighbours) in new[] { (Tile(5, 5, 1), 8), (Tile(1, 1, 5), 8), (Tile(1, 1, 1), 6) }) {
			Assert.Equal(neighbours, tile.countMines + tile.countFields);
			Assert.All(tile.mines.Take(tile.countMines), m => Assert.True(m.GetComponent<CubePropeteries>().isMine));
			Assert.All(tile.nextToField.Take(tile.countFields), f => Assert.False(f.GetComponent<CubePropeteries>().isMine));
		}
	}

	[Fact]
	public void TheOpenCascadeStopsAtMinesAndMarkedTiles()
	{
		Run("click Yes");
		TutorialTile(1, 1, 2).isMarked = true;
		// The back centre has no neighbouring mine, so the spread must reach across to (1,1,1) but
		// stop at the marked (1,1,2) and the mine.
		TutorialTile(2, 2, 3).open();
		Assert.True(TutorialTile(1, 2, 3).isOpen);
		Assert.True(TutorialTile(1, 1, 1).isOpen);
		Assert.False(TutorialTile(1, 1, 2).isOpen);
		Assert.False(TutorialTile(2, 2, 1).isOpen);
		Assert.False(Shown("GameOver"));
	}

	[Fact]
	public void TheGameIsWonWhenTheMarksAreExactlyTheMines()
	{
		// (1,1,1) is no mine, so with it and (2,2,1) marked the marks are not exactly the mines;
		// tapping (1,1,1) again unmarks it and leaves only the mine, which wins.
		Run("click Yes", "click Continue", "click MarkButton", "tap 1 1 1", "tap 2 2 1");
		Assert.False(Shown("Done"));
		Run("tap 1 1 1");
		Assert.True(Shown("Done"));
	}

	[Fact]
	public void LeaderboardsFollowSizeAndDifficultyAndAchievementsTheirThresholds()
	{
		Run("click Start");
		// For example, size 12 at difficulty 2 gives board "5", and the unlisted size 11 gives
		// "0".
		foreach (var (size, difficulty, board) in new[] { (10, 1, "1"), (10, 3, "3"), (12, 2, "5"), (15, 1, "7"), (15, 3, "9"), (11, 2, "0") }) {
			PlayerPrefs.SetInt("Size", size);
			PlayerPrefs.SetInt("Difficulty", difficulty);
			Assert.Equal(board, Main.getCurrentLeaderboard());
		}

		// These values lie just under the 30-minute and 15-game-over thresholds and above the
		// 10-minute and 5-game-over ones, and output is cleared so only this call's reports count.
		PlayerPrefs.SetFloat("PlayedMinutes", 29.9f);
		PlayerPrefs.SetInt("GameOvers", 14);
		output.GetStringBuilder().Clear();
		Main.checkForAchievement();
		Assert.Contains(GPGSIds.achievement_10_minutes_playtime, output.ToString());
		Assert.Contains(GPGSIds.achievement_5_game_overs, output.ToString());
		Assert.DoesNotContain(GPGSIds.achievement_30_minutes_playtime, output.ToString());
		Assert.DoesNotContain(GPGSIds.achievement_15_game_overs, output.ToString());

		// Reaching 60 minutes and 15 game overs exactly also counts.
		PlayerPrefs.SetFloat("PlayedMinutes", 60);
		PlayerPrefs.SetInt("GameOvers", 15);
		Main.checkForAchievement();
		Assert.Contains(GPGSIds.achievement_60_minutes_playtime, output.ToString());
		Assert.Contains(GPGSIds.achievement_15_game_overs, output.ToString());
	}

	[Fact]
	public void TheTimerShowsMinutesAndTwoDigitSecondsAndRollsOver()
	{
		Run("click Start");
		var timer = Find<TimeManager>("TimerLabel");
		// 59.3 plus the 0.05 s wait still shows 0:59, while 59.45 reaches about 59.5 and rolls
		// over to 1:00.
		string After(float seconds)
		{
			timer.seconds = seconds;
			Run("wait 0.05");
			return Find<Text>("TimerLabel").text;
		}
		Assert.Equal("0:00", After(0.3f));
		Assert.Equal("0:07", After(7.1f));
		Assert.Equal("0:10", After(10.2f));
		Assert.Equal("0:59", After(59.3f));
		Assert.Equal("1:00", After(59.45f));
	}

	[Fact]
	public void TheTutorialPagesFollowItsState()
	{
		Run("click Yes");
		var tutorial = Find<ManageTutorial>("Canvas");
		// Page 1 holds time at 0, Continue lets it run in state 2, and the tap on (1,1,1) stops it
		// again for page 2.
		Assert.Equal((1, 0f), (tutorial.state, Time.timeScale));
		Run("click Continue");
		Assert.Equal((2, 1f), (tutorial.state, Time.timeScale));
		Assert.False(Shown("TutorialPanel"));
		Assert.True(tutorial.page2.activeSelf && !tutorial.page1.activeSelf);
		Run("tap 1 1 1");
		Assert.True(Shown("Page2"));
		Assert.Equal(0, Time.timeScale);
		Run("click Continue");
		Assert.True(Shown("Page3") && !Shown("Page2"));
		Run("click Continue");
		Assert.True(Shown("Page4") && !Shown("Page3"));
		Run("click Continue");
		Assert.Equal((5, 1f), (tutorial.state, Time.timeScale));
		Assert.False(Shown("TutorialPanel"));
		Assert.True(Shown("PauseButton") && Shown("MarkButton"));
	}
}
