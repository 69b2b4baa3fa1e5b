using UnityEngine;

/// <summary>
/// The camera that follows the ship. The shake itself belongs to the renderer; scriptXwingOpen sets
/// rumble (0.5 on a hit or a death, 1 on a burn).
/// </summary>
[System.Serializable]
public class ChaseCamera : MonoBehaviour
{
	[System.NonSerialized]public static float rumble = 0;
}
