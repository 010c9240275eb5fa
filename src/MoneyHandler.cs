using UnityEngine;

/// <summary>
/// The in-game money and its HUD text, the card picked for placing, the roadie's upgrade mode, the
/// unlock shown after a win and level 1's card tutorials. It saves its money like the other in-game
/// objects and gets it back when a suspended level is rebuilt.
/// </summary>
public class MoneyHandler : MonoBehaviour
{
	private static MoneyHandler s_Instance = null;
	/// <summary>
	/// The instance is found lazily through a scene search on first access.
	/// </summary>
	public static MoneyHandler instance {
		get {
			if (s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(MoneyHandler)) as MoneyHandler;
			}
			return s_Instance;
		}
	}

	public TextMesh moneyText;
	public int survivalLevel;
	public bool pDoingUnlock;

	private int money;
	private int cashValue;
	private float coinLifeTime;
	private bool bWantToPlace;
	private int buyType;
	private int buyCost;
	private GunBuyButton buyCard;
	private GameObject selector;
	private int roadieCount;
	private int unlockId = -1;
	private Unlock unlock;

	void Awake()
	{
		selector = GameObject.Find("CardSelect");
	}

	void Start()
	{
		if (PlayerProfile.instance.doLoad)
		{
			survivalLevel = GameSaving.GetInt("MoneyHandler_SurvivalLevel", 0);
			SetMoney(GameSaving.GetInt("MoneyHandler_Money", money));
		}
	}

	void Update()
	{
		// Survival prices step up every 150 seconds of run time.
		if (PlayerProfile.instance.Level == 0)
		{
			survivalLevel = (int)(Grid.instance.fRunTime) / 150;
		}
		// Level 1: once the money tree tutorial is done, the makeup remover card is pointed at as
		// soon as it can be bought.
		if (PlayerProfile.instance.Level == 1 && PlayerProfile.instance.shownTutorial[4] == 1 && !Tutorial().showing && money >= Grid.instance.GetGunCost(Constants.GUN_MakeupRemover))
		{
			Tutorial().Show(5, Grid.instance.buttonRefs[Constants.GUN_MakeupRemover - 1].transform.position);
		}
	}

	TutorialPop Tutorial()
	{
		return Grid.instance.TutorialPop.GetComponent<TutorialPop>();
	}

	public void SetMoney(int amount)
	{
		money = amount;
		moneyText.text = "" + money;
	}

	public int GetMoney()
	{
		return money;
	}

	public void AddMoney(int amount)
	{
		SetMoney(money + amount);
		// Level 1: the first coin picked up points at the money tree card.
		if (PlayerProfile.instance.Level == 1 && !Tutorial().showing)
		{
			Tutorial().Show(3, Grid.instance.buttonRefs[Constants.GUN_MoneyTree - 1].transform.position);
		}
	}

	public void AddSoldGunMoney(int amount)
	{
		SetMoney(money + amount);
	}

	public void RemoveMoneyForUpgrade(int amount)
	{
		SetMoney(money - amount);
	}

	public void SetCashValue(int value)
	{
		cashValue = value;
	}

	public void SetCoinLifeTime(float lifeTime)
	{
		coinLifeTime = lifeTime;
	}

	public float GetCoinLifeTime()
	{
		return coinLifeTime;
	}

	/// <summary>
	/// Picks the card's defence for placing: x of gun is the type and y the cost.
	/// </summary>
	public void TryAndBuy(Vector2 gun, GunBuyButton card)
	{
		buyType = (int)gun.x;
		buyCost = (int)gun.y;
		buyCard = card;
		bWantToPlace = true;
		// Level 1: picking the money tree points at the board.
		if (PlayerProfile.instance.Level == 1 && buyType == Constants.GUN_MoneyTree && (!Tutorial().showing || Tutorial().currTut == 3))
		{
			Tutorial().Show(4, Grid.instance.GridToLoc(2, 2));
		}
	}

	public bool WantToPlace()
	{
		return bWantToPlace;
	}

	/// <summary>
	/// Takes the picked card's cost and starts its recharge. Returns the type placed, or 0 when the
	/// money no longer covers it.
	/// </summary>
	public int PlaceAt(int row, int col)
	{
		if (money < buyCost)
		{
			UnselectGun();
			return 0;
		}
		SetMoney(money - buyCost);
		bWantToPlace = false;
		buyCard.startRecharge();
		return buyType;
	}

	public void UnselectGun()
	{
		bWantToPlace = false;
		selector.active = false;
	}

	/// <summary>
	/// Half of the cost for each level the gun has reached.
	/// </summary>
	public int GetSellCost(int type, int level)
	{
		return (int)Grid.instance.GetGunCost(type) * level / 2;
	}

	/// <summary>
	/// The cost times the current level, or -1 where the gun cannot go higher.
	/// </summary>
	public int GetUpgradeCost(int type, int level)
	{
		if (level >= 3 || type == Constants.GUN_Security || type == Constants.GUN_MoneyTree || type == Constants.GUN_Gum || type == Constants.GUN_HairCurler || type == Constants.GUN_MakeupBomb || type == Constants.GUN_Math || type == Constants.GUN_Mirror || type == Constants.GUN_Springboard || type == Constants.GUN_Stinkbomb)
		{
			return -1;
		}
		return (int)Grid.instance.GetGunCost(type) * level;
	}

	/// <summary>
	/// Left to the roadie's button: turns upgrade mode on and off. The roadie's tutorial paused the
	/// game, and a tap on her ends it. The in-game menu, closed during upgrade mode, left the game
	/// paused: its speed comes back when upgrade mode ends, as IGMPop gives it back.
	/// </summary>
	public void RoadieTouched()
	{
		PlayerProfile.instance.ButtonSound();
		if (Tutorial().showing && Tutorial().currTut == 7)
		{
			Tutorial().Hide();
			Grid.instance.GamePaused = false;
		}
		bool upgrading = !Grid.instance.bDoingUpgrades;
		Grid.instance.SetRoadieActive(upgrading);
		Grid.instance.UpgradeTime(upgrading);
		if (upgrading)
		{
			UnselectGun();
		}
		else if (Grid.instance.GamePaused && !Grid.instance.bIGMPause)
		{
			if (Grid.instance.fGameSpeed != 1.0f)
			{
				FastForward();
			}
			else
			{
				NormalSpeed();
			}
		}
	}

	public void RoadieCount(int count)
	{
		roadieCount = count;
	}

	public void FastForward()
	{
		Grid.instance.FastForward();
	}

	public void NormalSpeed()
	{
		Grid.instance.NormalSpeed();
	}

	/// <summary>
	/// Sets up the unlock on the level-over popup: a gun's blueprint, which makes the gun the
	/// player's, or a groupie's centerfold.
	/// </summary>
	public void UpdateText(int unlocked)
	{
		unlockId = unlocked;
		pDoingUnlock = true;
		unlock = FindObjectOfType(typeof(Unlock)) as Unlock;
		if (unlocked < 18)
		{
			if (PlayerProfile.instance.gunlocked[unlocked] == 0)
			{
				PlayerProfile.instance.gunlocked[unlocked] = 1;
				PlayerProfile.instance.numGunsUnlocked++;
			}
			unlock.SetupGun(unlocked + 1);
		}
		else
		{
			unlock.SetupGroupie(unlocked);
		}
	}

	public void showUnlock()
	{
		unlock.myParticles.active = true;
		if (unlockId < 18)
		{
			unlock.blueprint.gameObject.active = true;
		}
		else
		{
			unlock.centerfold.gameObject.active = true;
			Grid.instance.shannon.VoCenterfold(unlockId);
		}
	}

	public void HideUnlockParticles()
	{
		if (unlock != null)
		{
			unlock.StopParticles();
		}
	}

	public void RemoveUnlock()
	{
		unlock.blueprint.gameObject.active = false;
		unlock.centerfold.gameObject.active = false;
	}

	/// <summary>
	/// Posts the player's result while signed in.
	/// </summary>
	public void facebookPost()
	{
		if (FacebookAndroid.isSessionValid())
		{
			if (PlayerProfile.instance.Level == 0)
			{
				FacebookAndroid.postMessage("I handled " + Grid.instance.getSurvivalKills() + " groupies in survival mode.");
			}
			else
			{
				int stars = Grid.instance.starsEarned;
				if (stars > 3)
				{
					stars -= 3;
				}
				FacebookAndroid.postMessage("I finished level " + PlayerProfile.instance.Level + " with " + stars + " stars.");
			}
		}
	}

	void OnApplicationPause()
	{
		Save();
	}

	void OnDestroy()
	{
		Save();
	}

	private void Save()
	{
		PlayerPrefs.SetInt("MoneyHandler_Money", money);
		PlayerPrefs.SetInt("MoneyHandler_SurvivalLevel", survivalLevel);
	}
}
