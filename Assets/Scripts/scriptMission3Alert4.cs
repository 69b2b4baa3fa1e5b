/*
 * Blinks how many Ywings remain and plays r2Fail after one second, then destroys itself five
 * seconds later. SceneManager.Ywings is read on every GUI pass, so the count shown tracks its
 * current value.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class scriptMission3Alert4 : MonoBehaviour
{
	public Font Franklin;
	public AudioClip r2Fail;

	public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);
        AudioSource.PlayClipAtPoint(r2Fail, transform.position);
        yield return new WaitForSeconds(5f);
        Destroy(gameObject);
    }

	public virtual void OnGUI()
    {
        
        GUI.skin.font = Franklin;
        GUI.color = Color.yellow;
        
        if (Time.time % 1 < 0.5f)
            GUI.Label(new Rect(Screen.width / 2 - 205, Screen.height / 2 - 22.5f, 500f, 45f), "Ywing Destroyed! Only " + SceneManager.Ywings + " Left!");
    }
}
