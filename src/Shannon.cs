/*
 * Drives a player character, or its Tracy variant when isTracy is set, as a state machine stepped
 * in Update: 0 idle, 1 slapping, 2 recharging, 3 moving to a row, 4 set by Rest. AttackRow starts
 * a vertical move to a grid row; on arrival the slap animation plays, and when it ends the
 * Shockwave instantiated in Start is sent along that row. The voice-over methods only queue a clip
 * and set readyToTalk, and Update starts it later, once other audio is silent. Save writes
 * position, state, animation, row, move target and remaining charge time under a "shannon" or
 * "tracy" key prefix on pause and destroy, and Load reads the same key names back.
 */
using UnityEngine;

public class Shannon : MonoBehaviour
{
	
	public float moveSpeed = 140.0f;
	
	public PackedSprite playerSprite;

	private float[] gridZ = {0f, 1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f};
	
	public SpriteBase sb;
	public int type = 0;
	public int damage = 100;
	private int myType;
	
	private Grid myGrid;
	
	public bool isTracy = false;
	
	public AudioSource soundClip;
	public AudioSource voiceOver;
	public AudioClip[] voPlay;
	public string[] voWin;
	public string[] voCenterfold;
	public AudioClip[] voSlap;
	public string[] voStart;
	
	private Transform myTransform;
	/// <summary>
	/// Current state: 0 idle, 1 waiting for the slap animation to end, 2 recharging, 3 moving to
	/// moveTo, 4 resting; AttackRow only acts from 0.
	/// </summary>
	private int state = 0;
	private int myRow = 0;
	
	private float pChargeEndTime;
	/// <summary>
	/// Recharge length in myGrid.fRunTime units; the progress bar value is the remaining fraction
	/// of it.
	/// </summary>
	private float pChargeTime = 10f;
    private bool doOnce = true;
	
	private Vector3 moveTo;
	
	private bool pMovingTo;
	
	private Shockwave myWave;
	
	private bool readyToTalk = false;
	
	private UIProgressBar progressBar;

    private bool doLoad = false;
    private int loadanim;
    private int loadframe;

    public int slaps = 0;
	
	void Awake()
	{
		// Scales the speed to the screen height; at 600 px it is 140 * 0.83 = 116.2, and at 1200
		// px it doubles to 232.4.
		moveSpeed = moveSpeed * .83f * (Screen.height / 600.0f);
			
		myTransform = transform;
		playerSprite = (PackedSprite)gameObject.GetComponent("PackedSprite");
		state = 0;
		
		myGrid = Grid.instance;
		
		// Only the non-Tracy character looks for a WaitBar child, so for Tracy progressBar stays
		// unset and the code paths that use it are guarded by !isTracy.
		if (!isTracy)
		{
			Transform wb = myTransform.FindChild("WaitBar");
									
			if (wb != null)
			{
				progressBar = wb.gameObject.GetComponent<UIProgressBar>();
				progressBar.Value = 0f;
			}
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		// The resource path depends on the device; any other device uses the base
		// "GunStuff/Shockwave" prefab.
		string rPath = "GunStuff/Shockwave";
		if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
			rPath = "Retina/GunStuff/Shockwave";
		else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
			rPath = "Iphone/GunStuff/Shockwave";
		
		GameObject go = (GameObject)Instantiate(Resources.Load(rPath));
		myWave = go.GetComponent<Shockwave>();
		
		// The wave starts hidden; its active flag is what Update later checks to decide whether a
		// new wave may be sent.
		myWave.gameObject.active = false;
		// doLoad is only true if Load ran before Start, in which case the wave restores its own
		// saved state too.
		if (doLoad)
			myWave.Load();
	}
	
	public void VoStartOfLevel()
	{
		if (PlayerProfile.instance.pSoundOn > 0) {
			// Random.Range with int arguments excludes the maximum, so this picks any index of
			// voStart; an empty array would give an invalid index.
			int randomClip = Random.Range(0, voStart.Length);
			AudioClip loadFile = (AudioClip)Resources.Load("Shannon Vo/StartOfLevel/"+voStart[randomClip], typeof(AudioClip));
		
			voiceOver.clip = loadFile;
			readyToTalk = true;
		}
	}
	
	public void VoInGame()
	{
				
		if (PlayerProfile.instance.pSoundOn > 0) {
			int randomClip = Random.Range(0, voPlay.Length);
			voiceOver.clip = voPlay[randomClip];
			
			readyToTalk = true;
		}
	}
	
	public void VoWinner()
	{
		if (PlayerProfile.instance.pSoundOn > 0) {
			int randomClip = Random.Range(0, voWin.Length);
			AudioClip loadFile = (AudioClip)Resources.Load("Shannon Vo/EndofLevelWin/"+voWin[randomClip], typeof(AudioClip));
		
			voiceOver.clip = loadFile;
			readyToTalk = true;
		}
	}
	
	public void VoSlap()
	{
		if (PlayerProfile.instance.pSoundOn > 0) {
			int randomClip = Random.Range(0, voSlap.Length);
			voiceOver.clip = voSlap[randomClip];
		
			readyToTalk = true;
		}
	}
	
	public void VoCenterfold(int num)
	{
		if (PlayerProfile.instance.pSoundOn > 0) {
			// Groupie numbers 20, 22, 23, 25, 26 and 27 map to fixed entries 10 to 14; any other
			// number picks one of entries 0 to 9, so voCenterfold needs at least 15 entries.
			int randomClip = 14;
			switch (num)
			{
			case 23:
				{
					randomClip = 14;
					break;
				}
			case 22:
				{
					randomClip = 11;
					break;
				}
			case 25:
				{
					randomClip = 12;
					break;
				}
			case 26:
				{
					randomClip = 13;
					break;
				}
			case 27:
				{
					randomClip = 10;
					break;
				}
			case 20:
				{
					randomClip = 10;
					break;
				}
			default:
				{
					randomClip = Random.Range(0, 10);
					break;
				}
			}
			
			AudioClip loadFile = (AudioClip)Resources.Load("Shannon Vo/NewGroupie/"+voCenterfold[randomClip], typeof(AudioClip));
			voiceOver.clip = loadFile;
		
			readyToTalk = true;
		}
	}

    /// <summary>
    /// Must run after Awake, since it reads myTransform and myGrid; each missing key falls back to
    /// the current value or zero.
    /// </summary>
    public void Load()
    {
        string el = "shannon";
        if (isTracy)
            el = "tracy";
        float x = GameSaving.GetFloat(el + "_x", myTransform.position.x);
        float y = GameSaving.GetFloat(el + "_y", myTransform.position.y);
        float z = GameSaving.GetFloat(el + "_z", myTransform.position.z);
        slaps = GameSaving.GetInt(el + "_slaps", slaps);

        myTransform.position = new Vector3(x, y, z);
        state = GameSaving.GetInt(el + "_state", 0);

        doLoad = true;

        loadanim = GameSaving.GetInt(el + "_anim", 0);
        loadframe = GameSaving.GetInt(el + "_animframe", 0);

        myRow = GameSaving.GetInt(el + "_row", 0);

        int moving = GameSaving.GetInt(el + "_ismoving", 0);
        if (moving > 0)
            pMovingTo = true;
        else
            pMovingTo = false;
        x = GameSaving.GetFloat(el + "_mtx", myTransform.position.x);
        y = GameSaving.GetFloat(el + "_mty", myTransform.position.y);
        z = GameSaving.GetFloat(el + "_mtz", myTransform.position.z);

        moveTo = new Vector3(x, y, z);
        // The charge is saved as time left rather than an end time, so it is rebased on the
        // current run time; e.g. 3.5 left at run time 100 gives an end of 103.5.
        pChargeEndTime = myGrid.fRunTime + GameSaving.GetFloat(el + "_chargediff", 0f);

        // Restores the recharge bar in the same way Update does; e.g. 3.5 left of 10 shows 0.35.
        if (state == 2)
        {
            float timeLeft = pChargeEndTime - myGrid.fRunTime;
            float result = timeLeft / pChargeTime;
            if (result > 1f)
                result = 1f;
            else if (result < 0f)
                result = 0f;
            progressBar.Value = result;
            progressBar.Hide(false);
        }
    }

    void Save()
    {
        string el = "shannon";
        if (isTracy)
            el = "tracy";
        PlayerPrefs.SetFloat(el + "_x", myTransform.position.x);
        PlayerPrefs.SetFloat(el + "_y", myTransform.position.y);
        PlayerPrefs.SetFloat(el + "_z", myTransform.position.z);
        PlayerPrefs.SetInt(el + "_state", state);
        PlayerPrefs.SetInt(el + "_anim", playerSprite.GetCurAnim().index);
        PlayerPrefs.SetInt(el + "_animframe", playerSprite.GetCurAnim().GetCurPosition());

        PlayerPrefs.SetInt(el + "_slaps", slaps);

        PlayerPrefs.SetInt(el + "_row", myRow);

        if (pMovingTo)
            PlayerPrefs.SetInt(el + "_ismoving", 1);
        else
            PlayerPrefs.SetInt(el + "_ismoving", 0);
        PlayerPrefs.SetFloat(el + "_mtx", moveTo.x);
        PlayerPrefs.SetFloat(el + "_mty", moveTo.y);
        PlayerPrefs.SetFloat(el + "_mtz", moveTo.z);

        // Stores the remaining charge, which is negative once the charge has run out.
        PlayerPrefs.SetFloat(el + "_chargediff", pChargeEndTime - myGrid.fRunTime);
    }
    void OnApplicationPause()
    {
        Save();
    }
    void OnDestroy()
    {
        Save();
    }

    // Update is called once per frame
	void Update ()
	{
        // Hides the wait bar on the first frame after Awake set it up.
        if (doOnce)
        {
            if (!isTracy)
                progressBar.Hide(true);
            doOnce = false;
        }
        
        // Replays the saved animation and frame once, on the first Update after a Load.
        if (doLoad)
        {
            doLoad = false;
            playerSprite.PlayAnim(loadanim, loadframe);
        }
        
        
		if (myGrid.GamePaused)
			return;
		
		// A queued voice line waits until the previous line has ended, its clip is ready and the
		// slap sound has stopped.
		if (readyToTalk && voiceOver.isPlaying == false && voiceOver.clip.isReadyToPlay == true && soundClip.isPlaying == false)
		{
			readyToTalk = false;
			voiceOver.Play();
		}

		
		if (state == 1)
		{
			if (playerSprite.IsAnimating() == false)
			{
				// A new wave is only fired, counted and voiced if the previous one has finished;
				// otherwise the slap ends without one.
				if (myWave.gameObject.active == false) {
					
					if (PlayerProfile.instance.pSoundOn > 0) {
						if (isTracy) {
							// Tracy's slaps use the voice lines of the grid's shannon component.
							myGrid.shannon.VoSlap();
						} else {
							VoSlap();
						}
					
						soundClip.Play();
					}
					
					slaps++;
					myWave.gameObject.active = true;
					myWave.SendWave(myRow, myTransform.position);
				}
				
				if (!isTracy)
				{
					// Starts recharging for pChargeTime; the ratio here is always 1, so the bar
					// starts full.
					pChargeEndTime = myGrid.fRunTime + pChargeTime;
					state = 2;
					playerSprite.PlayAnim(8);
					
					float timeLeft = pChargeEndTime - myGrid.fRunTime;
					float result = timeLeft / pChargeTime;
					if (result > 1f)
						result = 1f;
					else if (result < 0f)
						result = 0f;
					
					progressBar.Value = result;
					progressBar.Hide(false);
				}
				else
				{
					state = 0;
					playerSprite.PlayAnim(0);
				}
			}
		}
		else if (state == 2)
		{
			// The bar drains with run time; e.g. 4 left of 10 shows 0.4, and values outside 0 to 1
			// are clamped.
			float timeLeft = pChargeEndTime - myGrid.fRunTime;
			float result = timeLeft / pChargeTime;
			if (result > 1f)
				result = 1f;
			else if (result < 0f)
				result = 0f;
			progressBar.Value = result;
			
			if (myGrid.fRunTime > pChargeEndTime)
			{
				state = 0;
				playerSprite.PlayAnim(0);
				progressBar.Hide(true);
			}
		}
		else if (state == 3)
		{
			bool stopMoving = false;
			// Moves only along y, at fGameSpeed * moveSpeed per second, and snaps to moveTo.y on
			// the frame that would overshoot it.
			if (moveTo.y < myTransform.position.y)
			{
				float nextY = myTransform.position.y - (myGrid.fGameSpeed * moveSpeed * Time.deltaTime);
				if (nextY <= moveTo.y)
				{
					nextY = moveTo.y;
					stopMoving = true;
				}
				
				myTransform.position = new Vector3(myTransform.position.x, nextY, myTransform.position.z);
			}
			else
			{
				float nextY = myTransform.position.y + (myGrid.fGameSpeed * moveSpeed * Time.deltaTime);
				if (nextY >= moveTo.y)
				{
					nextY = moveTo.y;
					stopMoving = true;
				}
				
				myTransform.position = new Vector3(myTransform.position.x, nextY, myTransform.position.z);
			}

			
			// On arrival it slaps only if no wave is out; otherwise it returns to idle without
			// attacking.
			if (stopMoving)
			{
				if (myWave.gameObject.active == false) {
					pMovingTo = false;
					state = 1;
					playerSprite.PlayAnim(3);
				} else {
					pMovingTo = false;
					state = 0;
					playerSprite.PlayAnim(0);
				}
			}
		}
		else if (state == 4)
		{
			// Forces animation 9 back whenever another animation is playing.
			if (playerSprite.IsAnimating() && playerSprite.GetCurAnim().index != 9)
				playerSprite.PlayAnim(9);
			
		}
	}
	
	void OnTriggerEnter(Collider otherObject) {
    }
	
	/// <summary>
	/// Ignored unless the grid is in state 0, this character is idle and not already moving.
	/// </summary>
	public void AttackRow(int row)
	{
		if (myGrid.state != 0)
			return;
		
		if (state != 0)
			return;
		
		if (pMovingTo)
			return;
		
		pMovingTo = true;
		state = 3;
		myRow = row;
		
		// The target is the location of grid column 9 in the chosen row; animation 5 is used when
		// moving down in y, 7 when moving up.
		moveTo = myGrid.GridToLoc(row, 9);
		
		if (moveTo.y < myTransform.position.y)
		{
			playerSprite.PlayAnim(5);
		}
		else
		{
			playerSprite.PlayAnim(7);
		}
	}
	
	void CheckCollide()
	{
		// Collide
		if (myGrid.isEnemyInRow(myRow))
		{
			// Only checks collisions when the grid reports an enemy in this row, passing -1 as the
			// last argument.
			int mydamage = damage;
			myGrid.CheckCollision(myTransform.position, myRow, mydamage, -1);
		}
	}
	
	public void Rest(Transform TracyTransform)
	{
		state = 4;
		playerSprite.PlayAnim(9);
		// Places this character left of Tracy, scaled to a 640 px tall layout; at 1280 px it is
		// 120 units left of Tracy and at y 160.
		myTransform.position = new Vector3( TracyTransform.position.x - (60 * (Screen.height / 640.0f)), (80 * (Screen.height / 640.0f)), myTransform.position.z);
	}
}
