/*
 * A click plays the button sound and asks PlayerProfile to load the last level.
 */
using UnityEngine;

public class FullGameUnlockBack : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	

	void OnMouseDown() {
		PlayerProfile.instance.ButtonSound();		
		PlayerProfile.instance.LoadLastLevel();
	}
}
