/*
 * Two buttons show the easy-mode setting: the button for the current mode stays normal and the
 * other is disabled. Clicking flips PlayerProfile.isEasy between 0 and 1, plays the button sound
 * and swaps the two states.
 */
using UnityEngine;

public class EasyModeToggle : MonoBehaviour {
	
	public GameObject easyOn;
	public GameObject easyOff;
	
	
	// Use this for initialization
	void Start () {
		if (PlayerProfile.instance.isEasy == 0) {
			easyOn.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.DISABLED);
			easyOff.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.NORMAL);
		} else {
			easyOff.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.DISABLED);
			easyOn.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.NORMAL);
		}
	}

	void OnMouseDown() {

		// Values other than 0 and 1 are left unchanged and play no sound.
		if (PlayerProfile.instance.isEasy == 0) {
			PlayerProfile.instance.ButtonSound();
			PlayerProfile.instance.isEasy = 1;
			easyOff.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.DISABLED);
			easyOn.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.NORMAL);			
		} else if (PlayerProfile.instance.isEasy == 1) {
			PlayerProfile.instance.ButtonSound();
			PlayerProfile.instance.isEasy = 0;
			easyOn.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.DISABLED);
			easyOff.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.NORMAL);
		}
	}
}
