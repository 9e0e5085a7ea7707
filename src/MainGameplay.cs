/*
 * Carries only the vehicle controller that the slider's controller reaches through it.
 */
using UnityEngine;

public class MainGameplay : MonoBehaviour {

	public VehicleController vController;
}
