// Stand-in for the Unity engine (UnityEngine), not Unity's code: the immediate-mode GUI. One OnGUI pass a
// frame; what it drew is the screen (GUI.Drawn), one line a control: its kind and caption (text, or the
// texture's name), and for GUI.* its rect with open groups added. GUI.Press and GUI.Slide are the host's
// side: they answer the next pass's controls as a player would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Font : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public enum TextAnchor { UpperLeft }
	public enum FontStyle { Normal }

	public class GUIStyle
	{
		public TextAnchor alignment;
		public bool wordWrap;
	}

	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle label = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public class GUITexture : Component
	{
		/// <summary>In screen pixels.</summary>
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
	}

	public class GUILayoutOption { }

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;
		static List<string> drawing = new List<string>();
		static readonly List<string> presses = new List<string>();
		static float? slide;
		static readonly Stack<Vector2> groups = new Stack<Vector2>(new[] { new Vector2(0, 0) });

		/// <summary>The last pass's screen lines.</summary>
		public static IReadOnlyList<string> Drawn { get; private set; } = new List<string>();

		/// <summary>In the next pass a button with that caption returns true once, a toggle its value flipped.</summary>
		public static void Press(string caption) => presses.Add(caption);

		/// <summary>The next slider drawn returns this value, clamped.</summary>
		public static void Slide(float value) => slide = value;

		internal static void Pass(Action draw)
		{
			drawing = new List<string>();
			groups.Clear();
			groups.Push(new Vector2(0, 0));
			draw();
			Drawn = drawing;
			presses.Clear();
			slide = null;
		}

		internal static void Clear()
		{
			skin = new GUISkin();
			color = Color.white;
			Drawn = new List<string>();
			presses.Clear();
			slide = null;
		}

		internal static bool Record(string kind, string caption, string place = "")
		{
			drawing.Add(kind + " " + caption + place);
			return presses.Remove(caption);
		}

		static bool Record(string kind, string caption, Rect r)
		{
			Vector2 o = groups.Peek();
			return Record(kind, caption, " " + new Rect(r.x + o.x, r.y + o.y, r.width, r.height));
		}

		internal static float Slider(float value, float left, float right)
		{
			if (slide is float s) { value = Math.Clamp(s, left, right); slide = null; }
			Record("HorizontalSlider", value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			return value;
		}

		public static void Label(Rect position, string text) => Record("Label", text, position);
		public static void Box(Rect position, string text) => Record("Box", text, position);
		public static bool Button(Rect position, string text) => Record("Button", text, position);
		public static bool Button(Rect position, Texture image) => Record("Button", image?.name, position);
		public static void DrawTexture(Rect position, Texture image) => Record("DrawTexture", image?.name, position);

		public static void BeginGroup(Rect position)
		{
			Vector2 o = groups.Peek();
			groups.Push(new Vector2(o.x + position.x, o.y + position.y));
		}

		public static void EndGroup() => groups.Pop();
	}

	/// <summary>Lays nothing out: each control is a screen line, in the order drawn.</summary>
	public static class GUILayout
	{
		/// <summary>Runs the window's function inside the window's rect.</summary>
		public static Rect Window(int id, Rect clientRect, GUI.WindowFunction func, string text)
		{
			GUI.BeginGroup(clientRect);
			func(id);
			GUI.EndGroup();
			return clientRect;
		}

		public static bool Button(string text, params GUILayoutOption[] options) => GUI.Record("Button", text);
		public static void Label(string text, params GUILayoutOption[] options) => GUI.Record("Label", text);
		public static bool Toggle(bool value, string text, params GUILayoutOption[] options) => GUI.Record("Toggle", text) ? !value : value;

		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) =>
			GUI.Slider(value, leftValue, rightValue);

		public static void Space(float pixels) { }
		public static void FlexibleSpace() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static GUILayoutOption Width(float width) => new GUILayoutOption();
		public static GUILayoutOption Height(float height) => new GUILayoutOption();
	}
}
