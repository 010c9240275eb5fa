/*
 * A click plays the button sound and calls Purchase, which only logs a message.
 */
using UnityEngine;

public class FullGameUnlock : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	void OnMouseDown() {
		PlayerProfile.instance.ButtonSound();
		Purchase();
	}
	
	private void Purchase() {
		Debug.Log("Purchase Now");
	}
	
	private void AlreadyPurchased() {
	}
}
