/*
 * Controls one enemy fighter. Each unpaused frame it flies forward and points its
 * scriptSeekSteer's first waypoint either at the player target (Hunt) or at an alternate point
 * (TetherMe), depending on its distances to Tether and target. It fires at random when the target
 * is close and nearly ahead. Trigger contacts destroy it, add to SceneManager's static score and
 * counters, and call ResetEnemy. ResetEnemy respawns it alternately at two points until
 * NumberOfWaves is used up, then disables it.
 */
using UnityEngine;

[System.Serializable]
public class scriptTiefighter : MonoBehaviour {
	public Transform TieFighterLasers;
	public Transform TieFighterLasers2;
	public Transform ExplodedTieF;
	public Transform Respawn;
	public Transform Respawn2;
	public bool Spawn1 = true;
	public bool FighterCount = false;
	private int Waves= 0;
	public int NumberOfWaves= 0;
	public Transform TieFighterLaserSocket1 ;
	public Transform TieFighterLaserSocket2 ;
	public AudioClip NiceShot;
public GameObject managerObject;
public GameObject Me;
/// <summary>
/// Percent chance per frame: with 1, Random.Range(0,100) &lt;= 1 fires on roughly one frame in a
/// hundred while the aim conditions hold.
/// </summary>
public float TFshoot = 1;
public Transform target;
public Transform Tether;
public float TetherDistance = 400;
public float HuntDistance = 200;
public int FireDistance = 75;
public int FireAngle= 15;
public bool playerAlive= true;
public bool exploding = false;
public bool WingManHunter= false;
public float TFSpeed = 18.25f;
public GameObject WingMan;
/// <summary>
/// Starts at 30 and each red laser takes 10, so three hits destroy the fighter; ramming the player
/// ship sets it straight to zero.
/// </summary>
private int Life = 30;
private Transform TFTransform;
public int waypointCount;

void Awake () {
	TFTransform = transform;}

void Start () {

	waypointCount = 0;
	GameObject Finder = GameObject.Find ("XwingFinder");
	scriptXwingFinder ScriptFinder = Finder.GetComponent<scriptXwingFinder>();
	// A target set to the finder's xwing is replaced at start by the object tagged Player;
	// FindPlayer does the same inside the waypoint list.
	if (target == ScriptFinder.xwing.transform)
	{
	var ship = GameObject.FindWithTag("Player");
		target = ship.GetComponent<Transform>();
	}
	FindPlayer();
	Waves=0;
}

void Update () {
	if (Time.timeScale > 0) {
		TFTransform.Translate(Vector3.forward * Time.deltaTime * TFSpeed);
		if (Tether && Time.timeScale > 0)
		if (Vector3.Distance (TFTransform.position, Tether.position) < HuntDistance)
		Hunt();
		if (Tether && target && Time.timeScale > 0)
		if (Vector3.Distance (TFTransform.position, target.position) < FireDistance)
		Hunt();
				// TetherMe runs after the Hunt checks, so it wins the same frame: a fighter 50
				// units from the target but 500 from Tether steers back to alt1.
				if (Tether && Time.timeScale > 0)
		if (Vector3.Distance (TFTransform.position, Tether.position) > TetherDistance)
		TetherMe();
		if (target && Time.timeScale >0)
		if (Vector3.Distance (TFTransform.position, target.position) < FireDistance) {		
			Vector3 targetDir = target.position - TFTransform.position;
			var forward = TFTransform.forward;
			float angle = Vector3.Angle (targetDir, forward);

			if (angle < FireAngle)
			if (Random.Range (0f,100f) <= TFshoot) {
				// Both laser prefabs are spawned at both sockets, so each shot creates four
				// objects.
				Instantiate(TieFighterLasers, TieFighterLaserSocket1.position, TieFighterLaserSocket1.rotation);
				Instantiate(TieFighterLasers2, TieFighterLaserSocket1.position, TieFighterLaserSocket1.rotation);
				Instantiate(TieFighterLasers, TieFighterLaserSocket2.position, TieFighterLaserSocket2.rotation);
				Instantiate(TieFighterLasers2, TieFighterLaserSocket2.position, TieFighterLaserSocket2.rotation);}}}}

void OnTriggerExit (Collider other) {
	if (Time.timeScale > 0) {
	if (other.gameObject.tag =="Boundary3"){
	Me.SetActiveRecursively(false);}}}

/// <summary>
/// Only ramming and red lasers depend on the player being alive; the surface, asteroid and
/// turbolaser cases need only an unpaused game.
/// </summary>
void OnTriggerEnter (Collider other) {
	SceneManager manager = null;
	if (Time.timeScale > 0) {
	manager = managerObject.GetComponent<SceneManager>();
	if (scriptXwingOpen.playerAlive) {
	if (other.gameObject.tag == "Xwing")
	if (!exploding) {
	Life = 0;
	if (Life <=0) {
	exploding = true;
	// The kill bonus and counters are added only when ExplodedTieF is assigned.
	if (ExplodedTieF){
		Instantiate (ExplodedTieF, TFTransform.position, TFTransform.rotation);
	SceneManager.score += 500;
	SceneManager.ties += 1;
	manager.ImpFighterKilled();
	}
	ResetEnemy();}}
	
	if (other.gameObject.tag =="RedLasers")
	if (!exploding) {
	// Each hit scores 50 even without a kill, so three hits plus the kill bonus give 650.
	SceneManager.score += 50;
	Life -= 10;
	if (Life <=0) {
	exploding = true;
	if (ExplodedTieF){
		Instantiate (ExplodedTieF, TFTransform.position, TFTransform.rotation);
	if (WingManHunter)
		if (NiceShot)
			AudioSource.PlayClipAtPoint(NiceShot, TFTransform.position);
	SceneManager.score += 500;
	SceneManager.ties += 1;
	manager.ImpFighterKilled();
	if (Application.loadedLevelName == "Level2")
	manager.TFKilled();}
	ResetEnemy();}}}

	if (other.gameObject.tag =="DStarSurface")
	if (!exploding) {
	// exploding blocks repeat triggers until ResetEnemy clears it on respawn.
	exploding = true;
	if (ExplodedTieF){
		Instantiate (ExplodedTieF, TFTransform.position, TFTransform.rotation);
	manager.ImpFighterKilled();
	}
	ResetEnemy();}

	if (other.gameObject.tag =="Asteroid")
	if (!exploding) {
	exploding = true;
	if (ExplodedTieF){
		Instantiate (ExplodedTieF, TFTransform.position, TFTransform.rotation);
	SceneManager.ties += 1;
	manager.ImpFighterKilled();
	}
	ResetEnemy();
}

	if (other.gameObject.tag =="DSTurboLaser")
	if (!exploding) {
	exploding = true;
	if (ExplodedTieF){
		Instantiate (ExplodedTieF, TFTransform.position, TFTransform.rotation);
	manager.ImpFighterKilled();
	}
	ResetEnemy();}}}

void ResetEnemy () {

// Waves is incremented before the test, so NumberOfWaves 2 allows two respawns and the third death
// disables the fighter; with 0 the first death disables it.
Waves += 1;
	if (Respawn && Waves <=NumberOfWaves) {
	if (Spawn1) {
			TFTransform.position = new Vector3(Respawn.transform.position.x, Respawn.transform.position.y, Respawn.transform.position.z);
		Spawn1 = false;
	} else {
			TFTransform.position = new Vector3(Respawn2.transform.position.x, Respawn2.transform.position.y, Respawn2.transform.position.z);
		Spawn1 = true;}
	exploding = false;
	Life = 30;
	scriptSeekSteer MoveScript = Me.GetComponent<scriptSeekSteer>();
	if (Tether)
	    MoveScript.waypoints[0] = MoveScript.Target;
	    if (MoveScript)
	    MoveScript.targetwaypoint = 0;}
else {
	    // Once the waves are used up, the wingman is steered to its alternate point, and this
	    // fighter is disabled and parked at x = 10000.
	    if (WingMan) {
	    scriptSeekSteer MoveScript2 = WingMan.GetComponent<scriptSeekSteer>();
	    MoveScript2.waypoints[0] = MoveScript2.alt1;
	    }
	    gameObject.active = false;
	    TFTransform.position = new Vector3 (10000,0,0);
		}}

void TetherMe () {
	scriptSeekSteer MoveScript = Me.GetComponent<scriptSeekSteer>();
	MoveScript.waypoints[0] = MoveScript.alt1;
	MoveScript.targetwaypoint = 0;}

void Hunt () {
	scriptSeekSteer MoveScript = Me.GetComponent<scriptSeekSteer>();
	MoveScript.waypoints[0] = MoveScript.Target;
	 MoveScript.targetwaypoint = 0;}

/// <summary>
/// Replaces every waypoint equal to the finder's xwing with target, using waypointCount as the
/// index beside the foreach; Start resets it to 0 just before calling.
/// </summary>
void FindPlayer(){
scriptSeekSteer MoveScript = Me.GetComponent<scriptSeekSteer>();

foreach (Transform waypoint in MoveScript.waypoints)
	{
	print (waypoint);
	print (waypointCount);
	GameObject Finder = GameObject.Find ("XwingFinder");
	scriptXwingFinder ScriptFinder = Finder.GetComponent<scriptXwingFinder>();
	if (waypoint == ScriptFinder.xwing.transform)
	{
		print ("changed");
		MoveScript.waypoints[waypointCount] = target;
		}

 	waypointCount += 1;
	}
	}
}
