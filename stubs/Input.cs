// Stand-in for the Unity engine (UnityEngine), not Unity's code: the screen and the input that the host
// sets (Input.SetTouches, Input.SetKey, Input.acceleration).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum TouchPhase { Began, Moved, Stationary }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public static class Input
	{
		static Touch[] touches = new Touch[0];
		static readonly HashSet<string> keys = new HashSet<string>();
		public static Vector3 acceleration;

		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKey(string name) => keys.Contains(name);

		/// <summary>The touches on the screen from now on.</summary>
		public static void SetTouches(params Touch[] current) => touches = current;

		public static void SetKey(string name, bool down)
		{
			if (down) keys.Add(name); else keys.Remove(name);
		}

		internal static void Clear()
		{
			touches = new Touch[0];
			keys.Clear();
			acceleration = Vector3.zero;
		}
	}
}
