/*
 * Menu buttons: GoToMenu clears isPlaying and loads 960menu; CloseSelect forwards to the level
 * select screen.
 */
using UnityEngine;

public class ButtonHandler : MonoBehaviour {
	public LevelSelectScreen levelSelect;
	
	public void GoToMenu() {
		PlayerProfile.instance.ButtonSound();
		PlayerProfile.instance.isPlaying = 0;
		PlayerProfile.instance.LoadLevel("960menu");		
	}
	
	public void CloseSelect() {
		levelSelect.CloseSelect();
	}
}
