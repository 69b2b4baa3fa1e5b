/*
 * Blinks the yellow exhaust-port objective on a half-second cycle. It plays r2Start one second in
 * and destroys its own object five seconds later, about six seconds after it appears.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class scriptMission5Alert : MonoBehaviour
{
	public Font Franklin;
	public AudioClip r2Start;

	public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);
        AudioSource.PlayClipAtPoint(r2Start, transform.position);
        Destroy(gameObject, 5f);
    }

	public virtual void OnGUI()
    {
        
        GUI.skin.font = Franklin;
        GUI.color = Color.yellow;
        
        if (Time.time % 1 < 0.5f)
            GUI.Label(new Rect(Screen.width / 2 - 254, Screen.height / 2 - 22.5f, 600f, 45f), "Launch Torpedoes Into Exhaust Port!");
    }
}
