/*
 * Checks the game's scripts against the engine classes: cloud save and restore of unlocked levels,
 * level buttons, the slider's driving, the popup, the one-way sign and the panels.
 * VehicleController.gas and the cloud slots in PlayGamesPlatform.Instance are never reset, so they
 * carry over from test to test.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Parallel runs are off for the assembly because the tests share static state.
/// </summary>
public class GameTests {

	static T Make<T>() where T : Component, new() {
		return new GameObject().AddComponent<T>();
	}

	static LevelButton Button(int id) {
		LevelButton b = Make<LevelButton>();
		b.id = id;
		b.locked = new GameObject();
		b.text = new GameObject();
		return b;
	}

	[Fact]
	public void MenuRestoresProgressFromTheCloudOnANewDevice() {
		PlayerPrefs.DeleteAll();
		Level.map = 2;
		Level.vehicle_type = 1;
		MainMenu menu = Make<MainMenu>();
		menu.level_buttons = new LevelButton[0];
		// Start comes before the counts are written, as the quit below needs its CloudData;
		// DeleteAll after quitting plays a new device.
		menu.gameObject.SendMessage("Start");
		Level.SetUnlockedLevels(0, 0, 4);
		Level.SetUnlockedLevels(2, 1, 2);
		Level.SetUnlockedLevels(5, 2, 6);
		menu.gameObject.SendMessage("OnApplicationQuit");
		PlayerPrefs.DeleteAll();

		MainMenu next = Make<MainMenu>();
		next.level_buttons = new LevelButton[] { Button(0), Button(1), Button(2) };
		next.gameObject.SendMessage("Start");
		Assert.Equal(4, Level.GetUnlockedLevels(0, 0));
		Assert.Equal(2, Level.GetUnlockedLevels(2, 1));
		Assert.Equal(6, Level.GetUnlockedLevels(5, 2));
		// Map 2 with vehicle type 1 has 2 levels unlocked, so only buttons 0 and 1 are playable.
		Assert.Equal(new[] { true, true, false }, Array.ConvertAll(next.level_buttons, b => b.canplay));
	}

	[Fact]
	public void CloudSlotsDecodeByRangeAndConflictsKeepLocalBytes() {
		PlayerPrefs.DeleteAll();
		CloudData cloud = new CloudData(null);
		// Slots decode by range: 99 is map 99, vehicle type 0; 103 is map 3, type 1; 1005 is map
		// 5, type 2.
		cloud.OnStateLoaded(true, 99, BitConverter.GetBytes(3));
		cloud.OnStateLoaded(true, 103, BitConverter.GetBytes(4));
		cloud.OnStateLoaded(true, 1005, BitConverter.GetBytes(5));
		Assert.Equal(3, Level.GetUnlockedLevels(99, 0));
		Assert.Equal(4, Level.GetUnlockedLevels(3, 1));
		Assert.Equal(5, Level.GetUnlockedLevels(5, 2));

		// A failed load keeps the stored count; null or two-byte data makes the count read 1
		// again.
		cloud.OnStateLoaded(false, 103, null);
		Assert.Equal(4, Level.GetUnlockedLevels(3, 1));
		Level.SetUnlockedLevels(0, 0, 7);
		Level.SetUnlockedLevels(1, 0, 7);
		cloud.OnStateLoaded(true, 0, null);
		cloud.OnStateLoaded(true, 1, new byte[] { 9, 9 });
		Assert.Equal(1, Level.GetUnlockedLevels(0, 0));
		Assert.Equal(1, Level.GetUnlockedLevels(1, 0));

		byte[] local = { 1 };
		// The conflict keeps the very local array.
		Assert.Same(local, cloud.OnStateConflict(0, local, new byte[] { 2 }));
	}

	[Fact]
	public void LevelButtonsUnlockBelowTheCount() {
		PlayerPrefs.DeleteAll();
		Level.map = 1;
		Level.vehicle_type = 2;
		// Count 2 opens the buttons with id below 2; a locked one is disabled, shows its locked
		// object and hides its text.
		Level.SetUnlockedLevels(1, 2, 2);
		LevelButton[] buttons = { Button(0), Button(1), Button(2) };
		foreach (LevelButton b in buttons) b.RefreshState();
		for (int i = 0; i < 3; i++) {
			bool open = i < 2;
			Assert.Equal(open, buttons[i].canplay);
			Assert.Equal(open, buttons[i].enabled);
			Assert.Equal(!open, buttons[i].locked.activeSelf);
			Assert.Equal(open, buttons[i].text.activeSelf);
		}
	}

	[Fact]
	public void SliderDrivesGearsGasAndBrake() {
		VehicleController car = Make<VehicleController>();
		Rigidbody body = car.gameObject.AddComponent<Rigidbody>();
		car.drivetrain = car.gameObject.AddComponent<Drivetrain>();
		UISlider slider = Make<UISlider>();
		SliderController control = slider.gameObject.AddComponent<SliderController>();
		control.slider = slider;
		control.main = Make<MainGameplay>();
		control.main.vController = car;
		// Update goes first so that vehicleSpeed holds the new speed before the slider's handler
		// runs.
		Action<float, float> drive = (value, speed) => {
			body.velocity = new Vector3(0, 0, speed);
			car.gameObject.SendMessage("Update");
			slider.value = value;
			slider.gameObject.SendMessage("OnDrag");
		};

		// From rest, 0.6 gives gear 2 with gas 0.7; 0.5 gives gas 0.5 at speed 10 but 0 at speed
		// 25.
		slider.value = 0.6f;
		slider.gameObject.SendMessage("OnPress", true);
		Assert.Equal((2, 0.7f), (car.drivetrain.gear, VehicleController.gas));
		drive(0.5f, 10);
		Assert.Equal(0.5f, VehicleController.gas);
		drive(0.5f, 25);
		Assert.Equal(0, VehicleController.gas);
		// 0.1 while moving brakes with no gas; at rest it gives reverse gear 0 with gas 0.7, and
		// 0.6 likewise brakes while moving, then returns to gear 2.
		drive(0.1f, 10);
		Assert.Equal((1f, 0f), (car.brakeValue, VehicleController.gas));
		drive(0.5f, 10);
		Assert.Equal((0f, 0.5f), (car.brakeValue, VehicleController.gas));
		drive(0.1f, 10);
		drive(0.1f, 0);
		Assert.Equal((0, 0.7f, 0f), (car.drivetrain.gear, VehicleController.gas, car.brakeValue));
		drive(0.6f, 10);
		Assert.Equal((1f, 0f), (car.brakeValue, VehicleController.gas));
		drive(0.6f, 0);
		Assert.Equal((2, 0.7f, 0f), (car.drivetrain.gear, VehicleController.gas, car.brakeValue));

		// Release returns the slider to 0.25 and clears gas and brake.
		slider.gameObject.SendMessage("OnPress", false);
		Assert.Equal((0.25f, 0f, 0f), (slider.value, VehicleController.gas, car.brakeValue));
	}

	[Fact]
	public void PopupShowsOneColouredMessageAtATime() {
		Popup popup = Make<Popup>();
		popup.popup = Make<UILabel>();
		Time.deltaTime = 0.02f;
		popup.Go("first", 1);
		popup.Go("lost", 0);
		popup.Go("last", 5);
		Assert.Equal(("first", Color.green), (popup.popup.text, popup.popup.color));

		int frames = 0;
		while (popup.popup.text == "first" && frames++ < 1000) popup.gameObject.SendMessage("LateUpdate");
		Assert.Equal(("last", Color.blue, true), (popup.popup.text, popup.popup.color, popup.popup.gameObject.activeSelf));
		while (popup.popup.gameObject.activeSelf && frames++ < 2000) popup.gameObject.SendMessage("LateUpdate");
		Assert.False(popup.popup.gameObject.activeSelf);
		popup.Go("error", 0);
		// Colours follow the second argument: 0 red, 1 green, 5 blue.
		Assert.Equal(Color.red, popup.popup.color);
	}

	[Fact]
	public void OneWaySignHidesItsNoEntryObject() {
		SensUnic sign = Make<SensUnic>();
		// Called before the object is set; it must not throw.
		sign.DisableIntersiz();
		sign.interzi_to_disable = new GameObject();
		sign.DisableIntersiz();
		Assert.False(sign.interzi_to_disable.activeSelf);
	}

	[Fact]
	public void PanelsOpenAtTheOriginAndHideOnClose() {
		Time.deltaTime = 0.02f;
		foreach (bool top in new[] { true, false }) {
			CustomPanel panel = Make<CustomPanel>();
			panel.flying_top = top;
			panel.transform.position = new Vector3(top ? 0 : 4, top ? 2 : 0, 0);
			panel.gameObject.SetActive(false);
			panel.Open();
			// 300 frames of 0.02 s make 6 seconds of movement.
			for (int i = 0; i < 300; i++) panel.gameObject.SendMessage("Update");
			Assert.True(panel.gameObject.activeSelf);
			Assert.True(panel.transform.position.magnitude < 0.01f);
			panel.Close();
			for (int i = 0; i < 300; i++) panel.gameObject.SendMessage("Update");
			Assert.False(panel.gameObject.activeSelf);
		}
	}
}
