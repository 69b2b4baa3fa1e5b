/*
 * Plays MFailedSound at once while the failure label blinks, then after six seconds deactivates
 * itself and loads AssaultRaidersLevel6.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class scriptMissionFailedAlert : MonoBehaviour
{
	public Font Franklin;
	public AudioClip MFailedSound;

	public virtual IEnumerator Start()
    {
        AudioSource.PlayClipAtPoint(MFailedSound, transform.position);
        yield return new WaitForSeconds(6f);
        // Deactivating stops the label from drawing. The load on the next line still runs, because
        // the coroutine reaches no further yield.
        gameObject.active = false;
        Application.LoadLevel("AssaultRaidersLevel6");
    }

	public virtual void OnGUI()
    {
        
        GUI.skin.font = Franklin;
        GUI.color = Color.yellow;
        
        if (Time.time % 1 < 0.5f)
            GUI.Label(new Rect(Screen.width / 2 - 225, Screen.height / 2 - 22.5f, 500f, 45f), "Mission Failed!");
    }
}
