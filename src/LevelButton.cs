/*
 * Shows a level button as locked or playable, depending on whether its id is below the unlocked
 * count for the current Level.map and Level.vehicle_type.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {

	public GameObject locked;
	public GameObject text;
	public int id;
	public bool canplay;
	
	public void RefreshState () {
		// With a count of 3, ids 0, 1 and 2 are playable.
		if(Level.GetUnlockedLevels(Level.map, Level.vehicle_type) > id)
		{
			enabled = true;
			locked.SetActive(false);
			text.SetActive(true);
			canplay = true;
		} 
		else {
			enabled = false;
			locked.SetActive(true);
			text.SetActive(false);
			canplay = false;
		}
	}

}
