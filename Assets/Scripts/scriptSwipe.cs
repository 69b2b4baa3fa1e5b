/*
 * Turns a quick horizontal touch drag into a roll of the player ship. When the first touch moves
 * more than 50 pixels sideways in one frame and the game is unpaused, the matching roll coroutine
 * on the Player-tagged ship starts and its turn sound plays. The static RollR and RollL flags act
 * as a lock: a roll starts only when neither flag is set and the player is alive.
 */
using UnityEngine;

[System.Serializable]
public class scriptSwipe : MonoBehaviour {
	public float speed = 0.1f;
	public int Kerning= 1;

void Start () 
{
	if (Screen.width >= 1024)
		Kerning= 2;
}

void Update () 
{
	if (Time.timeScale > 0)
	{
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				var dist = Input.GetTouch(0).deltaPosition;
				// deltaPosition is movement since the last frame, so this is a speed test: a
				// 60-pixel move in one frame rolls, while a slow 10-pixels-per-frame drag never
				// does.
				if (dist.x > 50)
				{
					SwipeRight();
				}
				if (dist.x < -50)
				{
					SwipeLeft();
				}
			}
		}
	}
}

void SwipeRight()
{
	if (scriptXwingOpen.RollR == false && scriptXwingOpen.RollL == false && scriptXwingOpen.playerAlive == true)
	{
		var ship = GameObject.FindWithTag("Player");
		scriptXwingOpen MoveScript = ship.GetComponent<scriptXwingOpen>();
		scriptXwingOpen.RollR = true;
		AudioSource.PlayClipAtPoint(MoveScript.BoundaryTurnSound, transform.position);
		MoveScript.StartCoroutine(MoveScript.RollRight());
	}
}

void SwipeLeft()
{
	if (scriptXwingOpen.RollL == false && scriptXwingOpen.RollR == false && scriptXwingOpen.playerAlive == true)
	{
		var ship = GameObject.FindWithTag("Player");
		scriptXwingOpen MoveScript = ship.GetComponent<scriptXwingOpen>();
		scriptXwingOpen.RollL = true;
		AudioSource.PlayClipAtPoint(MoveScript.BoundaryTurnSound, transform.position);
		MoveScript.StartCoroutine(MoveScript.RollLeft());
	}
}
}
