/*
 * Drives the enemy and target scripts through frames and through tagged colliders placed by
 * Host.Hit: the tie fighter, the wingman, the mine, the mine blast zone, the power generator and
 * the prison door. The tests assert on the static SceneManager counters, on copies counted from
 * prefabs, and on the active flags and positions of objects. Tie lays out a fighter whose steering
 * and target start on a placeholder ship, with two respawn points told apart by their x position.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Host
{
	/// <summary>
	/// Set by Tie to the ship tagged Player, so tests can move it and compare the fighter's target
	/// against it.
	/// </summary>
	GameObject player;

	/// <summary>A fighter at the origin facing +z, laid out against a placeholder ship: it heads for a
	/// waypoint 40 ahead, then for the ship. The live ship is 500 behind unless moved.</summary>
	scriptTiefighter Tie()
	{
		manager = Add<SceneManager>();
		player = Obj("Ship", 0, 0, -500, "Player");
		GameObject placeholder = Obj("Placeholder", 0, 0, 1000);
		// The finder points at a placeholder 1000 ahead. The first test expects the fighter to
		// replace it with the Player-tagged ship within one frame.
		Obj("XwingFinder").AddComponent<scriptXwingFinder>().xwing = placeholder;
		GameObject g = Obj("Tie");
		g.AddComponent<Collider>();
		// Waypoint 0 sits 40 ahead. Waypoint 1 is the placeholder, expected to be swapped for the
		// live ship.
		g.AddComponent<scriptSeekSteer>().waypoints = new[] { Obj("Waypoint", 0, 0, 40).transform, placeholder.transform };
		scriptTiefighter tie = g.AddComponent<scriptTiefighter>();
		tie.Me = g;
		tie.managerObject = manager.gameObject;
		tie.target = placeholder.transform;
		tie.ExplodedTieF = Prefab("ExplodedTie");
		tie.TieFighterLasers = Prefab("GreenLaser");
		tie.TieFighterLasers2 = Prefab("GreenLaser2");
		// Both sockets are the fighter itself, so laser copies start at its position.
		tie.TieFighterLaserSocket1 = tie.TieFighterLaserSocket2 = g.transform;
		// The respawn points sit at x = 100 and x = -100, so the x position after a kill shows
		// which one was used.
		tie.Respawn = Obj("Respawn", 100, 0, 0).transform;
		tie.Respawn2 = Obj("Respawn2", -100, 0, 0).transform;
		return tie;
	}

	[Fact]
	public void TieFighter_SwapsInTheLiveShipAndFliesItsWaypoints()
	{
		scriptTiefighter tie = Tie();
		scriptSeekSteer steer = tie.GetComponent<scriptSeekSteer>();
		Run(0.25f);
		// The tuple compares the fighter's target and the steering's second waypoint in one
		// assertion. Both must be the live ship.
		Assert.Equal((player.transform, player.transform), (tie.target, steer.waypoints[1]));
		Run(2f);
		// By 2.25 s the fighter has passed the waypoint 40 ahead and steers for index 1.
		Assert.Equal(1, steer.targetwaypoint);
		Run(3f);
		// After three more seconds it has turned round toward the ship 500 behind, so its forward
		// z is below -0.9.
		Assert.True(tie.transform.forward.z < -0.9f);
	}

	[Fact]
	public void TieFighter_HuntsAndFiresNearItsTarget_IsCalledBackPastItsTether_GoesOffLeavingBoundary3()
	{
		scriptTiefighter tie = Tie();
		// The ship is moved 50 ahead, close enough for the fighter to hunt and fire.
		player.transform.position = new Vector3(0, 0, 50);
		scriptSeekSteer steer = tie.GetComponent<scriptSeekSteer>();
		steer.Target = player.transform;
		steer.alt1 = Obj("Alt").transform;
		tie.Tether = Obj("Tether").transform;
		tie.TFshoot = 100;
		Run(0.5f);
		// Two frames give two counted copies of each laser prefab.
		Assert.Equal((2, 2), (Copies("GreenLaser"), Copies("GreenLaser2")));
		// While hunting, the steering's first waypoint is the target itself.
		Assert.Equal(player.transform, steer.waypoints[0]);
		// Moving the tether 1000 behind puts the fighter past it. The next frame, the first
		// waypoint becomes alt1.
		tie.Tether.position = new Vector3(0, 0, -1000);
		Run(0.25f);
		Assert.Equal(steer.alt1, steer.waypoints[0]);

		Vector3 p = tie.transform.position;
		// A Boundary3-tagged collider of radius 5 at the fighter's current spot. Within three
		// frames the fighter is switched off.
		Obj("Boundary3", p.x, p.y, p.z, "Boundary3").AddComponent<Collider>().radius = 5;
		Run(0.75f);
		Assert.False(tie.gameObject.active);
	}

	[Fact]
	public void TieFighter_ThreeLaserHitsKillIt_ItComesBackEachWave_ThenItsWingmanTurnsToAlt1()
	{
		scriptTiefighter tie = Tie();
		tie.NumberOfWaves = 2;
		// With one fighter left, the first kill is expected to show ObjectiveMsg.
		manager.FightersLeft = 1;
		manager.ObjectiveMsg = Obj("ObjectiveMsg");
		manager.ObjectiveMsg.active = false;
		scriptSeekSteer wingman = Obj("Wingman").AddComponent<scriptSeekSteer>();
		wingman.gameObject.active = false;
		wingman.waypoints = new[] { tie.transform };
		wingman.alt1 = Obj("Alt").transform;
		tie.WingMan = wingman.gameObject;
		Hit(tie, "RedLasers", 2);
		// Two laser hits are not a kill, and no tie is counted.
		Assert.Equal(0, SceneManager.ties);
		Hit(tie, "RedLasers");
		// The third hit kills it: score 650, one tie, and the fighter moved to Respawn at x = 100.
		Assert.Equal((650, 1, 100f), (SceneManager.score, SceneManager.ties, tie.transform.position.x));
		Assert.True(manager.ObjectiveMsg.active);
		Hit(tie, "RedLasers", 3);
		// The second kill sends it to Respawn2 at x = -100. The test expects one ExplodedTie copy
		// counted at this point.
		Assert.Equal((2, -100f, 1), (SceneManager.ties, tie.transform.position.x, Copies("ExplodedTie")));
		Hit(tie, "RedLasers", 3);
		// With its waves spent, the third kill parks the fighter at x = 10000 and switches it off,
		// and the wingman's first waypoint becomes alt1.
		Assert.Equal((10000f, false, wingman.alt1), (tie.transform.position.x, tie.gameObject.active, wingman.waypoints[0]));
	}

	[Fact]
	public void TieFighter_CrashesCountEvenWhileTheShipIsDead_OnlyLaserKillsCountTiesToKillOnLevel2()
	{
		// The level name is set before Tie runs, so the fighter sees Level2 from its first frame.
		Application.loadedLevelName = "Level2";
		scriptTiefighter tie = Tie();
		tie.NumberOfWaves = 5;
		manager.FightersLeft = 5;
		manager.TiesToKill = 3;
		scriptXwingOpen.playerAlive = false;
		Hit(tie, "DStarSurface");
		// A crash into DStarSurface with the player dead adds no score or tie. It still takes
		// FightersLeft from 5 to 4 and respawns the fighter at x = 100, while TiesToKill stays 3.
		Assert.Equal((0, 0, 4, 3, 100f), (SceneManager.score, SceneManager.ties, manager.FightersLeft, manager.TiesToKill, tie.transform.position.x));
		scriptXwingOpen.playerAlive = true;
		Hit(tie, "RedLasers", 3);
		Hit(tie, "Xwing");
		// The laser kill and the Xwing crash together bring score to 1150, ties to 2 and
		// FightersLeft to 2. TiesToKill drops only once, from the laser kill.
		Assert.Equal((1150, 2, 2, 2), (SceneManager.score, SceneManager.ties, manager.FightersLeft, manager.TiesToKill));
	}

	[Fact]
	public void Wingman_FiresAtItsTarget_SpeaksOneLineAtATime_DiesInAMineBlastWhenDestructible()
	{
		manager = Add<SceneManager>();
		GameObject g = Obj("Wingman");
		g.AddComponent<Collider>();
		g.AddComponent<AudioSource>();
		scriptWingMan wingman = g.AddComponent<scriptWingMan>();
		wingman.managerObject = manager.gameObject;
		wingman.target = Obj("Target", 0, 0, 50).transform;
		wingman.TFshoot = 100;
		wingman.xwinglasers = Prefab("RedLaser");
		wingman.xwinglasers2 = Prefab("RedLaser2");
		wingman.xwingLaserSocket = wingman.xwingLaserSocketFX = wingman.xwingLaserSocket2 = g.transform;
		wingman.laserSound = Clip("Laser");
		wingman.damagefx = Prefab("Damage");
		wingman.ImUnderHeavyFire = wingman.ICouldUseSomeHelp = wingman.ThisGuysAllOverMe = Clip("Line");
		wingman.Engines = Obj("Engines");
		wingman.GraveYard = Obj("GraveYard", 0, -1000, 0).transform;
		Run(0.5f);
		Assert.Equal(2, Lines("clip Laser"));
		// In two frames the wingman has flown about 9 toward its target 50 ahead and played the
		// laser clip twice.
		Assert.Equal(9, g.transform.position.z, 0.01f);

		Hit(wingman, "GreenLaser");
		Run(1f);
		Hit(wingman, "GreenLaser");
		// Hits a second apart: one line is counted after the second hit.
		Assert.Equal(1, Lines("clip Line"));
		Run(1f);
		Hit(wingman, "GreenLaser");
		// The count reaches two after the third hit.
		Assert.Equal(2, Lines("clip Line"));

		Hit(wingman, "MineBlastZone");
		// While isDestructible is false, a mine blast leaves the wingman active.
		Assert.True(g.active);
		wingman.isDestructible = true;
		// The clone is made after isDestructible is set, at z = 500, away from the hit placed on
		// the original.
		var other = (scriptWingMan)Object.Instantiate(wingman, new Vector3(0, 0, 500), Quaternion.identity);
		Hit(wingman, "MineBlastZone");
		// The blast switches the wingman off, clears its playerAlive and moves it to the GraveYard
		// at y = -1000.
		Assert.Equal((false, false, -1000f), (g.active, wingman.playerAlive, g.transform.position.y));
		Hit(other, "MineBlastZone");
		Assert.False(other.gameObject.active);
	}

	[Fact]
	public void Mine_FourLaserHitsDestroyIt()
	{
		manager = Add<SceneManager>();
		scriptMine mine = Add<scriptMine>();
		mine.gameObject.AddComponent<Collider>();
		mine.managerobject = manager.gameObject;
		mine.MineExplosion = Prefab("MineExplosion");
		Hit(mine, "RedLasers", 3);
		// Three hits leave the mine standing.
		Assert.True(mine.gameObject.active);
		Hit(mine, "RedLasers");
		// An extra frame runs after the fourth hit, before the explosion copy is checked. Copies
		// are counted when they start.
		Engine.Frame(0.25f);
		// Score 120 and one turret are counted. The mine is switched off and parked at x = 10000.
		Assert.Equal((120, 1, 1, false, 10000f), (SceneManager.score, SceneManager.turrets, Copies("MineExplosion"), mine.gameObject.active, mine.transform.position.x));
	}

	[Fact]
	public void MineBlastZone_AShipEnteringDestroysItsMineOnce()
	{
		manager = Add<SceneManager>();
		GameObject mine = Obj("Mine");
		scriptMineBlastZone zone = Add<scriptMineBlastZone>();
		zone.gameObject.AddComponent<Collider>();
		zone.managerobject = manager.gameObject;
		zone.Mine = mine;
		zone.MineExplosion = Prefab("MineExplosion");
		// The Xwing enters twice, yet only one turret and one explosion are counted.
		Hit(zone, "Xwing", 2);
		Engine.Frame(0.25f);
		Assert.Equal((1, 1, false), (SceneManager.turrets, Copies("MineExplosion"), mine.active));
	}

	[Fact]
	public void PowerGenerator_TwentyFourHitsDestroyIt_HitsWhilePausedDoNothing()
	{
		manager = Add<SceneManager>();
		scriptPowerGenerator generator = Add<scriptPowerGenerator>();
		generator.gameObject.AddComponent<Collider>();
		generator.managerobject = manager.gameObject;
		generator.destroyedPowerGen = Prefab("DestroyedGenerator");
		generator.EXPSocket = generator.transform;
		Time.timeScale = 0;
		// With timeScale 0, thirty hits are expected to do nothing.
		Hit(generator, "RedLasers", 30);
		Time.timeScale = 1;
		Hit(generator, "RedLasers", 23);
		Assert.True(generator.gameObject.active);
		// The 24th hit after unpausing destroys the generator.
		Hit(generator, "RedLasers");
		Engine.Frame(0.25f);
		// PowerGens starts at 0 from the Host constructor, so the destroyed generator leaves it at
		// -1.
		Assert.Equal((720, 1, -1, 1, false), (SceneManager.score, SceneManager.turrets, SceneManager.PowerGens, Copies("DestroyedGenerator"), generator.gameObject.active));
	}

	[Fact]
	public void PrisonDoor_FallsAfterItsLifeInHitsAndShowsTheNextObjective()
	{
		manager = Add<SceneManager>();
		GameObject next = Obj("NextObjective"), child = Obj("Child");
		child.transform.parent = next.transform;
		// The objective and its child both start inactive. The door is expected to switch both on.
		next.SetActiveRecursively(false);
		scriptPrisonDoor door = Add<scriptPrisonDoor>();
		door.gameObject.AddComponent<Collider>();
		door.managerobject = manager.gameObject;
		door.Life = 3;
		door.destroyedDoor = Prefab("DestroyedDoor");
		door.EXPSocket = door.transform;
		door.ExpSound = Clip("DoorBlast");
		door.NextObjectiveMsg = next;
		Hit(door, "RedLasers", 2);
		Assert.True(door.gameObject.active && !next.active);
		Hit(door, "RedLasers");
		Engine.Frame(0.25f);
		// Life 3 means the third hit drops the door: score 90, one destroyed copy, and the next
		// objective and its child active.
		Assert.Equal((90, 1, false, true, true), (SceneManager.score, Copies("DestroyedDoor"), door.gameObject.active, next.active, child.active));
		Assert.Contains("clip DoorBlast", Out);
	}
}
