/*
 * Flies the fighter along its local forward axis at 73.5 units per second while it rolls slowly.
 */
using UnityEngine;

[System.Serializable]
public class scriptTieFighterLevel2Intro : MonoBehaviour {

void Start () {
}

void Update () {            transform.Translate(0,0,73.5f*Time.deltaTime);
           	transform.Rotate(0, 0, 7*Time.deltaTime);
}
}
