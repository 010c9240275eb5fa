/*
 * Replays the current level without changing Level: it marks a replay that skips the map, clears
 * the load and playing flags and loads the loading scene.
 */
using UnityEngine;

public class LCReplay : MonoBehaviour {
	void OnMouseDown() {
		PlayerProfile.instance.ButtonSound();
		
		PlayerProfile.instance.skipMap = 1;
		PlayerProfile.instance.isReplay = 1;
		PlayerProfile.instance.doLoad = false;
		
		PlayerProfile.instance.isPlaying = 0;
		PlayerProfile.instance.LoadLevel("960loading");
	}
}
