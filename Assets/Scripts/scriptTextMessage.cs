/*
 * Runs one timed step of a scripted message sequence. Start waits TimeBeforeAudio seconds, plays
 * the optional clip, and waits TimeAfterAudio seconds. It then activates the next message and any
 * assigned ships, deactivates or destroys the assigned objects, optionally loads a level, and
 * switches itself off. Until then, OnGUI draws the message blinking near the screen centre.
 * Assigning NextMessage to another such object chains the steps one after another.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptTextMessage : MonoBehaviour {
	public Font FontToUse;
	public AudioClip SoundToPlay;
	public string Message;
	public int Height = 45;
	public float TimeBeforeAudio = 3.0f;
	public float TimeAfterAudio = 3.0f;
	public int DestructionDelay = 10;
	public string LevelToLoad;
	public string FunctionToRun;
	public GameObject NextMessage;
	public GameObject ShipToActivate1;
	public GameObject ShipToActivate2;
	public GameObject ShipToActivate3;
	public GameObject ShipToActivate4;
	public GameObject ShipToActivate5;
	public GameObject ShipToActivate6;
	public GameObject ShipToActivate7;
	public GameObject ShipToActivate8;
	public GameObject ShipToActivate9;
	public GameObject ShipToActivate10;
	public GameObject ObjToDeActivate1;
	public GameObject ObjToDestroy1;

	IEnumerator Start () {

	yield return new WaitForSeconds (TimeBeforeAudio);

	if (SoundToPlay)
		AudioSource.PlayClipAtPoint(SoundToPlay, transform.position);

	yield return new WaitForSeconds (TimeAfterAudio);

	// Every reference is optional and unassigned slots are skipped, so any subset of the ten ship
	// slots can be filled.
	if (NextMessage)
		NextMessage.SetActiveRecursively(true);
	if (ShipToActivate1)
		ShipToActivate1.SetActiveRecursively(true);
	if (ShipToActivate2)
		ShipToActivate2.SetActiveRecursively(true);
	if (ShipToActivate3)
		ShipToActivate3.SetActiveRecursively(true);
	if (ShipToActivate4)
		ShipToActivate4.SetActiveRecursively(true);
	if (ShipToActivate5)
		ShipToActivate5.SetActiveRecursively(true);
	if (ShipToActivate6)
		ShipToActivate6.SetActiveRecursively(true);
	if (ShipToActivate7)
		ShipToActivate7.SetActiveRecursively(true);
	if (ShipToActivate8)
		ShipToActivate8.SetActiveRecursively(true);
	if (ShipToActivate9)
		ShipToActivate9.SetActiveRecursively(true);
	if (ShipToActivate10)
		ShipToActivate10.SetActiveRecursively(true);
	if (ObjToDeActivate1)
		ObjToDeActivate1.SetActiveRecursively(false);
	// The object is removed DestructionDelay seconds after this point, not at once.
	if (ObjToDestroy1)
		Destroy(ObjToDestroy1, DestructionDelay);
	if (!string.IsNullOrEmpty(LevelToLoad))
		Application.LoadLevel (LevelToLoad);
	// Deactivating this object stops its OnGUI, so the message vanishes once the step completes.
	gameObject.active = false;
}

void OnGUI(){
// The label is 500 pixels wide and centred horizontally, and its top edge sits Height pixels above
// the vertical centre.
if (!string.IsNullOrEmpty(Message)) 
  {
 		GUI.skin.font = FontToUse;
  		GUI.color = Color.yellow;
		// Time.time % 1 is the fraction of the current second, so the text shows for the first
		// half of each second and hides for the second half.
		if (Time.time %1 < 0.5f)		// blinky text
  		GUI.Label(new Rect(Screen.width/2-250,Screen.height/2-Height, 500, 45), Message);
  }
}
}
