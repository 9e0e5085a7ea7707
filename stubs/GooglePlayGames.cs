// Stand-in for the Play Games plugin's cloud save, kept in memory; sign-in is not modelled (always signed in).
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames.BasicApi {
	public interface OnStateLoadedListener {
		void OnStateLoaded(bool success, int slot, byte[] data);
		void OnStateSaved(bool success, int slot);
		byte[] OnStateConflict(int slot, byte[] local, byte[] server);
	}
}

namespace GooglePlayGames {
	using GooglePlayGames.BasicApi;

	public class PlayGamesPlatform : ISocialPlatform {
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		Dictionary<int, byte[]> slots = new Dictionary<int, byte[]>();

		public static void Activate() {
			Social.Active = Instance;
		}

		/// <summary>
		/// Saves in memory and reports success before returning, never calling OnStateConflict,
		/// unlike the plugin's network save.
		/// </summary>
		public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener) {
			slots[slot] = data;
			listener.OnStateSaved(true, slot);
		}

		public void LoadState(int slot, OnStateLoadedListener listener) {
			if (slots.TryGetValue(slot, out byte[] data)) listener.OnStateLoaded(true, slot, data);
			else listener.OnStateLoaded(false, slot, null);
		}
	}
}
