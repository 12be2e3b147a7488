/// <summary>
/// The tractor's drive: steeringInput (-1 to 1, set by TouchSteering) turns the front wheel colliders.
/// </summary>
[System.Serializable]
public class DriveScript : UnityEngine.MonoBehaviour
{
	public float steeringInput;
	public UnityEngine.WheelCollider frontLeftWheel;
	public UnityEngine.WheelCollider frontRightWheel;
	public float maxSteerAngle = 30;
	public virtual  void FixedUpdate ()
	{
		frontLeftWheel.steerAngle = steeringInput * maxSteerAngle;
		frontRightWheel.steerAngle = steeringInput * maxSteerAngle;
	}
}
