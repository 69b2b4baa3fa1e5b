/*
 * Detonates the linked Mine when an Xwing-tagged collider enters this trigger. It reports the
 * kill, spawns MineExplosion at the zone's own position, then deactivates the mine's hierarchy and
 * moves it to x 10000.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptMineBlastZone : MonoBehaviour
{

	public virtual void OnTriggerEnter(Collider other)
    {
        
        if (other.gameObject.tag == "Xwing" && !Exploding)
        {
        	
        	SceneManager manager = (SceneManager)managerobject.GetComponent(typeof(SceneManager));
        	// Set first, so a second entry into this zone does not report the same mine again.
        	Exploding = true;
        	manager.MineKilled();
        	
            Instantiate(MineExplosion, transform.position, transform.rotation);
            
            Mine.SetActiveRecursively(false);
            Mine.transform.position = new Vector3(10000f, 0f, 0f);
        }
    }

    public Transform MineExplosion;

    public GameObject managerobject;

    public GameObject Mine;

    private bool Exploding = false;
}
