/*
 * Works like AdjustAsset: scale by the screen height over 640, optionally stretch x to the width
 * over 960, and keep the position at the same fraction of the screen. It adds two options.
 * adjustToCenter moves the object to the screen centre instead of keeping its fraction. turnOff
 * deactivates the object and its children after it has been placed.
 */
using UnityEngine;


public class AdjustAsset2 : MonoBehaviour
{
	public bool stretch  = false;
	public bool isText = false;
	public bool turnOff = false;
	public bool scalePosition = true;
	public bool adjustToCenter = false;
	private bool firstUpdate = false;
	private Transform myTransform;
	
	private float scalePercent = Screen.height / 640f;
	private float screenWidth = Screen.width;
	private float scaleWidth = Screen.width / 960f;
	private float screenHeight = Screen.height;
	
	// Use this for initialization
	void Start () {
		myTransform = gameObject.transform;
		if (isText == false)
		{
			
			myTransform.localScale = new Vector3(scalePercent * myTransform.localScale.x, scalePercent * myTransform.localScale.y, scalePercent * myTransform.localScale.z);
			if (stretch)
			{
				myTransform.localScale = new Vector3(scaleWidth, myTransform.localScale.y, myTransform.localScale.z);
			}

		}
		
		if (scalePosition)
		{
			if (adjustToCenter)
			{
				// Centring ignores the authored x and y and keeps only z.
				myTransform.position = new Vector3(screenWidth/2f, screenHeight/2f, myTransform.position.z);
			}
			else
			{
				float percentX = myTransform.position.x / 960f;
				float percentY = myTransform.position.y / 640f;
				
				myTransform.position = new Vector3(screenWidth * percentX, screenHeight * percentY, myTransform.position.z);
			}
		}
		
		if (turnOff)
		{
			// This runs after scaling and placement, so the object is already fitted when
			// something turns it back on.
			myTransform.gameObject.SetActiveRecursively(false);
		}
		
	}
}
