using UnityEngine;

public static class Level {

	public static int map;
	public static int vehicle_type;

	// One PlayerPrefs key per map and vehicle type; a count never set reads as 1.
	public static int GetUnlockedLevels (int map, int vehicle_type) {
		return PlayerPrefs.GetInt("unlocked_" + map + "_" + vehicle_type, 1);
	}

	public static void SetUnlockedLevels (int map, int vehicle_type, int count) {
		PlayerPrefs.SetInt("unlocked_" + map + "_" + vehicle_type, count);
	}
}
