/*
 * Shows the sell and upgrade prices for one selected Gun, with a progress bar beside them. Awake
 * finds the child parts by name and hides them. Activate binds a gun, shows or hides every part
 * together and fills in the prices, and Reset refreshes the prices and bar for the bound gun.
 * Update reorders the dull and bright upgrade tags by depth each frame. Activate(true, gun) has to
 * come first, since GetSellCost, GetUpgradeCost, Reset and Update all read the bound gun.
 */
using UnityEngine;

public class UpgradePopup : MonoBehaviour {

	public GUIStyle myStyle;

	GameObject sellButton;
	public GameObject upgradeButton;
	GameObject upgradeTag;
	GameObject upgradeTagDull;
	GameObject sellTag;
	UIProgressBar upgradeTimer;
	GameObject upgradeTimerCover;

	public TextMesh sellText;
	public TextMesh upgradeText;

	Gun myGun = null;
	public float xoff;
	public float yoff;

	void Awake()
	{
		sellButton = transform.FindChild("Sell").gameObject;
		sellButton.active = false;

		upgradeButton = transform.FindChild("UpgradeButton").gameObject;
		upgradeButton.active = false;

		upgradeTag = transform.FindChild("UpgradeTag").gameObject;
		upgradeTag.active = false;

		upgradeTagDull = transform.FindChild("UpgradeTagDull").gameObject;
		upgradeTagDull.active = false;

		sellTag = transform.FindChild("SellTag").gameObject;
		sellTag.active = false;

		upgradeTimerCover = transform.FindChild("ProgressCover").gameObject;
		upgradeTimerCover.active = false;
		upgradeTimer = transform.FindChild("WaitBar").gameObject.GetComponent<UIProgressBar>();

		sellText.gameObject.active = false;
		upgradeText.gameObject.active = false;

	}

	// Use this for initialization
	void Start () {
		upgradeTimer.Hide (true);
			}
	
	public Gun GetGun()
	{
		return myGun;
	}

	public int GetSellCost()
	{
		return MoneyHandler.instance.GetSellCost(myGun.type, myGun.gunlevel);
	}

	public int GetUpgradeCost()
	{
		return MoneyHandler.instance.GetUpgradeCost (myGun.type, myGun.gunlevel);
	}

	public void Reset()
	{
		int sellCost = MoneyHandler.instance.GetSellCost (myGun.type, myGun.gunlevel);
		int upgradeCost = MoneyHandler.instance.GetUpgradeCost (myGun.type, myGun.gunlevel);

		sellText.text = sellCost.ToString ();

		// MoneyHandler reports -1 for a gun with no further upgrade, and the popup shows MAX
		// instead of a price.
		if (upgradeCost == -1)
		{
			upgradeText.text = "MAX";
		}
		else
		{
			upgradeText.text = upgradeCost.ToString();
		}
		
		// A positive CanUpgrade result shows the bar and its cover, filled to UpgradePercentage;
		// otherwise both are hidden.
		if (myGun.CanUpgrade() > 0)
		{
			upgradeTimerCover.gameObject.active = true;
			upgradeTimer.Hide (false);
			upgradeTimer.Value = myGun.UpgradePercentage();
		}
		else
		{
			upgradeTimer.Hide(true);
			upgradeTimerCover.active = false;
		}
	}

	public void Activate(bool act, Gun gun)
	{
		// The previous gun's depth is restored before switching, so only the bound gun stays
		// pulled to z -9.
		if (myGun != null)
			myGun.ResetZ();

		myGun = gun;
		sellButton.active = act;
		upgradeButton.active = act;
		this.gameObject.active = act;
		sellTag.active = act;
		upgradeTag.active = act;
		upgradeTagDull.active = act;

		sellText.gameObject.active = act;
		upgradeText.gameObject.active = act;

		if (act == true)
		{
			// The bound gun stays at z -9 until ResetZ runs, either on deactivation or when
			// another gun is bound.
			myGun.SetZ(-9);

			if (sellText != null)
			{
				int sellCost = MoneyHandler.instance.GetSellCost(myGun.type, myGun.gunlevel);
				int upgradeCost = MoneyHandler.instance.GetUpgradeCost(myGun.type, myGun.gunlevel);

				sellText.text = sellCost.ToString();

				if (upgradeCost == -1)
				{
					upgradeText.text = "MAX";
				}
				else
				{
					upgradeText.text = upgradeCost.ToString();
				}
				if (myGun.CanUpgrade() > 0)
				{
					upgradeTimerCover.gameObject.active = true;
					upgradeTimer.Hide (false);
					upgradeTimer.Value = myGun.UpgradePercentage();
				}
				else
				{
					upgradeTimer.Hide(true);
					upgradeTimerCover.active = false;
				}
			}
		}
		else
		{
			// Closing the popup also hides the grid's sell popup.
			Grid.instance.sellPop.Hide ();
			upgradeTimer.Hide (true);
			upgradeTimerCover.active = false;

			if (myGun != null)
				myGun.ResetZ();
		}
	}

	// Update is called once per frame
	void Update () {
	
		int upgradeCost = MoneyHandler.instance.GetUpgradeCost (myGun.type, myGun.gunlevel); 
		int money = MoneyHandler.instance.GetMoney ();

		// With money 50 and cost 80, the dull tag moves to the bright tag's z minus 0.1; once
		// money reaches 80, it moves to plus 0.1. With money of 0 or more, a -1 (MAX) cost lands
		// in the else branch.
		if (money < upgradeCost)
		{
			// The tag is moved only when it is on the wrong side, so its position is not rewritten
			// every frame.
			if (upgradeTagDull.transform.position.z > upgradeTag.transform.position.z)
			{
				upgradeTagDull.transform.position = new Vector3(upgradeTagDull.transform.position.x, upgradeTagDull.transform.position.y, upgradeTag.transform.position.z -0.1f);
			}
		}
		else
		{
			if (upgradeTagDull.transform.position.z < upgradeTag.transform.position.z)
			{
				upgradeTagDull.transform.position = new Vector3(upgradeTagDull.transform.position.x, upgradeTagDull.transform.position.y, upgradeTag.transform.position.z +0.1f);
			}
		}
	}
}
