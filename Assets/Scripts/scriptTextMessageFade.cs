/*
 * Runs a timed step: it waits TimeBeforeAudio seconds, plays the optional clip, then waits
 * TimeAfterAudio seconds. After that it activates NextMessage and one ship, deactivates one
 * object, and loads LevelToLoad if it is set. Its OnGUI only sets the GUI colour to yellow and
 * draws nothing itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptTextMessageFade : MonoBehaviour {
	public Font FontToUse;
	public AudioClip SoundToPlay;
	public string Message;
	public float TimeBeforeAudio = 3.0f;
	public float TimeAfterAudio = 3.0f;
	public GameObject NextMessage;
	public string LevelToLoad;
	public GameObject ShipToActivate1;
	public GameObject ObjToDeActivate1;
	public string fontcolor= "white";

	IEnumerator Start () {

	yield return new WaitForSeconds (TimeBeforeAudio);

	if (SoundToPlay)
		AudioSource.PlayClipAtPoint(SoundToPlay, transform.position);

	yield return new WaitForSeconds (TimeAfterAudio);

	if (NextMessage)
		NextMessage.SetActiveRecursively(true);
	if (ShipToActivate1)
		ShipToActivate1.SetActiveRecursively(true);
	if (ObjToDeActivate1)
		ObjToDeActivate1.SetActiveRecursively(false);
	if (!string.IsNullOrEmpty(LevelToLoad))
		Application.LoadLevel (LevelToLoad);
}

void OnGUI(){

  		GUI.color = Color.yellow;
}
}
