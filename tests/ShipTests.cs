/*
 * Flies the X-wing script with simulated touches, keys and accelerometer input, and checks
 * steering, the afterburner, firing, boundary turns, swipe rolls, damage, respawn and the
 * game-over flow. Ship() and Finger() from the Host harness build the ship and the touches; Touch
 * holds a set of touches for one quarter-second run and then releases them, so one call acts as a
 * tap. Much of the state being checked is static on scriptXwingOpen, scriptPauseOptions and
 * SceneManager, and the tests set it directly. AssertBurnUndone is the shared check that every
 * afterburner exit restored speed and turn factors.
 */
using UnityEngine;
using Xunit;

public class ShipTests : Host
{
	/// <summary>
	/// The touches are cleared afterwards so that the next Run does not keep pressing the same
	/// spot.
	/// </summary>
	static void Touch(params Touch[] touches)
	{
		Input.SetTouches(touches);
		Run(0.25f);
		Input.SetTouches();
	}

	/// <summary>
	/// Measures one second of travel, where 18 units is the normal speed and 0 is expected for a
	/// dead ship; TurnRate 3 and AccSensitivity 90 are the factors without a burn, and the
	/// afterburner effect must be off.
	/// </summary>
	void AssertBurnUndone(scriptXwingOpen ship, float speed = 18)
	{
		Vector3 before = ship.transform.position;
		Run(1f);
		Assert.Equal(speed, (ship.transform.position - before).magnitude, 0.01f);
		Assert.Equal((3f, 90f, false), (scriptXwingOpen.TurnRate, scriptXwingOpen.AccSensitivity, ship.Afterburners.active));
	}

	[Fact]
	public void Flight_FliesForward_TheStickYawsItRightFrameAfterFrame()
	{
		scriptXwingOpen ship = Ship();
		// The stick is held across both runs, and yaw must grow by more than 5 degrees in each
		// quarter second, so the turn repeats frame after frame.
		Input.SetTouches(Finger(190, 100));
		Run(0.25f);
		float yaw = Euler(ship).y;
		Run(0.25f);
		Assert.True(yaw > 5 && Euler(ship).y > yaw + 5);
		// At 18 units per second, half a second gives 9, which passes the threshold of 8 with no
		// throttle input.
		Assert.True(ship.transform.position.magnitude > 8);
	}

	[Fact]
	public void Flight_InvertFlipsPitch_AutoLevelLevelsIt()
	{
		scriptXwingOpen ship = Ship();
		// A touch at (100, 190) pitches the nose to between 5 and 90 degrees; with ReverseControls
		// the same touch lands between 270 and 355, which is the mirrored pitch below zero.
		Touch(Finger(100, 190));
		Assert.InRange(Euler(ship).x, 5, 90);
		ship.transform.rotation = Quaternion.identity;
		scriptPauseOptions.ReverseControls = true;
		Touch(Finger(100, 190));
		Assert.InRange(Euler(ship).x, 270, 355);

		// Without AutoLevel a 30 degree pitch holds for half a second; with it, one second brings
		// the pitch down to between 1 and 12 degrees.
		ship.transform.rotation = Quaternion.Euler(30, 0, 0);
		Run(0.5f);
		Assert.Equal(30, Euler(ship).x, 0.1f);
		scriptPauseOptions.AutoLevel = true;
		Run(1f);
		Assert.InRange(Euler(ship).x, 1, 12);
	}

	[Fact]
	public void Flight_TheAccelerometerSteersByTiltFromTheRestPose()
	{
		scriptPauseOptions.AccelerControls = true;
		ControllerAccelerometer accelerometer = Add<ControllerAccelerometer>();
		scriptXwingOpen ship = Ship();
		ship.AccelerObject = accelerometer.gameObject;
		// An x tilt of -0.7 yaws the ship while pitch stays near 0, and the on-screen stick is
		// hidden in accelerometer mode.
		Input.acceleration = new Vector3(-0.7f, 0.3f, 0);
		Run(0.25f);
		Assert.True(Euler(ship).y > 5 && Euler(ship).x < 0.01f && !ship.ControlStick.active);

		// Calibrate takes the current reading as the rest pose, so the same reading then gives
		// outputAngle (0, 0).
		accelerometer.Calibrate();
		ship.transform.rotation = Quaternion.identity;
		Run(0.25f);
		Assert.Equal((0f, 0f), (accelerometer.outputAngle.x, accelerometer.outputAngle.y));
		// The new x is the sine of the rest angle plus 20 degrees, which is a 20 degree tilt from
		// rest; over half a second this gives a 45 degree pitch.
		Input.acceleration = new Vector3(System.MathF.Sin(System.MathF.Asin(-0.7f) + 20 * Mathf.Deg2Rad), 0.3f, 0);
		Run(0.5f);
		Assert.Equal(45, Euler(ship).x, 0.1f);
	}

	[Fact]
	public void Flight_NothingMovesWhilePausedOrDead()
	{
		scriptXwingOpen ship = Ship();
		// The stick and fire touches stay held while paused and again after ResetXwing kills the
		// ship, yet position, rotation and laser count never change.
		Input.SetTouches(Finger(190, 100), Finger(1100, 100));
		Time.timeScale = 0;
		Run(0.5f);
		Time.timeScale = 1;
		ship.ResetXwing();
		Run(0.5f);
		Assert.Equal((Vector3.zero, Quaternion.identity, 0), (ship.transform.position, ship.transform.rotation, Lines("clip Laser")));
	}

	[Fact]
	public void Afterburner_ATapBurns_ADoubleTapEndsIt()
	{
		scriptXwingOpen ship = Ship();
		// A tap at (1100, 500) starts the burn: the reticle hides, TurnRate drops to 1,
		// AccSensitivity drops to 45 and the camera rumble goes to 1.
		Touch(Finger(1100, 500));
		Assert.True(ship.Afterburners.active && !ship.Reticle.active);
		Assert.Equal((1f, 45f, 1f), (scriptXwingOpen.TurnRate, scriptXwingOpen.AccSensitivity, ChaseCamera.rumble));
		Assert.Contains("clip AfterBurn", Out);
		Vector3 before = ship.transform.position;
		Run(1f);
		// 54 units in one second is three times the normal 18.
		Assert.Equal(54, (ship.transform.position - before).magnitude, 0.01f);
	}

	[Theory]
	[InlineData("double tap")]
	[InlineData("fire")]
	[InlineData("death")]
	[InlineData("run out")]
	public void Afterburner_EveryExitRestoresSpeedAndFactors(string exit)
	{
		scriptXwingOpen ship = Ship();
		Touch(Finger(1100, 500));
		if (exit == "double tap") Touch(Finger(1100, 500, 2));
		if (exit == "fire") Touch(Finger(1100, 100));
		if (exit == "death") ship.ResetXwing();
		if (exit == "run out")
		{
			// One countdown of 1000 seconds, however many frames the burn lasts.
			Run(999f);
			Assert.True(ship.Afterburners.active);
			Run(1f);
		}
		// A dead ship is expected not to move at all, hence speed 0, and only the death exit
		// leaves the reticle hidden.
		AssertBurnUndone(ship, exit == "death" ? 0 : 18);
		Assert.True(ship.Reticle.active == (exit != "death"));
	}

	[Fact]
	public void Firing_EachSocketFiresBothLasersAtMostEveryFireRate_SpaceFiresSockets3And4()
	{
		scriptXwingOpen ship = Ship();
		Input.SetTouches(Finger(1100, 100));
		// Holding fire for one second in steps of 0.125 gives 8 laser clips and 8 copies of each
		// laser prefab, so each clip is one shot pair.
		Run(1f, 0.125f);
		Input.SetTouches();
		Engine.Frame(0.125f);
		Assert.Equal((8, 8, 8), (Lines("clip Laser"), Copies("RedLaser"), Copies("RedLaser2")));

		// Pointing sockets 3 and 4 at the ship itself gives the space key somewhere to fire from;
		// 1.25 seconds of space adds five more clips.
		ship.xwingLaserSocket3 = ship.xwingLaserSocket4 = ship.transform;
		Input.SetKey("space", true);
		Run(1.25f, 0.125f);
		Assert.Equal(8 + 3 + 2, Lines("clip Laser"));
	}

	[Fact]
	public void BoundaryTurn_PutsTheShipBackAndTurnsItRound()
	{
		// Starting at x 214 and facing +x puts the ship past the boundary; a quarter second later
		// it is back at x 198.5, with BoundaryTurn set and one turn clip played.
		scriptXwingOpen ship = Ship(214);
		ship.transform.rotation = Quaternion.Euler(0, 90, 0);
		Run(0.25f);
		Assert.Equal(198.5f, ship.transform.position.x, 0.01f);
		Assert.True(ship.BoundaryTurn);
		Assert.Equal(1, Lines("clip Turn"));
		// Stick and fire are held during the turn, yet the ship ends at yaw 270, level, and fires
		// no laser, so input has no effect while BoundaryTurn holds.
		Input.SetTouches(Finger(190, 100), Finger(1100, 100));
		Run(1f);
		Assert.Equal(270, Euler(ship).y, 0.1f);
		Assert.True(Euler(ship).x < 0.1f && Euler(ship).z < 0.1f);
		// The turn flag is still set at 2.5 seconds and cleared by 2.75.
		Run(1.25f);
		Assert.True(ship.BoundaryTurn);
		Assert.Equal(0, Lines("clip Laser"));
		Run(0.25f);
		Assert.False(ship.BoundaryTurn);
	}

	[Fact]
	public void BoundaryTurn_CornersMoveBothAxes_TheCeilingTurnsTheShipBackLevel()
	{
		scriptXwingOpen ship = Ship(212, 0, 212);
		Run(0.25f);
		// At the corner both x and z are pulled back, to 182 and 186.5.
		Assert.Equal((182f, 186.5f), (ship.transform.position.x, ship.transform.position.z));
		Run(2.5f);
		// Moved to y 214 with the nose 30 degrees up, the ship is brought down to 196.25 by the
		// ceiling, and one second later its rotation is fully level.
		ship.transform.position = new Vector3(0, 214, 0);
		ship.transform.rotation = Quaternion.Euler(-30, 0, 0);
		Run(0.25f);
		Assert.Equal(196.25f, ship.transform.position.y, 0.01f);
		Run(1f);
		Assert.True(Euler(ship).magnitude < 0.01f);
	}

	[Fact]
	public void Swipe_RollsTheShipOneTurnAtATime_EachEvenlyOverASecond_NotWhenDead()
	{
		scriptXwingOpen ship = Ship();
		Add<scriptSwipe>();
		// Two quarter-second swipes come in, right then left; the second arrives mid-roll and is
		// ignored, so only RollR is set.
		Touch(new Touch { position = new Vector2(600, 600), phase = TouchPhase.Moved, deltaPosition = new Vector2(60, 0) });
		Touch(new Touch { position = new Vector2(600, 600), phase = TouchPhase.Moved, deltaPosition = new Vector2(-60, 0) });
		Assert.True(scriptXwingOpen.RollR && !scriptXwingOpen.RollL);
		Run(0.25f);
		// RollR has cleared at 0.75 seconds with the ship halfway round at 180 degrees; by 1.25 it
		// is upright again, after one turn clip.
		Assert.False(scriptXwingOpen.RollR);
		Assert.Equal(180, Euler(ship).z, 0.1f);
		Run(0.5f);
		Assert.Equal(1, ship.transform.up.y, 0.001f);
		Assert.Equal(1, Lines("clip Turn"));

		// A single left swipe after the first roll has ended reaches half a turn 0.75 seconds
		// later, as the right roll did.
		Touch(new Touch { position = new Vector2(600, 600), phase = TouchPhase.Moved, deltaPosition = new Vector2(-60, 0) });
		Run(0.5f);
		Assert.False(scriptXwingOpen.RollL);
		Assert.Equal(180, Euler(ship).z, 0.1f);

		// After ResetXwing a swipe sets no roll.
		ship.ResetXwing();
		Touch(new Touch { position = new Vector2(600, 600), phase = TouchPhase.Moved, deltaPosition = new Vector2(60, 0) });
		Assert.False(scriptXwingOpen.RollR);
	}

	[Fact]
	public void Damage_TwentyGreenLasersCostALife_TheRespawnBringsBackAFullShield()
	{
		scriptXwingOpen ship = Ship();
		// Each green laser takes 10 from the shield of 200, so 19 hits leave 10 and the 20th
		// empties it, costing one of the 5 lives.
		Hit(ship, "GreenLaser", 19);
		Assert.Equal((10, 5), (SceneManager.shield, SceneManager.lives));
		Hit(ship, "GreenLaser");
		Engine.Frame(0.25f);
		// Death turns off the engines and the renderer, mutes the audio and spawns one death
		// explosion and one exploded X-wing.
		Assert.Equal((4, false, false, false), (SceneManager.lives, scriptXwingOpen.playerAlive, ship.Engines.active, ship.GetComponent<Renderer>().enabled));
		Assert.Equal((1, 1, true), (Copies("DeathExplosion"), Copies("ExplodedXwing"), ship.audio.mute));

		// One countdown of 600 seconds, however many frames the ship is dead.
		Run(598.75f);
		// Counting the death frame's 0.25, the ship is still dead at 599 seconds; by 601 it has
		// respawned at y 100 with shield 200, its renderer on and its audio unmuted.
		Assert.False(scriptXwingOpen.playerAlive);
		Run(2f);
		Assert.Equal((true, 200, 100f, true, false), (scriptXwingOpen.playerAlive, SceneManager.shield, ship.transform.position.y, ship.GetComponent<Renderer>().enabled, ship.audio.mute));
	}

	[Fact]
	public void Damage_TurbolasersAndRammingTakeMoreShield_TheSurfaceTakesALife_ADeadShipTakesNoHits()
	{
		scriptXwingOpen ship = Ship();
		// A turbolaser and a ramming enemy together take 65 of the 200 shield.
		Hit(ship, "TurboGreenLaser");
		Hit(ship, "Enemy");
		Assert.Equal(135, SceneManager.shield);
		// The Death Star surface costs a life outright; once the ship is dead, a green laser and
		// an asteroid change neither shield nor lives.
		Hit(ship, "DStarSurface");
		Assert.Equal((4, false), (SceneManager.lives, scriptXwingOpen.playerAlive));
		Hit(ship, "GreenLaser");
		Hit(ship, "Asteroid");
		Assert.Equal((135, 4), (SceneManager.shield, SceneManager.lives));
	}

	[Fact]
	public void ResetXwing2_LeavesTheCapturedStarfighterAndEndsTheBurn()
	{
		scriptXwingOpen ship = Ship();
		ship.OCStarfighter = Prefab("Captured");
		Touch(Finger(1100, 500));
		// ResetXwing2 leaves one Captured copy and no death explosion, and TurnRate back at 3
		// shows that the burn ended.
		ship.ResetXwing2();
		Run(0.25f);
		Assert.Equal((1, 0, 3f), (Copies("Captured"), Copies("DeathExplosion"), scriptXwingOpen.TurnRate));
		Assert.True(!scriptXwingOpen.playerAlive && ship.audio.mute && !ship.GetComponent<Renderer>().enabled);
	}

	[Theory]
	[InlineData(400, "AlphaSquadronEnterName")]
	[InlineData(600, "AlphaSquadronGameOver")]
	public void GameOver_AStoredHighScoreAboveAnyOfTheFiveLeadsToNameEntry(int lowScores, string level)
	{
		scriptXwingOpen ship = Ship();
		// With one life left the asteroid hit ends the game, and score 300 plus totalScore 200
		// gives the 500 stored as HIGHSCORE.
		SceneManager.lives = 1;
		SceneManager.score = 300;
		SceneManager.totalScore = 200;
		// Scores 1 to 3 hold 900 and scores 4 and 5 hold lowScores; at 400, 500 beats a stored
		// score and name entry follows, while at 600 it beats none.
		for (int i = 1; i <= 5; i++) PlayerPrefs.SetInt("Score" + i, i < 4 ? 900 : lowScores);
		Hit(ship, "Asteroid");
		Assert.True(SceneManager.gameOver);
		Assert.Equal(500, PlayerPrefs.GetInt("HIGHSCORE"));
		// The next scene has loaded within 601 seconds.
		Run(601f);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void Level7_Boundary5WinsOnlyOnceTheSixGeneratorsAreDown()
	{
		scriptXwingOpen ship = Ship();
		Engine.Frame(0.25f);
		// Each generator kill takes one from PowerGens, so -6 means all six are down; at -5,
		// Boundary5 loads no level.
		SceneManager.PowerGens = -5;
		Hit(ship, "Boundary5");
		Assert.Equal("", Application.loadedLevelName);
		SceneManager.PowerGens = -6;
		Hit(ship, "Boundary5");
		Assert.Equal("Level7Score", Application.loadedLevelName);
	}
}
