/*
 * Popup that shows one of up to 30 gun cards with a text label and slides down into place. Setup
 * must run before Hide or Show to collect the cards; Show starts it at y 1130, and Update moves it
 * down 400 units per second until y 440.
 */
using UnityEngine;

public class UnlockedPop : MonoBehaviour {
	
	
	private bool bMoving = false;
	
	public int textXoff = 418;
	public int textYoff = 105;
	public GUIStyle unlockStyle;
	
	private GameObject[] cards = new GameObject[30];
	private string currText; 

	// Use this for initialization
	public void Setup () {
		
		// Slot i holds the child named Gun(i+1)BP; a missing child leaves its slot null.
		for (int i = 0; i < 30; i++)
		{
			int cnum = i+1;
			Transform ctrans = transform.FindChild("Gun" + cnum + "BP");
			if (ctrans != null)
			{
				cards[i] = ctrans.gameObject;
			}
		}
	}
	
	public void Hide()
	{
		gameObject.active = false;
		renderer.enabled = false;
		
		for (int i = 0; i < 30; i++)
		{
			cards[i].active = false;
			cards[i].renderer.enabled = false;
		}
	}
	
	public void Show(int type, string text)
	{
		GUI.depth = -16;
		transform.position = new Vector3(transform.position.x, 1130, transform.position.z);
		bMoving = true;
		gameObject.active = true;
		renderer.enabled = true;
		// type is 1-based, so type 1 shows the card in slot 0.
		cards[type-1].active = true;
		cards[type-1].renderer.enabled = true;
		
		currText = text;
	}
	
	void OnGUI()
	{
		// The label's y is mirrored from the popup's; at the resting y of 440 with textYoff 105
		// its top is 1130 - 545 = 585.
		GUI.Label(new Rect(textXoff, 1130 - (textYoff + transform.position.y), 180, 200), currText, unlockStyle);
	}
	
	// Update is called once per frame
	void Update () {
	
		if (bMoving)
		{
			float moveToY = transform.position.y;
			
			// From 1130 to 440 is 690 units, about 1.7 seconds at 400 per second.
			moveToY -= 400f * Time.deltaTime;
			if (moveToY <= 440)
			{
				moveToY = 440;
				bMoving = false;
			}
			
			transform.position = new Vector3(transform.position.x, moveToY, transform.position.z);
		}
	}
}
