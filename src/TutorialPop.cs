/*
 * Shows each tutorial popup at most once, filling seven text lines from a text resource and
 * placing an arrow near a given location. Show marks the type as seen in PlayerProfile before
 * displaying it and returns false if it was already seen. Hide, also called from Awake, switches
 * the popup, arrow and lines off.
 */
using UnityEngine;
using System.IO;

public class TutorialPop : MonoBehaviour
{
	public GameObject tutorialArrow;
	
	public int currTut;
	public TextMesh[] tutText = new TextMesh[7];
	
	
	public bool showing = false;
	
	void Awake()
	{
		Hide();
	}

	public bool Show(int type, Vector3 loc)
	{
		// The type is marked as shown before any display work, so it is not offered again.
		if (PlayerProfile.instance.shownTutorial[type] == 0) {
			PlayerProfile.instance.shownTutorial[type] = 1;
		} else {
			return false;
		}
		
		showing = true;
		currTut = type;
		
		tutorialArrow.active = true;
		gameObject.active = true;
		for (int i = 0; i < 7; i++)
		{
			tutText[i].gameObject.active = true;
			
		}
		
		// Reads the first seven lines of "Text/Tutorial" plus the type number;
		// StringReader.ReadLine gives null once the text runs out.
		TextAsset asset = (TextAsset)Resources.Load("Text/Tutorial" + type, typeof(TextAsset));
		
		
		StringReader reader = new StringReader(asset.text);
		
		
		for (int i = 0; i < 7; i++)
		{
			tutText[i].text = reader.ReadLine();
		}
		
		
		// Default arrow offset from loc, scaled by 0.83 on iPhoneRetina and 0.42 on iPhone; e.g.
		// -53 becomes about -44 or -22.
		float xloc = -53f;
		float yloc = -75f;
		
		if ( PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
		{
			xloc = xloc * .83f;
			yloc = yloc * .83f;
		}
		else if ( PlayerProfile.instance.device == DisplayDevice.iPhone)
		{
			xloc = xloc * .42f;
			yloc = yloc * .42f;
		}
		
		tutorialArrow.transform.rotation = new Quaternion(0f, 0f, 0f, 1f);
		// Types 2, 4 and 8 use a smaller offset, and type 7 a mirrored offset with another
		// rotation.
		if (type == 2 || type == 4 || type == 8)
		{
			xloc = -4f;
			yloc = -30f;
			if ( PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
			{
				xloc = xloc * .83f;
				yloc = yloc * .83f;
			}
			else if ( PlayerProfile.instance.device == DisplayDevice.iPhone)
			{
				xloc = xloc * .42f;
				yloc = yloc * .42f;
			}
		}
		else if (type == 7)
		{
			xloc = 53f;
			yloc = 75f;
			if ( PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
			{
				xloc = xloc * .83f;
				yloc = yloc * .83f;
			}
			else if ( PlayerProfile.instance.device == DisplayDevice.iPhone)
			{
				xloc = xloc * .42f;
				yloc = yloc * .42f;
			}
			
			tutorialArrow.transform.rotation = new Quaternion(0f, 0f, -180f, 0f);
		}
		else if (type == 3 || type == 5)
		{
			// Types 3 and 5 keep the default offset but, on the two iPhone devices, get another
			// rotation and a shift right of 80 or 40.
			if ( PlayerProfile.instance.device == DisplayDevice.iPhoneRetina || PlayerProfile.instance.device == DisplayDevice.iPhone)
			{
				tutorialArrow.transform.rotation = new Quaternion(0f, -180f, 0f, 0f);
			}
			
			if ( PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
			{
				xloc = xloc + 80f;
			}
			else if ( PlayerProfile.instance.device == DisplayDevice.iPhone)
			{
				xloc = xloc + 40f;
			}
		}
		
		tutorialArrow.transform.position = new Vector3(loc.x + xloc, loc.y + yloc, tutorialArrow.transform.position.z);
		
		return true;
	}
	
	public void Hide()
	{
		showing = false;
		
		tutorialArrow.active = false;
		gameObject.active = false;
		for (int i = 0; i < 7; i++)
		{
			tutText[i].gameObject.active = false;
			
		}
	}
}
