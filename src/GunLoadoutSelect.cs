/*
 * Handles a click on a loadout gun: it calls SelectGun for slot type - 1, calls DeSelectGun on
 * that slot if the select returned true, then refreshes LoadoutStart's text and gun display. The
 * check mark shows when UpdateCheckMark gets 1 or more.
 */
using UnityEngine;

public class GunLoadoutSelect : MonoBehaviour {
	
	public int type;
	UIButton btn;
	
	private GameObject shop;
	
	private GameObject checkMark;
	
	void Awake() {
		Transform temp = transform.FindChild("Checked");
		if(temp != null) {
			checkMark = temp.gameObject;
			checkMark.active = false;
		}
	}
	
	void Start () {
		shop = GameObject.Find("Background");	
	}
	
	public void UpdateCheckMark(int on) {
		if(on < 1) {
			checkMark.active = false;
		}
		else {
			checkMark.active = true;
		}
	}
	 
	 
	void OnMouseDown() {
		bool worked = PlayerProfile.instance.SelectGun(type-1);
		
		if(worked == true) {
			PlayerProfile.instance.DeSelectGun(type-1);
		}
		
		shop.GetComponent<LoadoutStart>().UpdateText(type);
		shop.GetComponent<LoadoutStart>().RedrawHudGuns();
		PlayerProfile.instance.ButtonSound();
	}
}
