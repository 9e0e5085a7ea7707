/*
 * Activates Play Games, fetches cloud progress on Start and saves it on quit, so quit needs Start
 * to have run first.
 */
using UnityEngine;
using GooglePlayGames;

public class MainMenu : MonoBehaviour {

	public LevelButton[] level_buttons;
	CloudData cloudData;

	void Start () {
		PlayGamesPlatform.Activate();
		cloudData = new CloudData(this);
		cloudData.GetCloudData();
	}

	void OnApplicationQuit () {
		cloudData.SaveCloudData();
	}
}
