/*
 * Shows one page of ten level cards. Show sets the page offset, shows the cards and styles each
 * one from the profile: cards above highestLevel get frame 0, while the rest get a frame by stars
 * and an unlock icon. OnGUI draws the level numbers on top. StartLevel turns a card into a level
 * and loads gun selection, or starts a first-time level 1 with every gun.
 */
using UnityEngine;

public class LevelSelectScreen : MonoBehaviour {
	public GUIStyle myStyle;
	
	/// <summary>
	/// Each array is read at indices 0 to 9, so all ten entries must be set.
	/// </summary>
	public GameObject[] hitboxes = new GameObject[10];
	public GameObject[] unlocks = new GameObject[10];
	public GameObject[] levelHolder = new GameObject[10];
	private float yPos = 504;
	
	private int levelOffset;
	
	void OnGUI() {
		for(int i = 0; i < 10; i++) {
			// Card i on page offset shows level i + 1 + offset * 10, so card 3 on page 2 is level
			// 24.
			int level = i + levelOffset * 10 + 1;
			
			GUI.Label(	new Rect(levelHolder[i].transform.position.x - 52, yPos, 100, 40),
						level.ToString(), myStyle);
		}
	}
	 
	// Use this for initialization
	void Awake () {
		// The font is scaled by the height ratio once and rounded down.
		myStyle.fontSize = Mathf.FloorToInt(myStyle.fontSize * (Screen.height / 600.0f));
		// The label height uses the same ratio: 504 on a 1200-high screen becomes 1008.
		yPos = yPos * (Screen.height / 600.0f);
		Setup ();
	}
	
	
	/// <summary>
	/// Only the page offset is added, so lev is taken as 1 to 10 like the labels; lev 4 on page 1
	/// reads level 14.
	/// </summary>
	public int GetStars(int lev) {
		int level = lev + levelOffset * 10;
		return PlayerProfile.instance.GetStarsForLevel(level);
	}
	
	private void AdjustCards() {
		for(int i = 0; i < 10; i++) {
			int level = i + levelOffset * 10 + 1;
			if(level > PlayerProfile.instance.highestLevel) {
				hitboxes[i].GetComponent<PackedSprite>().PlayAnim(0);
				hitboxes[i].GetComponent<StartLevel>().levelNumHolder.GetComponent<PackedSprite>().PlayAnim(0);
				
				unlocks[i].active = false;
			}
			else {
				// The highest reached level shows no unlock icon. Earlier levels show the frame
				// GetUnlockForLevel gives, or frame 32 when it is negative.
				if(level == PlayerProfile.instance.highestLevel) {	
					unlocks[i].active = false;
				}
				else {
					int unlocked = PlayerProfile.instance.GetUnlockForLevel(level);
					if(unlocked >= 0) {
						unlocks[i].active = true;
						unlocks[i].GetComponent<PackedSprite>().PlayAnim(unlocked);
					}
					else {
						unlocks[i].active = true;
						unlocks[i].GetComponent<PackedSprite>().PlayAnim(32);
					}
				}
				
				// The card plays frame 1 for zero stars, 2 for 1 to 3 stars and 3 for 4 or more.
				int starBonus = PlayerProfile.instance.GetStarsForLevel(level);
				if(starBonus == 0) {
					hitboxes[i].GetComponent<PackedSprite>().PlayAnim(1);
					hitboxes[i].GetComponent<StartLevel>().levelNumHolder.GetComponent<PackedSprite>().PlayAnim(1);
				}
				else if(starBonus < 4) {
					hitboxes[i].GetComponent<PackedSprite>().PlayAnim(2);
					hitboxes[i].GetComponent<StartLevel>().levelNumHolder.GetComponent<PackedSprite>().PlayAnim(2);
				}
				else {
					hitboxes[i].GetComponent<PackedSprite>().PlayAnim(3);
					hitboxes[i].GetComponent<StartLevel>().levelNumHolder.GetComponent<PackedSprite>().PlayAnim(3);
				}
			}
		}
	}
	
	public void Setup() {
		Hide();
	}
	
	public void Hide() {
		gameObject.active = false;
		collider.enabled = false;
		for(int i = 0; i < 10; i++) {
			hitboxes[i].GetComponent<StartLevel>().Hide();
			unlocks[i].active = false;
		}
	}
	
	public void StartLevel(int lev) {
		// The card's number becomes a level by adding the page offset, as in GetStars.
		lev += levelOffset * 10;
		// A level past highestLevel is refused unless running in the editor or a Windows player.
		if(lev > PlayerProfile.instance.highestLevel && !Application.isEditor) {
			if(Application.isEditor || Application.platform != RuntimePlatform.WindowsPlayer) {
				return;
			}
		}
		
		if(lev > 10 && PlayerProfile.instance.fullGame == 0) {
		}
		
		PlayerProfile.instance.ButtonSound();
		
		PlayerProfile.instance.isPlaying = 0;
		
		PlayerProfile.instance.Level = lev;
		
		PlayerProfile.instance.doLoad = false;
		
		// A player who has not gone past level 1 starts it with every gun and skips gun selection.
		if(lev == 1 && PlayerProfile.instance.highestLevel < 2) {
			PlayerProfile.instance.AllTheGuns();
			PlayerProfile.instance.loadFromGunSelect = 1;
			PlayerProfile.instance.LoadLevel("960loading");
		}
		else {
			PlayerProfile.instance.LoadLevel("960gunselect");
		}
	}
	
	public void Show(int offset) {
		levelOffset = offset;
		gameObject.active = true;
		collider.enabled = true;
		for(int i = 0; i < 10; i++) {		
			hitboxes[i].GetComponent<StartLevel>().Show();
		}
		
		int off = offset + 1;
		AdjustCards();
	}
	
	public void CloseSelect() {
		Hide();
	}
}
