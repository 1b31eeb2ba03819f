/*
 * Remembers the last lobby id in PlayerPrefs together with the time it was saved, and hands it
 * back from Load only while that entry is recent.
 */
using UnityEngine;
using System;

internal class LastLobby
{
	private const string LAST_LOBBY = "LastLobby";
	private const string LAST_LOBBY_TIME = "LastLobbyTime";

	//保存
	public static void Save(uint id) {
		PlayerPrefs.SetString(LAST_LOBBY, id.ToString());
		PlayerPrefs.SetString(LAST_LOBBY_TIME, DateTime.Now.ToString());
		PlayerPrefs.Save();
	}

	public static void Flush() {
		PlayerPrefs.DeleteKey(LAST_LOBBY);
		PlayerPrefs.DeleteKey(LAST_LOBBY_TIME);
		PlayerPrefs.Save();
	}

	public static uint Load() {
		var savedTimeString = PlayerPrefs.GetString(LAST_LOBBY_TIME, string.Empty);
		if (string.IsNullOrEmpty(savedTimeString)) {
			// uint.MaxValue serves as the "no lobby" result when no save time exists.
			return uint.MaxValue;
		}

		DateTime savedTime;
		if (DateTime.TryParse(savedTimeString, out savedTime)) {
			var duration = DateTime.Now - savedTime;
			// The id is returned only when fewer than ten minutes (600 seconds) have passed since it
			// was saved.
			if(duration.TotalSeconds < 10 * 60) {
				var savedId = PlayerPrefs.GetString(LAST_LOBBY, string.Empty);
				uint id;
				if (uint.TryParse(savedId, out id)) {
					return id;
				}
			}
		}

		// Reached when the time or id cannot be parsed or ten minutes have passed, so the stale
		// keys are cleared before returning uint.MaxValue.
		Flush();
		return uint.MaxValue;
	}
}
