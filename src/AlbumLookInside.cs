/*
 * Click handler that plays the button sound and opens the 960photoViewer scene.
 */
using UnityEngine;

public class AlbumLookInside : MonoBehaviour {
	
	public AlbumLookInside() {
	}
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseDown()
	{
		PlayerProfile.instance.ButtonSound();
		PlayerProfile.instance.LoadLevel("960photoViewer");
	}

}
