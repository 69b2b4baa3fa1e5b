/*
 * Acts as a pause button: a touch that starts on this object's GUITexture plays a click, freezes
 * time and audio, sets the shared pause flag and shows the pause menu.
 */
using UnityEngine;

public class scriptPause : MonoBehaviour {

private GUITexture gui;
public static bool pause = false;
public GameObject PauseMenu;
public AudioClip Click;




void Start(){

gui = (GUITexture)GetComponent(typeof(GUITexture));

// Applies the main menu's mute setting when the scene starts.
if (scriptMainMenu.muted == true){
AudioListener.volume = 0;

}

}



void Update() {

if (Input.touchCount > 0){

for (int i = 0 ; i < Input.touchCount; i ++){

Touch soundTouch = Input.GetTouch(i);

// The pause check stops later touches from reopening the menu; scriptPauseMenu clears the flag on
// resume or quit.
if(soundTouch.phase == TouchPhase.Began && guiTexture.HitTest(soundTouch.position) && !pause){



AudioSource.PlayClipAtPoint(Click, transform.position);


Time.timeScale = 0;
AudioListener.pause = true;
pause = true;
PauseMenu.active = true;


}
}

}

}
}
