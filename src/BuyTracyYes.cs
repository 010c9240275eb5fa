using UnityEngine;

/// <summary>
/// Yes button: it plays the click sound, hides the popup, then sets bHaveTracy to 1 on the profile.
/// </summary>
public class BuyTracyYes : MonoBehaviour {
	
	public BuyTracy buyPop;
	
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseDown()
	{
		PlayerProfile.instance.ButtonSound();
		buyPop.Hide();
		Purchase();		
	}
	
	void Purchase()
	{
		PlayerProfile.instance.bHaveTracy = 1;
	}
}
