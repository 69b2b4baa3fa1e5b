/*
 * Draws the pause menu window with a mute toggle and buttons for objectives, options, resume and
 * quit. It shares state with other scripts through static fields: scriptMainMenu.muted for sound
 * and scriptPause.pause for the pause button. Opening a submenu activates that submenu's object
 * and deactivates this one, so the submenu's window replaces this one. Resume and quit reset
 * Time.timeScale, AudioListener.pause and the pause flag.
 */
using UnityEngine;

public class scriptPauseMenu : MonoBehaviour {

public Font font;
private string MissionName = "Mission Name";

public GameObject ObjectivesMenu;
public GameObject OptionsMenu;

public Texture2D SoundIconOn;
public Texture2D SoundIconOff;
public Texture2D SoundIcon;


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



// The icon is chosen on every GUI pass from the shared mute flag, so it follows changes made from
// other menus.
if (scriptMainMenu.muted == true){
SoundIcon = SoundIconOff;
}else{
SoundIcon = SoundIconOn;
}

if(GUI.Button(new Rect(363,60,64,64), SoundIcon)){

// Muting works through the listener volume, and the flag is saved in the static field so the next
// scene's scriptPause applies it at start.
if (scriptMainMenu.muted == false){
AudioListener.volume = 0;
scriptMainMenu.muted = true;
}else{
AudioListener.volume = 1;
scriptMainMenu.muted = false;
}



AudioSource.PlayClipAtPoint(Click, transform.position);

}

   

     GUILayout.Space(60);

   GUILayout.BeginHorizontal ();

if (GUILayout.Button ("Objectives", GUILayout.Height (55), GUILayout.Width(300))) 
      {

                ObjectivesMenu.SetActiveRecursively(true);

      AudioSource.PlayClipAtPoint(Click, transform.position);

          gameObject.SetActiveRecursively(false);

      }


if (GUILayout.Button ("Options", GUILayout.Height (55), GUILayout.Width(300))) 
      {

OptionsMenu.SetActiveRecursively(true);

      AudioSource.PlayClipAtPoint(Click, transform.position);

gameObject.SetActiveRecursively(false);

      }


    GUILayout.EndHorizontal ();

GUILayout.Space(25);

    GUILayout.BeginHorizontal ();


if (GUILayout.Button ("Resume", GUILayout.Height (55), GUILayout.Width(300))) 
      {
 // Restores normal time and audio and clears the flag that scriptPause checks, so the pause button
 // works again.
 Time.timeScale = 1;

AudioListener.pause = false;
scriptPause.pause = false;

      AudioSource.PlayClipAtPoint(Click, transform.position);

this.gameObject.SetActiveRecursively(false);


      }

if (GUILayout.Button ("Quit", GUILayout.Height (55), GUILayout.Width(300))) 
      {


     // The resets below matter because Time.timeScale and the listener pause are global; without
     // them the menu scene would start frozen and silent.
     Application.LoadLevel("AlphaSquadronMainMenu");

    Time.timeScale = 1;

AudioListener.pause = false;
scriptPause.pause = false;

      AudioSource.PlayClipAtPoint(Click, transform.position);

this.gameObject.SetActiveRecursively(false);
      }

    GUILayout.EndHorizontal ();

}
}
