/*
 * Shows the end-of-level panel. Start hides every part. Show turns the buttons, picture and texts
 * on, then on a win lights stars and picks text frames from Grid.instance.starsEarned, and on a
 * loss picks the failure frames.
 */
using UnityEngine;

public class LevelOverPop : MonoBehaviour {
	public GameObject nextLevel;
	public GameObject replayLevel;
	public GameObject goToMap;
	public GameObject facebookButton;
	public GameObject shannonPic;
			
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	
	public GameObject text;
	public GameObject winlosetext;
	
	// Use this for initialization
	void Start () {
		Setup();
	}
	 
	public void Setup() {
		Hide();
	}
	
	public void Hide() {
		gameObject.active = false;
		nextLevel.active = false;
		replayLevel.active = false;
		goToMap.active = false;
		facebookButton.active = false;
		shannonPic.active = false;
		star1.active = false;
		star2.active = false;
		star3.active = false;
		text.active = false;
		winlosetext.active = false;
	}
	
	public void Show(bool failed) {
		gameObject.active = true;
		nextLevel.active = true;
		replayLevel.active = true;
		goToMap.active = true;
		if(!failed) {
			facebookButton.active = true;
		}
		shannonPic.active = true;
		text.active = true;
		winlosetext.active = true;
		
		bool cRecharged = false;
		
		// A value above 3 has 3 taken off and makes the stars play frame 0 instead of 1; for
		// example, 5 lights two stars on frame 0.
		int stars = Grid.instance.starsEarned;
		
		if(stars > 3) {
			stars -= 3;
			cRecharged = true;
		
		}
		if(!failed) {
			// Values outside 1 to 3, such as 0, light no star.
			if(stars == 3) {
				star1.active = true;
				star2.active = true;
				star3.active = true;
			}
			else  if(stars == 2) {	
				star1.active = true;
				star2.active = true;
			}
			else if(stars == 1) {
				star1.active = true;
			}
			
			if(cRecharged) {
				star1.GetComponent<PackedSprite>().PlayAnim(0);
				star2.GetComponent<PackedSprite>().PlayAnim(0);
				star3.GetComponent<PackedSprite>().PlayAnim(0);
			}
			else {
				star1.GetComponent<PackedSprite>().PlayAnim(1);
				star2.GetComponent<PackedSprite>().PlayAnim(1);
				star3.GetComponent<PackedSprite>().PlayAnim(1);
			}
			
			// Text frame 0 needs three stars and an isEasy of 0; any other case plays frame 1.
			if(PlayerProfile.instance.isEasy > 0 || stars < 3) {
				text.GetComponent<PackedSprite>().PlayAnim(1);
			}
			else {
				text.GetComponent<PackedSprite>().PlayAnim(0);
			}
			
			if(PlayerProfile.instance.rated == 0) {
				bool toRate = false;
				if(PlayerProfile.instance.Level % 10 == 0 && PlayerProfile.instance.Level > 9) {
					toRate = true;
				}
				
				if(PlayerProfile.instance.Level != 5) {
					if(toRate) {
					}
				}
			}
		}
		else {
			text.GetComponent<PackedSprite>().PlayAnim(2);
			winlosetext.GetComponent<PackedSprite>().PlayAnim(1);
			shannonPic.GetComponent<PackedSprite>().PlayAnim(1);
			
			// On a loss the next-level button stays only for a level above highestLevel that is
			// not level 0.
			if(PlayerProfile.instance.Level <= PlayerProfile.instance.highestLevel || PlayerProfile.instance.Level == 0) {
				nextLevel.active= false;
			}
		}
	}
}
