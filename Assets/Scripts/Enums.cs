/*
 * Declares small serializable enums used as option and state selectors.
 */
using UnityEngine;

[System.Serializable]
public enum EaseType
{
	None, In, Out, InOut
}
[System.Serializable]
public enum MoveType
{
	Time, Speed
}
[System.Serializable]
public enum CalibrationStatus
{
	/// <summary>
	/// Members number 0 to 3 in declaration order, so reordering them changes stored values.
	/// </summary>
	NeedCalibrationAtStart, NeedCalibration, InCalibrating, Calibrated
}
[System.Serializable]
public enum TweakMode34
{
	Basic, Complex
}
[System.Serializable]
public enum LensflareStyle34
{
	Ghosting, Anamorphic, Combined
}
[System.Serializable]
public enum HDRBloomMode
{
	Auto, On, Off
}
