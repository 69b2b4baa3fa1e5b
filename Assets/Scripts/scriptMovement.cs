/*
 * After waiting WaitTime seconds, spins this object around world axes and moves it along its own
 * axes every frame, at per-second speeds set in the inspector.
 */
using UnityEngine;
using System.Collections;


public class scriptMovement : MonoBehaviour 
{
	
	private Transform YavinTransform;
	
	public float XRSpeed;
	public float YRSpeed;
	public float ZRSpeed;
	public float XPSpeed;
	public float YPSpeed;
	public float ZPSpeed;
	public float WaitTime;

	
	private bool Begin = false;
	
	void Awake()
	{
		YavinTransform = transform;
	}
	// Use this for initialization
	IEnumerator  Start () {
		yield return new WaitForSeconds(WaitTime);
		Begin = true;
	}
	
	// Update is called once per frame
	void  Update () 
	{
		if (Begin == true)
		{
		YavinTransform.Rotate(XRSpeed * Time.deltaTime,-YRSpeed * Time.deltaTime,ZRSpeed * Time.deltaTime, Space.World);
		// The Y speeds are negated, so a positive YRSpeed or YPSpeed turns or moves toward
		// negative Y.
		YavinTransform.Translate(XPSpeed * Time.deltaTime, -YPSpeed * Time.deltaTime , ZPSpeed * Time.deltaTime , Space.Self);
		}
		
	}
}
