/*
 * Counts red laser hits while the game is not paused and adds 30 to the shared score for each hit.
 * The 24th hit reports the kill to the SceneManager, spawns the wreck at EXPSocket, then
 * deactivates the generator and moves it far away.
 */
using UnityEngine;

public class scriptPowerGenerator : MonoBehaviour 
{

public Transform destroyedPowerGen;
public Transform EXPSocket;


public GameObject managerobject;
   private int PowerGenLife = 24;

void OnTriggerEnter(Collider other) {





if (Time.timeScale > 0) {

if(other.gameObject.tag == "RedLasers"){


PowerGenLife --;

SceneManager manager = (SceneManager)managerobject.GetComponent(typeof(SceneManager));
SceneManager.score = SceneManager.score + 30;

if(PowerGenLife == 0){
manager.PowerGenKilled();

Instantiate(destroyedPowerGen, EXPSocket.position, EXPSocket.rotation);
this.gameObject.active = false;

this.transform.position = new Vector3(10000,0,0);
}


}
}
}
}
