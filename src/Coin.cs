/*
 * A coin drops from a start point to an end point and then waits a limited time to be tapped.
 * Tapping it adds 50 money. Either a tap or a timeout hides the coin and sends "coinTimerReset" to
 * its owner. Times are held as absolute Grid.fRunTime values but saved as seconds remaining. On
 * pause and destroy, state goes to PlayerPrefs under "guncoin" + id + num, and Load reads it back.
 * Awake must run before Load, and SetId must supply the owner before the coin can expire or be
 * picked up.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

	
	public Transform myTransform;
	
	public AudioSource dropSound;
	public AudioSource pickupSound;
	
	private int myId = 500;
	private int mynum = 1;
	
	// Use this for initialization
	void Awake () {
		myTransform = transform;
		myGrid = Grid.instance;
	}
	
	// Start is called once before the first execution of Update after the MonoBehaviour is created
	void Start () {
		GameObject gameObj = GameObject.Find("MoneyHandling");
		moneyHandling = gameObj.GetComponent<MoneyHandler>();
		halfLife = moneyHandling.GetCoinLifeTime();
	}
	
		/// <summary>
		/// Reads keys written under idtoload but keeps newid for later saves. Missing position keys
		/// fall back to the current position.
		/// </summary>
		public void Load(int idtoload, int newid, int num) {
		myId = newid;
		mynum = num;
		string mykey = "guncoin" + idtoload + num;
		int myactive = GameSaving.GetInt(mykey + "_active", 0);
		if (myactive > 0) {
			bActive = true;
			gameObject.active = true;
			float myx;
			float myy;
			float myz;
			myx = GameSaving.GetFloat(mykey + "_x", myTransform.position.x);
			myy = GameSaving.GetFloat(mykey + "_y", myTransform.position.y);
			myz = GameSaving.GetFloat(mykey + "_z", myTransform.position.z);
			myTransform.position = new Vector3(myx, myy, myz);
			
			myx = GameSaving.GetFloat(mykey + "_Endx", myTransform.position.x);
			myy = GameSaving.GetFloat(mykey + "_Endy", myTransform.position.y);
			myz = GameSaving.GetFloat(mykey + "_Endz", myTransform.position.z);
			myEndPos = new Vector3(myx, myy, myz);			
			int tmpmoving = GameSaving.GetInt(mykey + "_isMoving", 0);
			if (tmpmoving > 0) {
				moved = true;
			} else {
				moved = false;
			}
			
			// Seconds remaining become an absolute time again: a saved 3.5 at fRunTime 100 gives
			// lifeTime 103.5. A negative value is clamped to 0, so the coin expires as soon as
			// time advances.
			float lifetm = GameSaving.GetFloat(mykey + "_lifetime", 0f);
			if (lifetm < 0f) {
				lifetm = 0f;
			}
			lifeTime = myGrid.fRunTime + lifetm;
		} else {
			bActive = false;
			gameObject.active = false;
		}
	}
	private void Save() {
		string mykey = "guncoin" + myId + mynum;
		if (bActive) {
			PlayerPrefs.SetInt(mykey + "_active", 1);
			PlayerPrefs.SetFloat(mykey + "_x", myTransform.position.x);
			PlayerPrefs.SetFloat(mykey + "_y", myTransform.position.y);
			PlayerPrefs.SetFloat(mykey + "_z", myTransform.position.z);
			
			PlayerPrefs.SetFloat(mykey + "_Endx", myEndPos.x);
			PlayerPrefs.SetFloat(mykey + "_Endy", myEndPos.y);
			PlayerPrefs.SetFloat(mykey + "_Endz", myEndPos.z);
			if (moved) {
				PlayerPrefs.SetInt(mykey + "_isMoving", 1);
			} else {
				PlayerPrefs.SetInt(mykey + "_isMoving", 0);
			}
			
			// While the coin is still falling this figure has no use, because Update resets
			// lifeTime on landing.
			float lifetm = lifeTime - myGrid.fRunTime;
			PlayerPrefs.SetFloat(mykey + "_lifetime", lifetm);
		} else {
			PlayerPrefs.SetInt(mykey + "_active", 0);
		}
	}
	private void OnApplicationPause() {
		Save();
	}
	private void OnDestroy() {
		Save();
	}
	
	
	public void SetId(int id, int num, GameObject owner) {
		myParent = owner;
		myId = id;
		mynum = num;
	}

	// Update is called once per frame
	void Update () {
		if (myGrid.GamePaused) {
			return;
		}
		if (moved) {
			Vector3 mypos = myTransform.position;
			// Fall speed in units per second, scaled down on smaller devices to 498 on
			// iPhoneRetina and 252 on iPhone. At 0.02 s per frame the default drops 12 units.
			float offset = 600f;

            if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
            {
                offset *= 0.83f;
            }
            else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
            {
                offset *= 0.42f;
            }


			mypos.y -= offset * Time.deltaTime;
			myTransform.position = mypos;
			// Snapping to the end point stops overshoot. The lifetime starts only on landing:
			// halfLife 5 at fGameSpeed 2 gives 10 seconds.
			if (mypos.y <= myEndPos.y) {
				myTransform.position = myEndPos;
				moved = false;
				lifeTime = myGrid.fRunTime + halfLife * myGrid.fGameSpeed;
			}
		} else {

            // While level 1 shows tutorial step 2, the coin never expires, so the player can still
            // tap it.
            if (PlayerProfile.instance.Level == 1 && (Grid.instance.TutorialPop.GetComponent<TutorialPop>().showing && Grid.instance.TutorialPop.GetComponent<TutorialPop>().currTut == 2))
            {
                return;
            }

			if (myGrid.fRunTime > lifeTime) {
				gameObject.active = false;
				bActive = false;	
				myParent.SendMessage("coinTimerReset");
			}
		}
	}
	
	
	public void AddCoin(Vector3 startPos, Vector3 endPos) {
		// Scales against a 640-pixel reference height, so a 1280-pixel-high screen doubles the
		// coin.
		float scalePercent = Screen.height / 640f;
		gameObject.transform.localScale = new Vector3(scalePercent, scalePercent, scalePercent);

		gameObject.active = true;

        if (PlayerProfile.instance.pSoundOn > 0)
        {
            dropSound.Play();
        }

		myTransform.position = startPos;
		myEndPos = endPos;
		moved = true;
		bActive = true;
	}
	
	
	void OnMouseDown() {
		// Taps count only while the grid state is 0. A coin that is still falling can also be
		// picked up.
		if (myGrid.state != 0) {
			return;	
		}
        if (PlayerProfile.instance.pSoundOn > 0)
        {
            pickupSound.Play();
        }

        if (PlayerProfile.instance.Level == 1 && (Grid.instance.TutorialPop.GetComponent<TutorialPop>().showing && Grid.instance.TutorialPop.GetComponent<TutorialPop>().currTut == 2))
        {
            Grid.instance.TutorialPop.GetComponent<TutorialPop>().Hide();
        }

		moneyHandling.AddMoney(50);
		gameObject.active = false;
		bActive = false;	
		myParent.SendMessage("coinTimerReset");
	}
	


	private MoneyHandler moneyHandling;
	private Vector3 myEndPos;
	private bool moved;
	private float lifeTime;
	private float halfLife;
	private GameObject myParent;
	private Grid myGrid;
	private bool bActive;
}
