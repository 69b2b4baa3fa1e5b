// Stand-in for the Unity engine (UnityEngine), not Unity's code: the frame loop, time, level loading and
// stored preferences. Engine.Reset and Engine.Frame are the host's side: a host (the example, a test)
// builds its objects in code and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Repeat { public MonoBehaviour owner; public string method; public double next; public float rate; public bool off; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double wake; public int frame; public bool off; }

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Repeat> invokes = new List<Repeat>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<(GameObject obj, double time)> destroys = new List<(GameObject, double)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static double now;
		static int frameCount;

		/// <summary>An empty scene at time 0, with input, GUI and stored preferences cleared.</summary>
		public static void Reset()
		{
			foreach (GameObject g in scene.ToList()) Remove(g);
			destroys.Clear();
			touching.Clear();
			now = 0;
			frameCount = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Screen.width = 1280;
			Screen.height = 720;
			Input.Clear();
			GUI.Clear();
			PlayerPrefs.Clear();
			AudioListener.volume = 1;
			AudioListener.pause = false;
			Application.loadedLevelName = "";
			Application.hasQuit = false;
			Application.pending = null;
		}

		/// <summary>One frame of that many seconds.</summary>
		public static void Frame(float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			// Awake waits for the next frame here, while Unity calls it as soon as an active
			// object gets the component.
			foreach (MonoBehaviour b in Active<MonoBehaviour>().Where(b => !b.awoken))
				if (b.gameObject.active) { b.awoken = true; Send(b, "Awake"); }
			foreach (MonoBehaviour b in Active<MonoBehaviour>().Where(b => !b.started))
				if (b.gameObject.active) { b.started = true; if (Send(b, "Start") is IEnumerator e) StartCoroutine(b, e); }
			SendAll("Update");
			foreach (Routine r in routines.ToList())
				if (!r.off && frameCount > r.frame && now >= r.wake) Step(r);
			routines.RemoveAll(r => r.off);
			foreach (Repeat r in invokes.ToList())
				while (!r.off && r.next <= now) { Send(r.owner, r.method); r.next += r.rate; }
			invokes.RemoveAll(r => r.off);
			SendAll("LateUpdate");
			// Bodies just move by velocity each frame, with no gravity, drag, collisions or fixed
			// step, unlike Unity.
			foreach (Rigidbody body in Active<Rigidbody>()) body.transform.position += body.velocity * Time.deltaTime;
			Triggers();
			GUI.Pass(() => SendAll("OnGUI"));
			foreach (var d in destroys.Where(d => d.time <= now).ToList()) { destroys.Remove(d); Remove(d.obj); }
			if (Application.pending != null)
			{
				// Only the name changes and the new level has no objects, unlike Unity, which
				// builds the loaded scene.
				foreach (GameObject g in scene.ToList()) Remove(g);
				Application.loadedLevelName = Application.pending;
				Application.pending = null;
			}
		}

		internal static List<T> Active<T>() => scene.Where(g => g.active).SelectMany(g => g.components.OfType<T>()).ToList();

		static void SendAll(string message, params object[] args)
		{
			foreach (MonoBehaviour b in Active<MonoBehaviour>())
				if (b.gameObject.active) Send(b, message, args);
		}

		static void Send(GameObject g, string message, object arg)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				if (g.active) Send(b, message, arg);
		}

		/// <summary>Calls the named method at any access level, if the behaviour has one.</summary>
		static object Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) =>
			Step(new Routine { owner = owner, body = body });

		static void Step(Routine r)
		{
			if (!r.body.MoveNext()) { r.off = true; return; }
			r.frame = frameCount;
			r.wake = now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			if (!routines.Contains(r) && !r.owner.Gone && r.owner.gameObject.active) routines.Add(r);
		}

		/// <summary>Ends the coroutines and invokes of a switched off or removed object.</summary>
		internal static void Stop(GameObject g)
		{
			foreach (Routine r in routines.Where(r => r.owner.gameObject == g)) r.off = true;
			foreach (Repeat r in invokes.Where(r => r.owner.gameObject == g)) r.off = true;
		}

		static void Remove(GameObject g)
		{
			foreach (GameObject child in g.Tree().ToList())
			{
				child.destroyed = true;
				Stop(child);
				scene.Remove(child);
			}
		}

		/// <summary>Pairs of colliders that begin to overlap get OnTriggerEnter, pairs that part OnTriggerExit.</summary>
		static void Triggers()
		{
			// Overlapping spheres get trigger messages even with no rigidbody and no trigger flag,
			// while Unity needs both on at least one of the pair.
			List<Collider> colliders = Active<Collider>();
			var overlapping = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].Overlaps(colliders[j].transform.position, colliders[j].radius))
						overlapping.Add((colliders[i], colliders[j]));
			foreach (var (a, b) in overlapping.Except(touching).ToList())
			{
				Send(a.gameObject, "OnTriggerEnter", b);
				Send(b.gameObject, "OnTriggerEnter", a);
			}
			foreach (var (a, b) in touching.Except(overlapping).ToList())
			{
				Send(a.gameObject, "OnTriggerExit", b);
				Send(b.gameObject, "OnTriggerExit", a);
			}
			touching = overlapping;
		}
	}

	public static class Time
	{
		public static float time => (float)Engine.now;
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static bool hasQuit;
		internal static string pending;

		/// <summary>At the end of this frame every object of the scene goes and the level's name is set.</summary>
		public static void LoadLevel(string name)
		{
			Console.WriteLine("LoadLevel " + name);
			pending = name;
		}

		public static void Quit()
		{
			// Only prints and sets a flag, and frames keep running, while a Unity player closes.
			Console.WriteLine("Quit");
			hasQuit = true;
		}
	}

	/// <summary>Kept in PlayerPrefs.txt in the working directory, one key=value line each.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= File.Exists(FileName)
			? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Values.TryGetValue(key, out int v) ? v : 0;

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			// Rewrites the file on each SetInt, while Unity writes to disk on Save or at quit.
			File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
		}

		internal static void Clear()
		{
			values = new Dictionary<string, int>();
			File.Delete(FileName);
		}
	}
}
