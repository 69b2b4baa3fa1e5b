/*
 * Moves the object forward at 12.5 units per second, then loads Level5 after 11.25 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptTieFighterLevel5Intro1 : MonoBehaviour {

IEnumerator Start () {
yield return new WaitForSeconds (11.25f);
	Application.LoadLevel("Level5");
}

void Update () {
  transform.Translate(0,0,12.5f*Time.deltaTime);
 }
}
