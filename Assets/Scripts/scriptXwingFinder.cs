using UnityEngine;

/// <summary>
/// Sits on the object named XwingFinder. xwing is the ship that the scene's fighters were laid out
/// against; scriptTiefighter swaps it for the live ship tagged Player.
/// </summary>
[System.Serializable]
public class scriptXwingFinder : MonoBehaviour {
	public GameObject xwing;
}
