// Stand-in for the Unity engine (UnityEngine), not Unity's code: objects, game objects, components and
// behaviours. The frame loop that drives them is Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		/// <summary>False when null or destroyed.</summary>
		public static implicit operator bool(Object o) => o is not null && !o.Gone;

		internal virtual bool Gone => destroyed;

		/// <summary>
		/// A component passed here fails the cast to GameObject, unlike Unity, which destroys only
		/// that component.
		/// </summary>
		public static void Destroy(Object obj) => Destroy(obj, 0f);

		/// <summary>The object goes at the end of the frame in which the time is reached.</summary>
		public static void Destroy(Object obj, float t) => Engine.destroys.Add(((GameObject)obj, Engine.now + t));

		/// <summary>Copies the object's GameObject, with its components and children, active, placed there.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, map);
			foreach (Component c in map.Values.OfType<Component>())
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped))
						f.SetValue(c, mapped);
			// The copy is switched on even if the original is off, while Unity's clone keeps the
			// original's active state.
			copy.active = true;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is Component k ? copy.GetComponent(k.GetType()) : copy;
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
		{
			// The copy keeps the original's name, where Unity adds "(Clone)" to the top copy's
			// name.
			var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				// A shallow copy, so arrays and lists in fields stay shared with the original,
				// while Unity's clone gets its own copies of serialized arrays.
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour b) b.awoken = b.started = false;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, map).transform.parent = copy.transform;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		bool activeSelf = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.scene.Add(this);
		}

		/// <summary>This object's own flag, as in old Unity; switching it off stops its coroutines and invokes.</summary>
		public bool active
		{
			get => activeSelf && !destroyed;
			set { activeSelf = value; if (!value) Engine.Stop(this); }
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		/// <summary>Those of this object and its descendants that are active.</summary>
		public Component[] GetComponentsInChildren(Type type) =>
			Tree().Where(g => g.active).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();

		internal IEnumerable<GameObject> Tree() =>
			new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.active && g.name == name);
		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.scene.FirstOrDefault(g => g.active && g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal override bool Gone => destroyed || gameObject.destroyed;

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public AudioSource audio => GetComponent<AudioSource>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		/// <summary>Every call adds one more repeating call.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Repeat { owner = this, method = methodName, next = Engine.now + time, rate = repeatRate });

		/// <summary>Ends every repeating call of that name.</summary>
		public void CancelInvoke(string methodName)
		{
			foreach (Engine.Repeat r in Engine.invokes.Where(r => r.owner == this && r.method == methodName)) r.off = true;
		}

		/// <summary>Whether a repeating call of that name is waiting.</summary>
		public bool IsInvoking(string methodName) => Engine.invokes.Any(r => r.owner == this && r.method == methodName && !r.off);

		public static void print(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
