/*
 * Leaves a game from the in-game menu: it clears the playing and load flags, then goes to the main
 * menu from level 0 or to the map from any other level.
 */
using UnityEngine;

public class IGMMapMenu : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	void OnMouseDown() {
		PlayerProfile.instance.ButtonSound();
		PlayerProfile.instance.isPlaying = 0;
		PlayerProfile.instance.doLoad = false;
		if(PlayerProfile.instance.Level == 0) {
			PlayerProfile.instance.LoadLevel("960menu");
		}
		else {
			PlayerProfile.instance.LoadLevel("960Map");
		}
	}
}
