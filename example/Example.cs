// The start: plays the Unity engine's part (builds the scenes' objects, sends Start, Update, LateUpdate and
// NGUI's messages, calls the buttons' handlers) and runs each job of the game once.
using System;
using UnityEngine;

class Example {

	/// <summary>
	/// Returns the one component of type T on a new GameObject.
	/// </summary>
	static T Make<T>() where T : Component, new() {
		return new GameObject().AddComponent<T>();
	}

	/// <summary>
	/// Starts a menu with three level buttons, ids 0 to 2, and prints which of them may be played;
	/// when only labels the output.
	/// </summary>
	static MainMenu StartMenu(string when) {
		MainMenu menu = Make<MainMenu>();
		menu.level_buttons = new LevelButton[3];
		for (int i = 0; i < 3; i++) {
			menu.level_buttons[i] = Make<LevelButton>();
			menu.level_buttons[i].id = i;
			menu.level_buttons[i].locked = new GameObject();
			menu.level_buttons[i].text = new GameObject();
		}
		menu.gameObject.SendMessage("Start");
		foreach (LevelButton b in menu.level_buttons)
			Console.WriteLine("menu, " + when + ": level " + b.id + (b.canplay ? " playable" : " locked"));
		return menu;
	}

	static void Main () {
		// A fixed 20 ms frame: 100 Update frames stand for 2 seconds and 500 popup frames for 10.
		Time.deltaTime = 0.02f;

		MainMenu menu = StartMenu("first start");
		// map and vehicle_type are still 0 here, so this unlocks 3 levels for map 0 with vehicle
		// type 0.
		Level.SetUnlockedLevels(Level.map, Level.vehicle_type, 3);
		// Quit saves through the CloudData made in Start, so it must follow Start; DeleteAll then
		// clears PlayerPrefs but leaves the cloud slots in PlayGamesPlatform.Instance, like a new
		// device.
		menu.gameObject.SendMessage("OnApplicationQuit");
		PlayerPrefs.DeleteAll();
		StartMenu("start on a new device");

		GameObject car = new GameObject();
		Rigidbody body = car.AddComponent<Rigidbody>();
		VehicleController vController = car.AddComponent<VehicleController>();
		vController.drivetrain = car.AddComponent<Drivetrain>();
		UISlider slider = Make<UISlider>();
		SliderController control = slider.gameObject.AddComponent<SliderController>();
		control.slider = slider;
		control.main = Make<MainGameplay>();
		control.main.vController = vController;
		// Sends Update after setting the speed so that vehicleSpeed holds it before the slider's
		// handler runs; the slider clamps its value to 0..1.
		void Slide (string move, float speed, float value, string message, object arg) {
			body.velocity = new Vector3(0, 0, speed);
			car.SendMessage("Update");
			slider.value = value;
			slider.gameObject.SendMessage(message, arg);
			Console.WriteLine("slider " + move + ": value " + slider.value + ", gear " + vController.drivetrain.gear + ", gas " + VehicleController.gas + ", brake " + vController.brakeValue);
		}
		Slide("forward", 0, 0.6f, "OnPress", true);
		Slide("rolling", 10, 0.5f, "OnDrag", null);
		Slide("brake", 10, 0.1f, "OnDrag", null);
		Slide("reverse", 0, 0.1f, "OnDrag", null);
		Slide("release", 0, 0.1f, "OnPress", false);

		foreach (bool top in new[] { true, false }) {
			CustomPanel panel = Make<CustomPanel>();
			panel.flying_top = top;
			panel.transform.position = top ? new Vector3(0, 2, 0) : new Vector3(4, 0, 0);
			panel.gameObject.SetActive(false);
			// Open is called directly because SendMessage skips the inactive object; the Update
			// messages below reach it only if Open has made it active.
			panel.Open();
			for (int i = 0; i < 100; i++) panel.gameObject.SendMessage("Update");
			Console.WriteLine((top ? "top" : "side") + " panel after Open: " + panel.transform.position + ", shown " + panel.gameObject.activeSelf);
			panel.Close();
			for (int i = 0; i < 100; i++) panel.gameObject.SendMessage("Update");
			Console.WriteLine((top ? "top" : "side") + " panel after Close: " + panel.transform.position + ", shown " + panel.gameObject.activeSelf);
		}

		Popup popup = Make<Popup>();
		popup.popup = Make<UILabel>();
		popup.popup.gameObject.SetActive(false);
		popup.Go("Level complete", 1);
		popup.Go("Crash", 0);
		popup.Go("New record", 2);
		string shown = null;
		for (int frame = 0; frame < 500; frame++) {
			bool active = popup.popup.gameObject.activeSelf;
			// A message ends either when the label is hidden or when its text switches straight to
			// the next one.
			if (shown != null && (!active || popup.popup.text != shown)) {
				Console.WriteLine("popup hides '" + shown + "' at frame " + frame);
				shown = null;
			}
			if (shown == null && active) {
				shown = popup.popup.text;
				Console.WriteLine("popup shows '" + shown + "' in " + popup.popup.color + " at frame " + frame);
			}
			// Sent after the check, so frame 0 logs what Go left showing.
			popup.gameObject.SendMessage("LateUpdate");
		}

		SensUnic sign = Make<SensUnic>();
		sign.interzi_to_disable = new GameObject();
		sign.DisableIntersiz();
		Console.WriteLine("one-way sign: no-entry object shown " + sign.interzi_to_disable.activeSelf);
	}
}
