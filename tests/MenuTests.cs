/*
 * Exercises the main menu, the loader and the pause screens. Each test presses captions through
 * the GUI, runs a frame, and checks the shared statics, PlayerPrefs, the AudioListener, the time
 * scale and the loaded level name. Menu builds the main menu with a click clip and two sound
 * icons. The icon names "On" and "Off" are also the captions the tests see drawn and press for the
 * sound toggle. The pause tests set touches and button rectangles so that only a new touch inside
 * the button counts.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Host
{
	scriptMainMenu Menu()
	{
		scriptMainMenu menu = Add<scriptMainMenu>();
		menu.Click = Clip("Click");
		menu.SoundIconOn = new Texture2D { name = "On" };
		menu.SoundIconOff = new Texture2D { name = "Off" };
		return menu;
	}

	static void Press(string caption)
	{
		// The press is queued first, so the GUI pass in the frame that follows sees it.
		GUI.Press(caption);
		Engine.Frame(0.25f);
	}

	[Fact]
	public void Loader_ActivatesItsObjectsThenLoadsLevel1()
	{
		GameObject listed = Obj("Listed"), child = Obj("Child");
		child.transform.parent = listed.transform;
		listed.SetActiveRecursively(false);
		Add<scriptLoader>().tbObjects = new[] { listed };
		Run(0.75f);
		// After three frames the listed object and its child are both active. The level loads
		// between 0.75 s and 1.25 s.
		Assert.True(listed.active && child.active);
		Assert.Equal("", Application.loadedLevelName);
		Run(0.5f);
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void NewGame_ZeroesTheRunButKeepsContinue()
	{
		SceneManager.score = SceneManager.totalScore = SceneManager.ties = 7;
		SceneManager.totalTime = 9;
		SceneManager.shield = 10;
		SceneManager.lives = 1;
		SceneManager.gameOver = true;
		// Saved values are set so the test can show that New Game zeroes HIGHSCORE and TOTALTIME
		// while Continue keeps its 4.
		PlayerPrefs.SetInt("HIGHSCORE", 500);
		PlayerPrefs.SetInt("TOTALTIME", 60);
		PlayerPrefs.SetInt("Continue", 4);
		Menu();
		Press("New Game");
		Assert.Equal((0, 0, 0, 0f, 200, 5, false), (SceneManager.score, SceneManager.totalScore, SceneManager.ties, SceneManager.totalTime, SceneManager.shield, SceneManager.lives, SceneManager.gameOver));
		Assert.Equal((0, 0, 4), (PlayerPrefs.GetInt("HIGHSCORE"), PlayerPrefs.GetInt("TOTALTIME"), PlayerPrefs.GetInt("Continue")));
		Assert.Contains("clip Click", Out);
		Assert.Equal("AlphaSquadronLevel1Intro", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, 0, "AlphaSquadronLevel1Intro")]
	[InlineData(6, 300, "AlphaSquadronLevel6Intro")]
	[InlineData(0, 300, "AlphaSquadronMainMenu")]
	public void Continue_LoadsTheSavedLevel_Level1AlsoClearsTotals(int saved, int totals, string level)
	{
		// The main menu name is set first, so the row with nothing saved expects that name whether
		// the menu loads it again or loads nothing.
		Application.loadedLevelName = "AlphaSquadronMainMenu";
		PlayerPrefs.SetInt("Continue", saved);
		PlayerPrefs.SetInt("HIGHSCORE", 300);
		SceneManager.totalScore = 300;
		SceneManager.score = 50;
		SceneManager.lives = 2;
		Menu();
		Press("Continue");
		// In every row, score goes to 0, lives to 5 and shield to 200.
		Assert.Equal((totals, totals, 0, 5, 200), (SceneManager.totalScore, PlayerPrefs.GetInt("HIGHSCORE"), SceneManager.score, SceneManager.lives, SceneManager.shield));
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void Tutorial_KeepsScoreAndTotals()
	{
		SceneManager.score = 40;
		SceneManager.totalScore = 90;
		SceneManager.shield = 5;
		SceneManager.lives = 1;
		Menu();
		Press("Tutorial");
		// Score and totals are kept, but shield and lives go back to 200 and 5.
		Assert.Equal((40, 90, 200, 5), (SceneManager.score, SceneManager.totalScore, SceneManager.shield, SceneManager.lives));
		Assert.Equal("AlphaSquadronTutorial", Application.loadedLevelName);
	}

	[Fact]
	public void Quit_QuitsTheApplication()
	{
		Menu();
		Press("Quit");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void SoundToggle_IsSharedByBothMenusAndAppliedByALevel()
	{
		scriptMainMenu main = Menu();
		// One frame lets the menu draw. Unmuted, it shows the "On" icon button.
		Engine.Frame(0.25f);
		Assert.True(Drawn("Button On"));
		Press("On");
		// The mute is expected to take effect on the volume by the following frame, and the button
		// then shows "Off".
		Engine.Frame(0.25f);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Drawn("Button Off"));

		main.gameObject.active = false;
		// With the main menu off and the volume reset to 1, the pause button alone must apply the
		// shared muted flag.
		AudioListener.volume = 1;
		GameObject button = Obj("PauseButton");
		button.AddComponent<GUITexture>();
		button.AddComponent<scriptPause>();
		Engine.Frame(0.25f);
		Assert.Equal(0, AudioListener.volume);

		scriptPauseMenu pauseMenu = Add<scriptPauseMenu>();
		pauseMenu.SoundIconOn = main.SoundIconOn;
		pauseMenu.SoundIconOff = main.SoundIconOff;
		// The pause menu gets the same icons, so its toggle shows "Off" and pressing it unmutes
		// for both menus.
		Press("Off");
		Assert.Equal(1, AudioListener.volume);
		Assert.False(scriptMainMenu.muted);
	}

	class WindowHost : MonoBehaviour
	{
		public scriptMainMenu menu;
		/// <summary>
		/// Draws the menu's DoMyWindow inside a GUILayout window, so the window path is tested
		/// while the main menu object is off.
		/// </summary>
		void OnGUI() => GUILayout.Window(0, new Rect(245, 260, 790, 325), menu.DoMyWindow, "");
	}

	[Fact]
	public void MenuWindow_HasTheSameFourButtons()
	{
		scriptMainMenu menu = Menu();
		menu.gameObject.active = false;
		Add<WindowHost>().menu = menu;
		Press("Tutorial");
		// The window draws exactly these four buttons in this order, and a press inside it acts
		// like one on the menu.
		Assert.Equal(new[] { "Button New Game", "Button Continue", "Button Tutorial", "Button Quit" }, GUI.Drawn);
		Assert.Equal("AlphaSquadronTutorial", Application.loadedLevelName);
	}

	[Fact]
	public void Pause_OnlyANewTouchOnTheButtonPauses()
	{
		GameObject menu = Obj("PauseMenu");
		menu.active = false;
		GameObject button = Obj("PauseButton");
		// The button covers x 0 to 100 and y 600 to 700, so a touch at 50,650 is inside.
		button.AddComponent<GUITexture>().pixelInset = new Rect(0, 600, 100, 100);
		scriptPause pause = button.AddComponent<scriptPause>();
		pause.PauseMenu = menu;
		pause.Click = Clip("Click");
		// One touch is inside but moving, the other is new but outside, so neither pauses.
		Input.SetTouches(Finger(50, 650, 1, TouchPhase.Moved), Finger(500, 300, 1, TouchPhase.Began));
		Engine.Frame(0.25f);
		Assert.Equal(1, Time.timeScale);
		Input.SetTouches(Finger(50, 650, 1, TouchPhase.Began));
		Run(0.5f);
		// A new touch inside pauses: time scale 0, listener paused, the static flag set and the
		// pause menu shown.
		Assert.Equal((0f, true, true, true), (Time.timeScale, AudioListener.pause, scriptPause.pause, menu.active));
		// Over the two frames, the click sounds once.
		Assert.Equal(1, Lines("clip Click"));
	}

	[Fact]
	public void PauseMenu_ResumeAndQuitUndoThePause_ObjectivesAndOptionsSwapMenus()
	{
		GameObject objectives = Obj("Objectives"), options = Obj("Options");
		objectives.active = options.active = false;
		scriptPauseMenu menu = Add<scriptPauseMenu>();
		menu.ObjectivesMenu = objectives;
		menu.OptionsMenu = options;
		Press("Objectives");
		// Opening Objectives switches the pause menu off.
		Assert.True(objectives.active && !menu.gameObject.active);
		menu.gameObject.active = true;
		Press("Options");
		Assert.True(options.active && !menu.gameObject.active);
		// Each button starts from a full pause. Both are expected to undo it and hide the menu.
		foreach (string button in new[] { "Resume", "Quit" })
		{
			Time.timeScale = 0;
			AudioListener.pause = scriptPause.pause = true;
			menu.gameObject.active = true;
			// The name is still empty before Quit, so only Quit loads the main menu.
			Assert.Equal("", Application.loadedLevelName);
			Press(button);
			Assert.Equal((1f, false, false, false), (Time.timeScale, AudioListener.pause, scriptPause.pause, menu.gameObject.active));
		}
		Assert.Equal("AlphaSquadronMainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void Objectives_ShowsTheBriefingAndGoesBack()
	{
		GameObject pauseMenu = Obj("PauseMenu");
		pauseMenu.active = false;
		scriptPauseObjectives objectives = Add<scriptPauseObjectives>();
		objectives.PauseMenu = pauseMenu;
		objectives.MissionBriefing = "Destroy the towers";
		Engine.Frame(0.25f);
		Assert.True(Drawn("Label Destroy the towers"));
		Press("Back");
		Assert.True(pauseMenu.active && !objectives.gameObject.active);
	}

	[Fact]
	public void Options_TogglesSetTheControls_TheShownSliderSetsItsRate()
	{
		GameObject pauseMenu = Obj("PauseMenu"), stick = Obj("Stick"), text = Obj("StickText");
		pauseMenu.active = false;
		ControllerAccelerometer accelerometer = Add<ControllerAccelerometer>();
		scriptPauseOptions options = Add<scriptPauseOptions>();
		options.PauseMenu = pauseMenu;
		options.ControlStick = stick;
		options.Text = text;
		options.AccelerObject = accelerometer.gameObject;
		options.CalibrateSound = Clip("Calibrate");
		GUI.Press("Auto Level");
		GUI.Press("Invert Y-Axis");
		GUI.Press("Accelerometer");
		// The three toggles and the slide are all queued for the same single frame.
		GUI.Slide(200);
		Engine.Frame(0.25f);
		// Choosing the accelerometer hides the control stick and its text.
		Assert.True(scriptPauseOptions.AutoLevel && scriptPauseOptions.ReverseControls && !stick.active && !text.active);
		Assert.True(Drawn("Label Accelerometer Sensitivity"));
		// While the accelerometer is chosen, the one slider shown sets AccSensitivity, to 180 from
		// a slide to 200. TurnRate keeps its start value of 3.
		Assert.Equal((180f, 3f), (scriptXwingOpen.AccSensitivity, scriptXwingOpen.TurnRate));

		GUI.Press("Accelerometer");
		GUI.Slide(2);
		Engine.Frame(0.25f);
		Assert.True(stick.active && text.active);
		// Back on the stick, the slider sets TurnRate to 2, and AccSensitivity keeps 180.
		Assert.Equal((180f, 2f), (scriptXwingOpen.AccSensitivity, scriptXwingOpen.TurnRate));

		Input.acceleration = new Vector3(0.1f, 0.2f, -1);
		Press("Calibrate");
		// Calibrating with acceleration x = 0.1 stores 0.1 as CalibX and marks the accelerometer
		// calibrated.
		Assert.Equal((CalibrationStatus.Calibrated, 0.1f), (accelerometer.status, scriptXwingOpen.CalibX));
		Assert.Contains("clip Calibrate", Out);
		Press("Back");
		// Back shows the pause menu and switches the options off.
		Assert.True(pauseMenu.active && !options.gameObject.active);
	}
}
