/*
 * Flies a wingman ship straight ahead each frame, randomly fires laser volleys when a target is
 * near and roughly ahead, and reacts to tagged trigger hits. Laser hits may play one of three
 * radio quotes, and a Speaking flag plus a repeating MsgDelay countdown keeps quotes from
 * overlapping. A mine blast on a destructible wingman calls ResetXwing, which spawns explosion
 * effects, hides the renderers through RendKiller, deactivates the object and parks it at the
 * graveyard.
 */
using UnityEngine;

[System.Serializable]
public class scriptWingMan : MonoBehaviour {

	public Joystick moveTouchPad;
	public Joystick fireTouchPad;
	
	public GameObject Afterburners;
	public Transform GraveYard;
	public float TFshoot = 1.0f;
	[System.NonSerialized]
	public bool playerAlive = true;

	public Transform target;
	public int FireDistance = 75;
	public int FireAngle = 15;
	public Transform LeavingCombatArea;
	public GameObject MissionFailed; //MissionFailed game object that contains gui
	public int MsgWaitTime = 3;
	public bool Speaking = false;
	/// <summary>
	/// Caches the transform that Update, OnTriggerEnter and ResetXwing all move or read.
	/// </summary>
	void Awake(){
	    XwingTransform = transform;
	}

	private bool Burn = false;
	private float BurnTime = 1000;

	// Speed Variables
	public float RespawnX;
	public float RespawnY = 100;
	public float RespawnZ;
	public float RespawnYR;
	
	// Player's Firing Rate
	public float fireRate = 0.2f;
	public float fireRate2 = 0.8f;
	public float fireRate3 = 0.4f;
	public float fireRate4 = 0.6f;
	
	public bool pause = false;
	public GameObject managerObject;
	public GameObject TieFighter1;
	public GameObject TieFighter2;
	public GameObject TieFighter3;
	public GameObject TieFighter4;
	public GameObject TieFighter5;
	public GameObject TieFighter6;
	
	public int Lives = 5;
	public float playerSpeedVertical = 10.0f;
	private float playerSpeedHorizontal = 18.0f;
	public Transform ExplodedXwing;
	private Transform XwingTransform;
	private float nextFire = 0.0f;
	private float nextFire2 = 0.0f;
	private float nextFire3 = 0.0f;
	private float nextFire4 = 0.0f;
	public Transform xwinglasers;
	public Transform xwinglasers2;
	public Transform xwingLaserSocket;
	public Transform xwingLaserSocketFX;
	public Transform xwingLaserSocket2;
	public Transform xwingLaserSocket2FX;
	public Transform xwingLaserSocket3;
	public Transform xwingLaserSocket4;
	
	public Transform damagefx;
	public Transform deathexp;
	public AudioClip damagefxSound;
	public AudioClip deathExpSound;
	public AudioClip laserSound;
	public AudioClip AfterBurnSound;
	public AudioClip ICouldUseSomeHelp;
	public AudioClip ImUnderHeavyFire;
	public AudioClip ThisGuysAllOverMe;
	
	public GameObject WingmanKilledMsg;
	public float spawnTime = 600;
	public int Life = 300;
	public Component[] rendz;
	public bool rendOnOff = true;
	public bool isDestructible = false;
	public GameObject Engines;
	
	public float ForwardBoundary = 215.0f;
    public float BackwardBoundary = -215.0f;
    public float LeftBoundary = -215.0f;
    public float RightBoundary = 215.0f;
    public float TopBoundary = 215.0f;
    public float BottomBoundary = -215.0f;
    public float CornerBoundary = 210.0f;
	
	void Start() {
		SceneManager sc_script = (SceneManager)managerObject.GetComponent(typeof(SceneManager));
		// Child renderers are gathered once here so RendKiller can toggle them; renderers added
		// later are not in this array.
		rendz = gameObject.GetComponentsInChildren(typeof(Renderer));
		playerAlive = true;
	}

	void Update () {
		if (Time.timeScale <= 0) return;
		
		// Moves along local forward at playerSpeedHorizontal units per second; for example, 18
		// units/s at 60 fps is 0.3 units per frame.
		XwingTransform.Translate(Vector3.forward * playerSpeedHorizontal * Time.deltaTime);
		
	//Wingman Shooting Code
			if(target && Time.timeScale > 0 && Vector3.Distance(XwingTransform.position, target.position) < FireDistance) {  // target is within the fire zone
				//Line of position to target
	  			Vector3 targetDir = target.position - XwingTransform.position;
				//direction angle
				Vector3 forward = XwingTransform.forward;
				// Vector3.Angle gives 0 to 180 degrees, so FireAngle 15 means the target must sit
				// inside a cone of 15 degrees each side of forward.
				float angle = Vector3.Angle(targetDir, forward);
	 		  	if(angle < FireAngle) {
					// TFshoot acts as a percent chance per frame: 1.0 gives about one volley per
					// 100 frames, roughly 0.6 per second at 60 fps.
					if(Random.Range(0f,100f) <= TFshoot ){
			  			// A volley spawns both laser prefabs at each of the two sockets, four
			  			// objects in all, with a single sound.
			  			Instantiate (xwinglasers,xwingLaserSocket.position, xwingLaserSocket.rotation);
			  			Instantiate (xwinglasers2,xwingLaserSocket.position, xwingLaserSocket.rotation);
				  		Instantiate (xwinglasers,xwingLaserSocket2.position, xwingLaserSocket2.rotation);
						Instantiate (xwinglasers2,xwingLaserSocket2.position, xwingLaserSocket2.rotation);
				  		AudioSource.PlayClipAtPoint(laserSound, xwingLaserSocketFX.position);
			  		}
			  	}
			}
		//Shooting Code ends here
	}

	public virtual void ResetXwing () { //resets the ship when it is hit.
		if (deathexp){
			Instantiate (deathexp, XwingTransform.position, XwingTransform.rotation);
			Instantiate (ExplodedXwing, XwingTransform.position, XwingTransform.rotation);
			AudioSource.PlayClipAtPoint(deathExpSound, XwingTransform.position);
			// The message and the mute happen only when deathexp is assigned.
			WingmanKilledMsg.SetActiveRecursively(true);
		audio.mute = true;
		}
		Engines.SetActiveRecursively (false);
		rendOnOff = true;
		// rendOnOff is forced to true first so that RendKiller's flip always lands on false and
		// hides every renderer.
		RendKiller();
		// A dead wingman ignores triggers until its Start sets this back to true.
		playerAlive = false;
		gameObject.active = false;
		XwingTransform.position = GraveYard.position;
}

	public virtual void OnTriggerEnter (Collider other) { //checks for collision and Hit Tags
		if (Time.timeScale <= 0) return;
		if (!playerAlive) return;
		SceneManager sc_script = (SceneManager)managerObject.GetComponent(typeof(SceneManager));
		if (other.gameObject.tag == "GreenLaser") { //Checks for Tie Fighter Lasers
				if (damagefx){
				// With TFshoot 1.0, Random.Range(0,2) passes about half the time per laser hit.
				if (Random.Range(0f,2f) <= TFshoot ){
				float chooseQuote;
				// The value splits 0 to 3 into equal thirds, one per quote; for example, 1.7 picks
				// ICouldUseSomeHelp, and every branch is skipped while Speaking is true.
				chooseQuote = Random.Range(0f,3f);
				if (chooseQuote <= 1  && !Speaking ){
    				Speaking = true;
    				AudioSource.PlayClipAtPoint(ImUnderHeavyFire, XwingTransform.position);
    				// MsgDelay runs at once and then every second, so with MsgWaitTime 3 the count
    				// goes 2, 1, 0 and clears Speaking about two seconds later.
    				InvokeRepeating("MsgDelay",0.000f, 1.0f );
    			}
    			else if (chooseQuote <= 2  && chooseQuote > 1 && !Speaking ){
    				Speaking = true;
    				AudioSource.PlayClipAtPoint(ICouldUseSomeHelp, XwingTransform.position);
    				InvokeRepeating("MsgDelay",0.000f, 1.0f );
    			}
				else if (chooseQuote <= 3 && chooseQuote > 2 && !Speaking ){
    				Speaking = true;
    				AudioSource.PlayClipAtPoint(ThisGuysAllOverMe, XwingTransform.position);
    				InvokeRepeating("MsgDelay",0.000f, 1.0f );
    			}
    			}
			}
		}
			// Turbolaser hits only play the damage sound, and only when damagefx is assigned.
			if (other.gameObject.tag == "TurboGreenLaser") {//Checks for Tie Fighter Turbolasers
				if (damagefx){
					AudioSource.PlayClipAtPoint(damagefxSound, XwingTransform.position);
				}
			}
			if (other.gameObject.tag == "TieFighter") {
	  			if (damagefx){
					Instantiate (damagefx, XwingTransform.position, XwingTransform.rotation);
					AudioSource.PlayClipAtPoint(damagefxSound, XwingTransform.position);
	  			}
		}
		// Mines reset only destructible wingmen; every other tag leaves alive state unchanged.
		if(other.gameObject.tag == "MineBlastZone" && isDestructible == true) { //Checks for Mine blast zone hit
			ResetXwing();
			}
	}
	public virtual void RendKiller(){ //Toggles the renderers of the ship.
		// Each call flips the shared flag, so repeated calls alternate between showing and hiding.
		rendOnOff=(!rendOnOff);

		foreach(Renderer renderIterator in rendz){
			renderIterator.enabled = rendOnOff;
		}
	}
	public virtual void MsgDelay(){
		MsgWaitTime -= 1; 
	if(MsgWaitTime == 0){
		// Stopping the repeat and restoring 3 lets the next quote get the same delay.
		CancelInvoke("MsgDelay");
        Speaking = false;
        MsgWaitTime = 3;
		}
	}
}
