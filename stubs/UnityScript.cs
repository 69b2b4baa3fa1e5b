// Stand-in for UnityScript's runtime library (UnityScript.Lang), not its code: the one member that the
// scripts call.
using System;

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(Array array) => array.Length;
	}
}
