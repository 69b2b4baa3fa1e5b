/*
 * Gives each test a fresh game and an engine to host it. The constructor resets the engine,
 * captures console output and sets the game's shared statics back to their start values. The
 * helpers build objects, prefabs, touch pads, touches and the player's ship, then step the engine
 * in fixed frames or touch a target with tagged colliders. Tests read results back through Out,
 * Lines, Drawn and Copies, because played clips show up as console lines and started prefab copies
 * are recorded in a static list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the engine's host for a test: a fresh scene and game state, objects built in code, frames run.
/// </summary>
public abstract class Host
{
	/// <summary>
	/// Collects everything the game writes to the console. Played clips appear here as "clip"
	/// followed by the clip name.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	protected SceneManager manager;

	protected Host()
	{
		// xUnit makes a new instance for each test, so this constructor runs before every test and
		// each test gets its own writer.
		Engine.Reset();
		Console.SetOut(output);
		// The list is static, so it is cleared here, otherwise Copies would count copies from
		// earlier tests.
		Made.names.Clear();
		SceneManager.ties = SceneManager.turrets = SceneManager.score = SceneManager.PowerGens = 0;
		SceneManager.totalScore = SceneManager.totalTies = SceneManager.totalTurrets = 0;
		SceneManager.elapsedTime = SceneManager.totalTime = 0;
		// These start values match what the menu tests expect New Game and Continue to restore:
		// shield 200 and lives 5.
		SceneManager.shield = 200;
		SceneManager.lives = 5;
		SceneManager.gameOver = false;
		scriptXwingOpen.AccSensitivity = 90;
		scriptXwingOpen.TurnRate = 3;
		scriptXwingOpen.CalibX = -0.7f;
		scriptXwingOpen.playerAlive = true;
		scriptXwingOpen.RollL = scriptXwingOpen.RollR = false;
		scriptPauseOptions.ReverseControls = scriptPauseOptions.AccelerControls = scriptPauseOptions.AutoLevel = false;
		scriptPauseOptions.Stick = true;
		scriptMainMenu.muted = scriptPause.pause = false;
		ChaseCamera.rumble = 0;
	}

	protected string Out => output.ToString();
	/// <summary>
	/// Counts whole lines equal to the text, ignoring trailing whitespace, so "\r\n" endings match.
	/// For example, "clip Laser\r\nclip Laser\r\n" gives 2.
	/// </summary>
	protected int Lines(string line) => Out.Split('\n').Count(l => l.TrimEnd() == line);
	/// <summary>
	/// Matches by prefix, so "Label" matches a drawn "Label Incoming".
	/// </summary>
	protected static bool Drawn(string start) => GUI.Drawn.Any(l => l.StartsWith(start));

	protected static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	protected static T Add<T>(float x = 0, float y = 0, float z = 0) where T : Component, new() =>
		Obj(typeof(T).Name, x, y, z).AddComponent<T>();

	protected static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>An inactive object to copy; each copy is counted when it starts.</summary>
	protected static Transform Prefab(string name)
	{
		GameObject g = Obj(name);
		g.AddComponent<Made>();
		g.active = false;
		return g.transform;
	}

	protected static int Copies(string name) => Made.names.Count(n => n == name);

	protected static void Run(float seconds, float frame = 0.25f)
	{
		// The frame count is seconds / frame, rounded. Run(0.75f) is three frames, and Run(0.3f)
		// rounds to one.
		for (int i = 0; i < Math.Round(seconds / frame); i++) Engine.Frame(frame);
	}

	/// <summary>A collider with that tag, wide enough for a frame's flight, touches the target for a frame, once each time.</summary>
	protected static void Hit(Component target, string tag, int times = 1, float frame = 0.25f)
	{
		for (int i = 0; i < times; i++)
		{
			// The position is read again on each pass, so a target that respawns elsewhere between
			// touches is still hit.
			Vector3 p = target.transform.position;
			GameObject g = Obj(tag, p.x, p.y, p.z, tag);
			g.AddComponent<Collider>().radius = 5;
			Engine.Frame(frame);
			// Switching the collider off after its frame makes the next pass a fresh collider
			// entering, rather than one that stays.
			g.active = false;
		}
	}

	protected static Joystick Pad(float x, float y)
	{
		GameObject g = Obj("Pad");
		// The pad is a 200 by 200 screen rectangle with its lower-left corner at x, y. The
		// Joystick goes on the same object.
		g.AddComponent<GUITexture>().pixelInset = new Rect(x, y, 200, 200);
		return g.AddComponent<Joystick>();
	}

	protected static Touch Finger(float x, float y, int taps = 1, TouchPhase phase = TouchPhase.Stationary) =>
		new Touch { position = new Vector2(x, y), tapCount = taps, phase = phase };

	/// <summary>The manager and the player's ship, facing +z, with its pads: move at 0,0, fire at 1000,0, burn at 1000,400.</summary>
	protected scriptXwingOpen Ship(float x = 0, float y = 0, float z = 0)
	{
		manager = Add<SceneManager>();
		GameObject g = Obj("Ship", x, y, z, "Player");
		g.AddComponent<AudioSource>();
		g.AddComponent<Collider>();
		g.AddComponent<Renderer>();
		scriptXwingOpen ship = g.AddComponent<scriptXwingOpen>();
		ship.managerObject = manager.gameObject;
		ship.moveTouchPad = Pad(0, 0);
		ship.fireTouchPad = Pad(1000, 0);
		ship.BurnTouchPad = Pad(1000, 400);
		ship.Afterburners = Obj("Afterburners");
		ship.Afterburners.active = false;
		ship.Reticle = Obj("Reticle");
		ship.Engines = Obj("Engines");
		ship.ControlStick = Obj("ControlStick");
		// Respawn is 100 above the origin.
		ship.Respawn = Obj("Respawn", 0, 100, 0).transform;
		ship.xwinglasers = Prefab("RedLaser");
		ship.xwinglasers2 = Prefab("RedLaser2");
		// Every socket is the ship itself, so laser copies start at its position.
		ship.xwingLaserSocket = ship.xwingLaserSocketFX = ship.xwingLaserSocket2 = ship.xwingLaserSocket2FX = g.transform;
		ship.deathexp = Prefab("DeathExplosion");
		ship.ExplodedXwing = Prefab("ExplodedXwing");
		ship.laserSound = Clip("Laser");
		ship.AfterBurnSound = Clip("AfterBurn");
		ship.BoundaryTurnSound = Clip("Turn");
		ship.deathExpSound = Clip("DeathExp");
		return ship;
	}

	protected static Vector3 Euler(Component c) => c.transform.eulerAngles;
}

public class Made : MonoBehaviour
{
	/// <summary>
	/// Filled by Start on each started copy, and cleared by the Host constructor.
	/// </summary>
	public static readonly List<string> names = new List<string>();
	void Start() => names.Add(gameObject.name);
}
