/*
 * Static PlayerPrefs readers that return the given default when the key is absent. Saving code
 * elsewhere writes PlayerPrefs directly with matching keys.
 */
using UnityEngine;

public class GameSaving: MonoBehaviour {
	
	
	public static int GetInt(string key, int def = 0) {
		if (PlayerPrefs.HasKey(key)) {
			return PlayerPrefs.GetInt(key);
		}
		return def;
	}
	
	public static float GetFloat(string key, float def = 0f) {
		if (PlayerPrefs.HasKey(key)) {
			return PlayerPrefs.GetFloat(key);
		}
		return def;	
	}
	
	public static string GetString(string key, string def) {
		if (PlayerPrefs.HasKey(key)) {
			return PlayerPrefs.GetString(key);
		}
		return def;	
	}
}
