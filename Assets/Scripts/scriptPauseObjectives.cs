/*
 * Shows the mission briefing text in a window over the paused game. A Back button reactivates the
 * pause menu and deactivates this object.
 */
using UnityEngine;

public class scriptPauseObjectives : MonoBehaviour {

public Font font;
public Font font2;
public FontStyle fontStyle;

public GameObject PauseMenu;

public string MissionBriefing = "Mission Briefing";

public AudioClip Click;
public GUISkin mySkin;
private Rect windowRect = new Rect (Screen.width/2 - 395, Screen.height/2 - 125, 790, 350);

void OnGUI()
{
if (mySkin)
GUI.skin = mySkin;

GUI.skin.font = font;

windowRect = GUILayout.Window (0, windowRect, DoMyWindow, "");
}


void DoMyWindow (int windowID){

// Word wrap is set only when the skin has at least one custom style.
if(GUI.skin.customStyles.Length > 0){
GUI.skin.customStyles[0].wordWrap = true;
}

GUILayout.Label (MissionBriefing, GUILayout.Height (175)); 

// Switching fonts after the label makes the Back button use font2.
GUI.skin.font = font2;

if(GUI.Button (new Rect (245,250,300,55), "Back")){

PauseMenu.active = true;



      AudioSource.PlayClipAtPoint(Click, transform.position);

      gameObject.active = false;
}



}
}
