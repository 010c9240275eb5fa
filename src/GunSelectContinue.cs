/*
 * Leaves gun selection for the loading scene once at least one gun is chosen, setting
 * loadFromGunSelect and saving the profile first; with none chosen the click does nothing.
 */
using UnityEngine;

public class GunSelectContinue : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	 
	
	void OnMouseDown() {
		if(PlayerProfile.instance.numGunsSelected > 0) {
			PlayerProfile.instance.ButtonSound();
			PlayerProfile.instance.loadFromGunSelect = 1;
			PlayerProfile.instance.Save();
			PlayerProfile.instance.LoadLevel("960loading");
		}
		else {
			return;
		}
	}
}
