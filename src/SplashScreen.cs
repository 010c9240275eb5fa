/*
 * Scales and places this object relative to a 960 by 640 layout, then loads the "960loading" scene
 * when isPlaying is 1, else "960menu".
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour
{
	void Start ()
	{
		float scale = (Screen.height / 640.0f);
		Transform myTransform = gameObject.transform;
		myTransform.localScale = new Vector3(scale, scale, scale);
		
		// E.g. an x of 480 in the layout becomes half the screen width.
		float mult = myTransform.position.x / 960;
		float multy = myTransform.position.y / 640;
		myTransform.position = new Vector3(Screen.width * mult, Screen.height * multy, myTransform.position.z);
		
		if (PlayerProfile.instance.isPlaying == 1)
		{
			PlayerProfile.instance.LoadLevel("960loading");
		}
		else
		{
			PlayerProfile.instance.LoadLevel("960menu");
		}
	}
}
