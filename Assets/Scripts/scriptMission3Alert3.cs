/*
 * Blinks the mission-failed message, drawn 45 pixels higher than the other banners, and plays
 * r2Fail after one second. It reloads Level3 five seconds later, so the level restarts about six
 * seconds after this appears.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class scriptMission3Alert3 : MonoBehaviour
{
	public Font Franklin;
	public AudioClip r2Fail;

	public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);
        AudioSource.PlayClipAtPoint(r2Fail, transform.position);
        yield return new WaitForSeconds(5f);
        Application.LoadLevel("Level3");
    }

	public virtual void OnGUI()
    {
        
        GUI.skin.font = Franklin;
        GUI.color = Color.yellow;
        
        
        if (Time.time % 1 < 0.5f)
            GUI.Label(new Rect(Screen.width / 2 - 270, Screen.height / 2 - 67.5f, 600f, 45f), "All Ywings Destroyed! Mission Failed!");
    }
}
