/*
 * Counts red laser hits and adds 30 to the shared score for each. When Life reaches zero it spawns
 * the destroyed door at EXPSocket, plays the optional explosion sound, hides the door far away and
 * shows the optional next objective message.
 */
using UnityEngine;

public class scriptPrisonDoor : MonoBehaviour {

public Transform destroyedDoor;
public Transform EXPSocket;


public GameObject managerobject;
   public int Life = 10;
   
public AudioClip ExpSound;

public GameObject NextObjectiveMsg;
   
   
void OnTriggerEnter(Collider other) {


if(other.gameObject.tag == "RedLasers"){


Life --;

SceneManager manager = (SceneManager)managerobject.GetComponent(typeof(SceneManager));
SceneManager.score = SceneManager.score + 30;

// Only an exact zero triggers, so a Life set to zero or below in the inspector keeps falling and
// does not destroy the door.
if(Life == 0){

Instantiate(destroyedDoor, EXPSocket.position, EXPSocket.rotation);

if ( ExpSound ){
AudioSource.PlayClipAtPoint(ExpSound, transform.position);
}

this.gameObject.active = false;

this.transform.position = new Vector3(10000,0,0);

if( NextObjectiveMsg ){

NextObjectiveMsg.SetActiveRecursively(true);

}

}


}
}
}
