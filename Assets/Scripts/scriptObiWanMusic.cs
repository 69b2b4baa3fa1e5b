/*
 * Waits 21 seconds, spawns FinalTrenchMusic at this position, then destroys itself one second
 * later.
 */
using UnityEngine;
using System.Collections;




public class scriptObiWanMusic : MonoBehaviour 

{

public Transform FinalTrenchMusic;

IEnumerator Start () {


yield return new WaitForSeconds(21);

Instantiate(FinalTrenchMusic,transform.position, transform.rotation);

yield return new WaitForSeconds(1);


Destroy(this.gameObject);

	
}


}
