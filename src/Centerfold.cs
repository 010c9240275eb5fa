using UnityEngine;
using System.IO;

/// <summary>
/// Full-page unlock view; texts and animation follow the adjusted type.
/// </summary>
public class Centerfold : MonoBehaviour {
	public PackedSprite anim;
	bool bSetAnim = false;
	public int myType = 1;//start with atkgun
	
	private TextAsset puzdata;
	string[] theText = new string[33];
	public TextMesh[] texts = new TextMesh[33];
	
	public void Setup (int type) 
	{
		// Types from 18 map to 1 upward; 34 and 36 map to 12 and 13 instead of 17 and 19.
		myType = type - 17;
		//needs to skip the extra types and THEN subtract
		if (type == 34)
		{
			myType = 12;
		}
		else if(type == 36)
		{
			myType = 13;
		}
	}
	
	void Start () {	
		string filename = "Text/Centerfold" + myType;
		
		// Device 2 reads its text from the Iphone folder.
		if(PlayerProfile.instance.device == DisplayDevice.iPhone)
			filename = "Text/Iphone/Centerfold" + myType;
		
		UnityEngine.Debug.Log("loading centerfold from " + filename);
		
		puzdata = Resources.Load(filename, typeof(TextAsset)) as TextAsset;
        
		
		//split the whole thing into a string per line
		StringReader sr = new StringReader(puzdata.text);
		// The text file needs 33 lines, one per label.
		for (int i = 0; i < 33; i++)
		{
			theText[i] = sr.ReadLine();
			texts[i].text = theText[i];
		}
		
		anim.PlayAnim(myType);
	}
	
	
	// Update is called once per frame
	void Update () {
		if (bSetAnim == false)
		{
			bSetAnim = true;
			// Plays again on the first frame in case the Start call did not take.
			anim.PlayAnim(myType);
		}
	}
}
