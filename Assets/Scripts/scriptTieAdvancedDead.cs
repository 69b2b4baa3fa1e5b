/*
 * Each frame, drifts a destroyed fighter forward and upward at 8 units per second while it
 * tumbles, and schedules its removal eight seconds later.
 */
using UnityEngine;

[System.Serializable]
public class scriptTieAdvancedDead : MonoBehaviour {

void Start () {
}

void Update () {
      transform.Translate(Vector3.forward * Time.deltaTime * 8, Space.World);
      transform.Translate(Vector3.up * Time.deltaTime * 8, Space.World);
      transform.Rotate(5, 0, 10 * Time.deltaTime * 25, Space.Self); 
      Destroy(gameObject, 8.0f); 
}
}
