/*
 * A two-state checkbox for the profile's bUseTracy flag, with the TracyOn and TracyOff buttons
 * showing the state. Clicks open a buy popup while bHaveTracy is not positive.
 */
using UnityEngine;

public class UseTracyToggle : MonoBehaviour {
	
	public GameObject TracyOn;		//This is the checkbox object for "on".
	public GameObject TracyOff;		//This is the checkbox object for "off".
	public BuyTracy buyPop;

	void Start()
	{
		// The flag is forced off on every Start, whatever value it held before.
		PlayerProfile.instance.bUseTracy = 0;

		//Automatically turns on "off" on game launch.
		TracyOn.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.DISABLED);
		TracyOff.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.NORMAL);
	}
	
	void OnMouseDown() 
	{
		if(PlayerProfile.instance.bHaveTracy > 0)
		{
			// Clicks flip the flag between 0 and 1 and disable the button for the opposite state;
			// any other stored value is left alone.
			if(PlayerProfile.instance.bUseTracy == 0) 
			{
				PlayerProfile.instance.ButtonSound();
				PlayerProfile.instance.bUseTracy = 1;
				TracyOff.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.DISABLED);
				TracyOn.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.NORMAL);
			}
			
			else if (PlayerProfile.instance.bUseTracy == 1) 
			{
				PlayerProfile.instance.ButtonSound();
				PlayerProfile.instance.bUseTracy = 0;
				TracyOn.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.DISABLED);
				TracyOff.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.NORMAL);
			}
		}
		else
		{
			buyPop.Show();
		}
	}
}
