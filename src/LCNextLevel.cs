/*
 * Moves on from the level-complete screen. After level 60 it sets the outro flag and loads. After
 * level 70 it goes to the menu. Every other level, level 10 included, clears replay, sets skipMap
 * and loads the next level. Each path first raises Level by one.
 */
using UnityEngine;

public class LCNextLevel : MonoBehaviour {
	void OnMouseDown() {
		PlayerProfile.instance.ButtonSound();
		
		if(PlayerProfile.instance.Level == 60) {
			PlayerProfile.instance.Level++;
			PlayerProfile.instance.pDoOutro = 1;
			PlayerProfile.instance.LoadLevel("960loading");
		}
		else if(PlayerProfile.instance.Level == 70) {
			PlayerProfile.instance.Level++;
			PlayerProfile.instance.LoadLevel("960menu");
		}
		else if(PlayerProfile.instance.Level == 10 && PlayerProfile.instance.fullGame == 0) {
			PlayerProfile.instance.isReplay = 0;
			PlayerProfile.instance.skipMap = 1;
			PlayerProfile.instance.Level += 1;
			PlayerProfile.instance.LoadLevel("960loading");
		}
		else {
			PlayerProfile.instance.isReplay = 0;
			PlayerProfile.instance.skipMap = 1;
			PlayerProfile.instance.Level += 1;
			PlayerProfile.instance.LoadLevel("960loading");
		}
	}
}
