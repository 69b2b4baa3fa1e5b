// The start: plays the engine's part for the main menu scene, as Unity would run it frame by frame.
// Each argument is the caption of a control to press, one a frame. Art is blank: named placeholders.
using System;
using UnityEngine;

Application.loadedLevelName = "AlphaSquadronMainMenu";
scriptMainMenu menu = new GameObject("MainMenu").AddComponent<scriptMainMenu>();
menu.Click = new AudioClip { name = "Click" };
menu.font = new Font { name = "MenuFont" };
menu.RAMain = new Texture2D { name = "RAMain" };
menu.logo = new Texture2D { name = "AlphaLogo" };
menu.SoundIconOn = new Texture2D { name = "SoundIconOn" };
menu.SoundIconOff = new Texture2D { name = "SoundIconOff" };

Engine.Frame(1 / 30f);
PrintScreen();
foreach (string caption in args)
{
	Console.WriteLine("press " + caption);
	GUI.Press(caption);
	// A level load asked for in this frame is done at its end.
	Engine.Frame(1 / 30f);
	PrintScreen();
}

Console.WriteLine("level: " + Application.loadedLevelName);
Console.WriteLine($"shield {SceneManager.shield}, lives {SceneManager.lives}, score {SceneManager.score}");
Console.WriteLine($"totals: score {SceneManager.totalScore}, enemies {SceneManager.totalTies}, turrets {SceneManager.totalTurrets}, time {SceneManager.totalTime}");
Console.WriteLine("volume: " + AudioListener.volume);
Console.WriteLine("quit: " + Application.hasQuit);

static void PrintScreen()
{
	Console.WriteLine("-- screen --");
	foreach (string line in GUI.Drawn) Console.WriteLine(line);
}
