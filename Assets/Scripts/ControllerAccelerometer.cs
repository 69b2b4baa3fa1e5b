using UnityEngine;

/// <summary>
/// Reads the device's tilt. outputAngle is the tilt in degrees from the rest pose that Calibrate takes:
/// x from acceleration.x, y from acceleration.y. Before any calibration the rest pose is
/// scriptXwingOpen.CalibX on x and 0 on y.
/// </summary>
[System.Serializable]
public class ControllerAccelerometer : MonoBehaviour
{
	public CalibrationStatus status = CalibrationStatus.NeedCalibration;
	public Vector3 outputAngle;
	
	// The rest pose's x is kept in scriptXwingOpen.CalibX.
	private float CalibY = 0;

	void Start (){
		if (status == CalibrationStatus.NeedCalibrationAtStart)
			Calibrate();
	}

	void Update (){
		outputAngle.x = Tilt(Input.acceleration.x) - Tilt(scriptXwingOpen.CalibX);
		outputAngle.y = Tilt(Input.acceleration.y) - Tilt(CalibY);
	}

	/// <summary>
	/// Takes the current acceleration as the rest pose.
	/// </summary>
	public virtual void Calibrate (){
		scriptXwingOpen.CalibX = Input.acceleration.x;
		CalibY = Input.acceleration.y;
		status = CalibrationStatus.Calibrated;
	}

	float Tilt (float gravity){
		return Mathf.Asin(gravity) * Mathf.Rad2Deg;
	}
}
