/*
 * Maps a slider to throttle, brake and gear on the vehicle: 0.25 is neutral, values above it drive
 * forward and values below it reverse. Every press and drag is handled by re-evaluating the slider
 * value. Releasing the slider snaps it back to neutral and sets gas and brake to zero.
 */
using UnityEngine;

public class SliderController : MonoBehaviour {

	public UISlider slider;
	public MainGameplay main;

	void OnPress(bool isDown){
		PressSlider (isDown);
	}

	void OnDrag(){
		ChangeSlider();
	}

	void OnPressBackground(bool isDown){
		PressSlider (isDown);
	}
	void OnDragBackground(){
		ChangeSlider();
	}

	void OnPressForeground(bool isDown){
		PressSlider (isDown);
	}
	void OnDragForeground(){
		ChangeSlider();
	}

	void PressSlider(bool isDown){
		if(!isDown){
			slider.value = 0.25f;
			VehicleController.gas = 0;
			main.vController.brakeValue = 0;
		}else{
			ChangeSlider();
		}



	}

	void ChangeSlider(){
		// A value of exactly 0.25 matches neither branch, so gas and brake keep their last values.
		if(slider.value > 0.25f){
			// While moving, gears above 1 count as forward; in a lower gear the car brakes to a
			// stop before it can go forward.
			if(main.vController.vehicleSpeed > 0.1f){
				if(main.vController.drivetrain.gear > 1){
					// Cuts gas once speed reaches value*50, e.g. 0.5 caps near 25.
					if(slider.value >= 0.35f && main.vController.vehicleSpeed >=slider.value*50 ){
						VehicleController.gas = 0;
					}else{
						main.vController.brakeValue = 0;
						VehicleController.gas = slider.value;
					}
				}else{
					main.vController.brakeValue = 1.0f;
					VehicleController.gas = 0;
				}
			}else{
				// When stopped, the car shifts to forward if it is below gear 2 and then drives at
				// a fixed 0.7 gas, whatever the slider shows.
				if(main.vController.drivetrain.gear < 2)
					main.vController.GearForward ();
				main.vController.brakeValue = 0;
				VehicleController.gas = 0.7f;

			}

		}else if(slider.value < 0.25f){
			if(main.vController.vehicleSpeed > 0.1f){
				// Moving in a forward gear while reverse is asked for gives full brake; in a lower
				// gear the car keeps reversing at 0.7.
				if(main.vController.drivetrain.gear > 1){
					VehicleController.gas = 0;
					main.vController.brakeValue = 1.0f;
					
				}else{
					main.vController.brakeValue = 0;
					VehicleController.gas = 0.7f;
				}
			}else{
				// When stopped, the car engages reverse and drives at a fixed 0.7 gas.
				main.vController.GearReverse();
				main.vController.brakeValue = 0;
				VehicleController.gas = 0.7f;
				
			}

		}
	}

}
