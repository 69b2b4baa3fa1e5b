// Stand-in for the outside tween library (Ani.Mate), not its code: By turns a transform's eulerAngles by
// a Vector3 in total, evenly over the duration in game time, driven by an Ani behaviour on an object of
// its own, made on first use and again after a level change.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ani : MonoBehaviour
{
	class Tween { public Transform target; public Vector3 from, by; public float duration, start; }

	static Ani mate;
	readonly List<Tween> tweens = new List<Tween>();

	public static Ani Mate => mate ? mate : (mate = new GameObject("AniMate").AddComponent<Ani>());

	public void By(Transform target, float duration, Hashtable props)
	{
		tweens.Add(new Tween { target = target, from = target.eulerAngles, by = (Vector3)props["eulerAngles"], duration = duration, start = Time.time });
	}

	void Update()
	{
		foreach (Tween t in tweens.ToArray())
		{
			float elapsed = Time.time - t.start;
			float done = elapsed >= t.duration ? 1 : elapsed / t.duration;
			if (t.target) t.target.eulerAngles = t.from + t.by * done;
			if (done == 1) tweens.Remove(t);
		}
	}
}
