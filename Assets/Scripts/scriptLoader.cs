/*
 * Activates every object in tbObjects, children included, when the scene starts, waits one second,
 * then loads the Level1 scene; an empty array only delays the load.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptLoader : MonoBehaviour
{
	public GameObject[] tbObjects;

	public virtual System.Collections.IEnumerator Start()
    {
        int i = 0;
        
        while (i < tbObjects.Length)
        {
            tbObjects[i].SetActiveRecursively(true);
            i++;
        }
        yield return new WaitForSeconds(1f);
        Application.LoadLevel("Level1");
    }

	public virtual void Update()
    {
    }
}
