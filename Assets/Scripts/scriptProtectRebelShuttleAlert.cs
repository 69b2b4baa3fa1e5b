/*
 * Plays the objective sound and flashes a yellow "Protect The Shuttle!" label at screen center in
 * the first half of each second, then deactivates its object after four seconds.
 */
using UnityEngine;
using System.Collections;

public class scriptProtectRebelShuttleAlert : MonoBehaviour 
{

public Font Franklin;
public AudioClip ObjAchieved;

IEnumerator Start ()
{

AudioSource.PlayClipAtPoint(ObjAchieved, transform.position);

yield return new WaitForSeconds(4);
this.gameObject.active = false;

}


void OnGUI()
{

GUI.skin.font = Franklin;
GUI.color = Color.yellow;

if (Time.time % 1.0f < 0.5f){
GUI.Label(new Rect(Screen.width/2 -225 , Screen.height/2 - 22.5f, 500 , 45), "Protect The Shuttle!");
}
}
}
