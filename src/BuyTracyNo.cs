/*
 * No button: plays the click sound and hides the purchase popup.
 */
using UnityEngine;

public class BuyTracyNo : MonoBehaviour {
	public BuyTracy buyPop;
	
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseDown()
	{
		PlayerProfile.instance.ButtonSound();
		buyPop.Hide();
	}
}
