/*
 * Plays ObjAchieved at once while the success label blinks, then after four seconds deactivates
 * itself and hands control to the static SceneManager.Level6Win.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class scriptMissionSuccessAlert : MonoBehaviour
{
	public Font Franklin;
	public AudioClip ObjAchieved;

	public virtual IEnumerator Start()
    {
        AudioSource.PlayClipAtPoint(ObjAchieved, transform.position);
        yield return new WaitForSeconds(4f);
        // Deactivating stops the label from drawing. Level6Win is still called, because the
        // coroutine has no yield left.
        gameObject.active = false;
        
        SceneManager.Level6Win();
    }

	public virtual void OnGUI()
    {
        
        GUI.skin.font = Franklin;
        GUI.color = Color.yellow;
        
        if (Time.time % 1 < 0.5f)
            GUI.Label(new Rect(Screen.width / 2 - 225, Screen.height / 2 - 22.5f, 500f, 45f), "Mission Successful!");
    }
}
