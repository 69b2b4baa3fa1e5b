// Stand-in for the Unity engine (UnityEngine), not Unity's code: clips are named objects, and playing
// one writes a line "clip NAME".
using System;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public bool mute;

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("clip " + clip?.name);
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}
}
