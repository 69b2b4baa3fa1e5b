/*
 * Draws the pause options window: toggles for auto level, Y-axis inversion and accelerometer
 * control, a calibrate button, and one sensitivity slider. The control mode decides the slider's
 * range and target. Settings live in static fields, so later visits and other scripts read the
 * same values, and slider values are written straight into scriptXwingOpen's static fields.
 * ControlStickSwitch shows the on-screen stick only while accelerometer control is off.
 */
using UnityEngine;

public class scriptPauseOptions : MonoBehaviour {



public GameObject AccelerObject;


//Font
public Font font;
public Font font2;
public FontStyle fontStyle;

//Window
public GameObject PauseMenu;
public GameObject ControlStick;
public GameObject Text;


public static bool ReverseControls = false;
public static bool AccelerControls = false;
public static bool AutoLevel = false;


/// <summary>
/// Records whether the on-screen stick is shown, so ControlStickSwitch changes objects only once
/// per toggle instead of on every GUI pass.
/// </summary>
public static bool Stick = true;

public static float hSliderValue = 90.0f;
public static float hSliderValue2 = 3.0f;



//Sound
public AudioClip Click;

public AudioClip CalibrateSound;


public GUISkin mySkin;
private Rect windowRect = new Rect (Screen.width/2 - 395, Screen.height/2 - 125, 790, 350);

void OnGUI()
{
if (mySkin)
GUI.skin = mySkin;

GUI.skin.font = font2;

windowRect = GUILayout.Window (0, windowRect, DoMyWindow, "");

if(GUI.skin.customStyles.Length > 0){
GUI.skin.customStyles[0].wordWrap = true;
}
}


/// <summary>
/// Called on every GUI pass, but acts only when the mode and Stick disagree. Accelerometer on with
/// the stick shown hides the stick and Text; accelerometer off with the stick hidden shows them
/// again. Text is optional.
/// </summary>
void ControlStickSwitch(){

if(AccelerControls == true && Stick == true){
		ControlStick.SetActiveRecursively (false);
		Stick = false;
		
		if (Text)
		Text.SetActiveRecursively (false);
		}else if (AccelerControls == false && Stick == false){
		ControlStick.SetActiveRecursively (true);
		Stick = true;
		
		if (Text)
		Text.SetActiveRecursively (true);
		}
			
		}


void DoMyWindow (int windowID){

 
  GUILayout.Space(10);
 
  GUILayout.BeginHorizontal ();

  GUILayout.Space(25);
  
 AutoLevel = GUILayout.Toggle(AutoLevel, "Auto Level", GUILayout.Height (35));
 
GUILayout.FlexibleSpace();
 
 
  // Calibration is delegated to the ControllerAccelerometer on AccelerObject.
  if (GUILayout.Button ("Calibrate", GUILayout.Height (35), GUILayout.Width(200))) 
      {

ControllerAccelerometer control = (ControllerAccelerometer)AccelerObject.GetComponent (typeof(ControllerAccelerometer));
control.Calibrate();

 AudioSource.PlayClipAtPoint(CalibrateSound, transform.position);


      }
	  
	  GUILayout.Space(25);
      
      GUILayout.EndHorizontal ();
      
      
      
       GUILayout.BeginHorizontal ();

 GUILayout.Space(25);
  
ReverseControls = GUILayout.Toggle(ReverseControls, "Invert Y-Axis", GUILayout.Height (35));
 
 GUILayout.FlexibleSpace();
 
AccelerControls = GUILayout.Toggle(AccelerControls, "Accelerometer", GUILayout.Height (35));

GUILayout.Space(25);
	  
	  GUILayout.EndHorizontal ();
	  
	  GUILayout.BeginHorizontal ();

  GUILayout.Space(25);
  
 
// Each branch closes the row after its label and opens a new row for the slider, which keeps the
// Begin and End layout calls paired.
if (AccelerControls == true){


GUILayout.Label ("Accelerometer Sensitivity" , GUILayout.Height (35));
GUILayout.EndHorizontal();
GUILayout.BeginHorizontal();
 GUILayout.Space(25);
// Accelerometer sensitivity ranges from 45 to 180 and starts at 90.
hSliderValue = GUILayout.HorizontalSlider (hSliderValue, 45.0f, 180, GUILayout.Height (35));

        GUILayout.Space(25);
GUILayout.EndHorizontal();

scriptXwingOpen.AccSensitivity = hSliderValue;

 ControlStickSwitch();

}else{

 
GUILayout.Label ("Control Stick Sensitivity" , GUILayout.Height (35));
GUILayout.EndHorizontal();
GUILayout.BeginHorizontal();
 GUILayout.Space(25);
// Control stick turn rate ranges from 1 to 6 and starts at 3.
hSliderValue2 = GUILayout.HorizontalSlider (hSliderValue2, 1.0f, 6, GUILayout.Height (35));

        GUILayout.Space(25);
GUILayout.EndHorizontal();

scriptXwingOpen.TurnRate = hSliderValue2;

ControlStickSwitch();
}

// The Back row uses font; OnGUI sets font2 again on the next pass.
GUI.skin.font = font;


       GUILayout.BeginHorizontal ();


GUILayout.FlexibleSpace();

  if (GUILayout.Button ("Back", GUILayout.Height (55), GUILayout.Width(300))) 
      {

      PauseMenu.active = true;

      AudioSource.PlayClipAtPoint(Click, transform.position);

      gameObject.active = false;

      }


GUILayout.FlexibleSpace();

    GUILayout.EndHorizontal ();


}
}
