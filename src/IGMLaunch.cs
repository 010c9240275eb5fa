/*
 * Opens the in-game menu on a click only when the grid state is 0, setting the menu pause flag;
 * when the application pauses, the menu is forced open at once.
 */
using UnityEngine;

public class IGMLaunch : MonoBehaviour {
	
	public IGMPop popUp;
	// Use this for initialization
	void Start () {
		
	}
	 
	
	void OnMouseDown() {
		if(Grid.instance.state == 0) {
			Grid.instance.bIGMPause = true;
			PlayerProfile.instance.ButtonSound();
			popUp.Show();
		}
	}
	
	void OnApplicationPause() {
		popUp.ForceShow();
	}
}
