/*
 * Album selection screen. Start fills five title meshes from the Text/AlbumNames resource, one
 * line per album. It then plays animation 1 on each tile whose highestLevel threshold is met.
 * ChooseAlbum, which AlbumSelect calls, mirrors the chosen index into PlayerProfile.
 */
using UnityEngine;
using System.IO;

public class AlbumSelectScreen : MonoBehaviour {
	
	public int offset;
	private int selectedAlbum;
	public GameObject[] albums = new GameObject[5];
	
	public TextMesh[] texts = new TextMesh[5];
	private string[] albumTitles = new string[5];
	private TextAsset puzdata;
	
	// Use this for initialization
	void Start () {
		// selectedAlbum starts at 0, so opening this screen resets the profile's selection to
		// album 0 until a tile is clicked.
		PlayerProfile.instance.selectedAlbum = selectedAlbum;
		
		puzdata = Resources.Load("Text/AlbumNames", typeof(TextAsset)) as TextAsset;
		
		//split the whole thing into a string per line
		StringReader sr = new StringReader(puzdata.text);
		for (int i = 0; i < 5; i++)
		{
			// If the resource has fewer than five lines, ReadLine returns null for the missing
			// titles.
			albumTitles[i] = sr.ReadLine();
			texts[i].text = albumTitles[i];
		}
		
		//now determine where we're at through the game and reveal accordingly
		if (PlayerProfile.instance.highestLevel > 14)
		{
			// These thresholds match the click checks in AlbumSelect; album 2 gets no reveal here.
			albums[0].GetComponent<PackedSprite>().PlayAnim(1);
		}
		if (PlayerProfile.instance.highestLevel > 25)
		{
			albums[1].GetComponent<PackedSprite>().PlayAnim(1);
		}
		if (PlayerProfile.instance.highestLevel > 36)
		{
			albums[3].GetComponent<PackedSprite>().PlayAnim(1);
		}
		if (PlayerProfile.instance.highestLevel > 59)
		{
			albums[4].GetComponent<PackedSprite>().PlayAnim(1);
		}
		
	}
	
	public void ChooseAlbum(int which)
	{
		selectedAlbum = which;
		PlayerProfile.instance.selectedAlbum = selectedAlbum;
	}
}
