/*
 * Moves a wave rightwards along the screen, damaging grid squares as it goes and switching itself
 * off past a device-dependent x limit. Shannon activates it and calls SendWave; Update then
 * damages the current and next column of its row, or of rows 0 to 5 when Tracy is owned and in
 * use, and calls MoveRight. Its active flag, position and row are saved on pause and destroy and
 * restored by Load.
 */
using UnityEngine;

public class Shockwave : MonoBehaviour
{
	
	private Grid myGrid;
	private int myRow;
	
	private float moveSpeed = 600.0f;
	public int damage = 100;
	
	private Transform myTransform;
	
	private bool bActive;
	
	
	void Awake()
	{
		// At 600 px height this gives 600 * 0.83 = 498 units per second, scaled in proportion for
		// other heights.
		moveSpeed = moveSpeed * .83f * (Screen.height / 600.0f);
			
		myTransform = transform;
		
		myGrid = Grid.instance;
	}

    /// <summary>
    /// Restores a wave still in flight; if none was saved, the object is switched off.
    /// </summary>
    public void Load()
    {
        int active = GameSaving.GetInt("shockwave_active", 0);
        if (active > 0)
        {
            bActive = true;
            this.gameObject.active = true;
            float x = GameSaving.GetFloat("shockwave_x", myTransform.position.x);
            float y = GameSaving.GetFloat("shockwave_y", myTransform.position.y);
            float z = GameSaving.GetFloat("shockwave_z", myTransform.position.z);
            myTransform.position = new Vector3(x, y, z);
            myRow = GameSaving.GetInt("shockwave_row", 0);
        }
        else
        {
            bActive = false;
            this.gameObject.active = false;
        }
    }

    void Save()
    {
        if (bActive)
        {
            PlayerPrefs.SetInt("shockwave_active", 1);
            PlayerPrefs.SetFloat("shockwave_x", myTransform.position.x);
            PlayerPrefs.SetFloat("shockwave_y", myTransform.position.y);
            PlayerPrefs.SetFloat("shockwave_z", myTransform.position.z);
            PlayerPrefs.SetInt("shockwave_row", myRow);
        }
        else
        {
            PlayerPrefs.SetInt("shockwave_active", 0);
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
    // Use this for initialization
	void Start ()
	{
	
	}
	
	/// <summary>
	/// Only sets row, position and flag; the caller is the one that sets the game object active.
	/// </summary>
	public void SendWave(int row, Vector3 loc)
	{
		myRow = row;
		myTransform.position = loc;
		
		bActive = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (myGrid.GamePaused)
			return;
		
		// Damage covers two columns, the one under the wave and the next, so that a fast step does
		// not skip a square.
		int gridCol = myGrid.GetColFromLoc(myTransform.position.x);
		// Collide
		if (PlayerProfile.instance.bHaveTracy == 1 && PlayerProfile.instance.bUseTracy == 1) {
			myGrid.DamageOnSquare(0, gridCol, damage, -1);
			myGrid.DamageOnSquare(0, gridCol+1, damage, -1);
			myGrid.DamageOnSquare(1, gridCol, damage, -1);
			myGrid.DamageOnSquare(1, gridCol+1, damage, -1);
			myGrid.DamageOnSquare(2, gridCol, damage, -1);
			myGrid.DamageOnSquare(2, gridCol+1, damage, -1);
			myGrid.DamageOnSquare(3, gridCol, damage, -1);
			myGrid.DamageOnSquare(3, gridCol+1, damage, -1);
			myGrid.DamageOnSquare(4, gridCol, damage, -1);
			myGrid.DamageOnSquare(4, gridCol+1, damage, -1);
			myGrid.DamageOnSquare(5, gridCol, damage, -1);
			myGrid.DamageOnSquare(5, gridCol+1, damage, -1);
		} else {
			myGrid.DamageOnSquare(myRow, gridCol, damage, -1);
			myGrid.DamageOnSquare(myRow, gridCol+1, damage, -1);
		}
		
		
		MoveRight();
	}
	
	void MoveRight()
	{
		// The step is scaled by the grid's game speed as well as frame time.
		float nextX = myTransform.position.x + (moveSpeed * myGrid.fGameSpeed * Time.deltaTime);
		
		
		// Caps the step per frame at 89 units, about 74.2 on iPhoneRetina and 37.1 on iPhone, so a
		// long frame cannot jump the wave past several columns.
		float startX = 89f;
		if ( PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
		{
			startX *= .8333f;
		}
		else if ( PlayerProfile.instance.device == DisplayDevice.iPhone)
		{
			startX *= .4166f;
		}
		
		float diff = nextX - myTransform.position.x;
		
		if (diff > startX)
			nextX = myTransform.position.x + startX;
		
		
		myTransform.position = new Vector3(nextX, myTransform.position.y, myTransform.position.z);
		
		float maxX = 1100f;
		if ( PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
		{
			maxX = 1000f;
		}
		else if ( PlayerProfile.instance.device == DisplayDevice.iPhone)
		{
			maxX = 500f;
		}
		
		// Past the right limit for the device the wave turns itself off, which lets Shannon send
		// the next one.
		if (nextX > maxX)
		{
			bActive = false;
			gameObject.active = false;
		}
	}
}
