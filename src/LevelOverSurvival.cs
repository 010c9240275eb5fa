/*
 * Shows the survival results panel. Hide turns every part off, while Show turns them on and writes
 * kills, best kills and the run and best times as minutes with zero-padded seconds.
 */
using UnityEngine;

public class LevelOverSurvival : MonoBehaviour {
	public GameObject replayLevel;
	public GameObject goToMap;
	public GameObject facebookButton;
	public GameObject shannonPic;
	
	public TextMesh survivalTimeText;
	public TextMesh survivalBestTimeText;
	public TextMesh survivalKillsText;
	public TextMesh survivalBestKillsText;
	
	// Use this for initialization
	void Start () {
		Setup();
	}
	 
	public void Setup() {
		Hide();
	}
	
	public void Hide() {
		gameObject.active = false;
		
		replayLevel.active = false;
		goToMap.active = false;
		facebookButton.active = false;
		shannonPic.active = false;
		
		survivalTimeText.gameObject.active = false;
		survivalBestTimeText.gameObject.active = false;
		survivalKillsText.gameObject.active = false;
		survivalBestKillsText.gameObject.active = false;
		
		
	}
	
	public void Show(int kills, int bestkills, float time, float besttime) {
		gameObject.active = true;
		
		facebookButton.active = true;
		replayLevel.active = true;
		goToMap.active = true;
		shannonPic.active = true;
		
		survivalTimeText.gameObject.active = true;
		survivalBestTimeText.gameObject.active = true;
		survivalKillsText.gameObject.active = true;
		survivalBestKillsText.gameObject.active = true;
		
		survivalKillsText.text = kills.ToString();
		survivalBestKillsText.text = bestkills.ToString();
		
		// Time is cut to whole seconds and then split, so 125.7 gives 125, which shows as 2:05.
		// Minutes are not wrapped into hours.
		int minute = (int)time;
		int secs;
		int mins = minute / 60;
		secs = minute - mins * 60;
		
		if(secs < 10) {
			survivalTimeText.text = string.Empty + mins + ":0" + secs;
		}
		else {
			survivalTimeText.text =string.Empty + mins + ":" + secs;
		}
		minute = (int)besttime;
		mins = minute / 60;
		secs = minute - mins * 60;
		
		if(secs < 10) {
			survivalBestTimeText.text = string.Empty + mins + ":0" + secs;
		}
		else {
			survivalBestTimeText.text =string.Empty + mins + ":" + secs;
		}
	}
}
