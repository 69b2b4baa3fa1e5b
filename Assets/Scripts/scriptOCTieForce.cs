/*
 * On start, spawns an explosion effect and sound, then pushes every rigidbody within radius along
 * this object's forward direction with an impulse of power. After Delay seconds it replaces itself
 * with the explodedTie object.
 */
using UnityEngine;
using System.Collections;

public class scriptOCTieForce : MonoBehaviour 

{
	
	public float radius = 25.0F;
	public float power = 20.0F;
	public Transform explodedTie;
	public Transform Explosion;
	public AudioClip ExplosionAudio;
	
	public int Delay = 3;
	
	IEnumerator  Start () 
	
	{

		
		Instantiate(Explosion,transform.position, transform.rotation);
		AudioSource.PlayClipAtPoint(ExplosionAudio, transform.position);

		Vector3 explosionPos = transform.position;
		Collider[] colliders = Physics.OverlapSphere (explosionPos, radius);
		
		foreach (Collider hit in colliders) {
			
			if (!hit)
				continue;
				
				// Colliders without a rigidbody are skipped, and every push has the same direction
				// and strength whatever the distance.
				if (hit.rigidbody)
					hit.rigidbody.AddForce(transform.forward * power, ForceMode.Impulse);
		
	
			}
		
		yield return new WaitForSeconds(Delay);
		 
		 Instantiate(explodedTie,transform.position, transform.rotation);
		 Destroy(this.gameObject);
		
	}
	
	
}
