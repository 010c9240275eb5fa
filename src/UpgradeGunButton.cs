/*
 * Button that plays the button sound and asks the Grid on the object named "Background" to upgrade
 * the gun when clicked.
 */
using UnityEngine;

public class UpgradeGunButton : MonoBehaviour {
		
	UIButton	btn;
	GameObject	CoSprite;
	
	MoneyHandler moneyPtr;

	private Grid myGrid;
	
	void Awake()
	{
		// The money handler and grid are found by object name, so both objects must exist when
		// Awake runs.
		CoSprite = GameObject.Find("MoneyHandling");
		moneyPtr = CoSprite.GetComponent<MoneyHandler>();
		
		GameObject bg = GameObject.Find("Background");
		myGrid = bg.GetComponent<Grid>();
	}

	void OnMouseDown() 
	{
		PlayerProfile.instance.ButtonSound();
		
		myGrid.UpgradeGun();
	}
}
