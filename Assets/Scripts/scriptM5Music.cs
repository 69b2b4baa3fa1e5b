/*
 * Gives other code a public way to remove this component's whole GameObject from the scene.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptM5Music : MonoBehaviour
{

	public virtual void Destroy()
    {
        UnityEngine.Object.Destroy(gameObject);
    }
}
