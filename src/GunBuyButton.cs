/*
 * Drives one buyable gun card in the in-game bar. It pins the card to a position set from outside,
 * shows a price frame derived from the gun's cost, and locks the card while the cost can't be paid
 * or the grid can't take the gun. After a purchase it runs a recharge countdown. Awake caches the
 * money handler, the grid on the Background object and this type's cost and charge time, Start
 * sets the price frames, and Update keeps lock, price and recharge in step each frame. A click
 * hands the type and cost to the money handler together with this card, and startRecharge starts
 * the countdown.
 */
using UnityEngine;

public class GunBuyButton : MonoBehaviour {
	
	UIButton btn;
	
	private GameObject CoSprite;
	
	public int type;
	private GameObject myChild;
	
	private GameObject myPriceTag;
	private GameObject myDullPriceTag;
	public GameObject selector;
	
	private Vector3 myLoc;
	private Transform myTransform;
		
	private GameObject rechargeBack;
	private GameObject rechargeFront;
	private PackedSprite rechargeAnim;
	
	private bool loadCheck;
	private int survivalLevel;
	
	/// <summary>
	/// Both arrays are indexed directly by type, so type must be 0 to 18; only slot 0 and this
	/// card's own slot are ever filled.
	/// </summary>
	private float[] gunCosts = new float[19];
	private float[] gunChargeTime = new float[19];
	
	private MoneyHandler moneyPtr;
	private float okToBuyTime;
	private bool isCharge;
	
	private Grid myGrid;
	

	void Awake() {
		CoSprite = GameObject.Find("MoneyHandling");
		moneyPtr = CoSprite.GetComponent<MoneyHandler>();
		
		selector = GameObject.Find("CardSelect");
		
		myTransform = transform;
		Transform temp = transform.FindChild("DisabledCard");
		
		// The DisabledCard child is the card's lock flag: Update and OnMouseDown test its active
		// state without a null check, so the child has to exist.
		if (temp != null) {
			myChild = temp.gameObject;
			myChild.active = false;
		}
		
		temp = transform.FindChild("CardRechargeBack");
		
		if (temp != null) {
			rechargeBack = temp.gameObject;
			rechargeBack.active = false;
		}
		
		temp = transform.FindChild("CardRechargeFront");
		
		if (temp != null) {
			rechargeFront = temp.gameObject;
			rechargeFront.active = false;
		}
		
		temp = transform.FindChild("CardRecharge");
		if (temp != null) {
			rechargeAnim = temp.gameObject.GetComponent<PackedSprite>();
			rechargeAnim.gameObject.active = false;
		}
		
		GameObject tempGO = GameObject.Find("Background");
		myGrid = tempGO.GetComponent<Grid>();
		
		gunCosts[0] = 0;
		gunChargeTime[0] = 0;
		// Cost and charge time are read once from the grid here; on level 0, Update later raises
		// the cost in place.
		gunCosts[type] = myGrid.GetGunCost(type);
		gunChargeTime[type] = myGrid.GetGunCharge(type);
	}
	
	
	void Start () {
		Transform temp = transform.FindChild("PriceTag");
		if(temp != null) {
			myPriceTag = temp.gameObject;
			myPriceTag.active = true;
			
			PackedSprite sprite = myPriceTag.GetComponent<PackedSprite>();
			// Price frames step by 25 starting at 25: a cost of 100 plays frame (100 - 25) / 25 =
			// 3.
			int tempCost = (int)gunCosts[type];
			tempCost = (tempCost -  25) / 25;
			sprite.PlayAnim(tempCost);
			
		}
		
		// The dull tag gets the same frame; Update changes which of the two tags sits in front by
		// moving the dull one in z.
		temp = transform.FindChild("PriceTagDull");
		if(temp != null) {
			myDullPriceTag = temp.gameObject;
			myDullPriceTag.active = true;
			
			PackedSprite sprite = myDullPriceTag.GetComponent<PackedSprite>();
			int tempCost = (int)gunCosts[type];
			tempCost = (tempCost -  25) / 25;
			sprite.PlayAnim(tempCost);
			
		}
	}
	
	/// <summary>
	/// Stores the position that Update forces onto the transform every frame, so moving the card
	/// directly does not last.
	/// </summary>
	public void AlwaysBeHere(Vector3 pos) {
		myLoc = pos;
	}
	
	void Update() {
		if(myLoc != myTransform.position) {
			myTransform.position = myLoc;
		}
		
		// While the grid is paused nothing below runs, so lock, recharge and price state all
		// freeze.
		if(myGrid.GamePaused) {
			return;
		}
		
		// On level 0, the first unpaused frame applies the survival level the money handler
		// already holds: each level adds 25, capped at 700. For example, 100 at level 2 becomes
		// 150 and plays frame 5.
		if(PlayerProfile.instance.Level == 0 && !loadCheck) {
			loadCheck = true;
			survivalLevel = MoneyHandler.instance.survivalLevel;
			
			int tempTime = (int)(gunCosts[type]) + survivalLevel * 25;
			if(tempTime > 700) {
				tempTime = 700;
			}
			gunCosts[type] = tempTime;
			tempTime = (tempTime - 25) / 25;
			
			PackedSprite sprite = myDullPriceTag.GetComponent<PackedSprite>();
			sprite.PlayAnim(tempTime);
			
			sprite = myPriceTag.GetComponent<PackedSprite>();
			sprite.PlayAnim(tempTime);
		}
		
		
		// A new level comes every 150 whole units of grid run time (25 * 6). Comparing with
		// survivalLevel keeps the raise to once per level, even though the truncated time matches
		// on many frames.
		if(PlayerProfile.instance.Level == 0 && (int)(myGrid.fRunTime) % (25 * 6)  == 0 && (int)(myGrid.fRunTime) / (25 * 6) != survivalLevel) {
			survivalLevel =  (int)(myGrid.fRunTime) / (25 * 6);
			// The raise adds 25 to the already raised cost: 100 becomes 125 at level 1 and then 150
			// at level 2, as a run loaded at that level gets.
			int tempTime = (int)(gunCosts[type]) + 25;
			if(tempTime > 700) {
				tempTime = 700;
			}
			gunCosts[type] = tempTime;
			tempTime = (tempTime - 25) / 25;
			PackedSprite sprite = myDullPriceTag.GetComponent<PackedSprite>();
			sprite.PlayAnim(tempTime);
			
			sprite = myPriceTag.GetComponent<PackedSprite>();
			sprite.PlayAnim(tempTime);
		}
		
		
		if(isCharge) {
			// perCent is the share of the charge still left, with the charge time divided by game
			// speed as in startRecharge. For example, charge 10 at speed 1 with 2.5 left gives
			// 0.25, so frame 16 - 4 = 12, clamped to 0..15.
			float perCent = (okToBuyTime - myGrid.fRunTime) / (gunChargeTime[type] / myGrid.fGameSpeed);
			int cInc = 16 - (int)(16.0f * perCent);
			if(cInc < 0) {
				cInc = 0;
			}
			if(cInc > 15) {
				cInc = 15;
			}
			rechargeAnim.PlayAnim(cInc);
			// Once the deadline passes, the recharge art and the lock are cleared; the check below
			// can lock the card again on the same frame.
			if(okToBuyTime <= myGrid.fRunTime) {
				rechargeFront.active = false;
				rechargeBack.active = false;
				rechargeAnim.gameObject.active = false;
				isCharge = false;
				myChild.active = false;
			}
		}
		
		
		// Outside a recharge the lock follows whether the cost can be paid and the grid can add
		// this gun; during a recharge it stays on.
		if(myChild.active == false && isCharge == false) {
			if(moneyPtr.GetMoney() < gunCosts[type] || myGrid.CouldAddGun(type) == false) {
				myChild.active = true;
			}
		}
		else if(myChild.active == true && isCharge == false) {
			if(moneyPtr.GetMoney() >= gunCosts[type] && myGrid.CouldAddGun(type) == true) {
				myChild.active = false;
			}
		}
		
		// When the money is short, the dull tag is set 1 below the normal tag's z, and otherwise 1
		// above it; only z is changed.
		if(moneyPtr.GetMoney() < gunCosts[type]) {
			if(myDullPriceTag.transform.position.z > myPriceTag.transform.position.z) {
				myDullPriceTag.transform.position = new Vector3(myDullPriceTag.transform.position.x, myDullPriceTag.transform.position.y, myPriceTag.transform.position.z - 1.0f);
			}
		}
		else {
			if(myDullPriceTag.transform.position.z < myPriceTag.transform.position.z) {
				myDullPriceTag.transform.position = new Vector3(myDullPriceTag.transform.position.x, myDullPriceTag.transform.position.y, myPriceTag.transform.position.z + 1.0f);
			}
		}
	}
	
	public void startRecharge() {
		// The deadline is in grid run time, and dividing by game speed shortens the wait: a charge
		// of 10 at speed 2 ends 5 later.
		okToBuyTime = myGrid.fRunTime + gunChargeTime[type] / myGrid.fGameSpeed;
		isCharge = true;
		myChild.active = true;
		selector.active = false;
		
		rechargeFront.active = true;
		rechargeBack.active = true;
		rechargeAnim.gameObject.active = true;
		rechargeAnim.PlayAnim(0);
	}
	
	
	void OnMouseDown() {
		// A locked card ignores clicks, and that includes the whole recharge.
		if(myChild.active == true) {
			return;	
		}
		
		PlayerProfile.instance.ButtonSound();
			
		// The type and cost travel to the money handler as the two floats of a Vector2.
		moneyPtr.TryAndBuy(new Vector2(type, gunCosts[type]), this);
		selector.active = true;
		selector.SendMessage("ShowAt", transform.position);
	}
	
}
