/*
 * Plays a launch sound, then flies forward at five times redlaserSpeed per second, which is 50
 * units at the default of 10. On touching an ExhaustPortBlow-tagged trigger it calls Win on the
 * SceneManager and destroys itself.
 */
using UnityEngine;

public class scriptProtonTorpedo : MonoBehaviour 
{

 public float redlaserSpeed = 10f;
 public float redlaserAliveTime = 6f;
 public GameObject managerObject;

 public AudioClip ProtonTorpedoAudio;
 

void Start()
{
AudioSource.PlayClipAtPoint(ProtonTorpedoAudio, transform.position);
}

void Update()
{

transform.Translate(0 , 0 , redlaserSpeed * Time.deltaTime * 5);


 Destroy(gameObject, redlaserAliveTime);
}


void OnTriggerEnter(Collider other) {

if(other.gameObject.tag =="ExhaustPortBlow") {


SceneManager manager = (SceneManager)managerObject.GetComponent(typeof(SceneManager));
manager.Win();

 Destroy(this.gameObject);

}
}
}
