/*
 * Album tile click: locked albums ignore the click; otherwise it stores the choice and opens the
 * photo viewer.
 */
using UnityEngine;

public class AlbumSelect : MonoBehaviour {
	
	public int whichAlbum;
	public AlbumSelectScreen albumSelect;
	
		
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseDown()
	{
		// The unlock checks use highestLevel: album 0 needs 15, 1 needs 26, 3 needs 37 and 4 needs
		// 60. Album 2 and other indices are never blocked.
		if (whichAlbum == 0 && PlayerProfile.instance.highestLevel < 15)
		{
			return;
		}
		else if (whichAlbum == 1 && PlayerProfile.instance.highestLevel < 26)
		{
			return;
		}
		else if (whichAlbum == 3 && PlayerProfile.instance.highestLevel < 37)
		{
			return;
		}
		else if (whichAlbum == 4 && PlayerProfile.instance.highestLevel < 60)
		{
			return;
		}
		
		PlayerProfile.instance.ButtonSound();
		albumSelect.ChooseAlbum(whichAlbum);
		PlayerProfile.instance.LoadLevel("960photoViewer");
	}
}
