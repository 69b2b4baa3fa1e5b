/*
 * Blinks a yellow Good Work! label, plays r2Win after one second, then loads Level2Score five
 * seconds later. The label keeps blinking until that load, because the object is not destroyed.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class scriptMission2Alert2 : MonoBehaviour
{
	public Font Franklin;
	public AudioClip r2Win;

	public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);
        AudioSource.PlayClipAtPoint(r2Win, transform.position);
        yield return new WaitForSeconds(5f);
        Application.LoadLevel("Level2Score");
    }

	public virtual void OnGUI()
    {
        
        GUI.skin.font = Franklin;
        GUI.color = Color.yellow;
        
        if (Time.time % 1 < 0.5f)
            GUI.Label(new Rect(Screen.width / 2 - 84, Screen.height / 2 - 22.5f, 400f, 45f), "Good Work!");
    }
}
