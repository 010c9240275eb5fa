/*
 * Toggles a game-over popup and its five referenced objects on and off together; it starts hidden,
 * and Show reveals everything.
 */
using UnityEngine;

public class GameOverPop : MonoBehaviour {
	public GameObject nextLevel;
	public GameObject replayLevel;
	public GameObject goToMap;
	public GameObject facebookButton;
	public GameObject text;
	
	void Start () {
		Setup ();
	}
	
	public void Setup () {
		Hide ();
	}

	public void Hide () {
		gameObject.active = false;
		nextLevel.active = false;
		replayLevel.active = false;
		goToMap.active = false;
		facebookButton.active = false;
		text.active = false;
	}
	
	public void Show () {
		gameObject.active = true;
		nextLevel.active = true;
		replayLevel.active = true;
		goToMap.active = true;
		facebookButton.active = true;
		text.active = true;
		// The next-level button becomes visible but its UIButton control stays disabled.
		nextLevel.GetComponent<UIButton>().controlIsEnabled = false;
	}
}
