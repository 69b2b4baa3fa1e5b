using UnityEngine;

public class scriptPortDistance : MonoBehaviour {

private float dist;

public Font font;

// Use this for initialization
void Start () {

}

// Update is called once per frame
void Update () {
	
	
		// Searched every frame; if no port is tagged, dist keeps its last value.
		GameObject Port = GameObject.FindWithTag ("ExhaustPort");
		
		if (Port){

		dist = Vector3.Distance (transform.position, Port.transform.position);
		}

}

void OnGUI(){

GUI.skin.font = font;
GUI.color = Color.red;

GUI.Label(new Rect(Screen.width/2 - 135, 25 ,300, 60), "" + dist);
}
}
