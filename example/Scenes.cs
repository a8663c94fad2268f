using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes as Unity would load them: the objects that the scripts look up, the scripts with
/// their fields set as the inspector sets them, and each control wired to the handler that a script
/// offers for it.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Menu is the scene that Player starts with.
		Engine.AddScene("Menu", Menu);
		// Scene1 and Tutorial share one builder, so they are registered through lambdas that pass
		// the flag.
		Engine.AddScene("Scene1", () => Board(false));
		Engine.AddScene("Tutorial", () => Board(true));
	}

	static void Menu()
	{
		Camera(new Vector3(0, 0, -10));
		Make("Prefs").AddComponent<ManagePlayerPrefs>();
		// ManageScores is kept in a local so that the Leaderboard and Achievements buttons can
		// call it directly.
		ManageScores scores = Make("SdkboxPlay").AddComponent<ManageScores>();

		// Several scripts share this one object. Player.Show begins its control listing at the
		// object found by the name "Canvas", so the name matters.
		GameObject canvas = Make("Canvas");
		ManageMenu menu = canvas.AddComponent<ManageMenu>();
		Settings settings = canvas.AddComponent<Settings>();
		ControlSettings controlSettings = canvas.AddComponent<ControlSettings>();
		ShowTutorial showTutorial = canvas.AddComponent<ShowTutorial>();

		GameObject mainMenu = Make("MainMenu", canvas);
		mainMenu.AddComponent<TiltWindow>();
		Button("Start", mainMenu, menu.OnClickStart);
		Button("Settings", mainMenu, menu.OnClickSettings);
		Button("Leaderboard", mainMenu, scores.showLeaderboard);
		Button("Achievements", mainMenu, scores.showAchievements);
		Button("Facebook", mainMenu, menu.OnClickFB);
		Button("Exit", mainMenu, menu.OnClickExit);

		// Made inactive, so ShowControls skips it and its children, and its scripts get no Start
		// or Update until something activates it.
		GameObject settingsMenu = Make("SettingsMenu", canvas, false);
		// The lambda drops the toggle's bool, because OnChangeMusicValue takes no argument.
		GameObject music = Toggle("Music", settingsMenu, on => settings.OnChangeMusicValue());
		GameObject fx = Toggle("FX", settingsMenu, on => settings.OnChangeFXValue());
		GameObject difficulty = Make("Difficulty", settingsMenu);
		difficulty.AddComponent<ToggleGroup>();
		difficulty.AddComponent<ManageToggleGroupDifficulty>();
		// A toggle forwards only when it turns on. Toggling Medium on calls OnChangeDifficulty(2),
		// while a toggle turning off calls nothing.
		Toggle("Easy", difficulty, on => { if (on) settings.OnChangeDifficulty(1); });
		Toggle("Medium", difficulty, on => { if (on) settings.OnChangeDifficulty(2); });
		Toggle("Hard", difficulty, on => { if (on) settings.OnChangeDifficulty(3); });
		GameObject size = Make("Size", settingsMenu);
		size.AddComponent<ToggleGroup>();
		size.AddComponent<ManageToggleGroupSize>();
		Toggle("Size10", size, on => { if (on) settings.OnChangeSize(10); });
		Toggle("Size12", size, on => { if (on) settings.OnChangeSize(12); });
		Toggle("Size15", size, on => { if (on) settings.OnChangeSize(15); });
		GameObject sliderValue = Make("SliderValue", settingsMenu);
		sliderValue.AddComponent<Text>();
		// The slider is wired to UpdateLabel of the ShowSliderValue that sits on SliderValue
		// beside the Text added just above.
		Make("Slider", settingsMenu).AddComponent<Slider>().onValueChanged.AddListener(sliderValue.AddComponent<ShowSliderValue>().UpdateLabel);
		Button("Back", settingsMenu, controlSettings.OnClickBack);

		GameObject tutorialOffer = Make("TutorialOffer", canvas, false);
		Button("Yes", tutorialOffer, showTutorial.OnClickYes);
		Button("No", tutorialOffer, showTutorial.OnClickNo);

		// Chained assignments give two scripts the same object, so ManageMenu and ControlSettings
		// both refer to a single MainMenu and a single SettingsMenu.
		menu.mainMenu = controlSettings.menu = mainMenu;
		menu.loadScreen = Make("LoadScreen", canvas, false);
		menu.settings = controlSettings.settings = settingsMenu;
		menu.musicToggle = settings.musicToggle = music;
		menu.fxToggle = settings.fxToggle = fx;
		showTutorial.tutorial = tutorialOffer;
	}

	/// <summary>"Scene1", or "Tutorial" with TutorialScript and the tutorial's pages.</summary>
	static void Board(bool tutorial)
	{
		GameObject camera = Camera(new Vector3(0, 0, -22.3f));
		Make("Light");
		Make("WrapperExample");
		Make("Hit").AddComponent<AudioSource>();
		Make("Explosion").AddComponent<AudioSource>();

		GameObject canvas = Make("Canvas");
		canvas.AddComponent<ControlAds>();
		ControlPauseMenu pause = canvas.AddComponent<ControlPauseMenu>();
		Settings settings = canvas.AddComponent<Settings>();
		// MainScript and TutorialScript are different types, so dynamic lets the shared field
		// assignments below compile for both, with binding at run time. A member missing from one
		// type throws when that scene is built. The MonoBehaviour cast gives the conditional a
		// common type.
		dynamic script = tutorial ? camera.AddComponent<TutorialScript>() : (MonoBehaviour)camera.AddComponent<MainScript>();

		GameObject timer = Make("TimerLabel", canvas);
		timer.AddComponent<Text>();
		timer.AddComponent<TimeManager>();
		// The lambda binds changeMarkMode at click time on whichever script was added.
		GameObject mark = Button("MarkButton", canvas, () => script.changeMarkMode());
		// ShowControls prints the sprite's name after the button, as in "button MarkButton
		// bt_hover".
		mark.AddComponent<Image>().sprite = Resources.Load<Sprite>("bt_hover");
		GameObject pauseButton = Button("PauseButton", canvas, pause.OnClickPause);

		GameObject pauseMenu = Make("PauseMenu", canvas, false);
		// Continue is wired to the same handler as PauseButton. The tutorial scene also has a
		// Continue under TutorialPanel, and the click command resolves names through
		// GameObject.Find, which yields only one object.
		pause.continueButton = Button("Continue", pauseMenu, pause.OnClickPause);
		pause.restartButton = Button("Restart", pauseMenu, pause.OnClickRestart);
		pause.SettingsButton = Button("PauseSettings", pauseMenu, pause.OnClickSettings);
		pause.ExitButton = Button("PauseExit", pauseMenu, pause.OnClickExit);

		GameObject settingsMenu = Make("PauseSettingsMenu", canvas, false);
		GameObject music = Toggle("Music", settingsMenu, on => settings.OnChangeMusicValue());
		GameObject fx = Toggle("FX", settingsMenu, on => settings.OnChangeFXValue());
		Button("Back", settingsMenu, pause.OnExitSettings);

		GameObject gameOver = Make("GameOver", canvas, false);
		Button("PlayAgain", gameOver, pause.OnClickRestartInGameover);
		Button("GameOverExit", gameOver, pause.OnClickExit);

		GameObject done = Make("Done", canvas, false);
		Make("TimeText", done).AddComponent<Text>();

		// The camera script and the pause menu receive the same objects, so both act on one pause
		// button, mark button, timer and set of panels.
		pause.pauseButton = script.pauseButton = pauseButton;
		pause.pauseMenu = pauseMenu;
		pause.markButton = script.MarkButton = mark;
		pause.loadScreen = Make("LoadScreen", canvas, false);
		pause.settingsMenu = settingsMenu;
		pause.doneUI = script.doneUI = done;
		pause.time = script.timer = timer;
		pause.gameoverUI = script.gameOver = gameOver;
		pause.musicToggle = settings.musicToggle = music;
		pause.fxToggle = settings.fxToggle = fx;
		// Scene1 gets its own buttons on the Done panel and stops here. The tutorial instead puts
		// a Next button there and adds the pages below.
		if (!tutorial) {
			Button("DonePlayAgain", done, pause.OnClickRestart);
			Button("DoneExit", done, pause.OnClickExit);
			return;
		}

		ManageTutorial manage = canvas.AddComponent<ManageTutorial>();
		Button("Next", done, manage.OnClickNext);
		// The tutorial panel starts shown, with Page1 visible and Pages 2 to 4 hidden.
		manage.tutorial = Make("TutorialPanel", canvas);
		manage.page1 = Make("Page1", manage.tutorial);
		manage.page2 = Make("Page2", manage.tutorial, false);
		manage.page3 = Make("Page3", manage.tutorial, false);
		manage.page4 = Make("Page4", manage.tutorial, false);
		Button("Continue", manage.tutorial, manage.OnClickContinue);
		manage.arrow = Make("Arrow", canvas, false);
		manage.pause = pauseButton;
		manage.mark = mark;
	}

	/// <summary>The camera, tagged MainCamera, with its music playing.</summary>
	static GameObject Camera(Vector3 position)
	{
		// Player.Show and CameraControlTutorial look this object up by the name "Main Camera".
		GameObject camera = Make("Main Camera");
		// In Unity, Camera.main finds the camera through this tag; the tap command and drag
		// detection both use Camera.main.
		camera.tag = "MainCamera";
		camera.transform.position = position;
		camera.AddComponent<Camera>();
		// The music starts with the scene, and Show reports its state from this AudioSource.
		camera.AddComponent<AudioSource>().Play();
		return camera;
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var o = new GameObject(name);
		// With no parent, parent?.transform is null, so the object becomes a root. Engine.Load
		// checks the root for dontDestroyOnLoad.
		o.transform.SetParent(parent?.transform);
		// An inactive object makes its children inactive in the hierarchy too. Engine.Frame starts
		// and updates only objects that are active in the hierarchy.
		o.SetActive(active);
		return o;
	}

	static GameObject Button(string name, GameObject parent, Action onClick)
	{
		GameObject o = Make(name, parent);
		// The method returns the GameObject, not the Button, because the scripts' fields hold
		// GameObjects.
		o.AddComponent<Button>().onClick.AddListener(onClick);
		return o;
	}

	static GameObject Toggle(string name, GameObject parent, Action<bool> onValueChanged)
	{
		GameObject o = Make(name, parent);
		// The listener receives the toggle's new isOn value.
		o.AddComponent<Toggle>().onValueChanged.AddListener(onValueChanged);
		return o;
	}
}
