/*
 * Holds a direction and an AlbumSelectScreen reference; its click handler body is empty.
 */
using UnityEngine;

public class AlbumNextPrev : MonoBehaviour {
	
	public int direction;
	public AlbumSelectScreen albumSelect;
	
	public AlbumNextPrev() {
	}
	
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseDown()
	{
	}
}
