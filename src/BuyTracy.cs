/*
 * Purchase popup hidden on Start; Show and Hide switch it and both its buttons together.
 */
using UnityEngine;

public class BuyTracy : MonoBehaviour {
	public GameObject buyYes;
	public GameObject buyNo;
	
	// Use this for initialization
	void Start () {
		Hide();
	}
	
	public void Show()
	{
		gameObject.active = true;
		buyYes.active = true;
		buyNo.active = true;
	}
	
	public void Hide()
	{
		gameObject.active = false;
		buyYes.active = false;
		buyNo.active = false;
	}
}
