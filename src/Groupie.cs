/*
 * Drives one groupie walking left along a row-and-column grid toward the player's guns, using a
 * per-frame state machine in Update that branches on the integer state. A spawner calls
 * SetAttributes and then Attack; after that, MoveLeft and CheckCollideWithGun choose the next
 * state when the groupie meets a gun: attack, stun, trap, spring or ranged throw. Damage comes in
 * through CheckCollision, DamageOnSquare and HairCurled, and all three pass it to HurtMe. HurtMe
 * drains shield first, then hit points, and on death turns the groupie round to walk right until
 * MoveRight calls Kill. The shared Grid counts enemies per row through AddEnemy and RemoveEnemy,
 * and Save and Load persist everything under keys built from myId.
 */
using UnityEngine;

public class Groupie : MonoBehaviour {
	public PackedSprite playerSprite;
	public SpriteBase sb;
	public Grid myGrid;

	public int myType;
	public GroupieAttributes myAttributes;
	public int myId;

	//states for the groupie
	//attack = 0
	//taking damage = 1
	//moving = 2
	//idle = 3
	//thrilled = 5
	//abouttodie = 6
	public int state;
	public int myRow;
	/// <summary>
	/// Shield points left; HurtMe drains these before hitPoints, and the shield object stays shown
	/// only while this is above zero. Attack resets it from myAttributes.shieldHP.
	/// </summary>
	private float shieldHP;
	/// <summary>
	/// Attack overwrites this with myAttributes.hp, and Load uses 8 when no saved value exists.
	/// </summary>
	public float hitPoints = 6f;

	/// <summary>
	/// Gun currently engaged, set by CheckCollideWithGun, or after a Load by looking up
	/// gunImAttacking in Update. State 1 treats a null here as a dead gun.
	/// </summary>
	public Gun attackThisGun;
	public AudioSource soundClip;

	public GameObject myChild;
	public GameObject myShield;
	public GameObject slimePuddle;

	//attacked by creature's abilities
	private bool pHairCurling;
	/// <summary>
	/// Texter flags: the first is set by the first call for friends, the second by the second call;
	/// Attack clears both.
	/// </summary>
	private bool bCallFriends;
	private bool bCallFriends2;

	/// <summary>
	/// Absolute fRunTime at which a stun in state 6 ends; Save stores it as seconds remaining.
	/// </summary>
	public float idleDelay;
	public Transform myTransform;

	private bool bActive;

	/// <summary>
	/// Target of the diagonal walk in state 8, set when a Math gun survives an attack and the
	/// groupie changes rows.
	/// </summary>
	public Vector3 moveToLocFromMath = new Vector3(0,0,0);

	/// <summary>
	/// Set by Load and cleared by the next Update, which replays loadanim at loadframe and links
	/// the saved gun again.
	/// </summary>
	public bool doLoad;
	public int loadanim;
	public int loadframe;
	private int shieldloadanim;
	private int shieldloadframe;
	/// <summary>
	/// Id of the engaged gun, saved so Update can fetch the same gun from the grid after a Load.
	/// </summary>
	private int gunImAttacking;
	/// <summary>
	/// Index of the clip last started in the ranged attack loop of state 4; that loop branches on
	/// it.
	/// </summary>
	public int pCurrAnim;
	/// <summary>
	/// Seconds between throws; nextSpawn below is the fRunTime after which the next throw may
	/// happen.
	/// </summary>
	public float spawnRate;
	public float nextSpawn;
	/// <summary>
	/// fRunTime after which the next slime footprint may be dropped.
	/// </summary>
	private float fPrintTime;
	public bool bSlimed;
	public bool hasHelmet;

	private float originalOffsetX;
	private float originalOffsetY;

	private PackedSprite groupiePS;
	private BabyProj myProjectile;
	public GameObject DollProjectile;

	/// <summary>
	/// Caches the transform, the grid singleton and the sprite, which Load, Attack and Update all
	/// rely on.
	/// </summary>
	void Awake() {
		myTransform = transform;
		myGrid = Grid.instance;
		groupiePS = gameObject.GetComponent<PackedSprite>();
		originalOffsetX = groupiePS.offset.x;
		originalOffsetY = groupiePS.offset.y;
	}

	// Use this for initialization
	public void Start () {
		// Only BabyMama and Biker throw, so only they get a BabyProj, created inactive. myType and
		// myId are read here, so SetAttributes must run before Start.
		if(myType == Constants.GROUPIE_BabyMama || myType == Constants.GROUPIE_Biker) {
			GameObject projC = Instantiate(DollProjectile) as GameObject;
			myProjectile = projC.GetComponent<BabyProj>();
			myProjectile.SetActive(false);
			myProjectile.SetId(myId);
			myProjectile.Load(myId,myId);
			myProjectile.SetType(myType);
		}
	}

	/// <summary>
	/// Rebuilds the groupie from saved keys. Each read passes a fallback value: the current
	/// position for coordinates, and fixed numbers for the rest.
	/// </summary>
	public void Load () {
		string keystuff = "groupie"+myId;

		bActive = true;
		this.gameObject.active = true;

		float tempx = GameSaving.GetFloat(keystuff+"_x",this.transform.position.x);
		float tempy = GameSaving.GetFloat(keystuff+"_y",this.transform.position.y);
		float tempz = GameSaving.GetFloat(keystuff+"_z",this.transform.position.z);

		myTransform.position = new Vector3(tempx,tempy,tempz);
		state = GameSaving.GetInt(keystuff+"_state",0);
		tempx = GameSaving.GetFloat(keystuff+"_mathx",this.transform.position.x);
		tempy = GameSaving.GetFloat(keystuff+"_mathy",this.transform.position.y);
		tempz = GameSaving.GetFloat(keystuff+"_mathz",this.transform.position.z);

		moveToLocFromMath = new Vector3(tempx,tempy,tempz);
		doLoad = true;
		loadanim = GameSaving.GetInt(keystuff+"_anim",0);
		loadframe = GameSaving.GetInt(keystuff+"_animframe",0);
		hitPoints = GameSaving.GetFloat(keystuff+"_hp",8f);

		shieldHP = GameSaving.GetFloat(keystuff+"_shieldhp",8f);
		myRow = GameSaving.GetInt(keystuff+"_row",0);
		// The restored groupie is counted on its row again, matching the RemoveEnemy it gets on
		// death.
		myGrid.AddEnemy(myRow);

		gunImAttacking = GameSaving.GetInt(keystuff+"_gunattack",0);
		float tempP = GameSaving.GetFloat(keystuff+"_delaytime",0f);
		// Timers are saved as seconds remaining and rebuilt against the current fRunTime. A
		// negative remainder is clamped to 0 so the timer is already due. Example: a saved 1.5
		// with fRunTime 40 gives idleDelay 41.5.
		if(tempP < 0f) {
			tempP = 0f;
		}
		idleDelay = myGrid.fRunTime + tempP;

		int tempvall = GameSaving.GetInt(keystuff+"_haircurling",0);
		if(tempvall > 0)
			pHairCurling = true;
		else
			pHairCurling = false;

		tempvall = GameSaving.GetInt(keystuff+"_callfriends",0);
		if(tempvall > 0)
			bCallFriends = true;
		else
			bCallFriends = false;

		tempvall = GameSaving.GetInt(keystuff+"_callfriends2",0);
		if(tempvall > 0)
			bCallFriends2 = true;
		else
			bCallFriends2 = false;

		tempvall = GameSaving.GetInt(keystuff+"_slimed",0);
		if(tempvall > 0)
			bSlimed = true;
		else
			bSlimed = false;

		// The shield is shown again if it still has points, except for a Bride saved in state 1.
		// She lowers it while attacking, and state 1 shows it again when the attack clip ends.
		if(myAttributes.hasShield) {
			if(myShield != null) {
				shieldloadanim = GameSaving.GetInt(keystuff+"_shieldanim",0);
				shieldloadframe = GameSaving.GetInt(keystuff+"_shieldanimframe",0);
				if(shieldHP > 0f) {
					if(myType == Constants.GROUPIE_Bride && state == 1) {

					} else
						myShield.active = true;
				}
			}
		}
	
		// The head child restores its own state from the same id.
		if(myChild != null) {
			myChild.GetComponent<Head>().Load(myId);
		}

		pCurrAnim = GameSaving.GetInt(keystuff+"_currAnim",0);
		tempP = GameSaving.GetFloat(keystuff+"_nextspawn",0f);
		if(tempP < 0f) {
			tempP = 0f;
		}
		nextSpawn = myGrid.fRunTime + tempP;

		int tempvall2 = GameSaving.GetInt(keystuff+"_helmet",0);
		if(tempvall2 > 0)
			hasHelmet = true;
		else
			hasHelmet = false;
	}

	/// <summary>
	/// Clearing bActive makes the next Save write this groupie as inactive.
	/// </summary>
	public void LevelOverDeactivate() {
		bActive = false;
	}

	/// <summary>
	/// Writes the groupie's state to PlayerPrefs under the same keys Load reads. An inactive
	/// groupie writes only its _active flag, set to 0.
	/// </summary>
	void Save() {
		string keystuff = "groupie"+myId;
		if(bActive) {
			PlayerPrefs.SetInt(keystuff+"_active",1);
			PlayerPrefs.SetFloat(keystuff+"_x",myTransform.position.x);
			PlayerPrefs.SetFloat(keystuff+"_y",myTransform.position.y);
			PlayerPrefs.SetFloat(keystuff+"_z",myTransform.position.z);

			PlayerPrefs.SetFloat(keystuff+"_mathx",moveToLocFromMath.x);
			PlayerPrefs.SetFloat(keystuff+"_mathy",moveToLocFromMath.y);
			PlayerPrefs.SetFloat(keystuff+"_mathz",moveToLocFromMath.z);

			PlayerPrefs.SetInt(keystuff+"_state",state);
			// Clip index and frame position let Update resume the clip exactly where it was.
			PlayerPrefs.SetInt(keystuff+"_anim",playerSprite.GetCurAnim().index);
			PlayerPrefs.SetInt(keystuff+"_animframe",playerSprite.GetCurAnim().GetCurPosition());
			PlayerPrefs.SetInt(keystuff+"_row",myRow);
			PlayerPrefs.SetFloat(keystuff+"_hp",hitPoints);

			PlayerPrefs.SetFloat(keystuff+"_shieldhp",shieldHP);
			// Absolute timers are stored as time left so Load can rebase them on its own fRunTime.
			PlayerPrefs.SetFloat(keystuff+"_delaytime",idleDelay-myGrid.fRunTime);
			if(pHairCurling)
				PlayerPrefs.SetInt(keystuff+"_haircurling",1);
			else
				PlayerPrefs.SetInt(keystuff+"_haircurling",0);
			if(bCallFriends)
				PlayerPrefs.SetInt(keystuff+"_callfriends",1);
			else
				PlayerPrefs.SetInt(keystuff+"_callfriends",0);
			if(bCallFriends2)
				PlayerPrefs.SetInt(keystuff+"_callfriends2",1);
			else
				PlayerPrefs.SetInt(keystuff+"_callfriends2",0);
			if(bSlimed)
				PlayerPrefs.SetInt(keystuff+"_slimed",1);
			else
				PlayerPrefs.SetInt(keystuff+"_slimed",0);

			PlayerPrefs.SetInt(keystuff+"_gunattack",gunImAttacking);
		
			if(myAttributes.hasShield) {
				if(myShield != null) {
					PackedSprite shieldPS = myShield.GetComponent<PackedSprite>();
					PlayerPrefs.SetInt(keystuff+"_shieldanim",shieldPS.GetCurAnim().index);
					PlayerPrefs.SetInt(keystuff+"_shieldanimframe",shieldPS.GetCurAnim().GetCurPosition());
				}
			}
			PlayerPrefs.SetInt(keystuff+"_currAnim",pCurrAnim);
			PlayerPrefs.SetFloat(keystuff+"_nextspawn",nextSpawn-myGrid.fRunTime);

			if(hasHelmet)
				PlayerPrefs.SetInt(keystuff+"_helmet",1);
			else
				PlayerPrefs.SetInt(keystuff+"_helmet",0);
		} else {
			PlayerPrefs.SetInt(keystuff+"_active",0);
		}
	}

	/// <summary>
	/// Saving here and in OnDestroy captures state when the app is backgrounded or the object is
	/// torn down.
	/// </summary>
	void OnApplicationPause() {
		Save();
	}
	void OnDestroy() {
		Save();
	}

	/// <summary>
	/// Binds type, attributes and id, then hides the head, slime puddle and shield so a reused
	/// object starts with none showing.
	/// </summary>
	public void SetAttributes(GroupieAttributes fattrib,int ftype,int id) {
		myAttributes = fattrib;
		myType = ftype;
		myId = id;

		if(myChild != null) {
			myChild.GetComponent<Head>().SetAnimator(myId);
			myChild.renderer.enabled = false;
		}

		if(slimePuddle != null) {
			slimePuddle.active = false;
		}

		if(myShield != null) {
			myShield.active = false;
		}
	}
		
	public void SetAnimator() {
		playerSprite = gameObject.GetComponent<PackedSprite>();
	}

	/// <summary>
	/// Puts the groupie into play at loc. It resets health and shield from the attributes, counts
	/// the groupie on the row derived from loc.y, and starts clip 0 in state 0.
	/// </summary>
	public void Attack(Vector3 loc) {
		bActive = true;
		state = 0;
		hitPoints = myAttributes.hp;
		shieldHP = myAttributes.shieldHP;
		myTransform.position = loc;
		myTransform.rotation = new Quaternion(0,0,0,myTransform.rotation.w);
		myRow = myGrid.GetRowFromLoc(loc.y);
		myGrid.AddEnemy(myRow);

		// SpecOps is placed at a random column of its row instead of at loc; the integer
		// Random.Range(1,6) returns 1 to 5.
		if(myType == Constants.GROUPIE_SpecOps) {
			int col = Random.Range(1,6);
			myTransform.position = myGrid.GridToLoc(myRow,col);
		} else if (myType == Constants.GROUPIE_Biker) {
			hasHelmet = true;
		}

		playerSprite.PlayAnim(0);

		// Per-life flags are cleared so a reused object does not keep the previous life's hair
		// trap or friend calls.
		bCallFriends = false;
		bCallFriends2 = false;
		pHairCurling = false;

		if(myAttributes.hasShield) {
			myShield.active = true;
			if(myType == Constants.GROUPIE_Cheerleader) {
				PackedSprite shieldPS = myShield.GetComponent<PackedSprite>();
				shieldPS.PlayAnim(0);
			}
		}
	}

	public void SetActive(bool active) {
		// Scale follows screen height against 640; for example, a 960 pixel tall screen gives 1.5.
		gameObject.transform.localScale = new Vector3(Screen.height/640f,Screen.height/640f,Screen.height/640f);
		gameObject.active = active;
		bActive = active;
	}

	public bool GetActive() {
		return gameObject.active;
	}

	/// <summary>
	/// Takes the groupie out of play and counts a kill; it leaves the grid's per-row enemy count
	/// alone.
	/// </summary>
	public void Kill () {
		gameObject.active = false;
		bActive = false;
		Grid.instance.AddKill();
		// On level 1, a kill closes tutorial popup 6 if it is showing.
		if((PlayerProfile.instance.Level== 1) && (myGrid.TutorialPop.GetComponent<TutorialPop>().showing && myGrid.TutorialPop.GetComponent<TutorialPop>().currTut == 6)) {
			myGrid.TutorialPop.GetComponent<TutorialPop>().Hide();
		}
		// These four types are skipped here and in HurtMe's head handling; every other type needs
		// myChild set.
		if(myType != Constants.GROUPIE_HotMess && myType != Constants.GROUPIE_Stilts && myType != Constants.GROUPIE_CameraGuy && myType != Constants.GROUPIE_SpecOps)
			myChild.renderer.enabled = false;
		if(myAttributes.hasShield) {
			myShield.active = false;
		}
		if(bSlimed) {
			if(slimePuddle != null) {
				slimePuddle.active = false;
			}
			bSlimed = false;
		}
	}

	// Update is called once per frame
	public void Update () {
		// Finishes a pending Load before the pause check, so restored clips show even in a paused
		// game. A groupie saved while hair curling is trapped by the gun again.
		if(doLoad) {
			doLoad = false;
			playerSprite.PlayAnim(loadanim,loadframe);
			if(myAttributes.hasShield) {
				if(myShield != null) {
					if(myShield.active) {
						PackedSprite shieldPS = myShield.GetComponent<PackedSprite>();
						shieldPS.PlayAnim(shieldloadanim,shieldloadframe);
					}
				}
			}
			attackThisGun = myGrid.GetGunRef(gunImAttacking);
			if(pHairCurling) {
				attackThisGun.Trap(this);
			}
		}

		// While paused, nothing moves and no state changes.
		if(myGrid.GamePaused)
			return;

		// States as this code uses them: 0 walks left; 1 hits a gun each time the attack clip
		// ends; 2 walks right after death; 3 plays the hurt clip, then becomes 2; 4 is the
		// BabyMama and Biker throw loop; 5 is the Texter calling friends; 6 is a stun from a Math
		// or Mirror gun until idleDelay; 7 is held by a hair curler or springboard and does
		// nothing here; 8 walks diagonally to moveToLocFromMath.
		if(state == 0) {
			//moving
			MoveLeft();
			// Stilts walk past guns and never stop to attack.
			if(myType == Constants.GROUPIE_Stilts) {

			} else 
				CheckCollideWithGun();

		} else if(state == 1) {
			//taking damage
			//wait to finish the animation
			if(!playerSprite.IsAnimating()) {
				// Damage lands once per finished attack clip, so the attack rate follows the clip
				// length.
				bool attackThisGunDead = false;
				if(attackThisGun == null) {
					attackThisGunDead = true;
				} else {
					attackThisGunDead = attackThisGun.Hurt(myAttributes.dmg);
					// CameraGuy also disables a surviving gun for attackSpeed seconds. Screamo
					// also hurts any gun directly above or below it in the same column.
					if(myType == Constants.GROUPIE_CameraGuy) {
						if(!attackThisGunDead)
							attackThisGun.Disable(myAttributes.attackSpeed);						
					} else if(myType == Constants.GROUPIE_Screamo) {
						int onThisCol = myGrid.GetColFromLoc(myTransform.position.x);
						if(myGrid.IsGunAt(myRow-1,onThisCol,false)) {
							myGrid.GetGunAt(myRow-1,onThisCol).Hurt(myAttributes.dmg);
						}
						if(myGrid.IsGunAt(myRow+1,onThisCol,false)) {
							myGrid.GetGunAt(myRow+1,onThisCol).Hurt(myAttributes.dmg);
						}
					}
				}
				// A Bride lowers her shield while attacking; if it still has points, it is shown
				// again here once the clip ends.
				if((shieldHP > 0f) && !myShield.active) {
					myShield.active = true;
				}
				// Gun destroyed: resume walking. A shieldless Bride or a helmetless Biker uses
				// clip 4 instead of 0.
				if(attackThisGunDead) {
					if(myType == Constants.GROUPIE_Bride) {
						if(myShield.active == false) {
							playerSprite.PlayAnim(4);
						} else {
							playerSprite.PlayAnim(0);
						}
					} else if (myType == Constants.GROUPIE_Biker) {
						if(!hasHelmet) {
							playerSprite.PlayAnim(4);
						} else {
							playerSprite.PlayAnim(0);
						}
					} else {
						playerSprite.PlayAnim(0);
						if(myAttributes.hasShield) {
							if(myType == Constants.GROUPIE_Cheerleader) {
								if(myShield.active) {
									PackedSprite shieldPS = myShield.GetComponent<PackedSprite>();
									shieldPS.PlayAnim(0);
								}
							}
						}
					}
					state = 0;
				} else if(attackThisGun.type == Constants.GUN_Math) {
					//dead gun, but there is more than one, snake charmer
					myGrid.RemoveEnemy(myRow);

					//puppy's logic is different
					if(myRow == 0) {
						// A surviving Math gun pushes the groupie to a neighbouring row. Row 0
						// goes to 1, and row 5 or higher goes down by one. In between, it avoids a
						// neighbour marked 1 in closedrows, stays put if both are marked, and
						// otherwise picks at random, since Random.Range(1,3) returns 1 or 2. The
						// RemoveEnemy above and AddEnemy below keep row counts balanced.
						myRow++;
					} else if(myRow >= 5) {
						myRow--;
					} else { // default. 
						if(myGrid.closedrows[myRow+1] == 1 && myGrid.closedrows[myRow-1] == 1) {

						} else if(myGrid.closedrows[myRow-1] == 1) {
							myRow++;
						} else if(myGrid.closedrows[myRow+1] == 1) {
							myRow--;
						} else {
							int gonorth = Random.Range(1,3);
							if(gonorth == 1) {
								myRow++;
							} else {
								myRow--;
							}
						}
					}

					myGrid.AddEnemy(myRow);

					// The target is the new row's y plus 2, and one column width plus 10 further
					// left. With gridX[1]=180 and gridX[2]=260, the groupie heads 90 units left of
					// where it stands.
					float mY = myGrid.gridY[myRow]+2f;
					float mX = myGrid.gridX[2] - myGrid.gridX[1] + 10f;
					float mZ = myGrid.gridZ[myRow];
					moveToLocFromMath = new Vector3(myTransform.position.x-mX,mY,mZ);

					if(myType == Constants.GROUPIE_Bride) {
						if(myShield.active == false) {
							playerSprite.PlayAnim(4);
						} else {
							playerSprite.PlayAnim(0);
						}
					} else if (myType == Constants.GROUPIE_Biker) {
						if(!hasHelmet) {
							playerSprite.PlayAnim(4);
						} else {
							playerSprite.PlayAnim(0);
						}
					} else {
						playerSprite.PlayAnim(0);
						if(myAttributes.hasShield) {
							if(myType == Constants.GROUPIE_Cheerleader) {
								if(myShield.active) {
									PackedSprite shieldPS = myShield.GetComponent<PackedSprite>();
									shieldPS.PlayAnim(0);
								}
							}
						}
					}
					// State 8 walks toward the target until its x is reached.
					state = 8;
				} else {

					// A disabled gun is not attacked again; the groupie walks on.
					if(attackThisGun.isDisabled()) {
						if(myType == Constants.GROUPIE_Bride) {
							if(myShield.active == false) {
								playerSprite.PlayAnim(4);
							} else {
								playerSprite.PlayAnim(0);
							}
						} else if (myType == Constants.GROUPIE_Biker) {
							if(!hasHelmet) {
								playerSprite.PlayAnim(4);
							} else {
								playerSprite.PlayAnim(0);
							}
						} else {
							playerSprite.PlayAnim(0);
							if(myAttributes.hasShield) {
								if(myType == Constants.GROUPIE_Cheerleader) {
									if(myShield.active) {
										PackedSprite shieldPS = myShield.GetComponent<PackedSprite>();
										shieldPS.PlayAnim(0);
									}
								}
							}
						}
						state = 0;
						return;
					}

					// A free hair curler traps the groupie instead. It snaps beside the gun by a
					// per-type offset indexed by myType, so myType must be 0 to 15, scaled by 0.83
					// and by screen height over 600. Example: offset 68 on a 600 pixel tall screen
					// puts it 56.44 units right of the gun, 0.01 further in z.
					if(attackThisGun.type == Constants.GUN_HairCurler) {
						if(!attackThisGun.isBusy()) {
							//(givealittle- 40/cellwidth)*(groupiePS rect width)
							float[] offsets = new float[] {68,83,62,0,93,93,100,58,84,93,78,95,68,73,78,71};
							float coefficient = offsets[myType];
							coefficient *= 0.83f;
							coefficient *= Screen.height/600f;
							myTransform.position = new Vector3(attackThisGun.transform.position.x + coefficient,myTransform.position.y,attackThisGun.transform.position.z+0.01f);
							pHairCurling = true;

							playerSprite.PlayAnim(2);
							if(myType == Constants.GROUPIE_Cheerleader) {
								playerSprite.PauseAnim();
							}
							state = 7;
							attackThisGun.Trap(this);

							if(myAttributes.hasShield) {
								if(myType == Constants.GROUPIE_Cheerleader) {
									if(myShield.active) {
										PackedSprite shieldPS = myShield.GetComponent<PackedSprite>();
										shieldPS.PlayAnim(2);
										shieldPS.PauseAnim();
									}
								}
							}
							return;
						}
					} else if(attackThisGun.type == Constants.GUN_Security) {
						// Security blocks, but the attack still goes ahead below.
						attackThisGun.SecurityBlock();
					} else if(attackThisGun.type == Constants.GUN_Springboard) {
					/*
					Eat theSpring spring.
						Handle syncing up the attack animation only.
						*/
						if(!attackThisGun.isBusy()) {
							playerSprite.PlayAnim(2);
							if(myAttributes.hasShield) {
								if(myType == Constants.GROUPIE_Cheerleader) {
									if(myShield.active) {
										PackedSprite shieldPS = myShield.GetComponent<PackedSprite>();
										shieldPS.PlayAnim(2);
									}
								}
							}
							state = 7;
							attackThisGun.Spring(this);
							return;
						}
					}
					// Start the next attack clip and stay in state 1. A Bride with shield points
					// lowers the shield and uses clip 1; with none left she uses clip 5.
					if(myType == Constants.GROUPIE_Bride) {
						//snake charmer. Must drop shield
						if(myShield.active || shieldHP > 0f) {
							myShield.active = false;
							playerSprite.PlayAnim(1);
						} else if(shieldHP <= 0f) {
							playerSprite.PlayAnim(5);
						}
						if(PlayerProfile.instance.pSoundOn > 0 && soundClip != null)
							soundClip.Play();
					} else if(myType == Constants.GROUPIE_Biker) {
						if(!hasHelmet) {
							playerSprite.PlayAnim(5);
						} else {
							playerSprite.PlayAnim(1);
						}
					} else {
						playerSprite.PlayAnim(1);
						if(myAttributes.hasShield) {
							if(myType == Constants.GROUPIE_Cheerleader) {
								if(myShield.active) {
									PackedSprite shieldPS = myShield.GetComponent<PackedSprite>();
									shieldPS.PlayAnim(1);
								}
							}
						}
					}
					// No sound plays here for Screamo, CameraGuy, SpecOps, Stilts or Texter.
					if(myType == Constants.GROUPIE_Screamo) {
						//do not play any sounds
					} else if(myType == Constants.GROUPIE_CameraGuy || myType == Constants.GROUPIE_SpecOps) {
						//handled individually
					} else if(myType != Constants.GROUPIE_Stilts && myType != Constants.GROUPIE_Texter) {
						if(PlayerProfile.instance.pSoundOn > 0 && soundClip != null)
							soundClip.Play();
					}
					state = 1;
				}
				// Screamo hurts itself for 1000 after every finished attack clip, whether or not
				// the gun fell.
				if(myType == Constants.GROUPIE_Screamo) {
					//since foot only has one animation for damaging you, call hurt me after within the groupie directly
					HurtMe(1000f,0);
				}
			}
		} else if (state == 2) {
			//idle on the grow ground
			int whatAnim = 3;
			// Walking-away clip: 3 by default, 2 for SpecOps, 7 for a helmetless Biker. The clip
			// is switched only while something is playing.
			if(myType == Constants.GROUPIE_SpecOps) {
				whatAnim = 2;
			}

			if(myType == Constants.GROUPIE_Biker) {
				if(hasHelmet) {
					whatAnim = 3;
				} else {
					whatAnim = 7;
				}
			}

			if(playerSprite.IsAnimating()) {
				if(playerSprite.GetCurAnim().index != whatAnim)
					playerSprite.PlayAnim(whatAnim);
			}
			// MoveRight calls Kill once the groupie passes the right edge.
			MoveRight();
		} else if (state == 3) {
			//take damage, then go idle
			if(playerSprite.IsAnimating()) {
				if(playerSprite.GetCurAnim().index != 4)
					playerSprite.PlayAnim(4);
			}

			// Only Stilts reach state 3, from HurtMe; when the hurt clip ends, it walks away in
			// state 2.
			if(!playerSprite.IsAnimating()) {
				playerSprite.PlayAnim(3);
				state = 2;
			}

		} else if (state == 4) {
			//only attack animation, and then back to normal
			if(myType == Constants.GROUPIE_Biker) {
				// Biker throw loop: clip 1 winds up. When that clip ends after nextSpawn and the
				// projectile is free, clip 8 throws and the helmet is lost. When clip 8 ends, the
				// Biker walks on with clip 4. nextSpawn is reset even if the projectile was still
				// out.
				int onThisCol = myGrid.GetColFromLoc(transform.position.x);
				if(!playerSprite.IsAnimating() && pCurrAnim == 8) {
					playerSprite.PlayAnim(4);
					pCurrAnim = 4;
					state = 0;
				}
				if(myGrid.fRunTime > nextSpawn) {
					if(pCurrAnim == 1) {
						if(!playerSprite.IsAnimating()) {
							if(!myProjectile.GetActive()) {
								pCurrAnim = 8;
								playerSprite.PlayAnim(8);
								myProjectile.SetActive(true);
								myProjectile.SetRow(myRow);
								myProjectile.SetType(myType);
								myProjectile.SetLoc(new Vector3(transform.position.x,transform.position.y,transform.position.z));
								hasHelmet = false;
							} 


							nextSpawn = myGrid.fRunTime + spawnRate;

						}
					}
				}
			} else if (myType == Constants.GROUPIE_BabyMama) {
				// BabyMama leaves the loop as soon as GunInRow reports no gun for its row and
				// column. Otherwise it cycles clip 2 while waiting, clip 1 once nextSpawn passes,
				// and clip 4 for the throw, returning to 2 when clip 4 ends.
				int onThisCol = myGrid.GetColFromLoc(transform.position.x);
				if(!myGrid.GunInRow(myRow,onThisCol,false)) {
					playerSprite.PlayAnim(0);
					state = 0;
					return;
				}
				if(!playerSprite.IsAnimating() && pCurrAnim == 4) {
					playerSprite.PlayAnim(2);
					pCurrAnim = 2;
				}
				if(myGrid.fRunTime > nextSpawn) {
					if(pCurrAnim == 2) {
						playerSprite.PlayAnim(1);
						pCurrAnim = 1;
					}
				}

				if(myGrid.fRunTime > nextSpawn) {
					if(pCurrAnim == 1) {
						if(!playerSprite.IsAnimating()) {
							if(!myProjectile.GetActive()) {
								pCurrAnim = 4;
								playerSprite.PlayAnim(4);
								myProjectile.SetActive(true);
								myProjectile.SetRow(myRow);
								myProjectile.SetLoc(new Vector3(transform.position.x,transform.position.y,transform.position.z));
							} 
							nextSpawn = myGrid.fRunTime + spawnRate;

						}
					}
				}
			}
		} else if (state == 5) {
			// The Texter waits for its phone clip to end, then makes the call that matches the
			// first unset flag.
			if(!playerSprite.IsAnimating()) {
				if(!bCallFriends) {
					bCallFriends = true;
					//call two friends
					int mrow = myRow;
					// First call: its own row plus the rows above and below. At an edge the own
					// row is repeated instead, so row 0 calls rows 0, 0 and 1.
					myGrid.AddTexterFriends(mrow);
					int addit = 0;
					if(mrow > 0)
						addit = -1;
					myGrid.AddTexterFriends(mrow+addit);
					addit = 0;
					if(mrow < 5)
						addit = 1;
					myGrid.AddTexterFriends(mrow+addit);
				} else if(!bCallFriends2) {
					bCallFriends2 = true;
					//call two friends
					int mrow = myRow;
					// Second call: only the two neighbours, with the same edge rule; row 5 calls
					// rows 4 and 5.
					int addit = 0;
					if(mrow > 0)
						addit = -1;
					myGrid.AddTexterFriends(mrow+addit);
					addit = 0;
					if(mrow < 5)
						addit = 1;
					myGrid.AddTexterFriends(mrow+addit);
				}
				playerSprite.PlayAnim(0);
				state = 0;
			}
		} else if(state == 6) {
			//snake charmer about to die
			if(!attackThisGun.GetActive()) {
				//snake dead, but not play anims
				playerSprite.PlayAnim(0);
				if(myAttributes.hasShield) {
					if(myType == Constants.GROUPIE_Cheerleader) {
						if(myShield.active) {
							PackedSprite shieldPS = myShield.GetComponent<PackedSprite>();
							shieldPS.PlayAnim(0);
						}
					}
				}
				// A stunning gun that is no longer active releases the groupie back to walking.
				state = 0;
			}
			// When the stun runs out, the groupie starts attacking as CheckCollideWithGun would:
			// state 1, or state 4 for a helmeted Biker. This check runs even on a frame where the
			// gun was found inactive above.
			if(idleDelay < myGrid.fRunTime) {
				//play the attack animation, then go to state 1
				state = 1;
				if(myType == Constants.GROUPIE_Bride) {
					if(myShield.active || shieldHP > 0f) {
						myShield.active = false;
						playerSprite.PlayAnim(1);
					} else if(shieldHP <= 0f) {
						playerSprite.PlayAnim(5);
					}
				} else if (myType == Constants.GROUPIE_Biker) {
					if(!hasHelmet) {
						playerSprite.PlayAnim(5);
					} else {
						playerSprite.PlayAnim(1);
						state = 4;
						pCurrAnim = 1;
					}
				}  else {
					playerSprite.PlayAnim(1);
					if(myAttributes.hasShield) {
						if(myType == Constants.GROUPIE_Cheerleader) {
							if(myShield.active) {
								PackedSprite shieldPS = myShield.GetComponent<PackedSprite>();
								shieldPS.PlayAnim(1);
							}
						}
					}
				}

				if(myType == Constants.GROUPIE_Screamo) {
					if(PlayerProfile.instance.pSoundOn > 0)
						soundClip.Play();
				} else if(myType == Constants.GROUPIE_CameraGuy || myType == Constants.GROUPIE_SpecOps) {
					if(PlayerProfile.instance.pSoundOn > 0)
						soundClip.Play();
				} else if(myType != Constants.GROUPIE_Stilts && myType != Constants.GROUPIE_Texter) {
					if(PlayerProfile.instance.pSoundOn > 0 && soundClip != null)
						soundClip.Play();
				}
			}
		} else if (state == 7 || state == 8) {
			// Each frame, x steps left and y steps toward the target by the same amount, with y
			// clamped at the target. When x reaches the target, y is snapped and walking resumes.
			// z jumps to the target z at once.
			if(state == 8) {
				float temptmover = myAttributes.moveSpeed*myGrid.fGameSpeed*Time.deltaTime;
				bool increase = false;
				float nextx = myTransform.position.x - temptmover;
				float nexty = myTransform.position.y;
				if(myTransform.position.y < moveToLocFromMath.y) {
					increase = true;
				}
				if(increase) {
					nexty += temptmover;
					if(nexty >= moveToLocFromMath.y) {
						nexty = moveToLocFromMath.y;
					}
				} else {
					nexty -= temptmover;
					if(nexty <= moveToLocFromMath.y) {
						nexty = moveToLocFromMath.y;
					}
				}

				if(nextx <= moveToLocFromMath.x) {
					nexty = moveToLocFromMath.y;
					state = 0;
				}

				myTransform.position = new Vector3(nextx,nexty,moveToLocFromMath.z);


			}
		}
	}
	
	public void OnTriggerEnter (Collider otherObject) {
	}

	/// <summary>
	/// Area damage: hits only when both the groupie's row and the column of its x match.
	/// </summary>
	public void DamageOnSquare(int row,int col,float dmg,int type) {
		if(myRow == row) {
			int thecol = myGrid.GetColFromLoc(myTransform.position.x);
			if(thecol == col) {
				HurtMe(dmg,type);
			}
		}
	}

	/// <summary>
	/// Called by a hair curler holding this groupie; deals 100 through HurtMe with source type 7.
	/// </summary>
	public void HairCurled() {
		HurtMe (100f,7);
	}

	/// <summary>
	/// Applies damage from a gun type; a groupie already dying or walking off (state 2 or 3)
	/// ignores it.
	/// </summary>
	void HurtMe(float dmg,int type) {
		if(state == 3 || state == 2) {
			return;
		}
		float incomingdmg = 0f;
		bool blocked = false;

		if (type == Constants.GUN_DoubleSlime || type == Constants.GUN_Slime) {
			// Slime takes hold once: it shows the puddle, halves the walk speed in MoveLeft and
			// allows the first footprint 2 seconds later.
			if(!bSlimed && slimePuddle != null) {
				slimePuddle.active = true;
				bSlimed = true;
				fPrintTime = myGrid.fRunTime + 2f;
			}
		} 
		
		if(type == Constants.GUN_ChampShooter) {
			if(!pHairCurling) {
				// ChampShooter knocks the groupie back half a column unless it is trapped. With
				// gridX[0]=100 and gridX[1]=180, that is 40 units right. An attacking, throwing or
				// stunned groupie is also put back to walking.
				float half_cell = (Grid.instance.gridX[1] - Grid.instance.gridX[0]) * 0.5f;
				myTransform.position = new Vector3(myTransform.position.x + half_cell, myTransform.position.y, myTransform.position.z);
				if (state == 1 || state == 4 || state == 6)
				{
					playerSprite.PlayAnim(0);
					if(myAttributes.hasShield) {
						if(myType == Constants.GROUPIE_Cheerleader) {
							if(myShield.active) {
								PackedSprite shieldPS = myShield.GetComponent<PackedSprite>();
								shieldPS.PlayAnim(0);
							}
						}
					}
					state = 0;
				}
			}
		}

		// The shield soaks damage first, and only the overflow reaches hitPoints. Shield 3 against
		// 5 damage: 2 overflows, the shield ends at -2 and hides. Shield 8 against 5: nothing
		// overflows and 3 remains. With no shield points, the full hit goes to hitPoints.
		if(myAttributes.hasShield) {
			if(shieldHP > 0f) {
				blocked = true;
				if(shieldHP < dmg) {
					incomingdmg = dmg - shieldHP;
					blocked = true;
				} 
				shieldHP -= dmg;
				if(shieldHP <= 0f) {
					myShield.active = false;
					// A Bride losing her shield while walking switches to the shieldless walk clip
					// 4.
					if(myType == Constants.GROUPIE_Bride) {
						if(state == 0 || state == 8) {
							playerSprite.PlayAnim(4);
						}

					}
				}
			}
		}

		if(blocked) {
			hitPoints -= incomingdmg;
		} else {
			hitPoints -= dmg;
		}

		// Death: clear slime, remove the groupie from its row count (except SpecOps), show the
		// head with a clip picked by the killing gun type, and walk off in state 2, or state 3 for
		// Stilts.
		if(hitPoints <= 0) {
			if(bSlimed) {
				if(slimePuddle != null) {
					slimePuddle.active = false;
				}
				bSlimed = false;
			}
			if(myType != Constants.GROUPIE_SpecOps)
				myGrid.RemoveEnemy(myRow);

			if(myType != Constants.GROUPIE_HotMess && myType != Constants.GROUPIE_Stilts && myType != Constants.GROUPIE_SpecOps && myType != Constants.GROUPIE_CameraGuy) {
				myChild.renderer.enabled = true;
				Head headstuff = myChild.GetComponent<Head>();
				int whatanim = 0;
				// Head clip by source: makeup remover, double makeup or sprinkler gives 0; cannon
				// or bomb gives 1; mud gives 2; hair curler or type -1 gives 3; anything else
				// gives 4.
				if(type == Constants.GUN_MakeupRemover || type == Constants.GUN_DoubleMakeup || type == Constants.GUN_Sprinkler) {
					whatanim = 0;

				} else if(type == Constants.GUN_MakeupCannon || type == Constants.GUN_MakeupBomb) {
					whatanim = 1;

				} else if(type == Constants.GUN_Mud) {
					whatanim = 2;

				} else if(type == Constants.GUN_HairCurler || type == -1) {
					whatanim = 3;
				} else {
					whatanim = 4;

				}
				headstuff.PlayAnim(whatanim);
			}

			if(myType == Constants.GROUPIE_Stilts) {
				playerSprite.PlayAnim(4);
				state = 3;
			} else if(myType == Constants.GROUPIE_SpecOps) {
				state = 2;
				playerSprite.PlayAnim(2);
			} else if(myType == Constants.GROUPIE_Biker) {
				state = 2;
				if(!hasHelmet) {
					playerSprite.PlayAnim(7);
				} else {
					playerSprite.PlayAnim(3);
				}
			} else {
				playerSprite.PlayAnim(3);
				state = 2;
			}
		}
	}

	/// <summary>
	/// Checks the collision.
	/// </summary>
	/// <returns><c>true</c>, if collision  hit, <c>false</c> otherwise.</returns>
	/// <param name="atloc">locInWorld</param>
	/// <param name="row">Row</param>
	/// <param name="dmg">Dmg</param>
	public bool CheckCollision(Vector3 atloc,int row,float dmg,int type) {
		// A groupie held by a hair curler cannot be hit by shots.
		if(pHairCurling)
			return false;
		if(myRow == row) {
			//ex: scalecook has a clip box topleft (-30, -60) which means aiming
			//your bullet at (0,0) relative to origin should hit him
			float touchrect1 = myTransform.position.x + this.playerSprite.UnclippedTopLeft.x;

			//~~~???Proj width is 40*unitscaler
			float pwid = 40f;
			if(PlayerProfile.instance.device == DisplayDevice.iPhoneRetina) {
				//add some extra room for the projectile's width, tighten the rest
				//otherwise than that, the rest of the rect will still be narrower to play it safe
				pwid *= 0.83f;
			} else if(PlayerProfile.instance.device == DisplayDevice.iPhone) {
				pwid *= 0.42f;
			}

			// The hit window runs from the groupie's x to x plus pwid: 40 by default, 33.2 on
			// iPhoneRetina, 16.8 on iPhone. Example: at x 500 on iPhone, a shot at 510 hits and
			// one at 520 misses.
			if(atloc.x >= myTransform.position.x) {
				if(atloc.x <= myTransform.position.x+pwid) {
					HurtMe(dmg,type);
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Pause and UnPause touch only the body sprite; the shield and head sprites keep running.
	/// </summary>
	public void Pause() {
		playerSprite.PauseAnim();
	}

	public void UnPause() {
		playerSprite.UnpauseAnim();
	}


	/// <summary>
	/// Called each frame while walking. It looks up a gun in the groupie's current cell and reacts
	/// by gun type; if no special case returns, the groupie starts a normal attack.
	/// </summary>
	public void CheckCollideWithGun() {
		int gridX = myGrid.GetColFromLoc(myTransform.position.x);

		if(myGrid.IsGunAt(myRow,gridX,false)) {

			attackThisGun = myGrid.GetGunAt(myRow,gridX);
			//save this in case we must reload the gun, and then reassert ourselves onto the gun
			gunImAttacking = attackThisGun.myId;
			// Disabled or inactive guns are walked past.
			if(attackThisGun.isDisabled()) {
				return;
			}
			if(!attackThisGun.isActive()) {
				return;
			}
			// A Bombshell against a Security gun triggers IAmHot and does not attack.
			if(myType == Constants.GROUPIE_Bombshell && attackThisGun.type == Constants.GUN_Security) {
				//firehydrant loves the FOOT(able)
				attackThisGun.IAmHot();
				return;
			}
			// Same per-type snap as in state 1 of Update, here scaled by 0.8333; a busy curler
			// falls through to a normal attack.
			if(attackThisGun.type == Constants.GUN_HairCurler) {
				if(!attackThisGun.isBusy()) {
					pHairCurling = true;
					float[] offsets = new float[] {68,83,62,0,93,93,100,58,84,93,78,95,68,73,78,71};
					float coefficient = offsets[myType];
					coefficient *= 0.8333f;
					coefficient *= Screen.height/600f;
					myTransform.position = new Vector3(attackThisGun.transform.position.x + coefficient,myTransform.position.y,attackThisGun.transform.position.z+0.01f);	
					playerSprite.PlayAnim(2);
					if(myType == Constants.GROUPIE_Cheerleader) {
						playerSprite.PauseAnim();
					}
					state = 7;
					attackThisGun.Trap(this);
					if(myAttributes.hasShield) {
						if(myType == Constants.GROUPIE_Cheerleader) {
							if(myShield.active) {
								PackedSprite shieldPS = myShield.GetComponent<PackedSprite>();
								shieldPS.PlayAnim(2);
								shieldPS.PauseAnim();
							}
						} else if(myType == Constants.GROUPIE_Bride) {
							if(!myShield.active) {
								playerSprite.PlayAnim(6);
							}
						}
					}
					if(myType == Constants.GROUPIE_Biker) {
						if(!hasHelmet) {
							playerSprite.PlayAnim(6);
						} else {
							playerSprite.PlayAnim(2);
						}
					}
					return;
				}
			}
			// Security blocks, and the normal attack below still starts.
			if(attackThisGun.type == Constants.GUN_Security) {
				attackThisGun.SecurityBlock();
			} else {
				if(attackThisGun.type == Constants.GUN_MakeupBomb) {
					attackThisGun.Explode();
					return;
				} else if(attackThisGun.type == Constants.GUN_Stinkbomb) {
					// A Stinkbomb is neither attacked nor stops the walk.
					return;
				} else if(attackThisGun.type == Constants.GUN_Math) {
					// Math and Mirror guns stun for the gun's delay; state 6 waits until idleDelay
					// and then attacks.
					idleDelay = attackThisGun.GetDelay() + myGrid.fRunTime;
					playerSprite.PlayAnim(2);
					if(myType == Constants.GROUPIE_Biker) {
						if(!hasHelmet) {
							playerSprite.PlayAnim(6);
						} else {
							playerSprite.PlayAnim(2);
						}
					}
					if(myAttributes.hasShield) {
						if(myType == Constants.GROUPIE_Cheerleader) {
							if(myShield.active) {
								PackedSprite shieldPS = myShield.GetComponent<PackedSprite>();
								shieldPS.PlayAnim(2);
							}
						} else if(myType == Constants.GROUPIE_Bride) {
							if(!myShield.active) {
								playerSprite.PlayAnim(6);
							}
						}
					}
					state = 6;
					return;
				} else if(attackThisGun.type == Constants.GUN_Mirror) {
					idleDelay = attackThisGun.GetDelay() + myGrid.fRunTime;
					playerSprite.PlayAnim(2);
					if(myType == Constants.GROUPIE_Biker) {
						if(!hasHelmet) {
							playerSprite.PlayAnim(6);
						} else {
							playerSprite.PlayAnim(2);
						}
					}
					if(myAttributes.hasShield) {
						if(myType == Constants.GROUPIE_Cheerleader) {
							if(myShield.active) {
								PackedSprite shieldPS = myShield.GetComponent<PackedSprite>();
								shieldPS.PlayAnim(2);
							}
						} else if(myType == Constants.GROUPIE_Bride) {
							if(!myShield.active) {
								playerSprite.PlayAnim(6);
							}
						}
					}
					state = 6;
					return;
				} else if(attackThisGun.type == Constants.GUN_Springboard) {
					/*
					Eat the spring.
					Handle syncing up the attack animation only.
					*/
					if(!attackThisGun.isBusy()) {
						playerSprite.PlayAnim(2);
						if(myAttributes.hasShield) {
							if(myType == Constants.GROUPIE_Cheerleader) {
								if(myShield.active) {
									PackedSprite shieldPS = myShield.GetComponent<PackedSprite>();
									shieldPS.PlayAnim(2);
								}
							}
						}
						state = 7;
						attackThisGun.Spring(this);
						return;
					}
				}
			}
				// Normal attack: state 1, except a helmeted Biker, which enters its throw loop in
				// state 4.
				state = 1;
				if(myType == Constants.GROUPIE_Bride) {
					if(myShield.active || shieldHP > 0f) {
						myShield.active = false;
						playerSprite.PlayAnim(1);
					} else if(shieldHP <= 0f) {
						playerSprite.PlayAnim(5);
					}
				} else if (myType == Constants.GROUPIE_Biker) {
					if(!hasHelmet) {
						playerSprite.PlayAnim(5);
					} else {
						playerSprite.PlayAnim(1);
						state = 4;
						pCurrAnim = 1;
					}
				} else {
					playerSprite.PlayAnim(1);
					if(myAttributes.hasShield) {
						if(myType == Constants.GROUPIE_Cheerleader) {
							if(myShield.active) {
								PackedSprite shieldPS = myShield.GetComponent<PackedSprite>();
								shieldPS.PlayAnim(1);
							}
						}
					}
				}

				if(myType == Constants.GROUPIE_Screamo) {
					if(PlayerProfile.instance.pSoundOn > 0)
						soundClip.Play();
				} else if(myType == Constants.GROUPIE_CameraGuy || myType == Constants.GROUPIE_SpecOps) {
					if(PlayerProfile.instance.pSoundOn > 0)
						soundClip.Play();
				} else if(myType != Constants.GROUPIE_Stilts && myType != Constants.GROUPIE_Texter) {
					if(PlayerProfile.instance.pSoundOn > 0 && soundClip != null)
						soundClip.Play();
				}

			}
	}

	/// <summary>
	/// Advances the walk left each frame and raises row warnings or level failure based on
	/// position. BabyMama and a helmeted Biker stop to throw instead.
	/// </summary>
	public void MoveLeft() {
		bool canmove = true;
		int onThisCol;
		onThisCol = myGrid.GetColFromLoc(myTransform.position.x);
		// BabyMama stops at gridX[7] and a helmeted Biker at gridX[6] when GunInRow finds a gun,
		// switching to state 4.
		if(myType == Constants.GROUPIE_BabyMama) {
			if(myGrid.GunInRow(myRow,onThisCol,false)) {
				float tempX = myGrid.gridX[7];
				if(this.transform.position.x <= tempX){
					//start your attack animation and come to a full stop
					playerSprite.PlayAnim(1);
					state = 4;
					pCurrAnim = 1;
					canmove = false;
				}
			}
		} else if(myType == Constants.GROUPIE_Biker && hasHelmet) {
			if(myGrid.GunInRow(myRow,onThisCol,false)) {
				float tempX = myGrid.gridX[6];
				if(this.transform.position.x <= tempX){
					//start your attack animation and come to a full stop
					playerSprite.PlayAnim(1);
					state = 4;
					pCurrAnim = 1;
					canmove = false;
				}
			}
		}

		if(canmove) {
			//moving left at normalspeed = 5.5 / unitSpace (80)
			//moving right (going outside) at normalspeed  = 1.2 speed /unitspace
			float tempRateMult = 1f;
			// Inside a Gum gun's x range, speed is multiplied by that gun's attackSpeed.
			if(myGrid.IsGunAt(myRow,onThisCol,true)) {
				Gun checkGun = myGrid.GetGunAt(myRow,onThisCol);
				if(checkGun.type == Constants.GUN_Gum) {
					//is spiked cog, are we in the correct rect
					Vector2 spikedrect = checkGun.GetXRect();
					float touchrect1 = myTransform.position.x + this.playerSprite.UnclippedTopLeft.x;
					if(touchrect1 < spikedrect.y && touchrect1 > spikedrect.x) {
						tempRateMult = checkGun.myAttrib.attackSpeed;
					}
				}
			}
			// A Bride whose shield is gone walks 2.5 times as fast.
			if(myType == Constants.GROUPIE_Bride) {
				if(!myShield.active && shieldHP <= 0f) {
					tempRateMult = 2.5f;
				}
			}
			float finalMult = myAttributes.moveSpeed*myGrid.fGameSpeed*tempRateMult*Time.deltaTime;
			// Slime halves speed and drops a footprint at most every 3.5 seconds, except for
			// Stilts.
			if(bSlimed) {
				finalMult *= 0.5f;
				if(fPrintTime < myGrid.fRunTime && myType != Constants.GROUPIE_Stilts) {
					myGrid.AddFootPrint(myTransform.position);
					fPrintTime = myGrid.fRunTime + 3.5f;
				}
			}
			float newx = myTransform.position.x - finalMult;
			myTransform.position = new Vector3(newx,myTransform.position.y,myTransform.position.z);

			// Thresholds scale against a 1024 wide reference. On a 1024 wide screen, x below 355
			// warns the row, below 285 fails the level, and below -40 removes the groupie.
			// HandleLevelFailed is called on every frame the groupie stays between -40 and 285.
			float stretchout = Screen.width*355f/1024f;
			float tooclose = Screen.width*285f/1024f;
		
			if(newx < -40f) {
				Kill();
			} else if(newx < tooclose) {
				//lose kill life
				myGrid.HandleLevelFailed();

			} else if(newx < stretchout) {
				//show alert on that row

				myGrid.GroupieDanger(myRow);
			} 
			// The Texter stops to call friends twice: first at gridX[7], then at gridX[4].
			if(myType == Constants.GROUPIE_Texter) {
				if(!bCallFriends) {
					if(newx <= myGrid.gridX[7]) {
						if(PlayerProfile.instance.pSoundOn > 0)
							soundClip.Play();
						playerSprite.PlayAnim(4);
						state = 5;
					}
				} else if (!bCallFriends2) {
					if(newx <= myGrid.gridX[4]) {
						if(PlayerProfile.instance.pSoundOn > 0)
							soundClip.Play();
						playerSprite.PlayAnim(4);
						state = 5;
					}
				}
			}
		}
	}

	/// <summary>
	/// Walks right at 20 times moveSpeed and is killed past a width-scaled edge. (1040*0.83+106) is
	/// 969.2, times Screen.width/640, so the edge is 969.2 on a 640 wide screen and 1938.4 on 1280.
	/// </summary>
	public void MoveRight() {
		float newx = myTransform.position.x + myAttributes.moveSpeed*myGrid.fGameSpeed*20f*Time.deltaTime;
		myTransform.position = new Vector3(newx,myTransform.position.y,myTransform.position.z);

		float offr = 1040f;
		offr = offr*0.83f + 106f;
		offr *= Screen.width/640f;
		if(newx > offr) {
			Kill();
		}
	}
}
