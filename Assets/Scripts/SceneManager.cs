using UnityEngine;
using System;

/// <summary>
/// The game's bookkeeping. The statics hold the run's counters across scene loads; the scene's own
/// manager object takes the hits on the ship's shield, the kills and the level's objective.
/// </summary>
[Serializable]
public class SceneManager : MonoBehaviour
{
	[NonSerialized]public static int ties = 0;
	[NonSerialized]public static int turrets = 0;
	[NonSerialized]public static int score = 0;
	[NonSerialized]public static int shield = 200;
	[NonSerialized]public static int lives = 5;
	[NonSerialized]public static float elapsedTime = 0;
	[NonSerialized]public static int totalScore = 0;
	[NonSerialized]public static int totalTies = 0;
	[NonSerialized]public static int totalTurrets = 0;
	[NonSerialized]public static float totalTime = 0;
	[NonSerialized]public static bool gameOver = false;
	[NonSerialized]public static int Ywings = 0;
	[NonSerialized]public static int PowerGens = 0;

	// The scene's objective: fighters to destroy, Level2's laser kills, and the message shown when met.
	public int FightersLeft = 0;
	public int TiesToKill = 0;
	public GameObject ObjectiveMsg;

	public virtual void Start (){
		// Each level starts with its power generators standing.
		PowerGens = 0;
	}

	public virtual void Update (){
		elapsedTime += Time.deltaTime;
	}

	public virtual void LaserHitShield (){
		DamageShield(10);
	}

	public virtual void TLaserHitShield (){
		DamageShield(40);
	}

	public virtual void CollisionShield (){
		DamageShield(25);
	}

	private void DamageShield (int damage){
		shield -= damage;
		if (shield <= 0) SubtractLife();
	}

	/// <summary>
	/// Loses a life and wrecks the ship. The last life ends the game and stores the run's score as
	/// HIGHSCORE, which scriptXwingOpen.respawnCount compares with Score1 to Score5.
	/// </summary>
	public static void SubtractLife (){
		lives -= 1;
		if (lives <= 0)
		{
			gameOver = true;
			PlayerPrefs.SetInt("HIGHSCORE", totalScore + score);
		}
		scriptXwingOpen ship = GameObject.FindWithTag("Player").GetComponent<scriptXwingOpen>();
		ship.ResetXwing();
	}

	/// <summary>
	/// Called by scriptXwingOpen when the ship respawns: the shield is full again.
	/// </summary>
	public virtual void DamageLevel (){
		shield = 200;
	}

	public virtual void MineKilled (){
		turrets += 1;
	}

	/// <summary>
	/// PowerGens counts down from 0; at -6, the figure scriptXwingOpen waits for, the objective is met.
	/// </summary>
	public virtual void PowerGenKilled (){
		turrets += 1;
		PowerGens -= 1;
		if (PowerGens == -6) ObjectiveMet();
	}

	public virtual void ImpFighterKilled (){
		FightersLeft -= 1;
		if (FightersLeft == 0) ObjectiveMet();
	}

	/// <summary>
	/// Level2's laser kills.
	/// </summary>
	public virtual void TFKilled (){
		TiesToKill -= 1;
		if (TiesToKill == 0) ObjectiveMet();
	}

	private void ObjectiveMet (){
		// An alert script on the message starts when it is shown.
		if (ObjectiveMsg) ObjectiveMsg.SetActiveRecursively(true);
	}

	/// <summary>
	/// The exhaust port is hit: level 5 is won.
	/// </summary>
	public virtual void Win (){
		LevelWon(5);
	}

	public static void Level6Win (){
		LevelWon(6);
	}

	public virtual void Level7Win (){
		LevelWon(7);
	}

	/// <summary>
	/// Adds the level's counters to the totals, stores them with the next level as Continue, and
	/// loads the level's score scene.
	/// </summary>
	private static void LevelWon (int level){
		totalScore += score;
		totalTies += ties;
		totalTurrets += turrets;
		totalTime += elapsedTime;
		PlayerPrefs.SetInt("HIGHSCORE", totalScore);
		PlayerPrefs.SetInt("TOTALENEMIES", totalTies);
		PlayerPrefs.SetInt("TOTALTURRETS", totalTurrets);
		PlayerPrefs.SetInt("TOTALTIME", (int)totalTime);
		PlayerPrefs.SetInt("Continue", level + 1);
		Application.LoadLevel("Level" + level + "Score");
	}
}
