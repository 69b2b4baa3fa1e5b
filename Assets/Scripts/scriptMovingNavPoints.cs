/*
 * Moves this object forward along its own axis at Speed units per second while the game is not
 * paused.
 */
using UnityEngine;

public class scriptMovingNavPoints : MonoBehaviour 
{
	public float Speed = 4;

	private Transform TFTransform;

	
	void Awake()
	{
		TFTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale > 0)
		TFTransform.Translate(Vector3.forward * Time.deltaTime * Speed);
	}
}
