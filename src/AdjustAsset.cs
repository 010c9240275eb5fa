/*
 * Fits an object laid out for a 960x640 screen to the real screen, once, in Start. Unless isText
 * is set, the scale is multiplied by the ratio of screen height to 640. stretch then replaces the
 * x scale with the width ratio. With scalePosition set, the position is kept at the same fraction
 * of the screen, so (480, 320) on a 1920x1280 screen becomes (960, 640).
 */
using UnityEngine;


public class AdjustAsset : MonoBehaviour
{
	public bool stretch  = false;
	public bool isText = false;
	public bool scalePosition = true;
	private bool firstUpdate = false;
	private Transform myTransform;
	
	/// <summary>
	/// These screen sizes and ratios are taken when the component instance is created, not when
	/// Start runs.
	/// </summary>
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
				// This overwrites x outright, so the original x scale and the height scaling are
				// dropped; a 1136 wide screen gives 1136/960, about 1.18.
				myTransform.localScale = new Vector3(scaleWidth, myTransform.localScale.y, myTransform.localScale.z);
			}

		}
		
		if (scalePosition)
		{
			float percentX = myTransform.position.x / 960f;
			float percentY = myTransform.position.y / 640f;
			
			myTransform.position = new Vector3(screenWidth * percentX, screenHeight * percentY, myTransform.position.z);
		}
	}
}
