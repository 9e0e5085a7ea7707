/*
 * Stores and restores, through Google Play Games cloud slots, how many levels are unlocked for
 * each pair of indices passed to Level.GetUnlockedLevels. SaveCloudData turns each count into
 * bytes with BitConverter and writes it to a slot whose number encodes both indices. GetCloudData
 * requests the same slots, and the platform hands each result back to OnStateLoaded, which decodes
 * the slot number and writes the count into Level. This object is the listener passed to every
 * call, so all save and load results come back to it. Social.Active must be the Play Games
 * platform, or the casts throw.
 */
using UnityEngine;
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;


public class CloudData : OnStateLoadedListener {

	/// <summary>
	/// Menu whose level_buttons are refreshed after the loads are requested.
	/// </summary>
	MainMenu mainMenu;

	public CloudData(MainMenu mm) {
		mainMenu = mm;
	}

	/// <summary>
	/// The slot number is the first index plus an offset chosen by the second index: 0 for 0, 100
	/// for 1 and 1000 for 2, so the pair (3, 1) goes to slot 103; OnStateLoaded reverses this
	/// mapping.
	/// </summary>
	public void SaveCloudData() {

		byte[] data;

		data = BitConverter.GetBytes(Level.GetUnlockedLevels (0, 0));
		((PlayGamesPlatform)Social.Active).UpdateState(0, data, this);
		data = BitConverter.GetBytes(Level.GetUnlockedLevels (0, 0));
		((PlayGamesPlatform)Social.Active).UpdateState(0, data, this);
		data = BitConverter.GetBytes(Level.GetUnlockedLevels (1, 0));
		((PlayGamesPlatform)Social.Active).UpdateState(1, data, this);
		data = BitConverter.GetBytes(Level.GetUnlockedLevels (2, 0));
		((PlayGamesPlatform)Social.Active).UpdateState(2, data, this);
		data = BitConverter.GetBytes(Level.GetUnlockedLevels (3, 0));
		((PlayGamesPlatform)Social.Active).UpdateState(3, data, this);
		data = BitConverter.GetBytes(Level.GetUnlockedLevels (4, 0));
		((PlayGamesPlatform)Social.Active).UpdateState(4, data, this);
		data = BitConverter.GetBytes(Level.GetUnlockedLevels (5, 0));
		((PlayGamesPlatform)Social.Active).UpdateState(5, data, this);

		data = BitConverter.GetBytes(Level.GetUnlockedLevels (0, 1));
		((PlayGamesPlatform)Social.Active).UpdateState(100, data, this);
		data = BitConverter.GetBytes(Level.GetUnlockedLevels (1, 1));
		((PlayGamesPlatform)Social.Active).UpdateState(101, data, this);
		data = BitConverter.GetBytes(Level.GetUnlockedLevels (2, 1));
		((PlayGamesPlatform)Social.Active).UpdateState(102, data, this);
		data = BitConverter.GetBytes(Level.GetUnlockedLevels (3, 1));
		((PlayGamesPlatform)Social.Active).UpdateState(103, data, this);
		data = BitConverter.GetBytes(Level.GetUnlockedLevels (4, 1));
		((PlayGamesPlatform)Social.Active).UpdateState(104, data, this);
		data = BitConverter.GetBytes(Level.GetUnlockedLevels (5, 1));
		((PlayGamesPlatform)Social.Active).UpdateState(105, data, this);

		data = BitConverter.GetBytes(Level.GetUnlockedLevels (0, 2));
		((PlayGamesPlatform)Social.Active).UpdateState(1000, data, this);
		data = BitConverter.GetBytes(Level.GetUnlockedLevels (1, 2));
		((PlayGamesPlatform)Social.Active).UpdateState(1001, data, this);
		data = BitConverter.GetBytes(Level.GetUnlockedLevels (2, 2));
		((PlayGamesPlatform)Social.Active).UpdateState(1002, data, this);
		data = BitConverter.GetBytes(Level.GetUnlockedLevels (3, 2));
		((PlayGamesPlatform)Social.Active).UpdateState(1003, data, this);
		data = BitConverter.GetBytes(Level.GetUnlockedLevels (4, 2));
		((PlayGamesPlatform)Social.Active).UpdateState(1004, data, this);
		data = BitConverter.GetBytes(Level.GetUnlockedLevels (5, 2));
		((PlayGamesPlatform)Social.Active).UpdateState(1005, data, this);
	}

	/// <summary>
	/// Requests the eighteen slots that SaveCloudData writes, and each result arrives through
	/// OnStateLoaded.
	/// </summary>
	public void GetCloudData() {
		((PlayGamesPlatform)Social.Active).LoadState(0, this);
		((PlayGamesPlatform)Social.Active).LoadState(1, this);
		((PlayGamesPlatform)Social.Active).LoadState(2, this);
		((PlayGamesPlatform)Social.Active).LoadState(3, this);
		((PlayGamesPlatform)Social.Active).LoadState(4, this);
		((PlayGamesPlatform)Social.Active).LoadState(5, this);

		((PlayGamesPlatform)Social.Active).LoadState(100, this);
		((PlayGamesPlatform)Social.Active).LoadState(101, this);
		((PlayGamesPlatform)Social.Active).LoadState(102, this);
		((PlayGamesPlatform)Social.Active).LoadState(103, this);
		((PlayGamesPlatform)Social.Active).LoadState(104, this);
		((PlayGamesPlatform)Social.Active).LoadState(105, this);

		((PlayGamesPlatform)Social.Active).LoadState(1000, this);
		((PlayGamesPlatform)Social.Active).LoadState(1001, this);
		((PlayGamesPlatform)Social.Active).LoadState(1002, this);
		((PlayGamesPlatform)Social.Active).LoadState(1003, this);
		((PlayGamesPlatform)Social.Active).LoadState(1004, this);
		((PlayGamesPlatform)Social.Active).LoadState(1005, this);

		// Each button re-reads its unlocked count from Level and toggles its lock display.
		for(int i=0;i<mainMenu.level_buttons.Length;i++)
			mainMenu.level_buttons[i].RefreshState();
	}

	// implementation of GooglePlayGames.BasicApi.OnStateLoadedListener
	public void OnStateSaved(bool success, int slot)
	{
	}
	
	public void OnStateLoaded(bool success, int slot, byte[] data)
	{
		if (success)
		{
			// Only the first four bytes are read as an Int32, the reverse of the
			// BitConverter.GetBytes call used when saving; missing or shorter data counts as zero.
			int u_levels = (data != null && data.Length >= 4) ? BitConverter.ToInt32(data, 0) : 0;
			// A zero count is raised to 1, so the button with id 0 stays unlocked.
			if (u_levels == 0) u_levels = 1;

			// Decodes the slot offset back into the second index, e.g. slot 1004 falls to the last
			// branch and sets (4, 2).
			if(slot < 100)
				Level.SetUnlockedLevels(slot , 0, u_levels);
			else if (slot >= 100 && slot < 1000)
				Level.SetUnlockedLevels(slot - 100 , 1, u_levels);
			else Level.SetUnlockedLevels(slot - 1000 , 2, u_levels);

			
		}
	}
	
	/// <summary>
	/// On a conflict the device's copy is kept and the server copy is dropped.
	/// </summary>
	public byte[] OnStateConflict(int slot, byte[] local, byte[] server)
	{
		return local;
	}
}
