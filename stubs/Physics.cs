// Stand-in for the Unity engine (UnityEngine), not Unity's code: sphere colliders, rigidbodies and
// renderers. A collider here is a sphere at its object's position; the frame loop sends the triggers.
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		/// <summary>The sphere's radius (stand-in only).</summary>
		public float radius = 0.5f;

		internal bool Overlaps(Vector3 centre, float otherRadius) =>
			Vector3.Distance(transform.position, centre) <= radius + otherRadius;
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Engine.Active<Collider>().Where(c => c.Overlaps(position, radius)).ToArray();
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		/// <summary>An impulse: the velocity changes by force over mass at once.</summary>
		public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}
}
