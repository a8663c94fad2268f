/*
 * Plays the game through the text commands of the Game base class, from the first menu to won and
 * lost games, the tutorial, pausing, sound, scores, ads and the menu links. Every test starts from
 * a new PlayerPrefs file and seed 7, set in Game's constructor. Assertions read the scene through
 * GameObject.Find, so a hidden object counts as absent, and read what the game printed from
 * output. Restart stands for quitting and launching again with the saved prefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, played through the example's commands.</summary>
public class JobTests : Game
{
	[Fact]
	public void FirstLaunchStoresTheDefaultsAndALaterStartKeepsTheChoices()
	{
		// Read before any command, so these are the values a first launch writes: Difficulty 2,
		// Size 12, Music and FX on, no game overs.
		Assert.Equal(new[] { 2, 12, 1, 1, 0 }, new[] { "Difficulty", "Size", "Music", "FX", "GameOvers" }.Select(PlayerPrefs.GetInt));
		Assert.Equal(0, PlayerPrefs.GetFloat("PlayedMinutes"));
		Run("click Settings", "toggle Hard", "toggle Size15");
		// Restart saves and reopens the same prefs file with a new Player, so the two choices made
		// above must survive a relaunch.
		Restart();
		Assert.Equal(3, PlayerPrefs.GetInt("Difficulty"));
		Assert.Equal(15, PlayerPrefs.GetInt("Size"));
	}

	[Fact]
	public void TheTutorialOfferShowsOnTheFirstVisitOnly()
	{
		Assert.True(Shown("TutorialOffer"));
		Run("click No");
		Assert.False(Shown("TutorialOffer"));
		Restart();
		Assert.False(Shown("TutorialOffer"));
	}

	[Fact]
	public void StartLoadsTheGame()
	{
		Run("click Start");
		Assert.Equal("Scene1", Application.loadedLevelName);
		Assert.NotNull(Tile(1, 1, 1));
	}

	[Fact]
	public void SettingsShowTheStoredValuesAndBackReturns()
	{
		Run("click Settings");
		Assert.False(Shown("MainMenu"));
		// Medium and Size12 are on because they match the stored defaults, difficulty 2 and size
		// 12.
		Assert.All(new[] { "Music", "FX", "Medium", "Size12" }, name => Assert.True(Find<Toggle>(name).isOn));
		Assert.False(Find<Toggle>("Easy").isOn);
		Run("click Back");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("SettingsMenu"));
	}

	[Fact]
	public void TheNextGameHasTheChosenSizeAndDifficulty()
	{
		Run("click Settings", "toggle Size10", "toggle Hard", "click Back", "click Start");
		Assert.Equal(10, PlayerPrefs.GetInt("Size"));
		Assert.Equal(3, PlayerPrefs.GetInt("Difficulty"));
		// Only the shell of the cube holds tiles: a size of 10 gives 1000 - 512 = 488 tiles.
		Assert.Equal(10 * 10 * 10 - 8 * 8 * 8, Tiles().Count);
		Assert.Equal(6, Main.mines);
		// With integer division the mine count must lie between 40 and 162, a twelfth and a third
		// of the 488 tiles.
		Assert.InRange(Tiles().Count(t => t.isMine), 488 / 12, 488 / 3);
		Assert.Equal(-18.59f, GameObject.Find("Main Camera").transform.position.z);
		Transform core = Main.wrapper.transform.Cast<Transform>().Single(t => t.GetComponent<CubePropeteries>() == null);
		Assert.Equal(11.6f, core.localScale.x, 3);
		Assert.Equal(Color.black, core.GetComponent<Renderer>().material.color);
	}

	[Fact]
	public void MusicAndSoundFollowTheToggles()
	{
		// Both toggles start on, so one toggle each turns music and effects off.
		Run("click Settings", "toggle Music", "toggle FX");
		Assert.False(Find<AudioSource>("Main Camera").isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Run("click Back", "click Start");
		Assert.False(Find<AudioSource>("Main Camera").isPlaying);
		// Music is turned back on from the pause menu while FX stays off, so the taps below must
		// play neither the hit nor the explosion sound.
		Run("click PauseButton", "click PauseSettings", "toggle Music", "click Back", "click Continue");
		Assert.True(Find<AudioSource>("Main Camera").isPlaying);
		Tap(Tiles().First(t => t.z == 1 && !t.isMine));
		Tap(Tiles().First(t => t.z == 1 && t.isMine));
		Assert.False(Find<AudioSource>("Hit").isPlaying);
		Assert.False(Find<AudioSource>("Explosion").isPlaying);
	}

	[Fact]
	public void ATapOpensATileWithItsIndicator()
	{
		Run("click Start");
		// The bounds keep the tile off the edges of the default 12 board, and a positive count
		// makes it get an indicator.
		CubePropeteries tile = Tiles().First(t => t.z == 1 && t.x > 1 && t.y > 1 && t.x < 12 && t.y < 12 && !t.isMine && t.countMines > 0);
		Vector3 before = tile.transform.position;
		Tap(tile);
		Assert.True(tile.isOpen);
		Assert.Equal(Color.green, tile.GetComponent<Renderer>().material.color);
		Assert.Equal(before.z - 1, tile.transform.position.z, 3);
		// The tile's single child is the cloned indicator: a count of 1 gives "1Mine(Clone)", a
		// count of 3 gives "3Mines(Clone)".
		Assert.Equal(tile.countMines + (tile.countMines == 1 ? "Mine" : "Mines") + "(Clone)", tile.transform.Cast<Transform>().Single().gameObject.name);
		Assert.True(Find<AudioSource>("Hit").isPlaying);

		// Six neighbouring mines have no indicator prefab: the tile opens without one.
		CubePropeteries crowded = Tiles().First(t => t.z == 1 && t.x > 1 && t.y > 1 && t.x < 12 && t.y < 12 && !t.isMine && !t.isOpen && t.countMines > 0);
		// The count is set by hand just before the tap, so the case arises whatever the seed has
		// put around the tile.
		crowded.countMines = 6;
		Tap(crowded);
		Assert.True(crowded.isOpen);
		Assert.DoesNotContain("Exception", output.ToString());
	}

	[Fact]
	public void MarkModeMarksAndKeepsMarkedTilesClosed()
	{
		Run("click Start", "click MarkButton");
		Assert.Equal("bt_block", Find<Image>("MarkButton").sprite.name);
		CubePropeteries tile = Tiles().First(t => t.z == 1 && !t.isMine);
		Tap(tile);
		Assert.True(tile.isMarked);
		Assert.Equal(Color.red, tile.GetComponent<Renderer>().material.color);
		Run("click MarkButton");
		Assert.Equal("bt_hover", Find<Image>("MarkButton").sprite.name);
		Tap(tile);
		Assert.False(tile.isOpen);
	}

	[Fact]
	public void MarkingExactlyTheMinesWins()
	{
		Run("click Start");
		// Starting the clock at two minutes is why the finish time below must lie between 120 and
		// 179 seconds.
		Find<TimeManager>("TimerLabel").minutes = 2;
		MarkAllMines();
		Assert.True(Shown("Done"));
		Assert.Equal(0, Time.timeScale);
		string time = Find<Text>("TimerLabel").text;
		Run("wait 1");
		// A win stops time: with timeScale 0, a second's wait leaves the label as it was.
		Assert.Equal(time, Find<Text>("TimerLabel").text);
		int seconds = int.Parse(Find<Text>("TimeText").text.Replace(" sec", ""));
		Assert.InRange(seconds, 120, 179);
		Assert.Contains("score " + seconds + " reported to " + GPGSIds.leaderboard_12_x_12_middle, output.ToString());
		Assert.Contains("progress 100 reported to " + GPGSIds.achievement_12_x_12_middle, output.ToString());
		Assert.Equal(seconds / 60f, PlayerPrefs.GetFloat("PlayedMinutes"), 3);
	}

	[Fact]
	public void ATapOnAMineLosesTheGame()
	{
		// Four earlier losses make this one the fifth, the count that the five-game-overs
		// achievement needs.
		PlayerPrefs.SetInt("GameOvers", 4);
		Run("click Start");
		CubePropeteries tile = Tiles().First(t => !t.isMine);
		Vector3 before = tile.transform.position;
		Tap(Tiles().First(t => t.z == 1 && t.isMine));
		Assert.True(Shown("GameOver"));
		Assert.False(Shown("TimerLabel") || Shown("MarkButton") || Shown("PauseButton"));
		Assert.True(Find<AudioSource>("Explosion").isPlaying);
		Assert.Equal(5, PlayerPrefs.GetInt("GameOvers"));
		Assert.Contains("progress 100 reported to " + GPGSIds.achievement_5_game_overs, output.ToString());
		Assert.DoesNotContain("interstitial " + ControlAds.interstitialId + " shown", output.ToString());
		// The interstitial comes only after a delay: it is absent just after the loss and present
		// after two more seconds.
		Run("wait 2");
		Assert.Contains("interstitial " + ControlAds.interstitialId + " shown", output.ToString());
		Assert.NotEqual(before, tile.transform.position);
	}

	[Fact]
	public void DraggingTurnsTheBoard()
	{
		Run("click Yes", "click Continue", "drag 300 0");
		// A 300-pixel drag turns the board a quarter turn: 90 degrees about y gives a quaternion y
		// of sin 45°, about 0.71.
		Assert.Equal(0.71f, System.Math.Abs(Find<TutorialScript>("Main Camera").wrapper.transform.rotation.y), 2);
		Transform core = Find<TutorialScript>("Main Camera").wrapper.transform.Cast<Transform>().Single(t => t.GetComponent<CubePropeteriesTutorial>() == null);
		Assert.NotNull(core.GetComponent<CameraControlTutorial>());
		Run("click PauseButton", "click PauseExit", "click Start", "drag 0 300");
		Assert.Equal(0.71f, System.Math.Abs(Main.wrapper.transform.rotation.x), 2);
		Assert.DoesNotContain(Tiles(), t => t.isOpen);
	}

	[Fact]
	public void TheTimerCounts()
	{
		Run("click Start", "wait 2");
		Assert.Equal("0:02", Find<Text>("TimerLabel").text);
	}

	[Fact]
	public void PauseStopsTimeUntilContinue()
	{
		Run("click Start", "click PauseButton");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("PauseMenu"));
		Assert.EndsWith("banner " + ControlAds.bannerId + " shown", output.ToString().Trim());
		Run("click Continue");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("PauseMenu"));
		// The text after the last "shown", that of the pause banner, must hold the hidden line, so
		// the banner goes away after being shown.
		Assert.Contains("banner " + ControlAds.bannerId + " hidden", output.ToString().Split("shown").Last());
	}

	[Fact]
	public void RestartReloadsTheLevelAndExitReturnsToTheMenu()
	{
		Run("click Start");
		Tap(Tiles().First(t => t.z == 1 && !t.isMine));
		Run("click PauseButton", "click Restart");
		Assert.DoesNotContain(Tiles(), t => t.isOpen);
		Tap(Tiles().First(t => t.z == 1 && t.isMine));
		Run("click PlayAgain");
		Assert.False(Shown("GameOver"));
		Assert.Equal("Scene1", Application.loadedLevelName);
		Run("click PauseButton", "click PauseExit");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ThePauseSettingsShowTheStoredToggles()
	{
		// Music is turned off in the main settings before the game starts, and the pause settings
		// must show that stored value.
		Run("click Settings", "toggle Music", "click Back", "click Start", "click PauseButton", "click PauseSettings");
		Assert.False(Find<Toggle>("Music").isOn);
		Assert.True(Find<Toggle>("FX").isOn);
		Run("click Back");
		Assert.True(Shown("PauseMenu"));
		Assert.False(Shown("PauseSettingsMenu"));
	}

	[Fact]
	public void LeaderboardAndAchievementsShowWhatWasReported()
	{
		Assert.Contains("signed in", output.ToString());
		// Board "9" is the 15 x 15 hard board, as RuleTests maps size 15 and difficulty 3 to it,
		// so the leaderboard list must show its score of 1.
		Find<ManageScores>("SdkboxPlay").reportScore("9", 1);
		Find<ManageScores>("SdkboxPlay").reportAchievement("14");
		Run("click Leaderboard", "click Achievements");
		Assert.Contains(GPGSIds.leaderboard_15_x_15_hard + " 1", output.ToString());
		Assert.Contains(GPGSIds.achievement_15_game_overs, output.ToString().Split("achievements:").Last());
	}

	[Fact]
	public void ExitQuitsAndFacebookOpensThePage()
	{
		Run("click Facebook");
		Assert.Contains("OpenURL http://fb.me/studio.example", output.ToString());
		Assert.False(Run("click Exit"));
	}

	[Fact]
	public void TheTutorialIsWonByMarkingItsMine()
	{
		Run("click Yes");
		// A 3 x 3 x 3 board keeps its shell, 27 - 1 = 26 tiles.
		Assert.Equal(26, GameObject.Find("Main Camera").GetComponent<TutorialScript>().wrapper.transform.Cast<Transform>().Count(t => t.GetComponent<CubePropeteriesTutorial>() != null));
		Assert.True(TutorialTile(2, 2, 1).isMine);
		Assert.Equal(1, Find<TutorialScript>("Main Camera").countMines);
		Run("click Continue");
		Assert.True(Shown("Arrow"));
		Run("tap 1 1 1");
		Assert.False(Shown("Arrow"));
		Run("click Continue", "click Continue", "click Continue", "click MarkButton", "tap 2 2 1");
		Assert.EndsWith(" sec", Find<Text>("TimeText").text);
		Run("click Next");
		Assert.Equal("Scene1", Application.loadedLevelName);
	}

	[Fact]
	public void TheMenuTiltsTowardTheMouse()
	{
		Run("move 1280 720", "wait 1");
		Quaternion tilt = GameObject.Find("MainMenu").transform.localRotation;
		Assert.True(tilt.y > 0.01f && tilt.x < -0.01f);
	}

	[Fact]
	public void TheSliderLabelShowsAPercentage()
	{
		Run("click Settings", "slide Slider 0.456");
		Assert.Equal("46%", Find<Text>("SliderValue").text);
	}
}
