/*
 * Drives scenery, mover, music and scene-manager scripts through the Host harness: each test adds
 * components, advances simulated time with Run or Engine.Frame, then checks transforms, active
 * flags, the loaded level name, PlayerPrefs and the Out log. The code under test gets its state
 * through static SceneManager counters and Time.timeScale, which the tests set directly before
 * running. The win tests check which counters a won level writes to PlayerPrefs, and one checks
 * that the main menu's Continue button follows the stored Continue value.
 */
using UnityEngine;
using Xunit;

public class SceneryTests : Host
{
	/// <summary>
	/// Builds a torpedo linked to a new SceneManager, which is kept in the harness field, and gives
	/// it a collider, the manager's object and a clip that shows in Out as clip Torpedo.
	/// </summary>
	scriptProtonTorpedo Torpedo()
	{
		manager = Add<SceneManager>();
		scriptProtonTorpedo torpedo = Add<scriptProtonTorpedo>();
		torpedo.gameObject.AddComponent<Collider>();
		torpedo.managerObject = manager.gameObject;
		torpedo.ProtonTorpedoAudio = Clip("Torpedo");
		return torpedo;
	}

	[Fact]
	public void ProtonTorpedo_FliesAtFiveTimesLaserSpeedAndDiesAfterItsTime()
	{
		scriptProtonTorpedo torpedo = Torpedo();
		Run(1f);
		Assert.Contains("clip Torpedo", Out);
		// 50 units after one second is the per-second speed that the test name calls five times
		// the laser's.
		Assert.Equal(50, torpedo.transform.position.z, 0.01f);
		// At 6 seconds the torpedo is still active and by 6.25 it is gone, so its lifetime ends
		// between those two checks.
		Run(5f);
		Assert.True(torpedo.gameObject.active);
		Run(0.25f);
		Assert.False(torpedo.gameObject.active);
	}

	[Fact]
	public void ProtonTorpedo_ReachingThePortWinsLevel5_ThenContinueLoadsLevel6()
	{
		// The win copies these static counters into PlayerPrefs, as the tuple below checks.
		SceneManager.score = 1000;
		SceneManager.ties = 3;
		SceneManager.turrets = 2;
		Torpedo();
		// The port sits 25 units ahead on the torpedo's z path, so at 50 per second the one-second
		// run carries the torpedo into it.
		Obj("Port", 0, 0, 25, "ExhaustPortBlow").AddComponent<Collider>();
		Run(1f);
		Assert.Equal("Level5Score", Application.loadedLevelName);
		// Continue holds 6, and the menu's Continue button then opens level 6 through its intro
		// scene.
		Assert.Equal((1000, 3, 2, 6), (PlayerPrefs.GetInt("HIGHSCORE"), PlayerPrefs.GetInt("TOTALENEMIES"), PlayerPrefs.GetInt("TOTALTURRETS"), PlayerPrefs.GetInt("Continue")));
		Add<scriptMainMenu>();
		GUI.Press("Continue");
		Engine.Frame(0.25f);
		Assert.Equal("AlphaSquadronLevel6Intro", Application.loadedLevelName);
	}

	[Fact]
	public void PortDistance_ShowsTheDistanceToThePortInRed()
	{
		Obj("Port", 0, 30, 40, "ExhaustPort");
		Add<scriptPortDistance>();
		Engine.Frame(0.25f);
		// 50 is the length of (0, 30, 40): sqrt(900 + 1600).
		Assert.True(Drawn("Label 50 ") && GUI.color.Equals(Color.red));
	}

	[Fact]
	public void Movers_FlyTheirCourses()
	{
		scriptMoveX moveX = Add<scriptMoveX>();
		scriptMovement movement = Add<scriptMovement>();
		movement.WaitTime = 1;
		movement.ZPSpeed = 10;
		movement.YPSpeed = 4;
		scriptMovingNavPoints navPoint = Add<scriptMovingNavPoints>();
		scriptTieFighterLevel2Intro level2Intro = Add<scriptTieFighterLevel2Intro>();
		scriptTieAdvancedDead tieAdvanced = Add<scriptTieAdvancedDead>();
		Add<scriptTieFighterLevel5Intro1>();
		Run(1f);
		// After one second movement is still held at z 0 by its WaitTime of 1, navPoint has
		// reached z 4 and the level 2 intro tie has reached z 73.5 with a 7 degree roll.
		Assert.Equal((0f, 0f, 4f, 73.5f), (moveX.transform.position.x, movement.transform.position.z, navPoint.transform.position.z, level2Intro.transform.position.z));
		Assert.Equal(7, Euler(level2Intro).z, 0.01f);
		Assert.Equal((8f, 8f), (tieAdvanced.transform.position.y, tieAdvanced.transform.position.z));
		// With timeScale at 0 the nav point stays at z 4, so its motion follows scaled game time.
		Time.timeScale = 0;
		Run(1f);
		Time.timeScale = 1;
		Assert.Equal(4f, navPoint.transform.position.z);
		Run(1f);
		// After the second unpaused second, ZPSpeed 10 and YPSpeed 4 have moved the object to z
		// 7.5 and y -3.
		Assert.Equal((7.5f, -3f), (movement.transform.position.z, movement.transform.position.y));
		Run(6f);
		Assert.True(tieAdvanced.gameObject.active);
		Run(0.25f);
		Assert.False(tieAdvanced.gameObject.active);
		Run(3f);
		Assert.Equal(67.5f, moveX.transform.position.x, 0.01f);
		// No level has loaded yet; the Level5 load arrives within the next quarter second.
		Assert.Equal("", Application.loadedLevelName);
		Run(0.25f);
		Assert.Equal("Level5", Application.loadedLevelName);
	}

	[Fact]
	public void PowerBeam_FallsWrapsAndIsMovedByABeam()
	{
		scriptPowerBeam beam = Add<scriptPowerBeam>(5, 100, 0);
		beam.gameObject.AddComponent<Collider>();
		Engine.Frame(0.125f);
		Assert.Equal(74.9375f, beam.transform.position.y);
		Engine.Frame(0.25f);
		Assert.Equal(60f, beam.transform.position.y);
		// A hit tagged Beam puts the power beam at y 40 with x and z at 0, whatever height the
		// fall had reached.
		Hit(beam, "Beam", 1, 0);
		Assert.Equal(new Vector3(0, 40, 0), beam.transform.position);
	}

	[Fact]
	public void OCTieForce_ExplodesPushesNearbyBodiesThenLeavesTheWreck()
	{
		GameObject near = Obj("Near", 0, 0, 10), far = Obj("Far", 0, 0, 100);
		near.AddComponent<Collider>();
		far.AddComponent<Collider>();
		near.AddComponent<Rigidbody>().mass = 2;
		far.AddComponent<Rigidbody>();
		scriptOCTieForce force = Add<scriptOCTieForce>();
		// Turned 90 degrees about y, the blast pushes along +x: the near body at distance 10 gets
		// x velocity 10, while the far one at 100 stays still.
		force.transform.rotation = Quaternion.Euler(0, 90, 0);
		force.Explosion = Prefab("Explosion");
		force.explodedTie = Prefab("Wreck");
		force.ExplosionAudio = Clip("Blast");
		Engine.Frame(0.25f);
		Assert.Contains("clip Blast", Out);
		Assert.Equal(10, near.GetComponent<Rigidbody>().velocity.x, 0.01f);
		Assert.Equal(0, far.GetComponent<Rigidbody>().velocity.magnitude);
		// At 3.5 seconds there is one explosion and one wreck, and the exploding object is
		// inactive.
		Run(3f);
		Engine.Frame(0.25f);
		Assert.Equal((1, 1, false), (Copies("Explosion"), Copies("Wreck"), force.gameObject.active));
	}

	[Fact]
	public void Music_TheTrenchMusicStartsAt21Seconds_M5MusicRemovesItsObject()
	{
		scriptObiWanMusic obiWan = Add<scriptObiWanMusic>();
		obiWan.FinalTrenchMusic = Prefab("FinalTrenchMusic");
		scriptM5Music m5 = Add<scriptM5Music>();
		// Destroy is called before any time passes, and the M5 object is inactive once the run is
		// over.
		m5.Destroy();
		// The trench music has not appeared by 21 seconds but has by 22, and the ObiWan object
		// goes inactive a quarter second later.
		Run(21f);
		Assert.Equal((0, false), (Copies("FinalTrenchMusic"), m5.gameObject.active));
		Run(1f);
		Assert.Equal((1, true), (Copies("FinalTrenchMusic"), obiWan.gameObject.active));
		Run(0.25f);
		Assert.False(obiWan.gameObject.active);
	}

	[Fact]
	public void SceneManager_CountsLevelTimeNotWhilePaused_EachObjectiveShowsItsMessageOnce()
	{
		manager = Add<SceneManager>();
		manager.FightersLeft = 2;
		manager.TiesToKill = 1;
		GameObject message = manager.ObjectiveMsg = Obj("ObjectiveMsg");
		// One running second and then one paused second leave elapsedTime at 1, because paused
		// time is not counted.
		Run(1f);
		Time.timeScale = 0;
		Run(1f);
		Assert.Equal(1f, SceneManager.elapsedTime);
		// The message is cleared by hand before each kill, so each assert sees only what that one
		// call switched on.
		message.active = false;
		// With FightersLeft at 2, the first fighter kill shows nothing and the second meets the
		// objective.
		manager.ImpFighterKilled();
		Assert.False(message.active);
		manager.ImpFighterKilled();
		Assert.True(message.active);
		message.active = false;
		manager.TFKilled();
		Assert.True(message.active);
		message.active = false;
		// Of seven generator kills only the sixth (i == 5) shows the message, and the seventh does
		// not show it again; the counts end at 7 turrets and -7 PowerGens.
		for (int i = 0; i < 7; i++)
		{
			Assert.False(message.active);
			manager.PowerGenKilled();
			if (i == 5) Assert.True(message.active);
			message.active = false;
		}
		Assert.Equal((7, -7), (SceneManager.turrets, SceneManager.PowerGens));
	}

	[Fact]
	public void WonLevels_AddTheirCountersToTheStoredTotals()
	{
		SceneManager.totalScore = 1000;
		SceneManager.totalTies = 4;
		SceneManager.totalTurrets = 2;
		SceneManager.totalTime = 100.5f;
		SceneManager.score = 650;
		SceneManager.ties = 1;
		SceneManager.turrets = 3;
		SceneManager.elapsedTime = 60.75f;
		// The totals add up as follows: 1000 + 650 = 1650, 4 + 1 = 5, 2 + 3 = 5, and 100.5 + 60.75
		// = 161.25, which is stored as the int 161; Continue is set to 7.
		SceneManager.Level6Win();
		Engine.Frame(0.25f);
		Assert.Equal((1650, 5, 5, 161, 7), (PlayerPrefs.GetInt("HIGHSCORE"), PlayerPrefs.GetInt("TOTALENEMIES"), PlayerPrefs.GetInt("TOTALTURRETS"), PlayerPrefs.GetInt("TOTALTIME"), PlayerPrefs.GetInt("Continue")));
		Assert.Equal("Level6Score", Application.loadedLevelName);
	}
}
