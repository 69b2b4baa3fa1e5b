/*
 * Flies the player ship each frame while the game is unpaused. It levels the ship's roll, turns
 * touch-pad or accelerometer input into pitch and yaw, moves the ship forward, switches the
 * afterburner on and off, fires lasers on cooldowns, and sends the ship back when it leaves a
 * box-shaped area. RollL, RollR and BoundaryTurn stop steering while a coroutine animates the
 * transform, and each flag is cleared when its coroutine's wait ends. Hits are reported to the
 * SceneManager on managerObject, or to its static methods. ResetXwing and ResetXwing2 hide the
 * ship and mark it dead, and Update then starts respawnCount, which either respawns the ship or
 * loads an end scene.
 */
using UnityEngine;
using System;

[Serializable]
public class scriptXwingOpen : MonoBehaviour
{
	
	public float degrees;
	
	public GameObject AccelerObject; //accelerometer controlled object
	public Joystick moveTouchPad;
	public Joystick fireTouchPad;
	public Joystick BurnTouchPad;
	public bool BoundaryTurn=false;
	

	/// <summary>
	/// These are static, so they are shared by every instance and outlive scene loads, which is why
	/// Start clears RollL and RollR. While either is true, Update skips the auto-level slerp, all
	/// steering and the rotation step.
	/// </summary>
	[NonSerialized]public static bool RollL = false;
	[NonSerialized]public static bool RollR = false;
	[NonSerialized]public static bool SetPosZero = false;
	/// <summary>
	/// AccSensitivity and TurnRate are static, so the afterburner's divide and multiply change them
	/// for every instance. Each end-of-burn path must multiply them back, or they stay scaled into
	/// the next scene, because Start does not reset them.
	/// </summary>
	[NonSerialized]public static float AccSensitivity=90; // 90 is the sensitvity by default
	[NonSerialized]public static float CalibX = -0.7f;
	[NonSerialized]public static float TurnRate=3f; //default = 3f
	[NonSerialized]public static bool playerAlive = true;

	public GameObject Afterburners;
	public GameObject Reticle;
	
	public GameObject ControlStick;
	public GameObject CStickText;

	private float nextRoll = 0.0f;
	private float nextRoll2 = 0.0f;
	
	public Transform LeavingCombatArea;
	
	public GameObject MissionFailed;
	
	public bool ControlsReversed=false;
	
	//----BURN----
	private bool Burn = false;
	/// <summary>
	/// Counts down one per BurnCount tick, so a burn that is never cancelled lasts 1000 ticks.
	/// Every path that ends a burn sets it back to 1000.
	/// </summary>
	private float BurnTime = 1000;
	public float RespawnX = 0;
	public float RespawnY = 100;
	public float RespawnZ = 0;
	public float RespawnYR = 0;
	public Transform Respawn1;
	public Transform Respawn2;
	public Transform Respawn3;
	public Transform Respawn;
	public float fireRate = 0.2f;
	public float fireRate2 = 0.8f;
	public float fireRate3 = 0.4f;
	public float fireRate4 = 0.6f;
	
	/// <summary>
	/// Each holds the Time.time of that socket's last shot. A socket fires again only once
	/// Time.time is greater than its stamp plus its rate.
	/// </summary>
	private float nextFire = 0.0f;
	private float nextFire2 = 0.0f;
    private float nextFire3 = 0.0f;
	private float nextFire4 = 0.0f;
	public bool pause = false;
	public GameObject managerObject;
	public GameObject TieFighter1;
	public GameObject TieFighter2;
	public GameObject TieFighter3;
	public GameObject TieFighter4;
	public GameObject TieFighter5;
	public GameObject TieFighter6;
	
	public int Lives = 5;
	public float playerSpeedVertical = 10f;
    private float playerSpeedHorizontal = 18f;
	private ChaseCamera CamScript;

	public Transform ExplodedXwing;
	public Transform OCStarfighter;
	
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
	public AudioClip BoundaryTurnSound;

	/// <summary>
	/// Counts down one per respawnCount tick, which runs once a second, and is set back to 600
	/// after each respawn.
	/// </summary>
	public float spawnTime = 600;
	public Component[] rendz;
	/// <summary>
	/// RendKiller flips this before applying it, so callers store the opposite of the state they
	/// want.
	/// </summary>
	public bool rendOnOff = true;

	
	public GameObject Engines;
	
	/// <summary>
	/// CornerBoundary sits inside the straight limits, so near a corner the diagonal push-back in
	/// Update fires first and sets BoundaryTurn. That blocks the straight checks later in the same
	/// frame.
	/// </summary>
	public float ForwardBoundary = 215f;
	public float BackwardBoundary = -215f;
	public float LeftBoundary = -215f;
	public float RightBoundary = 215f;
	public float TopBoundary = 215f;
	public float BottomBoundary = -215f;
	public float CornerBoundary = 210f;

	private Transform XwingTransform;

    public virtual    void  Awake (){
		
		// Caches the ChaseCamera and the transform once, because Update and the coroutines read
		// the transform many times per frame.
		CamScript = GetComponent("ChaseCamera") as ChaseCamera;
		XwingTransform = transform;
	}

    public virtual    void  Start (){
		
		
		SceneManager smScript = managerObject.GetComponent(typeof(SceneManager)) as SceneManager;

		// Renderers are gathered once here, so RendKiller never shows or hides children added
		// after Start.
		rendz = gameObject.GetComponentsInChildren(typeof(Renderer));
		
		playerAlive = true;
		
		//If the controller preferences say, turn on the accelerometer and remove the control stick and it's related text.
		if(scriptPauseOptions.AccelerControls == true){
				
			ControlStick.SetActiveRecursively(false);
			if (CStickText != null) CStickText.SetActiveRecursively(false);
		}
		
		RollL = false;
		RollR = false;
		nextRoll = Time.time;
		nextRoll2 = Time.time;
		
		BoundaryTurn = false;
				
	}

    public virtual    void  Update (){
		
		float xx = 0;
		float yy = 0;
		
		
		
		// At time scale zero the whole body is skipped: movement, firing, boundary checks, and the
		// starting of the burn and respawn invokes.
		if (Time.timeScale > 0)
		{
		float currentRotationAngleY = XwingTransform.rotation.eulerAngles.y;
		float currentRotationAngleX = XwingTransform.rotation.eulerAngles.x;
		

		// With AutoLevel on, the slerp target drops pitch as well as roll. Otherwise only roll is
		// eased toward zero.
		if(scriptPauseOptions.AutoLevel == true)
		currentRotationAngleX=0;
		
		degrees = XwingTransform.rotation.eulerAngles.z;
		
	
		// The slerp factor is Time.deltaTime. At 60 fps it closes about 1.7% of the remaining
		// angle each frame, easing the ship level without snapping it. It is skipped during a roll
		// or boundary turn so the animation is not fought.
		Quaternion target = Quaternion.Euler(currentRotationAngleX,currentRotationAngleY,0);
		if(playerAlive == true && RollL==true){}
		else if(playerAlive == true && RollR==true){}
		else if(!BoundaryTurn)
		XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, target, Time.deltaTime * 1);
		
		//WITHOUT ACCELEROMTER
		if(playerAlive == true && ! scriptPauseOptions.AccelerControls && RollR == false && RollL == false && !BoundaryTurn)
		{
			// Positive axes need more than 0.1 to count, while any negative value counts. Example:
			// x = 0.5 with TurnRate 3 gives 18 × 0.5 × 3 = 27 degrees per second of yaw. The same
			// xx later also rolls the ship the opposite way, so turning banks it.
			if(moveTouchPad.position.x > 0.1f)
        	xx = playerSpeedHorizontal * moveTouchPad.position.x * Time.deltaTime * TurnRate;
		
			if(moveTouchPad.position.x < 0)
        	xx = playerSpeedHorizontal * moveTouchPad.position.x * Time.deltaTime * TurnRate;
	
			if(moveTouchPad.position.y > 0.1f)
        	yy = playerSpeedHorizontal * moveTouchPad.position.y * Time.deltaTime * TurnRate;
		
			if(moveTouchPad.position.y < 0)
        	yy = playerSpeedHorizontal * moveTouchPad.position.y * Time.deltaTime * TurnRate;
		}	
			
		// A double tap ends the burn and restores the values divided at the burn's start. This
		// check runs before the start check, so tapCount 2 cannot end and restart a burn in the
		// same frame.
		if (Burn==true && BurnTouchPad.tapCount == 2){
			CancelInvoke("BurnCount");
			Afterburners.SetActiveRecursively (false);
			Reticle.SetActiveRecursively (true);
			Burn = false;
			TurnRate *= 3;
			AccSensitivity *= 2;
			playerSpeedHorizontal = 18f;
			BurnTime = 1000;}
		
		// Speed triples from 18 to 54 while TurnRate is divided by 3. Touch steering multiplies
		// both, so its turn rate in degrees per second stays the same: 54 × TurnRate / 3 = 18 ×
		// TurnRate. Accelerometer steering uses AccSensitivity instead, so it turns at half its
		// rate.
		if(playerAlive == true && Burn == false && BoundaryTurn==false && BurnTouchPad.tapCount == 1){ 
			
			
			Burn = true;
			TurnRate /= 3;
			AccSensitivity /= 2;
			playerSpeedHorizontal = 54f;
			Afterburners.SetActiveRecursively (true);
			Reticle.SetActiveRecursively (false);
			AudioSource.PlayClipAtPoint (AfterBurnSound, XwingTransform.position);
			ChaseCamera.rumble=1;
			
			}	

		//MOVE FORWARD
			if(playerAlive == true)
			XwingTransform.Translate(Vector3.forward * playerSpeedHorizontal * Time.deltaTime);

			//ACCELEROMTER CONTROLS
			if(playerAlive == true && scriptPauseOptions.AccelerControls == true && RollL == false && RollR == false && BoundaryTurn==false)
			{
				
				// The component is looked up every frame. outputAngle.x drives pitch and
				// outputAngle.y drives yaw. Example: outputAngle.x = 10 gives 10 / 20 × 90 = 45
				// degrees per second of pitch at the default sensitivity.
				ControllerAccelerometer mScript = AccelerObject.GetComponent(typeof(ControllerAccelerometer)) as ControllerAccelerometer;
				
				Vector3 input = mScript.outputAngle;
				
				input.x /= 20;
				input.y /= 20;
				
				yy = input.x * Time.deltaTime * AccSensitivity;
				xx  = input.y * Time.deltaTime * AccSensitivity;
			}

			//actual camera rotate based on accelermoter vector which is a joystick value
			if(playerAlive == true && RollL==false && RollR==false)
				
					//check for reverse invert on pitch
					if(scriptPauseOptions.ReverseControls == false)
						XwingTransform.Rotate(yy,xx,-xx);
					else
						XwingTransform.Rotate(-yy,xx,-xx);

	
	// Firing is blocked while dead, paused or mid boundary turn.
	if(playerAlive == true && Time.timeScale > 0 && BoundaryTurn==false){
		// Firing from the touch pad drops the ship out of afterburner, with the same restore as
		// the double tap, then spawns both laser prefabs at the first socket.
		if(fireTouchPad.IsFingerDown() && Time.time > nextFire + fireRate)
		{
			
			if(Burn==true){
				CancelInvoke("BurnCount");
				
			Afterburners.SetActiveRecursively (false);
			Reticle.SetActiveRecursively (true);
			Burn = false;
			TurnRate *= 3;
			AccSensitivity *= 2;
			playerSpeedHorizontal = 18f;
			BurnTime = 1000;
			}
			

			Instantiate(xwinglasers,xwingLaserSocket.position,xwingLaserSocket.rotation);
			Instantiate(xwinglasers2,xwingLaserSocket.position,xwingLaserSocket.rotation);
			AudioSource.PlayClipAtPoint (laserSound, xwingLaserSocketFX.position);
			
			nextFire = Time.time;
		}
		
		// The second socket keeps its own timestamp but uses the same fireRate, so it fires in
		// step with the first socket.
		if(fireTouchPad.IsFingerDown() && Time.time > nextFire2 + fireRate)
		{
			
			
			Instantiate(xwinglasers,xwingLaserSocket2.position,xwingLaserSocket2.rotation);
			Instantiate(xwinglasers2,xwingLaserSocket2.position,xwingLaserSocket2.rotation);
			AudioSource.PlayClipAtPoint (laserSound, xwingLaserSocket2FX.position);
			
			nextFire2 = Time.time;
		}
		
		
		
		// The space key fires sockets 3 and 4, if they are assigned, each on its own rate.
		if(xwingLaserSocket3 != null && Input.GetKey("space") && Time.time > nextFire3 + fireRate3)
		{
			Instantiate(xwinglasers,xwingLaserSocket3.position,xwingLaserSocket3.rotation);
			
			AudioSource.PlayClipAtPoint (laserSound, xwingLaserSocket3.position);
			nextFire3 = Time.time;
		}
		
		if(xwingLaserSocket4 != null && Input.GetKey("space") && Time.time > nextFire4 + fireRate4)
		{
			Instantiate(xwinglasers,xwingLaserSocket4.position,xwingLaserSocket4.rotation);
			
			AudioSource.PlayClipAtPoint (laserSound, xwingLaserSocket4.position);
			nextFire4 = Time.time;
		}
	
	}
	
	//################################
	//		TURN AROUND AT CORNERS
	//################################
	
	if(XwingTransform.position.x > CornerBoundary){
	// Both x and z past the corner limit. The ship is pushed 30 back along each axis, for example
	// from (212, y, 212) to (182, y, 182), then TurnAround starts. BoundaryTurn stops it from
	// triggering again until the turn ends.
	if(XwingTransform.position.z > CornerBoundary){
	if(BoundaryTurn == false){
			AudioSource.PlayClipAtPoint (BoundaryTurnSound, XwingTransform.position);
			Vector3 pos = XwingTransform.position;
			pos.x -=30;
			pos.z -=30;
			XwingTransform.position = pos;
			BoundaryTurn = true;
			StartCoroutine(TurnAround());
			}
			}
			}
			
	if(XwingTransform.position.x < -CornerBoundary){
	if(XwingTransform.position.z > CornerBoundary){
	if(BoundaryTurn == false){
			AudioSource.PlayClipAtPoint (BoundaryTurnSound, XwingTransform.position);
			Vector3 pos = XwingTransform.position;
			pos.x +=30;
			pos.z -=30;
			XwingTransform.position = pos;
			BoundaryTurn = true;
			StartCoroutine(TurnAround());
			}
			}
			}
			
	if(XwingTransform.position.x < -CornerBoundary){
	if(XwingTransform.position.z < -CornerBoundary){
	if(BoundaryTurn == false){
			AudioSource.PlayClipAtPoint (BoundaryTurnSound, XwingTransform.position);
			Vector3 pos = XwingTransform.position;
			pos.x +=30;
			pos.z +=30;
			XwingTransform.position = pos;
			BoundaryTurn = true;
			StartCoroutine(TurnAround());
			}
			}
			}	
	
	if(XwingTransform.position.x > CornerBoundary){
	if(XwingTransform.position.z < -CornerBoundary){
	if(BoundaryTurn == false){
			AudioSource.PlayClipAtPoint (BoundaryTurnSound, XwingTransform.position);
			Vector3 pos = XwingTransform.position;
			pos.x -=30;
			pos.z +=30;
			XwingTransform.position = pos;
			BoundaryTurn = true;
			StartCoroutine(TurnAround());
			}
			}
			}		

	
	//################################
	//		STRAIGHT BOUNDARY
	//################################
	
	if(XwingTransform.position.x > RightBoundary){
	// The straight edges push the ship back only 20 along the one axis, then start the same
	// horizontal turn.
	if(BoundaryTurn == false){
			AudioSource.PlayClipAtPoint (BoundaryTurnSound, XwingTransform.position);
			Vector3 pos = XwingTransform.position;
			pos.x -=20;
			XwingTransform.position = pos;
			BoundaryTurn = true;
			StartCoroutine(TurnAround());
			}
			}	

	if(XwingTransform.position.x < LeftBoundary){
	if(BoundaryTurn == false){
			AudioSource.PlayClipAtPoint (BoundaryTurnSound, XwingTransform.position);
			Vector3 pos = XwingTransform.position;
			pos.x +=20;
			XwingTransform.position = pos;
			BoundaryTurn = true;
			StartCoroutine(TurnAround());
			}
			}		
			
	if(XwingTransform.position.z > ForwardBoundary){
	if(BoundaryTurn == false){
			AudioSource.PlayClipAtPoint (BoundaryTurnSound, XwingTransform.position);
			Vector3 pos = XwingTransform.position;
			pos.z -=20;
			XwingTransform.position = pos;
			BoundaryTurn = true;
			StartCoroutine(TurnAround());
			}
			}
			
	if(XwingTransform.position.z < BackwardBoundary){
	if(BoundaryTurn == false){
			AudioSource.PlayClipAtPoint (BoundaryTurnSound, XwingTransform.position);
			Vector3 pos = XwingTransform.position;
			pos.z +=20;
			XwingTransform.position = pos;
			BoundaryTurn = true;
			StartCoroutine(TurnAround());
			}
			}
			
	// The top and bottom limits use TurnAround2, which also cancels the heading instead of
	// reversing it.
	if(XwingTransform.position.y > TopBoundary){
	if(BoundaryTurn == false){
			AudioSource.PlayClipAtPoint (BoundaryTurnSound, XwingTransform.position);
			Vector3 pos = XwingTransform.position;
			pos.y -=20;
			XwingTransform.position = pos;
			BoundaryTurn = true;
			StartCoroutine(TurnAround2());
			}
			}
			
	if(XwingTransform.position.y < BottomBoundary){
	if(BoundaryTurn == false){
			AudioSource.PlayClipAtPoint (BoundaryTurnSound, XwingTransform.position);
			Vector3 pos = XwingTransform.position;
			pos.y +=20;
			XwingTransform.position = pos;
			BoundaryTurn = true;
			StartCoroutine(TurnAround2());
			}
			}			

	// Each timer starts one second later and repeats every second. IsInvoking stops a second copy
	// from stacking while one is already running.
	if (Burn==true && !IsInvoking("BurnCount")) InvokeRepeating("BurnCount",1,1);			
	if (playerAlive==false && !IsInvoking("respawnCount")) InvokeRepeating("respawnCount",1.0f,1.0f);		
				
		}
		
				
	}


	public virtual void  BurnCount ()
	{
		BurnTime -= 1;

		// BurnTime goes down by whole numbers from 1000, so the float reaches exactly 0 and this
		// equality test holds.
		if(BurnTime == 0)
		{
			CancelInvoke("BurnCount");
		Afterburners.SetActiveRecursively (false);
		Reticle.SetActiveRecursively (true);
		Burn = false;
		TurnRate *= 3;
		AccSensitivity *= 2;
		playerSpeedHorizontal = 18f;
		BurnTime = 1000;
		}


	}
	
	/// <summary>
	/// Runs once a second while the ship is dead. When spawnTime reaches 0 it either ends the game
	/// or respawns the ship.
	/// </summary>
	public virtual void  respawnCount ()
	{
		spawnTime -= 1;
		
		SceneManager smScript;

		if(spawnTime == 0)
		{
			if(SceneManager.lives <= 0){
			
			
			// HIGHSCORE is compared with Score1 to Score5 in turn. If it beats any of them, the
			// name-entry scene loads; otherwise the game-over scene loads. PlayerPrefs.GetInt
			// returns 0 for a missing key, so absent scores count as 0. This branch does not
			// cancel the invoke, so the scene load is what ends it.
			if(PlayerPrefs.GetInt("HIGHSCORE") > PlayerPrefs.GetInt("Score1"))
			Application.LoadLevel("AlphaSquadronEnterName"); 
			
			
			
			else if(PlayerPrefs.GetInt("HIGHSCORE") > PlayerPrefs.GetInt("Score2"))
			Application.LoadLevel("AlphaSquadronEnterName"); 
			
		
		
			else if(PlayerPrefs.GetInt("HIGHSCORE") > PlayerPrefs.GetInt("Score3"))
			Application.LoadLevel("AlphaSquadronEnterName"); 
			
			
			
			else if(PlayerPrefs.GetInt("HIGHSCORE") > PlayerPrefs.GetInt("Score4"))
			Application.LoadLevel("AlphaSquadronEnterName"); 
			
			
			
			else if(PlayerPrefs.GetInt("HIGHSCORE") > PlayerPrefs.GetInt("Score5"))
			Application.LoadLevel("AlphaSquadronEnterName"); 
			
			
			
			else Application.LoadLevel("AlphaSquadronGameOver");
			}else{
			
			CancelInvoke("respawnCount");

			
			
			
			
			
			// The ship goes back to the Respawn transform's position and rotation.
			XwingTransform.position = Respawn.position;
			XwingTransform.rotation = Respawn.rotation;
	
	
			Engines.SetActiveRecursively (true);
			Reticle.SetActiveRecursively (true);
			
			
			// Stored as false so that RendKiller flips it to true and shows the renderers again.
			rendOnOff = false;
			RendKiller();
			playerAlive = true;
			spawnTime = 600;
			// Undoes the mute set in ResetXwing and ResetXwing2, then asks the SceneManager to run
			// DamageLevel.
			audio.mute = false;
			
			
			smScript = managerObject.GetComponent(typeof(SceneManager)) as SceneManager;
			smScript.DamageLevel();
		}
	}

	}
	
	/// <summary>
	/// Kills the ship. The burn restore, explosion and mute happen only when deathexp is assigned.
	/// This path does not turn the reticle back on; respawnCount does that.
	/// </summary>
	public virtual void  ResetXwing ()
	{
		
		
		if (deathexp != null)
		{
		
		if(Burn == true){
			
			CancelInvoke("BurnCount");
		
			Afterburners.SetActiveRecursively (false);
			Burn = false;
			TurnRate *= 3;
			AccSensitivity *= 2;
			playerSpeedHorizontal = 18f;
			BurnTime = 1000;
			}	
		
		ChaseCamera.rumble=0.5f;
		Instantiate (deathexp, XwingTransform.position, XwingTransform.rotation);
		Instantiate (ExplodedXwing, XwingTransform.position, XwingTransform.rotation);
		AudioSource.PlayClipAtPoint (deathExpSound,XwingTransform.position);
		audio.mute=true;
		
		}

		
		
		
		// Xwing = Destroyed Xwing ;-)
		Engines.SetActiveRecursively (false);
		// Stored as true so that RendKiller flips it to false and hides the renderers.
		rendOnOff = true;
		RendKiller();
		// Stops movement, firing and trigger handling, and makes the next unpaused Update start
		// respawnCount.
		playerAlive = false;
	
	}
		
	/// <summary>
	/// Same as ResetXwing, but gated on OCStarfighter, which it spawns in place of the explosion,
	/// wreck and death sound.
	/// </summary>
	public virtual void  ResetXwing2 ()
	{
		
		
		if (OCStarfighter != null)
		{
		
		if(Burn == true){
			
			CancelInvoke("BurnCount");
		
			Afterburners.SetActiveRecursively (false);
			Burn = false;
			TurnRate *= 3;
			AccSensitivity *= 2;
			playerSpeedHorizontal = 18f;
			BurnTime = 1000;
			}	
		
		ChaseCamera.rumble=0.5f;
		Instantiate (OCStarfighter, XwingTransform.position, XwingTransform.rotation);
		audio.mute=true;
		
		}

		
		
		
		// Xwing = Destroyed Xwing ;-)
		Engines.SetActiveRecursively (false);
		rendOnOff = true;
		RendKiller();
		playerAlive = false;
	
	}
		
	/// <summary>
	/// Handled only while alive. Laser and enemy tags go to the SceneManager's shield methods with
	/// a damage effect, while the surface, tower, asteroid, mine, shield and Xwing tags call
	/// SubtractLife directly.
	/// </summary>
	public virtual void  OnTriggerEnter ( Collider other   ){
	
	
		if(playerAlive == true){
		
		SceneManager smScript = managerObject.GetComponent(typeof(SceneManager)) as SceneManager;
		
		if (other.gameObject.tag == "GreenLaser") 
		{
			smScript.LaserHitShield();
			if (damagefx != null)
			{
			Instantiate (damagefx, XwingTransform.position, XwingTransform.rotation);
			ChaseCamera.rumble=0.5f;
			AudioSource.PlayClipAtPoint (damagefxSound,XwingTransform.position);
			}
			
		}
		
		if (other.gameObject.tag == "TurboGreenLaser") 
		{
			smScript.TLaserHitShield();
			if (damagefx != null)
			{
			Instantiate (damagefx, XwingTransform.position, XwingTransform.rotation);
			ChaseCamera.rumble=0.5f;
			AudioSource.PlayClipAtPoint (damagefxSound,XwingTransform.position);
			}
			
		}
		
		if (other.gameObject.tag == "Enemy") 
		{
			smScript.CollisionShield();
			if (damagefx != null)
			{
			Instantiate (damagefx, XwingTransform.position, XwingTransform.rotation);
			ChaseCamera.rumble=0.5f;
			AudioSource.PlayClipAtPoint (damagefxSound,XwingTransform.position);
			}
			
		}
		
		if (other.gameObject.tag == "DStarSurface") SceneManager.SubtractLife();
		if (other.gameObject.tag == "DSTurboLaser") SceneManager.SubtractLife();
		if (other.gameObject.tag == "DeflectionTower") SceneManager.SubtractLife();
		if (other.gameObject.tag == "DeflectionTowerS") SceneManager.SubtractLife();
		if (other.gameObject.tag == "Xwing") SceneManager.SubtractLife();
		
		if (other.gameObject.tag == "Asteroid") SceneManager.SubtractLife();
		if (other.gameObject.tag == "MineBlastZone") SceneManager.SubtractLife();
		if (other.gameObject.tag == "Shield") SceneManager.SubtractLife();
		
		// Boundary5 wins the level only once SceneManager.PowerGens has dropped to -6 or below.
		if (other.gameObject.tag == "Boundary5" && SceneManager.PowerGens <= -6) 
		{
			smScript.Level7Win();
		}
		
		}
		
	}
					
	/// <summary>
	/// Flips rendOnOff and then applies it to every cached renderer, so each call toggles whatever
	/// state was stored.
	/// </summary>
	public virtual void  RendKiller (){ // renderers on/off
			
			rendOnOff = !rendOnOff;

				
			foreach(Renderer rend in rendz)
			rend.enabled = rendOnOff;
			
	
					
	}
	
	/// <summary>
	/// Zeroes only the roll angle and clears the static SetPosZero flag.
	/// </summary>
	public virtual void  SetPosZero1 (){ 
		
		

		Vector3 rotation = XwingTransform.eulerAngles;
		rotation.z = 0;
		XwingTransform.eulerAngles = rotation;
		
		SetPosZero = false;
		
		
	
	}


	/// <summary>
	/// Asks Ani.Mate.By for a -360 degree z rotation with the value 1. RollR is cleared after 0.5 s
	/// of scaled time, whatever that value means.
	/// </summary>
	public virtual System.Collections.IEnumerator  RollRight (){
       
		System.Collections.Hashtable props = new System.Collections.Hashtable();
		props.Add("eulerAngles", new Vector3(0 , 0 , -360));
        Ani.Mate.By(transform, 1, props);
        yield return new WaitForSeconds(0.5f);
		RollR = false; //end roll

	
	
	}
	
	/// <summary>
	/// Mirror of RollRight: +360 on z, and it clears RollL after the same wait.
	/// </summary>
	public virtual System.Collections.IEnumerator  RollLeft (){
       
		System.Collections.Hashtable props = new System.Collections.Hashtable();
		props.Add("eulerAngles", new Vector3(0 , 0 , 360));
        Ani.Mate.By(transform, 1, props);
        yield return new WaitForSeconds(0.5f);
        RollL = false; //end roll
        
    }
    
    /// <summary>
    /// The delta cancels the current pitch and roll and adds 180 to the heading, for example (-20,
    /// 180, -10) from pitch 20 and roll 10. BoundaryTurn stays set for 2.5 s, so steering, firing
    /// and further boundary checks wait, while forward motion continues.
    /// </summary>
    public virtual System.Collections.IEnumerator  TurnAround (){
       
		float currentRotationAngleX = XwingTransform.rotation.eulerAngles.x;
		float currentRotationAngleZ = XwingTransform.rotation.eulerAngles.z;
		
		System.Collections.Hashtable props = new System.Collections.Hashtable();
		props.Add("eulerAngles", new Vector3(-currentRotationAngleX,180,-currentRotationAngleZ));
		Ani.Mate.By(transform, 1, props);
        
        yield return new WaitForSeconds(2.5f);
        BoundaryTurn = false; //end turn
        
    }
	
	 /// <summary>
	 /// Negates all three current angles, heading included, and clears BoundaryTurn after the same
	 /// 2.5 s.
	 /// </summary>
	 public virtual System.Collections.IEnumerator  TurnAround2 (){
       
		float currentRotationAngleY = XwingTransform.rotation.eulerAngles.y;
		float currentRotationAngleX = XwingTransform.rotation.eulerAngles.x;
		float currentRotationAngleZ = XwingTransform.rotation.eulerAngles.z;
		
		System.Collections.Hashtable props = new System.Collections.Hashtable();
		props.Add("eulerAngles", new Vector3(-currentRotationAngleX,-currentRotationAngleY,-currentRotationAngleZ));
		Ani.Mate.By(transform, 1, props);
        
        yield return new WaitForSeconds(2.5f);
        BoundaryTurn = false; //end turn
        
    }

}
