/*
 * Counts laser hits on a mine. Each RedLasers-tagged trigger adds 30 to SceneManager.score, and
 * the fourth hit reports the kill, spawns MineExplosion and hides the mine at x 10000, so one mine
 * yields 120 points.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptMine : MonoBehaviour
{

	public scriptMine()
    {
        MineLife = 4;
    }

	public virtual void OnTriggerEnter(Collider other)
    {
        
        if (other.gameObject.tag == "RedLasers" && !Exploding)
        {
            MineLife--;
            
            SceneManager manager = (SceneManager)managerobject.GetComponent(typeof(SceneManager));
            
            SceneManager.score += 30;

            
            if (MineLife <= 0)
            {
            // Exploding is set before the kill is reported, so later trigger events ignore this
            // mine and MineKilled runs once for it.
            Exploding = true;
            manager.MineKilled();
            
            Instantiate(MineExplosion, transform.position, transform.rotation);
            
            gameObject.active = false;
            transform.position = new Vector3(10000f, 0f, 0f);
            }
        }
    }

    public Transform MineExplosion;

    public GameObject managerobject;
    private int MineLife = 0;
    private bool Exploding = false;
}
