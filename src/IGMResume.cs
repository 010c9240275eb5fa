/*
 * Resumes from the in-game menu: it clears the menu pause flag and slides the panel up, and on
 * arrival IGMPop restores the game speed.
 */
using UnityEngine;

public class IGMResume : MonoBehaviour {
	public IGMPop parent;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnMouseDown() {
		Grid.instance.bIGMPause = false;
		PlayerProfile.instance.ButtonSound();
		parent.Hide();
	}
}
