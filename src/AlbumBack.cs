/*
 * Back button: it plays the click sound, then loads whichScene, or the 960menu scene when album 5
 * is selected.
 */
using UnityEngine;

public class AlbumBack : MonoBehaviour {
	
	public string whichScene;
	
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseDown()
	{
		PlayerProfile.instance.ButtonSound();
		if (PlayerProfile.instance.selectedAlbum == 5)
		{
			PlayerProfile.instance.LoadLevel("960menu");
		}
		else
		{
			PlayerProfile.instance.LoadLevel(whichScene);
		}
	}
	
}
