/*
 * Draws the main menu with immediate-mode GUI every frame: a full-screen background, an optional
 * logo, a sound toggle and four buttons for New Game, Tutorial, Continue and Quit. The buttons
 * write run state into SceneManager's static fields and PlayerPrefs keys before loading a scene,
 * so the next scene starts from those values. New Game wipes both the per-level counters and the
 * running totals, while Continue keeps the totals unless the saved level is 1. DoMyWindow repeats
 * the same four actions with automatic layout and a window-style signature.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptMainMenu : MonoBehaviour
{

	/// <summary>
	/// Builds a 790 by 325 rect centred on the screen size read when the component is created; for
	/// 1280 by 720 that is x 245, y 260.
	/// </summary>
	public scriptMainMenu()
    {
        windowRect = new Rect(Screen.width / 2 - 395, Screen.height / 2 - 100, 790f, 325f);
    }

	public virtual void OnGUI()
    {
        
        
        // The font is set on the shared skin, so it affects every control drawn after it and must
        // come first.
        GUI.skin.font = font;
        
        // Draw background
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), RAMain);
        
        // Draw Alpha Title
        if (logo) GUI.DrawTexture(new Rect(Screen.width / 2 - 226, 15, 453, 139), logo);
        
        // Sound Icon
        if (muted) SoundIcon = SoundIconOff; else
        SoundIcon = SoundIconOn;
        
        // The icon is picked from the static muted flag on each frame, and a click flips both the
        // flag and the global listener volume between 0 and 1, so the setting holds across scenes
        // and menu instances within one run.
        if (GUI.Button(new Rect(50, 20, 64, 64), SoundIcon))
        {
            if (!muted)
            {
                AudioListener.volume = 0f;
                muted = true;
            }
            else
            {
                AudioListener.volume = 1f;
                muted = false;
            }

            AudioSource.PlayClipAtPoint(Click, transform.position);
        }



        // Alignment is changed on the shared skin's label style, not on a copy, so it stays in
        // effect after this method returns.
        GUI.skin.label.alignment = TextAnchor.UpperLeft;
        // The group origin is half the width minus 350 and two fifths of the height; on 1280 by
        // 720 that is (290, 288). Every rect below is relative to it, giving a two-by-two button
        // grid at columns 25 and 375 and rows 20 and 105 inside a 700 by 200 box.
        GUI.BeginGroup(new Rect(Screen.width / 2 - 350, Screen.height / 2.5f, Screen.width, Screen.height / 1.5f));
        
        GUI.Box(new Rect(0, 0, 700, 200), string.Empty);
        
        // New Game Button
        if (GUI.Button(new Rect(25, 20, 300, 55), "New Game"))
        {
        	
            // New Game zeroes the per-level counters, restores shield to 200 and lives to 5, then
            // clears the running totals and the stored statistics, so nothing carries over from an
            // earlier run.
            SceneManager.ties = 0;
            SceneManager.turrets = 0;
            SceneManager.elapsedTime = 0;
            SceneManager.score = 0;
            SceneManager.shield = 200;
            SceneManager.lives = 5;
            
            
            SceneManager.totalScore = 0;
            SceneManager.totalTies = 0;
            SceneManager.totalTurrets = 0;
            SceneManager.totalTime = 0;
            SceneManager.gameOver = false;
            
            PlayerPrefs.SetInt("HIGHSCORE", 0);
            PlayerPrefs.SetInt("TOTALENEMIES", 0);
            PlayerPrefs.SetInt("TOTALTURRETS", 0);
            PlayerPrefs.SetInt("TOTALTIME", 0);
            
            AudioSource.PlayClipAtPoint(Click, transform.position);
            Application.LoadLevel("AlphaSquadronLevel1Intro");
        }
        
        // Tutorial Button
        if (GUI.Button(new Rect(25, 105, 300, 55), "Tutorial"))
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
            // Tutorial restores only shield and lives; counters and totals keep whatever values
            // they already had.
            SceneManager.shield = 200;
            SceneManager.lives = 5;
            Application.LoadLevel("AlphaSquadronTutorial"); 
        }
        
        // Continue Button
        if (GUI.Button(new Rect(375, 20, 300, 55), "Continue"))
        {
        	
            // Continue resets the per-level counters, shield and lives, but keeps the running
            // totals unless the saved level is 1, in which case everything is wiped as in New
            // Game.
            SceneManager.ties = 0;
            SceneManager.turrets = 0;
            SceneManager.elapsedTime = 0;
            SceneManager.score = 0;
            SceneManager.shield = 200;
            SceneManager.lives = 5;
            
            SceneManager.gameOver = false;
        	
        	if (PlayerPrefs.GetInt("Continue") == 1)
        	{
            	SceneManager.totalScore = 0;
            	SceneManager.totalTies = 0;
            	SceneManager.totalTurrets = 0;
            	SceneManager.totalTime = 0;
            	
            	PlayerPrefs.SetInt("HIGHSCORE", 0);
            	PlayerPrefs.SetInt("TOTALENEMIES", 0);
            	PlayerPrefs.SetInt("TOTALTURRETS", 0);
            	PlayerPrefs.SetInt("TOTALTIME", 0);
            }
            AudioSource.PlayClipAtPoint(Click, transform.position);
            
            
            // The saved Continue value selects one of seven intro scenes. A missing key reads as
            // 0, and any value outside 1 to 7 loads nothing, which leaves the menu open with the
            // counters already reset.
            if (PlayerPrefs.GetInt("Continue") == 1)
               Application.LoadLevel("AlphaSquadronLevel1Intro");
            if (PlayerPrefs.GetInt("Continue") == 2)
               Application.LoadLevel("AlphaSquadronLevel2Intro");
            if (PlayerPrefs.GetInt("Continue") == 3)
               Application.LoadLevel("AlphaSquadronLevel3Intro");
            if (PlayerPrefs.GetInt("Continue") == 4)
               Application.LoadLevel("AlphaSquadronLevel4Intro");
            if (PlayerPrefs.GetInt("Continue") == 5)
               Application.LoadLevel("AlphaSquadronLevel5Intro");
            if (PlayerPrefs.GetInt("Continue") == 6)
               Application.LoadLevel("AlphaSquadronLevel6Intro");
            if (PlayerPrefs.GetInt("Continue") == 7)
               Application.LoadLevel("AlphaSquadronLevel7Intro");
        }
        
        // Quit button
        if (GUI.Button(new Rect(375, 105, 300, 55), "Quit"))
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
            Application.Quit();
        }
        
        GUI.EndGroup();
    }

	/// <summary>
	/// Offers the same four actions with automatic layout: New Game and Continue side by side at
	/// 300 by 55, then Tutorial and Quit on a second row after 25 pixels of space. Each button has
	/// the same effect as its counterpart in OnGUI.
	/// </summary>
	public virtual void DoMyWindow(int windowID)
    {
        GUILayout.Space(25);
        GUILayout.BeginHorizontal();
        
        if (GUILayout.Button("New Game", GUILayout.Height(55), GUILayout.Width(300)))
        {
            
            SceneManager.ties = 0;
            SceneManager.turrets = 0;
            SceneManager.elapsedTime = 0;
            SceneManager.score = 0;
            SceneManager.shield = 200;
            SceneManager.lives = 5;
            
            
            SceneManager.totalScore = 0;
            SceneManager.totalTies = 0;
            SceneManager.totalTurrets = 0;
            SceneManager.totalTime = 0;
            SceneManager.gameOver = false;
            
            PlayerPrefs.SetInt("HIGHSCORE", 0);
            PlayerPrefs.SetInt("TOTALENEMIES", 0);
            PlayerPrefs.SetInt("TOTALTURRETS", 0);
            PlayerPrefs.SetInt("TOTALTIME", 0);
            
            AudioSource.PlayClipAtPoint(Click, transform.position);
            Application.LoadLevel("AlphaSquadronLevel1Intro");
        }
        
        if (GUILayout.Button("Continue", GUILayout.Height(55), GUILayout.Width(300)))
        {
        	
            SceneManager.ties = 0;
            SceneManager.turrets = 0;
            SceneManager.elapsedTime = 0;
            SceneManager.score = 0;
            SceneManager.shield = 200;
            SceneManager.lives = 5;
            
            SceneManager.gameOver = false;
            
            if (PlayerPrefs.GetInt("Continue") == 1)
            {
            	SceneManager.totalScore = 0;
            	SceneManager.totalTies = 0;
            	SceneManager.totalTurrets = 0;
            	SceneManager.totalTime = 0;
            	
            	PlayerPrefs.SetInt("HIGHSCORE", 0);
            	PlayerPrefs.SetInt("TOTALENEMIES", 0);
            	PlayerPrefs.SetInt("TOTALTURRETS", 0);
            	PlayerPrefs.SetInt("TOTALTIME", 0);
            }
            AudioSource.PlayClipAtPoint(Click, transform.position);
            
            if (PlayerPrefs.GetInt("Continue") == 1)
               Application.LoadLevel("AlphaSquadronLevel1Intro");
            if (PlayerPrefs.GetInt("Continue") == 2)
               Application.LoadLevel("AlphaSquadronLevel2Intro");
            if (PlayerPrefs.GetInt("Continue") == 3)
               Application.LoadLevel("AlphaSquadronLevel3Intro");
            if (PlayerPrefs.GetInt("Continue") == 4)
               Application.LoadLevel("AlphaSquadronLevel4Intro");
            if (PlayerPrefs.GetInt("Continue") == 5)
               Application.LoadLevel("AlphaSquadronLevel5Intro");
            if (PlayerPrefs.GetInt("Continue") == 6)
               Application.LoadLevel("AlphaSquadronLevel6Intro");
            if (PlayerPrefs.GetInt("Continue") == 7)
               Application.LoadLevel("AlphaSquadronLevel7Intro");
        }
        
        GUILayout.EndHorizontal();
        GUILayout.Space(25);
        GUILayout.BeginHorizontal();
        
        
        if (GUILayout.Button("Tutorial", GUILayout.Height(55), GUILayout.Width(300)))
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
            SceneManager.shield = 200;
            SceneManager.lives = 5;
            Application.LoadLevel("AlphaSquadronTutorial"); 
        }
        
        if (GUILayout.Button("Quit", GUILayout.Height(55), GUILayout.Width(300)))
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
            Application.Quit();
        }
        
        GUILayout.EndHorizontal();
    }

    public Font font;

    /// <summary>
    /// This texture is optional, because the title is drawn only when it is assigned; RAMain is
    /// drawn without a check.
    /// </summary>
    public Texture2D logo;

    public Texture2D RAMain;

    public Texture2D SoundIconOn;

    public Texture2D SoundIconOff;

    /// <summary>
    /// Overwritten from muted on every OnGUI pass, so a value set in the inspector does not last.
    /// </summary>
    public Texture2D SoundIcon;

    /// <summary>
    /// Static and excluded from serialization, so every menu instance shares it, it keeps its value
    /// across scene loads, and it starts false each time the program runs.
    /// </summary>
    [NonSerialized]
    public static bool muted = false;

    public AudioClip Click;
    public GUISkin mySkin;
    private Rect windowRect = new Rect();
}
