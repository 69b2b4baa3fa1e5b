/*
 * After Delay seconds, moves the object along its local x axis on every LateUpdate by Speed times
 * the frame time; at 30 with a 0.02 s frame, that is 0.6 units.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class scriptMoveX : MonoBehaviour
{
    public float Speed = 0;
    public float Delay = 0;
    private bool Begin = false;

	/// <summary>
	/// These are the defaults for a new component; values saved in the inspector replace them.
	/// </summary>
	public scriptMoveX()
    {
        Speed = 30;
        Delay = 9;
    }

	public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(Delay);
        Begin = true;
    }

	public virtual void LateUpdate()
    {
        if (Begin) transform.Translate(Speed * Time.deltaTime, 0f, 0f);
    }
}
