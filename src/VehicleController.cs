using UnityEngine;

public class VehicleController : MonoBehaviour {

	// Read by the engine's wheel physics, which is not part of these scripts.
	public static float gas;
	public float brakeValue;
	public float vehicleSpeed;
	public Drivetrain drivetrain;

	void Update () {
		vehicleSpeed = GetComponent<Rigidbody>().velocity.magnitude;
	}

	public void GearForward () {
		drivetrain.gear = 2;
	}

	public void GearReverse () {
		drivetrain.gear = 0;
	}
}
