using UnityEngine;
using System.IO;

/// <summary>
/// Gun unlock screen; type selects both the text file and the animation.
/// </summary>
public class BluePrint : MonoBehaviour {
	public PackedSprite anim;
	bool bSetAnim = false;
	public int myType = 1;//start with atkgun
	
	string[] theText = new string[18];
	public TextMesh[] texts = new TextMesh[18];
	
	/// <summary>
	/// Must be called before Start, which reads myType to load text.
	/// </summary>
	public void Setup (int type) 
	{
		myType = type;
	}
	
	void Start () {			
		string filename = "BluePrintGun" + myType;
        Debug.Log("setup the gun unlock " + myType);
        
		TextAsset puzdata = Resources.Load("Text/" + filename, typeof(TextAsset)) as TextAsset;
		
		//split the whole thing into a string per line
		StringReader sr = new StringReader(puzdata.text);
		// The text file needs 18 lines, one per label.
		for (int i = 0; i < 18; i++)
		{
			theText[i] = sr.ReadLine();
			texts[i].text = theText[i];
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		if (bSetAnim == false)
		{
			bSetAnim = true;
			// Animation indexes are zero-based, so type 1 plays animation 0.
			anim.PlayAnim(myType-1);
		}
	}
    
	
	
}
