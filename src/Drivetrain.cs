using UnityEngine;

public class Drivetrain : MonoBehaviour {

	// 0 reverse, 1 neutral, 2 and up forward.
	public int gear = 1;
}
