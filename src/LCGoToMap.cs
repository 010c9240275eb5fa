/*
 * Goes to the loading scene with skipMap and loadFromGunSelect cleared.
 */
using UnityEngine;

public class LCGoToMap : MonoBehaviour {
	
	void OnMouseDown() {
		PlayerProfile.instance.ButtonSound();
		PlayerProfile.instance.skipMap = 0;
		PlayerProfile.instance.loadFromGunSelect = 0;
		PlayerProfile.instance.LoadLevel("960loading");
	}
}
