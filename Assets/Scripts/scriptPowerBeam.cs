/*
 * Moves this object down at 200.5 units per second, wrapping it from height 40 back up to 60. On
 * touching a Beam-tagged trigger it jumps 20 units lower at x 0, z 0.
 */
using UnityEngine;

public class scriptPowerBeam : MonoBehaviour 
{

private Transform BeamTransform;

void Awake()
{
BeamTransform = transform;
}
// Update is called once per frame
void Update () 
{

BeamTransform.position -= Vector3.up * 200.5f * Time.deltaTime;

if (BeamTransform.position.y <= 40){
Vector3 pos = BeamTransform.position;
pos.y = 60;
BeamTransform.position = pos;
}
}

void OnTriggerEnter(Collider other) {

if(other.gameObject.tag == "Beam"){
BeamTransform.position = new Vector3(0, BeamTransform.position.y - 20,0);
}

}
}
