/*
 * Drives one placed unit on the lane grid, with its behaviour chosen by the integer type: straight
 * and double shooters, a cake launcher, a mud thrower, a coin-producing money tree, hair curler
 * and springboard traps, makeup and stink bombs, a sprinkler, gum, and mirror and security guns.
 * Awake creates the pooled BubbleProj projectiles and SetAttrib hands them stats. Activate then
 * places the gun in a Grid cell, and from there Update runs a per-type state machine on the shared
 * state field, timed against Grid.fRunTime and the PackedSprite animation. Other objects drive it
 * through Hurt, Disable, Trap, Spring, Explode, IAmHot, SecurityBlock, Upgrade and coinTimerReset.
 * Save stores timers as offsets from the run clock and Load rebases them, so the crowns and the
 * restored animation match the saved level only if Load runs before Start.
 */
using UnityEngine;

public class Gun : MonoBehaviour
{
	public GameObject BubblePrefab;
	public PackedSprite playerSprite;
	/// <summary>
	/// Seconds between shots or money tree cycles, copied from myAttrib.attackSpeed in Activate and
	/// Load.
	/// </summary>
	float spawnRate = 0.0f;
	public GunAttributes myAttrib;
	/// <summary>
	/// Current health, reset to myAttrib.hitPoints by Activate; Hurt takes the gun off the board
	/// once it reaches zero or below.
	/// </summary>
	float hitPoints = 8.0f;
	/// <summary>
	/// Full length of the current disable, used as the denominator of the progress bar fraction.
	/// </summary>
	float pDisabledLength = 5.0f;
	/// <summary>
	/// Pooled projectiles created in Awake; only myBubble1 and myBubble2 are assigned in this
	/// class.
	/// </summary>
	BubbleProj myBubble1;
	BubbleProj myBubble2;
	BubbleProj myBubble3;
	public Coin myCoin;
	public Grid myGrid;
	public int type;
	
	public GameObject myChild;
	
	/// <summary>
	/// Set only in Hurt, so the half-health sound plays at most once for this component.
	/// </summary>
	bool playedWallHalf = false;
	public AudioSource soundClip1;
	public AudioSource soundClip2;
	public AudioSource soundClip3;
	
	public int gunlevel = 1;
	Transform myTransform;
	/// <summary>
	/// Absolute Grid.fRunTime at which the gun may fire or the money tree may advance; like the
	/// other timer fields, Save stores it relative to the run clock.
	/// </summary>
	float nextSpawn;
	/// <summary>
	/// Run time after which Upgrade is allowed again.
	/// </summary>
	float upgradeDelay;
	/// <summary>
	/// Run time at which a sprung springboard plays its reset animation.
	/// </summary>
	float pSpringDelay = 0.0f;
	/// <summary>
	/// For the mud gun, true from the start of the throw animation until the projectile is released
	/// when that animation ends.
	/// </summary>
	bool isShooting = false;
	public int myRow;
	public int myCol;
	/// <summary>
	/// Groupie held by a hair curler after Trap; it receives HairCurled when the hold ends, or when
	/// the gun is removed or destroyed in state 1 or 2.
	/// </summary>
	Groupie whoIHave = null;
	float pDownTime = 0.0f;
	bool pDisabled = false;
	public int myId;
	bool bCharging = false;
	/// <summary>
	/// Run time at which the makeup bomb finishes charging or the sprinkler next fires.
	/// </summary>
	float bChargeTime;
	/// <summary>
	/// For gum, the absolute run time at which fading begins; Activate sets it 50 seconds ahead.
	/// </summary>
	float pLifeTime = 60.0f;
	/// <summary>
	/// Per-type state read by Update and isBusy: negative values mean armed or charging (hair
	/// curler -1; makeup bomb -2, then -1), 0 means idle, and positive values mark a busy phase.
	/// </summary>
	int state = 0;
	
	/// <summary>
	/// Set by Load so that Start shows the saved crowns and the first Update replays loadanim at
	/// loadframe.
	/// </summary>
	bool doLoad = false;
	int loadanim = 0;
	int loadframe = 0;
	
	/// <summary>
	/// Logical placement flag that Save writes as the _active key; it is separate from the
	/// GameObject's own active state.
	/// </summary>
	bool bActive = false;
	
	public UIProgressBar progressBar;
	
	public GameObject crownBack;
	public GameObject crownFront;
	
	public GameObject securityHearts;

	/// <summary>
	/// Run time at which the gum fade began.
	/// </summary>
	float currTime;

	/// <summary>
	/// Reads type, so type must already be set on the component before Awake runs. One-projectile
	/// types get myBubble1, two-projectile types get myBubble1 and myBubble2, and every other type
	/// gets none, leaving those fields null.
	/// </summary>
	void Awake()
	{
		myTransform = transform;
		myGrid = Grid.instance;
		playerSprite = gameObject.GetComponent("PackedSprite") as PackedSprite;
		
		if (type==Constants.GUN_MakeupRemover || type==Constants.GUN_MakeupCannon || type==Constants.GUN_Mud || type==Constants.GUN_Slime || type==Constants.GUN_ChampShooter)
		{
			GameObject b = (GameObject) Instantiate(BubblePrefab);
			myBubble1 = b.GetComponent<BubbleProj>();
			myBubble1.SetActive(false);
		} else if (type == Constants.GUN_DoubleMakeup || type==Constants.GUN_DoubleSlime || type==Constants.GUN_CakeLauncher)
		{
			GameObject b = (GameObject) Instantiate(BubblePrefab);
			myBubble1 = b.GetComponent<BubbleProj>();
			myBubble1.SetActive(false);
			b = (GameObject) Instantiate(BubblePrefab);
			myBubble2 = b.GetComponent<BubbleProj>();
			myBubble2.SetActive(false);
		}
	}
	
	/// <summary>
	/// doLoad is seen here only if Load was called before Start ran. It decides whether the crowns
	/// are hidden, or restored to crown animation 0 for level 2 and animation 1 for level 3.
	/// </summary>
	void Start()
	{
		if (type == Constants.GUN_Security)
		{
			securityHearts.active=false;
		}
		
		if (type ==Constants.GUN_MoneyTree)
		{
			// The coin's renderer is hidden for every money tree, loaded or not; only a fresh tree
			// also deactivates the coin object.
			myCoin.GetComponent<Renderer>().enabled = false;
		}
		if (doLoad == false)
		{
			if (type ==Constants.GUN_MoneyTree)
			{
				myCoin.gameObject.SetActive(false);
			}
			if (crownFront != null)
				{
					crownFront.SetActive(false);			
				}
			if (crownBack != null)
				{
					crownBack.SetActive(false);			
				}
		} else
		{
			if (gunlevel > 1)
			{
				if (crownFront != null && crownBack != null)
				{
					if (gunlevel == 2)
					{
						
						crownFront.SetActive(true);			
						crownBack.SetActive(true);
						crownFront.GetComponent<PackedSprite>().PlayAnim(0);
						crownBack.GetComponent<PackedSprite>().PlayAnim(0);
						
					}
					else if (gunlevel == 3)
					{
						crownFront.SetActive(true);			
						crownBack.SetActive(true);
						crownFront.GetComponent<PackedSprite>().PlayAnim(1);
						crownBack.GetComponent<PackedSprite>().PlayAnim(1);
						
					}
				}
			} else
			{
				if (crownFront != null && crownBack != null)
				{
					crownFront.SetActive(false);			
					crownBack.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Restores a gun from keys built as "gun"+id plus a suffix (id 3 reads gun3_x, gun3_hp and so
	/// on) and registers it in its grid cell; an _active value of 0, or a missing one, deactivates
	/// it instead. Time fields were stored relative to the old run clock and are rebased on the
	/// current Grid.fRunTime. Negative offsets are clamped to 0 so overdue timers fire at once: a
	/// saved _nextspawn of 5 at fRunTime 100 gives nextSpawn 105. realid becomes myId, which Save
	/// uses for its key.
	/// </summary>
	public void Load(int id, int realid)
	{
		string key = "gun"+id;
		myId = realid;
		int value = GameSaving.GetInt(key + "_active", 0);
		if (value > 0)
		{
			bActive = true;
	    	gameObject.SetActive(true);
			
	    	float x = GameSaving.GetFloat(key + "_x", myTransform.position.x);
	    	float y = GameSaving.GetFloat(key+ "_y", myTransform.position.y);
	    	float z = GameSaving.GetFloat(key+ "_z", myTransform.position.z);
	    	
	    	myTransform.position = new Vector3(x,y,z);
			
			state = GameSaving.GetInt(key+"_state");
			
			gunlevel = GameSaving.GetInt(key+"_gunlevel", 1);
			
			doLoad = true;
			loadanim = GameSaving.GetInt(key+"_anim", 0);
			loadframe = GameSaving.GetInt(key+"_animframe", 0);
			
			value = GameSaving.GetInt(key+"_isShoot", 0);
			if (value > 0)
			{
				isShooting = true;
			} else
			{
				isShooting = false;
			}
			
			myRow =  GameSaving.GetInt(key+"_row");
			myCol =  GameSaving.GetInt(key+"_col");
			
			// Must come after reading _row and _col so the grid registers the saved cell.
			myGrid.SetGunAt(myRow, myCol, this);
			
			hitPoints =  GameSaving.GetFloat(key+"_hp", 8.0f);
			value = GameSaving.GetInt(key+"_disabled", 0);
			if (value > 0)
			{
				pDisabled = true;
			} else
			{
				pDisabled = false;
			}
			// A restored sprinkler that is not disabled registers with the grid here, just as Activate
			// does for a newly placed one.
			if (type==Constants.GUN_Sprinkler && !pDisabled)
			{
				myGrid.AddSprinkler();
			}
			
			float delay = GameSaving.GetFloat(key + "_nextspawn");
			if (delay < 0.0f) { delay = 0.0f; }
			nextSpawn = myGrid.fRunTime + delay;
			
			delay = GameSaving.GetFloat(key + "_springdelay");
			if (delay < 0.0f) { delay = 0.0f; }
			pSpringDelay = myGrid.fRunTime + delay;
			
			delay = GameSaving.GetFloat(key + "_upgradedelay");
			if (delay < 0.0f) { delay = 0.0f; }
			upgradeDelay = myGrid.fRunTime + delay;
			
			delay = GameSaving.GetFloat(key + "_downtime");
			if (delay < 0.0f) { delay = 0.0f; }
			pDownTime = myGrid.fRunTime + delay;
			
			pLifeTime = GameSaving.GetFloat(key+"_gumLifeTime", 60.0f);
			
			// currTime is when the fade began, so its saved offset is the time already faded and
			// stays negative.
			delay = GameSaving.GetFloat(key+"_gumCurrTime", 0.0f);
			if (delay > 0.0f) { delay = 0.0f; }
			currTime = myGrid.fRunTime + delay;
			
			
			delay = GameSaving.GetFloat(key+"_chargetime");
			if (delay < 0.0f) { delay = 0.0f; }
			bChargeTime = myGrid.fRunTime + delay;
			
			pDisabledLength = GameSaving.GetFloat(key+"_downtimemax", 5.0f);
			
    		// The bar starts hidden and is shown again only when the restored gun is still
    		// disabled.
    		progressBar.Value = 0.0f;
	    	progressBar.Hide(true);
			
			if (pDisabled)
			{
				// Fraction of the disable still remaining, clamped to 0..1: 3 seconds left of 5
				// gives 0.6.
				float p1 = pDownTime - myGrid.fRunTime;
            	float p = p1 / pDisabledLength;
            	if (p > 1.0f)
            	{
            	    p = 1.0f;	
            	} else if (p < 0.0f)
            	{
            	    p = 0.0f;	
            	}
            	
            	progressBar.Value = p;
	    		progressBar.Hide(false);
			}
	
			// spawnRate comes from the attributes here, so myAttrib must be set before Load runs.
			spawnRate = myAttrib.attackSpeed;
	
			if (type==Constants.GUN_MakeupRemover || type==Constants.GUN_MakeupCannon || type==Constants.GUN_Mud || type==Constants.GUN_Slime || type==Constants.GUN_ChampShooter)
			{
				myBubble1.Load(id, realid, 1);
				myBubble1.SetRow(myRow);
				myBubble1.SetInfo(myAttrib.projSpeed, type, myAttrib.attackPower, myId, 1);
			} else if (type == Constants.GUN_MoneyTree)
			{
				myCoin.SetId(myId,1,gameObject);
				myCoin.Load(id, realid, 1);
			} else if (type == Constants.GUN_DoubleMakeup || type==Constants.GUN_DoubleSlime || type==Constants.GUN_CakeLauncher)
			{
				myBubble1.Load(id, realid, 1);
				myBubble1.SetRow(myRow);
				myBubble1.SetInfo(myAttrib.projSpeed, type, myAttrib.attackPower, myId, 1);
				myBubble2.Load(id, realid, 2);
				myBubble2.SetRow(myRow);
				myBubble2.SetInfo(myAttrib.projSpeed, type, myAttrib.attackPower, myId, 2);
			}
			
			
			// Power scales by 1 + (level-1)*0.5 and is truncated to an int: attackPower 3 gives 4
			// at level 2 (4.5 truncated) and 6 at level 3.
			if (gunlevel>1)
			{
				float mod = (gunlevel-1)*0.5f;
				int power = (int) (myAttrib.attackPower + mod * myAttrib.attackPower);
				if (type==Constants.GUN_MakeupRemover || type==Constants.GUN_MakeupCannon || type==Constants.GUN_Mud || type==Constants.GUN_Slime || type==Constants.GUN_ChampShooter)
				{
					myBubble1.GunUpdated(power, gunlevel);
				} else if (type == Constants.GUN_DoubleMakeup || type==Constants.GUN_DoubleSlime || type==Constants.GUN_CakeLauncher)
				{
					myBubble1.GunUpdated(power, gunlevel);
					myBubble2.GunUpdated(power, gunlevel);
				}
			}
				
			
		} else
		{
			bActive = false;
	    	gameObject.SetActive(false);
		}
	
	}
	
	
	/// <summary>
	/// Clears only the logical flag, so a later Save writes _active 0 while the object stays in the
	/// scene.
	/// </summary>
	public void LevelOverDeactivate()
	{
		bActive = false;
		
	}
	
	/// <summary>
	/// Writes through PlayerPrefs under "gun"+myId. Absolute run-clock timers are stored as offsets
	/// (nextSpawn 105 at fRunTime 100 saves 5) so that Load can rebase them. An inactive gun stores
	/// only _active 0 and leaves its other keys as they were.
	/// </summary>
	void Save()
	{
		string key = "gun"+myId;
		
		if (bActive)
		{
		PlayerPrefs.SetInt(key+"_active", 1);
	    PlayerPrefs.SetFloat(key+"_x", myTransform.position.x);
	    PlayerPrefs.SetFloat(key+"_y", myTransform.position.y);
	    PlayerPrefs.SetFloat(key+"_z", myTransform.position.z);
		
		
		PlayerPrefs.SetInt(key+"_state", state);
		
		
		PlayerPrefs.SetInt(key+"_gunlevel", gunlevel);
		
		PlayerPrefs.SetFloat(key+"_gumLifeTime",pLifeTime);
		PlayerPrefs.SetFloat(key+"_gumCurrTime",currTime-myGrid.fRunTime);
		
		// Gum always saves animation 0 at frame 0; every other type saves its current animation
		// index and frame for Update to replay.
		if (type != Constants.GUN_Gum && playerSprite.GetCurAnim() != null)
		{
			PlayerPrefs.SetInt(key+"_anim",playerSprite.GetCurAnim().index);
			PlayerPrefs.SetInt(key+"_animframe",playerSprite.GetCurAnim().GetCurPosition());
		} else
		{
			PlayerPrefs.SetInt(key+"_anim",0);
			PlayerPrefs.SetInt(key+"_animframe",0);
		}
		
		if (isShooting)
		{
			PlayerPrefs.SetInt(key+"_isShoot",1);
		} else
		{
			PlayerPrefs.SetInt(key+"_isShoot",0);
		}
		
		PlayerPrefs.SetInt(key+"_row", myRow);
		PlayerPrefs.SetInt(key+"_col", myCol);
		
	    
		PlayerPrefs.SetFloat(key+"_hp", hitPoints);
		if (pDisabled)
		{
			PlayerPrefs.SetInt(key+"_disabled", 1);
		} else
		{
			PlayerPrefs.SetInt(key+"_disabled", 0);
		}
		
		PlayerPrefs.SetFloat(key+"_nextspawn", nextSpawn - myGrid.fRunTime);
		PlayerPrefs.SetFloat(key+"_chargetime", bChargeTime - myGrid.fRunTime);
		PlayerPrefs.SetFloat(key+"_springdelay", pSpringDelay - myGrid.fRunTime);
		PlayerPrefs.SetFloat(key+"_upgradedelay", upgradeDelay - myGrid.fRunTime);
		
		PlayerPrefs.SetFloat(key+"_downtime", pDownTime - myGrid.fRunTime);
		PlayerPrefs.SetFloat(key+"_downtimemax", pDisabledLength);
		} else
		{
			PlayerPrefs.SetInt(key+"_active", 0);
		}
	}
	
	public void SetZ(float newz)
	{
		myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, newz);
	}
	
	/// <summary>
	/// Restores the row depth from the same nine-entry table as Activate, so myRow must be 0..8;
	/// unlike Activate, it adds no 0.2 for gum or security.
	/// </summary>
	public void ResetZ()
	{
		float[] rows = { -8.0f, -7.0f, -6.0f, -5.0f, -4.0f, -3.0f, -2.0f, -1.0f, 0.0f}; 
		myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, rows[myRow]);	
	}
	
	/// <summary>
	/// Saving on pause and on destroy keeps the stored state current when the app is suspended or
	/// the scene unloads.
	/// </summary>
	void OnApplicationPause()
	{
		Save();
	}
	
	void OnDestroy()
	{
		Save();
	}
	
	public void SetActive(bool active)
	{
		gameObject.SetActive(active);
	}
	
	/// <summary>
	/// Reports the GameObject state, which can differ from isActive after LevelOverDeactivate.
	/// </summary>
	public bool GetActive()
	{
		return gameObject.activeSelf;
	}
	
	/// <summary>
	/// Stores the attribute set and id, then passes projectile speed, power and slot number (1 or
	/// 2) to each pooled projectile. It needs the projectiles Awake created, and it must run before
	/// Activate, which reads myAttrib.
	/// </summary>
	public void SetAttrib(GunAttributes attrib, int num)
	{
		myId = num;
		myAttrib = attrib;
		if (type==Constants.GUN_MakeupRemover || type==Constants.GUN_MakeupCannon || type==Constants.GUN_Mud || type==Constants.GUN_Slime || type==Constants.GUN_ChampShooter)
			{
				myBubble1.SetInfo(myAttrib.projSpeed, type, myAttrib.attackPower, myId, 1);
			} else if (type == Constants.GUN_MoneyTree)
			{
				myCoin.SetId(myId,1,gameObject);
			} else if (type == Constants.GUN_DoubleMakeup || type==Constants.GUN_DoubleSlime || type==Constants.GUN_CakeLauncher)
			{
				myBubble1.SetInfo(myAttrib.projSpeed, type, myAttrib.attackPower, myId, 1);
				myBubble2.SetInfo(myAttrib.projSpeed, type, myAttrib.attackPower, myId, 2);
			}
	}
	
	public bool isActive()
	{
		return bActive;	
	}
	
	/// <summary>
	/// Places a fresh level-1 gun at atloc in the given cell. The row picks the z depth from a
	/// nine-entry table: row 3 gives -5.0, or -4.8 for gum and security. Health, timers and crowns
	/// are reset, and the projectiles are hidden and tied to the row. The first shot waits
	/// spawnRate divided by game speed, so attackSpeed 8 at speed 2 gives 4 seconds.
	/// </summary>
	public void Activate(Vector3 atloc, int row, int col, int id)
	{
		bActive = true;
		float[] rows = { -8.0f, -7.0f, -6.0f, -5.0f, -4.0f, -3.0f, -2.0f, -1.0f, 0.0f}; 
		float z = rows[row];
		if (type == Constants.GUN_Gum || type == Constants.GUN_Security)
		{
			z = z + 0.2f;	
		}
		myTransform.position = new Vector3(atloc.x, atloc.y, z);
		pDisabled = false;
		spawnRate = myAttrib.attackSpeed;
		myRow = row;
		myCol = col;
		gameObject.SetActive(true);
		myGrid.SetGunAt(myRow, myCol, this);
		nextSpawn = myGrid.fRunTime + spawnRate/myGrid.fGameSpeed;
		hitPoints = myAttrib.hitPoints;

		// Here pLifeTime is an absolute run time: gum starts fading 50 seconds after placement.
		pLifeTime = myGrid.fRunTime + 50;
		upgradeDelay = myGrid.fRunTime + myAttrib.recharge;

		
		if (type==Constants.GUN_Mirror || type==Constants.GUN_Security)
		{
			state = 0;
			playerSprite.PlayAnim(0);
			if (type == Constants.GUN_Security)
			{
				if (PlayerProfile.instance.pSoundOn > 0)
				{
					soundClip1.Play();
				}
			}
			
		}
		
		gunlevel = 1;
		
		if (crownBack != null && crownFront != null)
		{
			crownFront.SetActive(false);
			crownBack.SetActive(false);
		}
		
		if (progressBar != null)
		{
			progressBar.Value = 0.0f;
			progressBar.Hide(true);
		}
		
		if (type==Constants.GUN_MakeupRemover || type==Constants.GUN_MakeupCannon || type==Constants.GUN_Mud || type==Constants.GUN_Slime || type==Constants.GUN_ChampShooter)
		{
			myBubble1.SetActive(false);
			myBubble1.SetRow(myRow);
			myBubble1.GunUpdated(myAttrib.attackPower, gunlevel);
		} else if (type == Constants.GUN_MoneyTree)
		{
			state = 0;
			playerSprite.PlayAnim(0);
			myCoin.gameObject.SetActive(false);
		} else if (type == Constants.GUN_DoubleSlime || type==Constants.GUN_DoubleMakeup || type==Constants.GUN_CakeLauncher)
		{
			myBubble1.SetActive(false);
			myBubble1.SetRow(myRow);
			myBubble1.GunUpdated(myAttrib.attackPower, gunlevel);
			myBubble2.SetActive(false);
			myBubble2.SetRow(myRow);
			myBubble2.GunUpdated(myAttrib.attackPower, gunlevel);
		}
		
		
		// Sets each type's starting state. The hair curler waits armed at -1. The makeup bomb
		// charges at -2 for half its recharge divided by game speed (recharge 10 at speed 1 gives
		// 5 seconds). The sprinkler registers with the grid.
		if (type == Constants.GUN_HairCurler)
		{
			state = -1;
			playerSprite.PlayAnim(0);
		} else if (type == Constants.GUN_MakeupBomb)
		{
			state = -2;
			bChargeTime = myGrid.fRunTime + myAttrib.recharge*0.5f/myGrid.fGameSpeed;
			playerSprite.PlayAnim(3);
		} else if (type == Constants.GUN_Stinkbomb || type == Constants.GUN_Springboard)
		{
			state = 0;
			playerSprite.PlayAnim(0);
		} else if (type == Constants.GUN_Sprinkler)
		{
			myGrid.AddSprinkler();
			bChargeTime = myGrid.fRunTime/myGrid.fGameSpeed;
			playerSprite.PlayAnim(0);
		} else if (type == Constants.GUN_Gum)
		{
			state = 0;
		}
	}
	
	/// <summary>
	/// Returns -1 for types that never upgrade and for a gun already at level 3. Otherwise it
	/// returns the seconds left before Upgrade succeeds, which is zero or negative once it is
	/// ready.
	/// </summary>
	public float CanUpgrade()
	{
		if (type ==Constants.GUN_Security || type == Constants.GUN_MoneyTree || type == Constants.GUN_Gum || type == Constants.GUN_HairCurler || type == Constants.GUN_MakeupBomb || type == Constants.GUN_Math || type == Constants.GUN_Mirror || type == Constants.GUN_Springboard || type == Constants.GUN_Stinkbomb)
		{
			return -1.0f;
		}
		
		if (gunlevel >= 3)
		{
			return -1.0f;
		}
		
		return (upgradeDelay - myGrid.fRunTime);
	}
	
	/// <summary>
	/// Fraction of the upgrade wait that has passed: recharge 20 with 5 seconds left gives 0.75.
	/// </summary>
	public float UpgradePercentage()
	{
		return (1.0f-((upgradeDelay - myGrid.fRunTime)/myAttrib.recharge));
	}
	
	/// <summary>
	/// Does nothing until the upgrade delay has passed. Otherwise it raises the level, restarts the
	/// delay at recharge divided by game speed, and pushes scaled power to the projectiles. Power
	/// is attackPower times 1.5 at level 2 and times 2 at level 3 (10 becomes 15, then 20), and the
	/// crowns show animation 0, then 1. This method does not check the level itself; CanUpgrade
	/// reports level 3 as the limit.
	/// </summary>
	public void Upgrade()
	{
		if (myGrid.fRunTime >= upgradeDelay)
		{
			gunlevel = gunlevel + 1;
			
			upgradeDelay = myGrid.fRunTime + myAttrib.recharge/myGrid.fGameSpeed;
			
			float 	mod = (gunlevel-1)*0.5f;
			float power = myAttrib.attackPower + mod * myAttrib.attackPower;
			if (type==Constants.GUN_MakeupRemover || type==Constants.GUN_MakeupCannon || type==Constants.GUN_Mud || type==Constants.GUN_Slime || type==Constants.GUN_ChampShooter)
			{
				myBubble1.GunUpdated(power, gunlevel);
			} else if (type == Constants.GUN_DoubleMakeup || type==Constants.GUN_DoubleSlime || type==Constants.GUN_CakeLauncher)
			{
				myBubble1.GunUpdated(power, gunlevel);
				myBubble2.GunUpdated(power, gunlevel);
			}
			
			
			if (crownFront != null && crownBack != null)
			{
				if (gunlevel == 2)
				{
					
					crownFront.SetActive(true);			
					crownBack.SetActive(true);
					crownFront.GetComponent<PackedSprite>().PlayAnim(0);
					crownBack.GetComponent<PackedSprite>().PlayAnim(0);
					
				}
				else if (gunlevel == 3)
				{
					crownFront.SetActive(true);			
					crownBack.SetActive(true);
					crownFront.GetComponent<PackedSprite>().PlayAnim(1);
					crownBack.GetComponent<PackedSprite>().PlayAnim(1);
					
				}
			}
		}
		
	}
	
	/// <summary>
	/// Takes the gun off the board: hides it and its crowns, hides the progress bar, frees its grid
	/// cell and clears the disabled flag. The sprinkler count drops only when the gun is not
	/// disabled, because Disable has already removed it. A hair curler in state 1 or 2 calls
	/// HairCurled on the Groupie it holds.
	/// </summary>
	public void Remove()
	{
		bActive = false;
			gameObject.SetActive(false);
		if (crownFront != null && crownBack != null)
		{
		crownBack.SetActive(false);
		crownFront.SetActive(false);
		}
		
		if (type == Constants.GUN_Sprinkler && !pDisabled)
		{
			myGrid.RemoveSprinkler();
		}
		
		progressBar.Hide(true);
		pDisabled = false;
		myGrid.RemoveGunAt(myRow, myCol);
		if (type == Constants.GUN_HairCurler)
		{
			if (state == 1 || state == 2)
			{
				whoIHave.HairCurled();
			}
		}
	}
	

	/// <summary>
	/// Applies damage and returns true only when this hit destroys the gun; stink bombs and makeup
	/// bombs ignore damage and return false. Between zero and half of max health, security and
	/// mirror guns play the half-health sound once and switch to damaged animations; security uses
	/// its state's animation index plus 3. At zero or below, the same teardown as Remove runs, plus
	/// the security destruction sound.
	/// </summary>
	public bool Hurt(float damage)
	{
		if (type == Constants.GUN_Stinkbomb)
		{
			return false;	
		}
		
		if (type == Constants.GUN_MakeupBomb)
		{
			return false;	
		}
		
		hitPoints = hitPoints - damage;
		if (hitPoints >= 0.0f && hitPoints <= myAttrib.hitPoints /2)
		{
			if (type == Constants.GUN_Security || type == Constants.GUN_Mirror)
			{
				if (playedWallHalf == false)
				{
					playedWallHalf = true;
					if (PlayerProfile.instance.pSoundOn > 0)
					{
						soundClip2.Play();
					}
				}
			}
			
			if (type == Constants.GUN_Security)
			{
				if (state == 0)
				{
					playerSprite.PlayAnim(3);
				} else if (state == 1)
				{
					playerSprite.PlayAnim(4);
				} else if (state == 2)
				{
					playerSprite.PlayAnim(5);
				}
				
			} else if (type == Constants.GUN_Mirror)
			{
				playerSprite.PlayAnim(1);
			}
			
		}
		if (hitPoints <= 0.0f)
		{
			bActive = false;
			gameObject.SetActive(false);
		if (crownFront != null && crownBack != null)
		{
		crownBack.SetActive(false);
		crownFront.SetActive(false);
		}
		
		if (type == Constants.GUN_Sprinkler && !pDisabled)
		{
			myGrid.RemoveSprinkler();
		}
		
			myGrid.RemoveGunAt(myRow, myCol);
			
			if (pDisabled)
			{
				progressBar.Hide(true);
			
				pDisabled = false;
			}
			
			if (type == Constants.GUN_HairCurler)
			{
				if (state == 1 || state == 2)
				{
					whoIHave.HairCurled();
				}
			}
			
			 if (type == Constants.GUN_Security)
           		{
					if (PlayerProfile.instance.pSoundOn > 0)
					{
                	soundClip3.Play();
					}
            	}
			
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Starts the hair curler hold: state 1 makes Update play animation 1, then wait attackSpeed
	/// seconds before calling HairCurled on who.
	/// </summary>
	public void Trap(Groupie who)
	{
		whoIHave = who;
		playerSprite.PlayAnim(1);
		state = 1;
	}
	
	/// <summary>
	/// Kills who at once and tells the grid that its row lost an enemy; Update then moves the
	/// springboard through states 1 to 3 and back to 0.
	/// </summary>
	public void Spring(Groupie who)
	{
		playerSprite.PlayAnim(1);
		state = 1;
		who.Kill();
		myGrid.RemoveEnemy(myRow);
		 if (PlayerProfile.instance.pSoundOn > 0)
		 {
		soundClip1.Play();
		 }
	}
	
	/// <summary>
	/// Acts only from idle state 0: shows the hearts if they are hidden and enters state 2, using
	/// the damaged animation 5 at or below half health. Update returns the gun to state 0 when that
	/// animation ends.
	/// </summary>
	public void IAmHot()
	{
		if (state==0)
		{
			if (securityHearts != null && securityHearts.activeSelf==false)
			{
				securityHearts.SetActive(true);
				securityHearts.GetComponent<PackedSprite>().PlayAnim(0);
			}
			state = 2;
			if (hitPoints <= myAttrib.hitPoints / 2)
			{
				playerSprite.PlayAnim(5);
			} else
			{
				playerSprite.PlayAnim(2);
			}
		}
	}
	
	/// <summary>
	/// Acts only from idle state 0: enters block state 1 with animation 1, or animation 4 at or
	/// below half health.
	/// </summary>
	public void SecurityBlock()
	{
		if (state==0)
		{
			state = 1;
			
			if (hitPoints <= myAttrib.hitPoints / 2)
			{
				playerSprite.PlayAnim(4);
			} else
			{
				playerSprite.PlayAnim(1);
			}
		}
	}
	
	/// <summary>
	/// Moves a gun armed at -1 to state 0, with animation 1 and a sound. State -2 is still charging
	/// and is ignored, and non-negative states are left unchanged. For a makeup bomb, state 0 makes
	/// Update detonate it when the animation ends.
	/// </summary>
	public void Explode()
	{
		if (state <= -1)
		{
			if (state == -2)
			{
				return;
			}
			if (PlayerProfile.instance.pSoundOn > 0)
			{
			soundClip2.Play();
			}
			state = 0;
			playerSprite.PlayAnim(1);
		}
		
	}
	
	/// <summary>
	/// Disables the gun for timer seconds: the animation pauses, a sprinkler leaves the grid's
	/// count, and the bar starts full because pDownTime minus now equals the length. Update then
	/// shows the shrinking fraction and restores the gun after pDownTime.
	/// </summary>
	public void Disable(float timer)
	{
		pDisabledLength = timer;
		pDownTime = timer + myGrid.fRunTime;
		pDisabled = true;
		playerSprite.PauseAnim();
		
		if (type == Constants.GUN_Sprinkler)
		{
			myGrid.RemoveSprinkler();
		}
		
		float p1 = pDownTime - myGrid.fRunTime;
        float p = p1 / pDisabledLength;
        if (p > 1.0f)
        {
            p = 1.0f;	
        } else if (p < 0.0f)
        {
            p = 0.0f;	
        }
	
		progressBar.Value = p;
	    progressBar.Hide(false);
	}

	public float GetDelay()
	{
		return myAttrib.attackSpeed;	
	}

	/// <summary>
	/// True for any positive state; the armed states -1 and -2 count as not busy.
	/// </summary>
	public bool isBusy()
	{
		if (state > 0)
		{
			return true;
		}
		return false;
	}
	
	public bool isDisabled()
	{
		return pDisabled;	
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		// Replays the saved animation and frame once, before the active check.
		if (doLoad)
		{
			doLoad = false;
			playerSprite.PlayAnim(loadanim, loadframe);
		}
		
		
		
		if (gameObject.activeSelf == false)
		{
			return;
		}
		// While disabled, nothing else runs. The bar drains toward 0, and once run time passes
		// pDownTime the gun recovers and a sprinkler is added back.
		if (pDisabled)
		{
			float p1 = pDownTime - myGrid.fRunTime;
            float p = p1 / pDisabledLength;
            if (p > 1.0f)
            {
                p = 1.0f;	
            } else if (p < 0.0f)
            {
                p = 0.0f;	
            }
			
            progressBar.Value = p;
	    	progressBar.Hide(false);
			
			if (myGrid.fRunTime > pDownTime)
		{
			playerSprite.UnpauseAnim();
			pDisabled = false;
			progressBar.Hide(true);
			if (type == Constants.GUN_Sprinkler)
	   		 {
	   		     myGrid.AddSprinkler();   
	   		 }
		}
			
			return;
		}
		// Straight shooters fire when the cooldown has passed and their row has an enemy.
		// nextSpawn restarts whether or not myBubble1 was free, so a projectile still in flight
		// costs a whole cooldown.
		if (type == Constants.GUN_MakeupRemover || type == Constants.GUN_DoubleMakeup || type == Constants.GUN_MakeupCannon || type == Constants.GUN_Slime || type == Constants.GUN_DoubleSlime || type == Constants.GUN_CakeLauncher || type == Constants.GUN_ChampShooter)
		{
			if (isShooting)
			{
				if (playerSprite.IsAnimating() == false)
				{
				}
			} else if (myGrid.fRunTime > nextSpawn && myGrid.isEnemyInRow(myRow) && type != Constants.GUN_CakeLauncher)
			{
						if (myBubble1.GetActive() == false)
						{
							myBubble1.SetActive(true);
							if (type == Constants.GUN_MakeupRemover)
							{
								// Spawn offsets scale with screen height against a 600-pixel base
								// and then by 0.83: 94 becomes about 78.0 at height 600 and about
								// 156.0 at height 1200.
								float offx = 94.0f * (Screen.height/600.0f);
								float offy = 76.0f * (Screen.height/600.0f);
								offx = offx * 0.83f;
								offy = offy * 0.83f;
								myBubble1.SetLoc(new Vector3(myTransform.position.x + offx, myTransform.position.y + offy, myTransform.position.z - 0.25f));
							} else if (type == Constants.GUN_DoubleMakeup)
							{
								float offx = 102.0f * (Screen.height/600.0f);
								float offy = 65.0f * (Screen.height/600.0f);
								offx = offx * 0.83f;
								offy = offy * 0.83f;
								myBubble1.SetLoc(new Vector3(myTransform.position.x + offx, myTransform.position.y + offy, myTransform.position.z - 0.25f));
								// A double gun's second projectile fires only together with the
								// first, and only when it is free itself.
								if (myBubble2.GetActive() == false)
						{
							offx = 106.0f * (Screen.height/600.0f);
							offy = 77.0f * (Screen.height/600.0f);
							offx = offx * 0.83f;
								offy = offy * 0.83f;
							myBubble2.SetActive(true);
							myBubble2.SetLoc(new Vector3(myTransform.position.x + offx, myTransform.position.y + offy, myTransform.position.z - 0.25f));
						}
							} else if (type == Constants.GUN_MakeupCannon)
							{
								float offx = 79.0f * (Screen.height/600.0f);
								float offy = 49.0f * (Screen.height/600.0f);
								offx = offx * 0.83f;
								offy = offy * 0.83f;
								myBubble1.SetLoc(new Vector3(myTransform.position.x + offx, myTransform.position.y + offy, myTransform.position.z - 0.25f));
							} else if (type == Constants.GUN_Slime)
							{
								float offx = 87.0f * (Screen.height/600.0f);
								float offy = 70.0f * (Screen.height/600.0f);
								offx = offx * 0.83f;
								offy = offy * 0.83f;
								myBubble1.SetLoc(new Vector3(myTransform.position.x + offx, myTransform.position.y + offy, myTransform.position.z - 0.25f));
							} else if (type == Constants.GUN_DoubleSlime)
							{
								float offx = 100.0f * (Screen.height/600.0f);
								float offy = 70.0f * (Screen.height/600.0f);
								offx = offx * 0.83f;
				offy = offy * 0.83f;
				myBubble1.SetLoc(new Vector3(myTransform.position.x + offx, myTransform.position.y + offy, myTransform.position.z - 0.25f));
								if (myBubble2.GetActive() == false)
						{
							offx = 105.0f * (Screen.height/600.0f);
							offy = 81.0f * (Screen.height/600.0f);
							offx = offx * 0.83f;
								offy = offy * 0.83f;
							myBubble2.SetActive(true);
							myBubble2.SetLoc(new Vector3(myTransform.position.x + offx, myTransform.position.y + offy, myTransform.position.z - 0.25f));
						}
						} else if (type == Constants.GUN_ChampShooter)
							{
								float offx = 100.0f * (Screen.height/600.0f);
								float offy = 53.0f * (Screen.height/600.0f);
								offx = offx * 0.83f;
				offy = offy * 0.83f;
				myBubble1.SetLoc(new Vector3(myTransform.position.x + offx, myTransform.position.y + offy, myTransform.position.z - 0.25f));
							}
							
						 if (PlayerProfile.instance.pSoundOn > 0)
						 {
							soundClip1.Play();
						 }
						}
				nextSpawn = myGrid.fRunTime + spawnRate;
			} else if (myGrid.fRunTime > nextSpawn && type == Constants.GUN_CakeLauncher)
				{
				// The cake launcher checks the rows above and below, clamped to 0..5: row 0 checks
				// rows 0 and 1, and row 5 checks rows 4 and 5. Its cooldown restarts only when an
				// enemy was found.
				int r1 = myRow-1;
				int r2 = myRow+1;
				if (r1<0)
					{
				r1 = 0;		
					}
				if (r2>5)
					{
				r2 = 5;		
					}
				if (myGrid.isEnemyInRow(r1) || myGrid.isEnemyInRow(r2))
				{
					if (myBubble1.GetActive() == false)
						{
						
							myBubble1.SetActive(true);
							float offx = 103.0f * (Screen.height/600.0f);
								float offy = 42.0f * (Screen.height/600.0f);
								offx = offx * 0.83f;
								offy = offy * 0.83f;
							// Both cakes start on the gun's row and are sent to the neighbouring
							// rows; their z offsets of -1.25 and +0.75 differ from the -0.25 other
							// shooters use.
							myBubble1.SetRow(myRow);
							myBubble1.SetLoc(new Vector3(myTransform.position.x + offx, myTransform.position.y + offy, myTransform.position.z - 1.25f));
							myBubble1.MoveToRow(myRow-1);
							
							if (myBubble2.GetActive() == false)
						{
							 offx = 103.0f * (Screen.height/600.0f);
							offy = 42.0f * (Screen.height/600.0f);
							offx = offx * 0.83f;
								offy = offy * 0.83f;
							myBubble2.SetActive(true);
							myBubble2.SetRow(myRow);
							myBubble2.SetLoc(new Vector3(myTransform.position.x + offx, myTransform.position.y + offy, myTransform.position.z + 0.75f));
							myBubble2.MoveToRow(myRow+1);
						}
							if (PlayerProfile.instance.pSoundOn > 0)
							{
						soundClip1.Play();
							}
						}
						
						
					nextSpawn = myGrid.fRunTime + spawnRate;
				}
				}
		} else if (type == Constants.GUN_Security)
		{
			// Security returns to idle when a block or hot animation ends, using animation 3 at or
			// below half health.
			if (state == 1)
			{
				if (playerSprite.IsAnimating()==false)
				{
					
					state = 0;
					if (hitPoints <= myAttrib.hitPoints / 2)
					{
						playerSprite.PlayAnim(3);
					} else
					{
						playerSprite.PlayAnim(0);
					}
				}
			} else if (state ==2)
			{
				if (playerSprite.IsAnimating()==false)
				{
					state = 0;
					if (hitPoints <= myAttrib.hitPoints / 2)
					{
						playerSprite.PlayAnim(3);
					} else
					{
						playerSprite.PlayAnim(0);
					}
				}
			}
		} else if (type == Constants.GUN_Mud)
		{
			// Mud throws in two steps. When the cooldown has passed, the row has an enemy and the
			// projectile is free, it plays animation 1 and sets isShooting. When that animation
			// ends, it launches the projectile, plays animation 2 and starts the cooldown.
			if (isShooting)
			{
				if (playerSprite.IsAnimating() == false)
				{
					if (myBubble1.GetActive() == false)
						{
							myBubble1.SetActive(true);
								float offx = 103.0f * (Screen.height/600.0f);
								float offy = 74.0f * (Screen.height/600.0f);
								offx = offx * 0.83f;
								offy = offy * 0.83f;
								myBubble1.SetLoc(new Vector3(myTransform.position.x + offx, myTransform.position.y + offy, myTransform.position.z - 0.25f));
						}
					isShooting = false;
					playerSprite.PlayAnim(2);
					nextSpawn = myGrid.fRunTime + spawnRate;
				}
			} else if (myGrid.fRunTime > nextSpawn)
			{
				
				if (myGrid.isEnemyInRow(myRow))
				{
				 if (myBubble1.GetActive() == false)
						{
						 if (PlayerProfile.instance.pSoundOn > 0)
						 {
							soundClip1.Play();
						 }
						isShooting = true;
						playerSprite.PlayAnim(1);
						}
					}
		
				}
		} else if (type==Constants.GUN_MoneyTree)
		{
			// Money tree cycle: state 0 waits for nextSpawn; state 1 adds a coin when the grow
			// animation ends, then waits spawnRate/(3*speed) (12 at speed 1 gives 4 seconds);
			// state 2 then starts animation 3; state 3 moves to 4 when that ends; state 4 waits
			// for coinTimerReset.
			if (state == 0)
			{
				if (myGrid.fRunTime > nextSpawn)
				{
					state = 1;
					playerSprite.PlayAnim(1);
					if (PlayerProfile.instance.pSoundOn > 0)
					{
					soundClip1.Play();
					}
				}
			} else if (state == 1)
			{
				if (playerSprite.IsAnimating() == false)
				{
					myCoin.AddCoin(myTransform.position, myTransform.position);
					state = 2;
					playerSprite.PlayAnim(2);
					nextSpawn = myGrid.fRunTime + (spawnRate/(3.0f*myGrid.fGameSpeed));
				}
			} else if (state == 2)
			{
				if (myGrid.fRunTime > nextSpawn)
				{
					state = 3;
					playerSprite.PlayAnim(3);
					if (PlayerProfile.instance.pSoundOn > 0)
					{
					soundClip2.Play();
					}
				}
			} else if (state == 3)
			{
				if (playerSprite.IsAnimating() == false)
				{
					state = 4;
					playerSprite.PlayAnim(4);
				}
			} else if (state == 4)
			{
	
			}
			
		} else if (type==Constants.GUN_HairCurler)
		{
			// Hair curler: state 1 keeps animation 1 while it plays; state 2 waits attackSpeed,
			// then calls HairCurled on the held Groupie; state 3 returns to armed -1 when its
			// animation ends.
			if (state == 1)
			{
				if (playerSprite.IsAnimating())
			{
				if (playerSprite.GetCurAnim().index != 1)
				{
					playerSprite.PlayAnim(1);
				}
			}
			
			if (playerSprite.IsAnimating() == false)
				{
					state = 2;
					playerSprite.PlayAnim(2);
					nextSpawn = myGrid.fRunTime + myAttrib.attackSpeed;
				}
			
			} else if (state==2)
			{
			if (myGrid.fRunTime > nextSpawn)
			{
				whoIHave.HairCurled();
				state = 3;
				playerSprite.PlayAnim(3);
			}
			
			
			} else if (state==3)
			{
				if (playerSprite.IsAnimating() == false)
				{
					state = -1;
					playerSprite.PlayAnim(0);
				}
			}
			
		} else if (type==Constants.GUN_MakeupBomb)
		{
			// Makeup bomb: state -2 keeps animation 3 until bChargeTime, then arms at -1. After
			// Explode sets state 0, the bomb detonates when animation 1 ends, and state 1 hides it
			// once animation 2 ends.
			if (state==-2)
			{
				if (playerSprite.IsAnimating())
			{
				if (playerSprite.GetCurAnim().index != 3)
				{
					playerSprite.PlayAnim(3);
				}
			}
				if (myGrid.fRunTime > bChargeTime)
				{
					state = -1;
					playerSprite.PlayAnim(0);
				}
			}
			else if (state==0)
			{
				if (playerSprite.IsAnimating())
			{
				if (playerSprite.GetCurAnim().index != 1)
				{
					playerSprite.PlayAnim(1);
				}
			}
				if (playerSprite.IsAnimating() == false)
				{
					
					// The bomb frees its cell first, then deals level-scaled power to its own
					// square and all eight neighbours.
					float power = myAttrib.attackPower;
					if (gunlevel>1)
				{
					float 	mod = (gunlevel-1)*0.5f;
					 power = myAttrib.attackPower + mod * myAttrib.attackPower;
				}
					
					playerSprite.PlayAnim(2);
					myGrid.RemoveGunAt(myRow, myCol);
					myGrid.DamageOnSquare(myRow, myCol, power, type);
					
					myGrid.DamageOnSquare(myRow, myCol-1, power, type);
					myGrid.DamageOnSquare(myRow, myCol+1, power, type);
					myGrid.DamageOnSquare(myRow-1, myCol, power, type);
					myGrid.DamageOnSquare(myRow+1, myCol, power, type);
					myGrid.DamageOnSquare(myRow-1, myCol-1, power, type);
					myGrid.DamageOnSquare(myRow-1, myCol+1, power, type);
					myGrid.DamageOnSquare(myRow+1, myCol-1, power, type);
					myGrid.DamageOnSquare(myRow+1, myCol+1, power, type);
					
					state = 1;
				}
			} else if (state == 1)
			{
				if (playerSprite.IsAnimating() == false)
				{
					gameObject.SetActive(false);
					bActive = false;
				}
			}
		}
		else if (type==Constants.GUN_Springboard)
		{
			// Springboard after Spring: state 1 keeps animation 1, state 2 waits attackSpeed
			// through pSpringDelay, and state 3 plays the reset sound and returns to idle.
			if (state == 1)
			{
				if (playerSprite.IsAnimating())
				{
				if (playerSprite.GetCurAnim().index != 1)
				{
					playerSprite.PlayAnim(1);
				}
				}
			
				if (playerSprite.IsAnimating() == false)
				{
				pSpringDelay = myGrid.fRunTime + myAttrib.attackSpeed;
				playerSprite.PlayAnim(2);
					state = 2;
				}
			} else if (state == 2)
			{
			if (myGrid.fRunTime > pSpringDelay)
			{
				
				playerSprite.PlayAnim(3);
				state = 3;
			}
			
			} else if (state == 3)
			{
				if (playerSprite.IsAnimating() == false)
				{
					if (PlayerProfile.instance.pSoundOn > 0)
					{
					soundClip2.Play();
					}
					playerSprite.PlayAnim(0);
					state = 0;
				}
			}
		}  else if (type == Constants.GUN_Sprinkler)
		{
				// The sprinkler hits its own square and the eight around it with level-scaled
				// power, then waits attackSpeed divided by game speed.
				if (myGrid.fRunTime >= bChargeTime)
				{
					
					float power = myAttrib.attackPower;
					if (gunlevel>1)
				{
					float 	mod = (gunlevel-1)*0.5f;
					 power = myAttrib.attackPower + mod * myAttrib.attackPower;
				}
					
					myGrid.DamageOnSquare(myRow, myCol, power, type);
					
					myGrid.DamageOnSquare(myRow, myCol-1, power, type);
					myGrid.DamageOnSquare(myRow, myCol+1, power, type);
					myGrid.DamageOnSquare(myRow-1, myCol, power, type);
					myGrid.DamageOnSquare(myRow+1, myCol, power, type);
					myGrid.DamageOnSquare(myRow-1, myCol-1, power, type);
					myGrid.DamageOnSquare(myRow-1, myCol+1, power, type);
					myGrid.DamageOnSquare(myRow+1, myCol-1, power, type);
					myGrid.DamageOnSquare(myRow+1, myCol+1, power, type);
					
					bChargeTime = myGrid.fRunTime + (myAttrib.attackSpeed/myGrid.fGameSpeed);
					
				}
		} else if (type == Constants.GUN_Gum)
		{
			// Gum ages only when PlayerProfile.instance.Level is 0. After pLifeTime, its alpha
			// fades linearly over 10 seconds (2.5 seconds in gives 0.75). Then it is removed and
			// its alpha reset to 1, so a reused gum starts opaque.
			if (PlayerProfile.instance.Level == 0)
			{
				if (state == 0)
				{
					if (myGrid.fRunTime > pLifeTime)
					{
						state = 1;	
						currTime = myGrid.fRunTime;
					}
				} else if (state == 1)
				{
					float passed = myGrid.fRunTime - currTime;
					if ( passed > 10.0f)
					{
						Remove();
						gameObject.GetComponent<Renderer>().material.color = new Color(gameObject.GetComponent<Renderer>().material.color.r,gameObject.GetComponent<Renderer>().material.color.g,gameObject.GetComponent<Renderer>().material.color.b,1.0f);
						return;
					}
					
					float perc =1.0f-(passed/10.0f);
					gameObject.GetComponent<Renderer>().material.color = new Color(gameObject.GetComponent<Renderer>().material.color.r,gameObject.GetComponent<Renderer>().material.color.g,gameObject.GetComponent<Renderer>().material.color.b,perc);
					
				}
			}
			
		} else if (type == Constants.GUN_Stinkbomb)
		{
			// The stink bomb detonates once its first animation ends: full level-scaled power on
			// its own square and half on each neighbour (10 gives 5). It hides once animation 1
			// ends.
			if (state == 0)
			{
				if (playerSprite.IsAnimating() == false)
				{
					playerSprite.PlayAnim(1);
					float power = myAttrib.attackPower;
					if (gunlevel > 1)
				{
					float 	mod = (gunlevel-1)*0.5f;
					 power = myAttrib.attackPower + mod * myAttrib.attackPower;
				}
					
					myGrid.RemoveGunAt(myRow, myCol);
					myGrid.DamageOnSquare(myRow, myCol, power, type);
					
					myGrid.DamageOnSquare(myRow, myCol-1, power/2, type);
					myGrid.DamageOnSquare(myRow, myCol+1, power/2, type);
					myGrid.DamageOnSquare(myRow-1, myCol, power/2, type);
					myGrid.DamageOnSquare(myRow+1, myCol, power/2, type);
					myGrid.DamageOnSquare(myRow-1, myCol-1, power/2, type);
					myGrid.DamageOnSquare(myRow-1, myCol+1, power/2, type);
					myGrid.DamageOnSquare(myRow+1, myCol-1, power/2, type);
					myGrid.DamageOnSquare(myRow+1, myCol+1, power/2, type);
					
					 if (PlayerProfile.instance.pSoundOn > 0)
					 {
					soundClip2.Play();
					 }
					state = 1;
				}
			} else if (state == 1)
			{
				if (playerSprite.IsAnimating() == false)
				{
					gameObject.SetActive(false);
					bActive = false;
				}
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Collects the money tree's coin and restarts its cycle. The grid's cashValue is halved by
	/// integer division when collected before state 3, so 25 becomes 12.
	/// </summary>
	public int coinTimerReset()
	{
		int value = myGrid.cashValue;
		if (state < 3)
		{
			value = value / 2;	
		}
		nextSpawn = myGrid.fRunTime + spawnRate/myGrid.fGameSpeed;
		playerSprite.PlayAnim(0);
		state = 0;
		return value;
	}
	
	/// <summary>
	/// Returns a horizontal span, not a point. x is the sprite's left edge plus an 8-unit inset,
	/// and y is its right edge minus a 50-unit inset; both insets scale by 0.83 on iPhoneRetina and
	/// 0.42 on iPhone. With position x 0, sprite offset 0 and width 100, the span is -42 to 0.
	/// </summary>
	public Vector2 GetXRect()
	{
		Vector2 ret;
		
		ret = new Vector2();
		
		float offset = 8.0f;
		float offset2 = 50.0f;
		
		if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
		{
					offset = offset * 0.83f;
					offset2 = offset2 * 0.83f;
		} else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
		{
					offset = offset * 0.42f;
					offset2 = offset2 * 0.42f;
		}
		
		
		ret.x = myTransform.position.x + playerSprite.offset.x - playerSprite.width / 2 + offset;
		ret.y = myTransform.position.x + playerSprite.offset.x + playerSprite.width / 2 - offset2;
		
		return ret;
	}
}
