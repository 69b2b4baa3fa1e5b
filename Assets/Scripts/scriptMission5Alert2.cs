/*
 * Blinks the torpedoes-armed notice and plays r2Win after one second. Unlike the other win alerts,
 * it loads no scene: it destroys its own object five seconds later and leaves the level running.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class scriptMission5Alert2 : MonoBehaviour
{
	public Font Franklin;
	public AudioClip r2Win;

	public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);

        AudioSource.PlayClipAtPoint(r2Win, transform.position);
        
        Destroy(gameObject, 5f);
    }

	public virtual void OnGUI()
    {
        
        GUI.skin.font = Franklin;
        GUI.color = Color.yellow;
        
        if (Time.time % 1 < 0.5f)
            GUI.Label(new Rect(Screen.width / 2 - 180, Screen.height / 2 - 22.5f, 500f, 45f), "Proton Torpedoes Armed!");
    }
}
