/*
 * Checks the timed alert scripts. Each theory row builds one alert on its own object through
 * reflection, runs frames, and reads the console output, the GUI draw list, the object's active
 * flag and the loaded level name. The times in each row are seconds from the start, and every
 * check runs to one 0.25 s frame before the expected moment and then one frame past it. The two
 * text message tests set the message fields by hand and follow the chain of objects each message
 * switches on, off or destroys.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class AlertTests : Host
{
	/// <summary>The alert on an object of its own, each of its clips named Alert.</summary>
	static GameObject Alert(Type type)
	{
		GameObject g = Obj(type.Name);
		// The type arrives as a runtime Type from the theory data, so the generic AddComponent<T>
		// is built with MakeGenericMethod and invoked on the new object.
		object alert = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(g, null);
		// Every public AudioClip field gets a clip named Alert, so whichever field the script
		// plays, the output line reads "clip Alert".
		foreach (var clip in type.GetFields().Where(f => f.FieldType == typeof(AudioClip))) clip.SetValue(alert, Clip("Alert"));
		return g;
	}

	[Theory]
	[InlineData(typeof(scriptMission1Alert), 1.25f, 6.25f)]
	[InlineData(typeof(scriptMission2Alert), 1.25f, 6.25f)]
	[InlineData(typeof(scriptMission3Alert), 1.25f, 6.25f)]
	[InlineData(typeof(scriptMission4Alert), 1.25f, 6.25f)]
	[InlineData(typeof(scriptMission5Alert), 1.25f, 6.25f)]
	[InlineData(typeof(scriptMission5Alert2), 1.25f, 6.25f)]
	[InlineData(typeof(scriptMission3Alert4), 1.25f, 6.25f)]
	[InlineData(typeof(scriptProtectRebelShuttleAlert), 0.25f, 4.25f)]
	[InlineData(typeof(scriptPwrGensDestroyedAlert), 0.25f, 4.25f)]
	[InlineData(typeof(scriptOperationCompleteAlert), 0.25f, 4.25f)]
	[InlineData(typeof(scriptProtectRebelTransportsAlert), 4.25f, 8.25f)]
	public void ObjectiveAlert_BlinksPlaysItsClipAndGoesOnTime(Type type, float clipAt, float goneAt)
	{
		GameObject alert = Alert(type);
		// The clock stops one frame short of clipAt. For clipAt 1.25 that is 1.0 s, four frames,
		// and nothing has played yet.
		Run(clipAt - 0.25f);
		Assert.DoesNotContain("clip Alert", Out);
		Run(0.25f);
		Assert.Contains("clip Alert", Out);
		// In the frame that reaches clipAt, the label is drawn and GUI.color is yellow.
		Assert.True(Drawn("Label") && GUI.color.Equals(Color.yellow));
		Run(0.25f);
		// A frame later the label is not drawn, which is the blink.
		Assert.False(Drawn("Label"));
		// For 1.25 and 6.25 this runs 4.5 s more (18 frames), leaving the clock at 6.0, one frame
		// before goneAt.
		Run(goneAt - clipAt - 0.5f);
		Assert.True(alert.active);
		Run(0.25f);
		Assert.False(alert.active);
	}

	[Theory]
	[InlineData(typeof(scriptMission1Alert2), "Level1Score", 6.25f)]
	[InlineData(typeof(scriptMission2Alert2), "Level2Score", 6.25f)]
	[InlineData(typeof(scriptMission3Alert2), "Level3Score", 6.25f)]
	[InlineData(typeof(scriptMission4Alert2), "Level5Intro", 6.25f)]
	[InlineData(typeof(scriptMission3Alert3), "Level3", 6.25f)]
	[InlineData(typeof(scriptMissionFailedAlert), "AssaultRaidersLevel6", 6.25f)]
	[InlineData(typeof(scriptMissionSuccessAlert), "Level6Score", 4.25f)]
	public void LevelEndAlert_LoadsItsSceneOnTime(Type type, string level, float at)
	{
		Alert(type);
		Run(at - 0.25f);
		// The name is expected to stay empty until one frame before the load time.
		Assert.Equal("", Application.loadedLevelName);
		Run(0.25f);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void TextMessage_BlinksPlaysItsClipRunsItsChainThenSwitchesOff()
	{
		GameObject next = Obj("Next"), ship = Obj("Ship"), off = Obj("Off"), doomed = Obj("Doomed");
		next.active = ship.active = false;
		scriptTextMessage message = Add<scriptTextMessage>();
		message.Message = "Incoming";
		message.SoundToPlay = Clip("Radio");
		// With 1 s before the audio, 2 s after it and a 3 s destroy delay, the chain is expected
		// at 3.25 s and the destroy at 6.25 s.
		message.TimeBeforeAudio = 1;
		message.TimeAfterAudio = 2;
		message.DestructionDelay = 3;
		message.NextMessage = next;
		message.ShipToActivate1 = ship;
		message.ObjToDeActivate1 = off;
		message.ObjToDestroy1 = doomed;
		Run(0.25f);
		// The label text is "Label" followed by the message, so the prefix check matches only this
		// message.
		Assert.True(Drawn("Label Incoming"));
		Run(0.25f);
		Assert.False(Drawn("Label Incoming"));
		Run(0.75f);
		Assert.Contains("clip Radio", Out);
		Run(1.75f);
		// At 3.0 s the chain has not run yet.
		Assert.False(next.active);
		Run(0.25f);
		// The message switches its own object off. A destroyed GameObject converts to false, so a
		// true doomed here means its destroy is still pending.
		Assert.True(next.active && ship.active && !off.active && !message.gameObject.active && doomed);
		Run(3f);
		// Three seconds after the chain, the DestructionDelay has passed and the object is gone.
		Assert.False(doomed);
	}

	[Fact]
	public void TextMessageFade_RunsItsChainAndLoadsItsLevel()
	{
		GameObject next = Obj("Next"), ship = Obj("Ship"), off = Obj("Off");
		next.active = ship.active = false;
		scriptTextMessageFade first = Add<scriptTextMessageFade>(), last = Add<scriptTextMessageFade>();
		first.SoundToPlay = Clip("Radio");
		first.NextMessage = next;
		first.ShipToActivate1 = ship;
		first.ObjToDeActivate1 = off;
		last.TimeAfterAudio = 5;
		last.LevelToLoad = "Level4";
		Run(3.25f);
		Assert.Contains("clip Radio", Out);
		Run(3f);
		// Unlike scriptTextMessage, the fade version is expected to keep its own object active
		// after running its chain.
		Assert.True(next.active && ship.active && !off.active && first.gameObject.active);
		Run(1.75f);
		// The last message has no clip and TimeAfterAudio 5. At 8.0 s no level has loaded, and one
		// frame later Level4 has.
		Assert.Equal("", Application.loadedLevelName);
		Run(0.25f);
		Assert.Equal("Level4", Application.loadedLevelName);
	}
}
