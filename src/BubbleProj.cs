/*
 * Player gun projectile that moves right along a grid row and is saved under gunproj keys built
 * from the id and number. State 0 moves and checks hits through Grid.CheckCollision. State 1 plays
 * the hit animation and then deactivates. State 3 slides to another row, set by MoveToRow, while
 * still moving right. SetInfo and GunUpdated supply the speed, damage and level, and SetActive
 * picks the launch animation for that level.
 */
using UnityEngine;

public class BubbleProj : MonoBehaviour {
	float[] gridZ = new [] {0f, 1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f};
	
	private int myType;
	private int myId;
	private int mynum;
	private int gunlevel = 1;
	
	/// <summary>
	/// Ratio of the screen height to a 600-pixel reference, used for both the scale and the speed.
	/// </summary>
	private float screenScale = Screen.height / 600f;
	
	public PackedSprite playerSprite;
	public SpriteBase  sb;
	public float moveSpeed;
	public float damage;
	public int type;
	private int state;
	private Grid myGrid;
	
	private int myRow;
	private Transform myTransform;
	
	private float newRowLocY;
	private int originalRow;
	
	bool doLoad;
	int loadanim;
	int loadframe;
	
	bool bActive;
	
	public AudioSource sound;

	
	
	// Use this for initialization
	void Awake () {
		myTransform = transform;
		
		playerSprite = gameObject.GetComponent("PackedSprite") as PackedSprite;
		myGrid = Grid.instance;
	}
	
	public void Load(int idtoload, int newid, int num)
	{
		// The id and num are joined directly into the key with no separator.
		string s = "gunproj" + idtoload + num;
		
		myId = newid;
		int active = GameSaving.GetInt(s + "_active", 0);
        if (active > 0)
        {
			bActive = true;
			transform.localScale = new Vector3(screenScale, screenScale, screenScale);
            gameObject.active = true;
            var newx = GameSaving.GetFloat(s + "_x", myTransform.position.x);
            var newy = GameSaving.GetFloat(s + "_y", myTransform.position.y);
            var newz = GameSaving.GetFloat(s + "_z", myTransform.position.z);
            myTransform.position = new Vector3(newx, newy, newz);

            state = GameSaving.GetInt(s + "_state",0);
            doLoad = true;
            loadanim = GameSaving.GetInt(s + "_anim",0);
            loadframe = GameSaving.GetInt(s + "_animframe",0);
			
			// The original row and the target y are restored so that a row change in progress has
			// its data when state 3 resumes.
			originalRow = GameSaving.GetInt(s + "_oRow",0);
			newRowLocY = GameSaving.GetFloat(s + "_newY", myTransform.position.y);
        }
        else
        {
            bActive = false;
            gameObject.active = false;
        }
	}
	
	void Save()
	{
		string s = "gunproj" + myId + mynum;

        if (bActive == true)
        {
            PlayerPrefs.SetInt(s + "_active", 1);

            PlayerPrefs.SetFloat(s + "_x", myTransform.position.x);
            PlayerPrefs.SetFloat(s + "_y", myTransform.position.y);
            PlayerPrefs.SetFloat(s + "_z", myTransform.position.z);

            PlayerPrefs.SetInt(s + "_state", state);
			// When there is no current animation, the anim and frame keys are not written.
			if (playerSprite.GetCurAnim() != null)
			{
				PlayerPrefs.SetInt(s + "_anim", playerSprite.GetCurAnim().index);
				PlayerPrefs.SetInt(s + "_animframe", playerSprite.GetCurAnim().GetCurPosition());
			}

			PlayerPrefs.SetInt(s + "_oRow", originalRow);
			PlayerPrefs.SetFloat(s + "_newY", newRowLocY);
        }
        else
        {
            PlayerPrefs.SetInt(s + "_active", 0);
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
	
	/// <summary>
	/// The speed is scaled only by the screen ratio: 200 on a 900 pixel high screen gives 300 per
	/// second.
	/// </summary>
	public void SetInfo (float spee, int typ, float dmg, int id, int num) {
		myId = id;
		mynum = num;
		moveSpeed = spee*screenScale;
		myType = typ;
		damage = dmg;
	}
	
	/// <summary>
	/// The new level takes effect on the next SetActive(true), when the launch animation is chosen.
	/// </summary>
	public void GunUpdated(float dmg, int level)
	{
		damage = dmg;
		gunlevel = level;
	}
	
	public void SetActive(bool active)
	{
		gameObject.active = active;
		if (active == true)
		{
			transform.localScale = new Vector3(screenScale, screenScale, screenScale);
			bActive = true;
			state = 0;
			// Level 1 plays animation 0, level 2 plays 2 and level 3 plays 3; animation 1 is the
			// hit. Any other level keeps whatever animation was current.
			if (gunlevel == 1)
			{
				playerSprite.PlayAnim(0);
			}
			else if (gunlevel == 2)
			{
				playerSprite.PlayAnim(2);
			}
			else if (gunlevel == 3)
			{
				playerSprite.PlayAnim(3);
			}
		}
		else
		{
			bActive = false;
		}
	}
	
	public bool GetActive()
	{
		return gameObject.active;
	}
	
	public void SetRow(int row)
	{
		myRow = row;
	}
	
	
	public void SetLoc(Vector3 loc)
	{
		myTransform.position = loc;			
	}
	
	/// <summary>
	/// The target row is clamped to 0 through 5. The target y keeps the current offset from the row
	/// line: with y at 310, gridY[2] at 300 and gridY[4] at 500, the target is 510. myRow changes
	/// at once. If the clamped row equals the current one, the state returns to 0.
	/// </summary>
	public void MoveToRow(int newrow)
	{
		if (newrow < 0) 
		{
			newrow = 0;
		}
		if (newrow > 5) 
		{
			newrow = 5;
		}
		state = 3;
		originalRow = myRow;
		newRowLocY = myTransform.position.y - Grid.instance.gridY[myRow];
		newRowLocY += Grid.instance.gridY[newrow];
		myRow = newrow;
		if (myRow == originalRow)
		{
			state = 0;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (doLoad == true)
		{
			doLoad = false;
            playerSprite.PlayAnim(loadanim,loadframe);
		}
		
		if (myGrid.GamePaused == true)
			return;
		
		if (state == 0)
		{
			MoveRight();
			CheckCollide();
		}
		else if (state == 1)
		{		
			// If another animation is still running, it is replaced by the hit animation; once
			// nothing is animating, the projectile deactivates.
			if (playerSprite.IsAnimating() && playerSprite.GetCurAnim().index != 1)
			{
				playerSprite.PlayAnim(1);
			}
			if (!playerSprite.IsAnimating())
			{
				gameObject.active = false;
				bActive = false;
			}
		}
		else if(state == 3)
		{
			// CheckCollide is not called in state 3, so nothing is hit during the slide.
			MoveRight();
			float newy = myTransform.position.y;
			if (myRow < originalRow)
			{
				// The vertical speed is half the horizontal speed. A lower row index moves y down
				// and a higher one moves y up. y snaps to the target once it reaches it, and the
				// state returns to 0.
				newy -= (moveSpeed * myGrid.fGameSpeed *.5f) * Time.deltaTime;
				if (newy <= newRowLocY)
				{
					state = 0;
					newy = newRowLocY;
				}
			}
			else if (myRow > originalRow)
			{
				newy += (moveSpeed * myGrid.fGameSpeed *.5f) * Time.deltaTime;
				if (newy >= newRowLocY)
				{
					state = 0;
					newy = newRowLocY;
				}
			}
			myTransform.position = new Vector3(myTransform.position.x, newy, myTransform.position.z);
		}
	}
	
	void OnTriggerEnter(Collider otherObject)
	{

	}

	/// <summary>
	/// It runs only when the grid reports an enemy in this row, and the grid's CheckCollision
	/// decides whether a hit happened. On a hit, the makeup cannon and mud types also damage the
	/// current and next columns, except on Level 0. Then the hit animation plays, the state becomes
	/// 1 and the sound plays if enabled.
	/// </summary>
	void CheckCollide()
	{
		if (myGrid.isEnemyInRow(myRow)== true)
		{
			float newdmg = damage;
			float newx = myTransform.position.x;
			
			UnityEngine.Debug.DrawLine(new Vector3(newx, transform.position.y, transform.position.z-10f),
				new Vector3(newx, transform.position.y+10f, transform.position.z-10f), Color.red, 1f);
			
			bool returnval = myGrid.CheckCollision(new Vector3(newx, myTransform.position.y, myTransform.position.z), myRow, newdmg, myType);
			if (returnval == true)
			{
				//I HIT AN ENEMY
				if (myType == Constants.GUN_MakeupCannon || myType == Constants.GUN_Mud)//it's a lesser, do extra
				{
					if (PlayerProfile.instance.Level != 0)
					{
						var mycol = myGrid.GetColFromLoc(myTransform.position.x);
						myGrid.DamageOnSquare(myRow, mycol, damage, myType);
						myGrid.DamageOnSquare(myRow, mycol+1, damage, myType);
					}
				}	
				
				playerSprite.PlayAnim(1);
				state = 1;
				
				if (sound != null)
					if (PlayerProfile.instance.pSoundOn > 0)
						sound.Play();
				
				// This tests the public type field, not myType. It moves the projectile 98 units
				// left and 147 up. The shift is scaled by 0.83 on iPhoneRetina and by 0.42 on
				// iPhone.
				if (type == 1)//atkgun1
				{
					float xAdj = 147f;
					float yAdj = 98f;
					
					if(PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
					{
						xAdj *= 0.83f;
						yAdj *= 0.83f;
					}
					else if(PlayerProfile.instance.device == DisplayDevice.iPhone)
					{
						xAdj *= 0.42f;
						yAdj *= 0.42f;					
					}

					myTransform.position = new Vector3(myTransform.position.x - yAdj, myTransform.position.y + xAdj, myTransform.position.z);
				}
				else if (myType == Constants.GUN_Mud)
				{
					// Mud shifts right by three quarters of a column width: columns 100 apart give
					// 75, or 31.5 on iPhone.
					float offsetX = (myGrid.gridX[1] - myGrid.gridX[0]) * .75f;
					
					if(PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
					{
						offsetX *= 0.83f;
					}
					else if(PlayerProfile.instance.device == DisplayDevice.iPhone)
					{
						offsetX *= 0.42f;					
					}
					myTransform.position = new Vector3(myTransform.position.x + offsetX, myTransform.position.y, myTransform.position.z);
				}
			}
			
		}
	}
	
	void MoveRight()
	{
		var newpos = myTransform.position.x + (moveSpeed * myGrid.fGameSpeed)* Time.deltaTime;
		myTransform.position = new Vector3(newpos, myTransform.position.y, myTransform.position.z);
		
		//Magic number based on the winning line on the castle
		float LINE = 951;
		// The line is at 951/1024 of the width: 951 on a 1024 wide screen and about 891.6 on a 960
		// wide one.
		float greenLine = Screen.width * (LINE / 1024);
	
		
		if (newpos > greenLine)
		{
			gameObject.active = false;
			bActive = false;
		}
		
	}
	
}
