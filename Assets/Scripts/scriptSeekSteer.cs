using UnityEngine;

/// <summary>
/// Steers its object along waypoints; the fighter's own script flies it forward. scriptTiefighter puts
/// Target or alt1 at waypoint 0 and restarts the route there.
/// </summary>
[System.Serializable]
public class scriptSeekSteer : MonoBehaviour {
	public Transform[] waypoints;
	public Transform Target;
	public Transform alt1;
	public int targetwaypoint = 0;
	public float TurnSpeed = 2;
	public float ReachDistance = 10;

void Update () {
	// Nothing turns while paused.
	if (Time.timeScale > 0) {
		Transform waypoint = waypoints[targetwaypoint];
		// Within ReachDistance it moves on to the next waypoint, back to 0 after the last.
		if (Vector3.Distance (transform.position, waypoint.position) < ReachDistance)
			targetwaypoint = (targetwaypoint + 1) % waypoints.Length;
		else
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (waypoint.position - transform.position), Time.deltaTime * TurnSpeed);
	}}
}
