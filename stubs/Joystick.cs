// Stand-in for the outside touch-pad script (Joystick), not its code: a pad is a GUITexture on the
// screen, and the touch that falls inside it steers it.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	/// <summary>The touch's offset from the pad's centre over half the pad's size, clamped to -1..1 on each axis.</summary>
	public Vector2 position
	{
		get
		{
			if (!Touched(out Touch touch)) return new Vector2(0, 0);
			Rect pad = guiTexture.pixelInset;
			return new Vector2(
				System.Math.Clamp((touch.position.x - pad.x - pad.width / 2) / (pad.width / 2), -1f, 1f),
				System.Math.Clamp((touch.position.y - pad.y - pad.height / 2) / (pad.height / 2), -1f, 1f));
		}
	}

	public int tapCount => Touched(out Touch touch) ? touch.tapCount : 0;

	public bool IsFingerDown() => Touched(out Touch touch);

	bool Touched(out Touch touch)
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			touch = Input.GetTouch(i);
			if (guiTexture.HitTest(touch.position)) return true;
		}
		touch = default(Touch);
		return false;
	}
}
