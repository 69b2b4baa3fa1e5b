/*
 * Flashes a yellow "Protect The Transports!" label from the start and plays the objective sound
 * after Delay seconds. It deactivates its object after another Delay seconds, so with Delay 4 the
 * label shows for 8 seconds.
 */
using UnityEngine;
using System.Collections;

public class scriptProtectRebelTransportsAlert : MonoBehaviour 
{

public Font Franklin;
public AudioClip ObjAchieved;
public int Delay = 4;
IEnumerator Start ()
{

yield return new WaitForSeconds(Delay);
AudioSource.PlayClipAtPoint(ObjAchieved, transform.position);

yield return new WaitForSeconds(Delay);
this.gameObject.active = false;

}


void OnGUI(){

GUI.skin.font = Franklin;
GUI.color = Color.yellow;

if (Time.time % 1.0f < 0.5f){
GUI.Label(new Rect(Screen.width/2 -225 , Screen.height/2 - 22.5f, 500 , 45), "Protect The Transports!");
}
}
}
