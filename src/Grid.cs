/*
 * Runs one level of a lane-based defence board. It scales the board to the screen, loads gun
 * statistics from text assets, and builds a fixed pool of gun objects. When the player taps a free
 * cell, it places a pooled gun on a grid of 6 rows by 9 columns. Other scripts call it for grid
 * lookups, enemy counts per row, damage and collision (passed on to EnemyController), and kill
 * counting. Start relies on Awake having loaded the level, the attributes and the coin. The state
 * field drives the flow (0 playing, 1 won, 2 failed), and Update waits for the end animation
 * before the level-over popup.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class Grid:MonoBehaviour
{
    /// <summary>
    /// Cached singleton, filled lazily by instance, so it stays null until something reads
    /// instance.
    /// </summary>
    private static Grid s_Instance = null;
    /// <summary>
    /// Looks the component up in the scene on first read and caches it; if no Grid exists the
    /// lookup returns null and is tried again on the next read.
    /// </summary>
    public static Grid instance {
        get {

            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType(typeof(Grid)) as Grid;
             
            }
            return s_Instance;
        }
    }
    /// <summary>
    /// Only checks the cache, so it reports false until instance has been read at least once, even
    /// when a Grid is in the scene.
    /// </summary>
    public static bool Exists()
    {
        return (s_Instance != null);
    }
    public GameObject Gun;
    /// <summary>
    /// Pool of every gun object the level can use. LoadGuns fills all MAXGUNS slots in one block
    /// per selected type, and placing a gun activates an idle slot rather than instantiating a new
    /// one.
    /// </summary>
    Gun[] gunPool = new Gun[MAXGUNS];

    /// <summary>
    /// Total pool size shared among the selected gun types, e.g. 126 / 7 types = 18 guns of each
    /// type.
    /// </summary>
    static int MAXGUNS = 126; 
    /// <summary>
    /// Maximum number of gun types a level can use, and the number of button slots in the gun bar.
    /// </summary>
    static int MAXGUNSELECTED = 7;
    public GameObject ec;
    EnemyController ecScript;
    public Coin myCoin;
    public int cashValue;
    /// <summary>
    /// Seconds between coin spawns before scaling by fGameSpeed; overwritten from the projectile
    /// text asset in Awake.
    /// </summary>
    public float spawnRate=9f;
    /// <summary>
    /// Run-time mark, compared against fRunTime, after which Update drops the next coin; it is
    /// pushed 10000 seconds ahead to hold spawning off.
    /// </summary>
    public float nextSpawn;
    public float coinLifetime = 3f;

    /// <summary>
    /// Read from the extraTest text asset in Awake: -1 adopts the profile's saved level, 0 keeps
    /// extraCheat off, and any other value forces that level and turns extraCheat on.
    /// </summary>
    public int testLevel = 1;
    public int testMoney;

    public MoneyHandler moneyHandling;
    public Shannon shannon;
    public Shannon tracy;

    /// <summary>
    /// Row lines in screen y; Awake rebuilds all seven from the screen height, so these literals
    /// are replaced before use.
    /// </summary>
    [HideInInspector]
    public float[] gridY = { 50f, 143f, 236f, 330f, 422f, 514f, 607f };
    /// <summary>
    /// Column lines in screen x; Awake rebuilds all ten from the board's position and the screen
    /// height.
    /// </summary>
    [HideInInspector]
    public float[] gridX = { 200f, 294f, 385f, 477f, 568f, 660f, 751f, 842f, 933f, 1024f };
    /// <summary>
    /// Depth per row, indexed by row: row 0 gets -8 and each later row one more.
    /// </summary>
    [HideInInspector]
    public float[] gridZ = { -8.0f, -7.0f, -6.0f, -5.0f, -4.0f, -3.0f, -2.0f, -1.0f, 0.0f };

    public GameObject levelComplete;
    public GameObject levelFailed;
    /// <summary>
    /// Level flow: 0 while playing, 1 after a win, 2 after a loss. The end handlers act only while
    /// it is 0, so whichever ends the level first decides it.
    /// </summary>
    public int state=0;

 
    /// <summary>
    /// Gun bar buttons indexed by gun type 0-17; Start hides all of them and moves the selected
    /// ones into the first seven slots.
    /// </summary>
    public GameObject[] buttonRefs = new GameObject[18];
    /// <summary>
    /// Screen positions of the first seven buttons, captured in Start and reused as the slot
    /// layout.
    /// </summary>
    Vector3[] gunButtonLocs = new Vector3[MAXGUNSELECTED];

    public bool bRoadieActive;
    public GameObject roadie,roadieUpgradeCircle,roadieProgressCover;
    public UIProgressBar roadieProgressBar;
    public TextMesh roadieText;
    public AudioSource[] sounds;
    public SellPop sellPop;
    /// <summary>
    /// bDoingUpgrades makes taps open the upgrade popup on a gun; bIGMPause stops
    /// UpgradeTime(false) from closing that popup.
    /// </summary>
    public bool bDoingUpgrades = false,bIGMPause=false;
    /// <summary>
    /// While true, Update returns at once, so run time, coin spawns and end-of-level polling all
    /// stop.
    /// </summary>
    public bool GamePaused = false;
    /// <summary>
    /// Seconds of unpaused play accumulated in Update; saved and restored with the game, and used
    /// as the clock for nextSpawn and survival time.
    /// </summary>
    public float fRunTime = 0f,fPauseTime;
    /// <summary>
    /// Multiplies the coin spawn delay; FastForward sets 2 and NormalSpeed sets 1.
    /// </summary>
    public float fGameSpeed = 1f;
    public bool extraCheat = false;
    public GameObject UpgradePop;
    private bool pLevelAnimComplete = false;
    public int starsEarned;
    public GameObject TutorialPop;
    private GameObject levelOverPop;
    private GameObject survivalLevelOverPop;
    private bool firstDraw = false;
    private System.DateTime timeTrack = System.DateTime.Now;
    /// <summary>
    /// Board occupancy indexed [row, column] over 6 rows and 9 columns; isGunArray mirrors whether
    /// each cell is taken.
    /// </summary>
    public Gun[,] GunArray = new Gun[6, 9];
    public bool[,] isGunArray = new bool[6, 9];
    private GameObject[] FootPrints = new GameObject[20];
    /// <summary>
    /// Live enemy count per row, kept by AddEnemy and RemoveEnemy.
    /// </summary>
    public int[] EnemysInRow = new int[9];

    private GameObject[] fences = new GameObject[6];
    /// <summary>
    /// A 1 marks a row blocked by a fence, which stops gun placement and coin drops there.
    /// </summary>
    public int[] closedrows = new int[6];
    /// <summary>
    /// Ten reusable explosion effects shown when a gun is removed from the board.
    /// </summary>
    private GameObject[] GunExplode = new GameObject[10];

    /// <summary>
    /// Scale factor against a 640-pixel-high reference; a 1280-pixel screen gives 2, which sizes
    /// the board, guns and characters.
    /// </summary>
    private float scalePercent = Screen.height / 640f;

    /// <summary>
    /// Gun statistics indexed by gun type 1-18; slot 0 is not loaded.
    /// </summary>
    private GunAttributes[] attrib = new GunAttributes[19];
    private int timeTrackDiff;

    private string mDebug = string.Empty;

    private bool pLevelFailed = false;
    /// <summary>
    /// True once the level has ended either way, telling callers an end-of-level popup is coming or
    /// showing.
    /// </summary>
    public bool isTherePop()
    {
        if (pLevelFailed == true)
            return true;
        if (pLevelWon == true)
            return true;

        return false;
    }
    private bool pLevelWon=false;
    private int survivalKills;
    private float survivalTime;
    public TextMesh survivalKillText,survivalTimeText;

    public int getSurvivalKills()
    {
        return survivalKills;
    }

    public float getSurvivalTime()
    {
        return survivalTime;
    }



    private int groupieKills=0,sprinklerCount=0;

    private Transform myTransform;

    public GameObject myCurtain, menuButton,speedHolder;

    /// <summary>
    /// Lays the board out for the current screen, then loads data, the coin, effects and
    /// characters. Order matters here. Gun attributes must exist before LoadGunProjectiles writes
    /// projectile speeds into them. LoadExtras must run before testLevel is examined.
    /// </summary>
    private void Awake()
    {
        myTransform = gameObject.transform;
        myTransform.localScale = new Vector3(scalePercent * myTransform.localScale.x, scalePercent * myTransform.localScale.y, scalePercent * myTransform.localScale.z);

        // The scene position is authored for a 960 by 640 screen, so it is kept as a fraction and
        // reapplied to the real size: x 480 on a 1920-wide screen becomes 960.
        float tWidthPerecent = myTransform.position.x / 960f;
        float tHeightPercent = myTransform.position.y / 640f;
        myTransform.position = new Vector3(Screen.width * tWidthPerecent, Screen.height * tHeightPercent, myTransform.position.z);



        myCurtain.transform.localScale = new Vector3(scalePercent * myCurtain.transform.localScale.x, scalePercent * myCurtain.transform.localScale.y, scalePercent * myCurtain.transform.localScale.z);
        // The curtain sits right of the board. Its x is the board's centre plus half the 853-unit
        // board width (scaled) plus half the curtain's own width.
        myCurtain.transform.position = new Vector3(myTransform.position.x + 853f * scalePercent / 2f + myCurtain.transform.localScale.x / 2f, Screen.height / 2f, myCurtain.transform.position.z);

        speedHolder.transform.localScale = new Vector3(scalePercent * speedHolder.transform.localScale.x, scalePercent * speedHolder.transform.localScale.y, scalePercent * speedHolder.transform.localScale.z);
        // The speed controls and the menu button are set left of the curtain's left edge by half
        // their scaled widths (194 and 232 units). Their y is rescaled from layouts 600 and 640
        // high respectively.
        speedHolder.transform.position = new Vector3(myCurtain.transform.position.x - myCurtain.transform.localScale.x / 2f - 194f * speedHolder.transform.localScale.x / 2f, (Screen.height * speedHolder.transform.position.y / 600f), speedHolder.transform.position.z);

        menuButton.transform.localScale = new Vector3(scalePercent * menuButton.transform.localScale.x, scalePercent * menuButton.transform.localScale.y, scalePercent * menuButton.transform.localScale.z);
        menuButton.transform.position = new Vector3(myCurtain.transform.position.x - myCurtain.transform.localScale.x / 2f - 232f * menuButton.transform.localScale.x / 2f, (Screen.height * menuButton.transform.position.y / 640f), menuButton.transform.position.z);

        // gridY int the grid stuff
        gridY[0] = 39f * (Screen.height / 600f);
        // Rows are 72.5 units apart on a 600-high reference. On a 600-pixel screen gridY becomes
        // 39, 111.5, 184, 256.5, 329, 401.5 and 474, so seven lines bound six rows.
        for (int i = 1; i < 7; i++)
        {
            gridY[i] = gridY[i - 1] + 72.5f * Screen.height / 600f;
        }

        // gridX int the grid stuff
        gridX[0] = myTransform.position.x - 241f * (Screen.height / 600f);
        // Columns start 241 scaled units left of the board centre and step 71.444 scaled units,
        // giving ten lines for nine columns. They are scaled by height like the rows, so the grid
        // keeps its proportions on any aspect ratio.
        for (int i = 1; i < 10; i++)
        {
			gridX[i] = gridX[i - 1] + 71.444f * Screen.height / 600f;
        }

        // The index is the gun type: attrib[type] for types 1-18, and LoadGuns maps a selectedGuns
        // entry n to type n+1.
        attrib[1] = LoadGunAttributes("dGunBouncer");
        attrib[2] = LoadGunAttributes("dGunMakeup");
        attrib[3] = LoadGunAttributes("dGunCamera");
        attrib[4] = LoadGunAttributes("dGunCannon");
        attrib[5] = LoadGunAttributes("dGunDouble");
        attrib[6] = LoadGunAttributes("dGunGum");
        attrib[7] = LoadGunAttributes("dGunHair");
        attrib[8] = LoadGunAttributes("dGunBomb");
        attrib[9] = LoadGunAttributes("dGunMath");
        attrib[10] = LoadGunAttributes("dGunMirror");
        attrib[11] = LoadGunAttributes("dGunMud");
        attrib[12] = LoadGunAttributes("dGunSpring");
        attrib[13] = LoadGunAttributes("dGunSprinkler");
        attrib[14] = LoadGunAttributes("dGunStink");
        attrib[15] = LoadGunAttributes("dGunSlime");
        attrib[16] = LoadGunAttributes("dGunSlimeD");
        attrib[17] = LoadGunAttributes("dGunCake");
        attrib[18] = LoadGunAttributes("dGunChamp");


        // Must follow the attribute loads, since it writes speeds into entries 2, 4, 5, 11 and
        // 15-18.
        LoadGunProjectiles();

        // Overwrites testLevel and testMoney from a text asset, so values set in the Inspector are
        // replaced.
        LoadExtras();

        state = 0;
        // Each prefab path picks a Retina or Iphone folder by device and falls back to the
        // unprefixed folder; the same pattern repeats for every resource loaded here.
        string bodyPrefabName = "GunStuff/Coin";
        if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
        {
            bodyPrefabName = "Retina/GunStuff/Coin";
        }
        else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
        {
            bodyPrefabName = "Iphone/GunStuff/Coin";
        }
        GameObject myP = Instantiate(Resources.Load(bodyPrefabName)) as GameObject;
         myCoin = myP.GetComponent<Coin>();
         // The single coin is created once and hidden; Update reuses it for every drop.
         myCoin.SetId(300, 1, gameObject);
         myCoin.gameObject.active = false;

            // With -1 the profile's level is adopted. A positive value is written back into the
            // profile, so the rest of the game sees the forced level.
            if (testLevel == -1)
            {
                testLevel = PlayerProfile.instance.Level;
                extraCheat = false;
            }
            else if (testLevel == 0)
            {
                extraCheat = false;
            }
            else
            {
                PlayerProfile.instance.Level = testLevel;
                extraCheat = true;
            }

        ecScript = ec.GetComponent<EnemyController>();

        // Enemy waves start from testLevel, which now matches the profile except when testLevel is
        // 0.
        ecScript.SetStartLevel(testLevel);

        bodyPrefabName = "GunStuff/Explode";
        if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
        {
            bodyPrefabName = "Retina/GunStuff/Explode";
        }
        else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
        {
            bodyPrefabName = "Iphone/GunStuff/Explode";
        }
        GameObject explodeRef = Resources.Load(bodyPrefabName) as GameObject;
        // Explosions are made ahead of time and hidden, so removing a gun never instantiates
        // during play.
        for (int i = 0; i < 10; i++)
        {
            GunExplode[i] = Instantiate(explodeRef) as GameObject;
            GunExplode[i].active = false;
        }
        bodyPrefabName = "SlimeFoot";
        if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
        {
            bodyPrefabName = "Retina/SlimeFoot";
        }
        else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
        {
            bodyPrefabName = "Iphone/SlimeFoot";
        }
        GameObject footRef = Resources.Load(bodyPrefabName) as GameObject;
        // Twenty hidden footprint objects shared by AddFootPrint.
        for (int i = 0; i < 20; i++)
        {
            FootPrints[i] = Instantiate(footRef) as GameObject;
            FootPrints[i].active = false;
        }

        // The money handler gets the coin value and coin lifetime from the projectile asset and
        // the starting money from the extras asset.
        moneyHandling = MoneyHandler.instance;
        moneyHandling.SetCashValue(cashValue);
        moneyHandling.SetMoney(testMoney);

        moneyHandling.SetCoinLifeTime(coinLifetime);
		
	
		
        // Shannon's prefab always comes from the Retina folder; levels above 60 use the wedding
        // variant.
        bodyPrefabName = "Retina/GunStuff/Shannon";
        if (testLevel > 60)
        {
            bodyPrefabName = "Retina/GunStuff/ShannonWedding";
        }
		

        GameObject shanRef = (Instantiate(Resources.Load(bodyPrefabName) as GameObject) as GameObject);
        shanRef.transform.localScale = new Vector3(scalePercent, scalePercent, scalePercent);
        shannon = shanRef.GetComponent<Shannon>();
        // The character stands 50 scaled units left of the first column line and keeps its prefab
        // y and z.
        shanRef.transform.position = new Vector3(gridX[0] - 50f * Screen.height / 600f, shanRef.transform.position.y, shanRef.transform.position.z);

        // Tracy is created only when she is both owned and switched on. Shannon is then told to
        // rest at Tracy's transform, and GroupieDanger sends row attacks to Tracy instead.
        if (PlayerProfile.instance.bHaveTracy > 0 && PlayerProfile.instance.bUseTracy > 0)
        {
            bodyPrefabName = "Retina/GunStuff/Tracy";
            if (testLevel > 60)
            {
                bodyPrefabName = "Retina/GunStuff/TracyWedding";
            }
            GameObject tracyRef = (Instantiate(Resources.Load(bodyPrefabName) as GameObject) as GameObject);
            tracyRef.transform.localScale = new Vector3(scalePercent, scalePercent, scalePercent);
            tracy = tracyRef.GetComponent<Shannon>();
            tracyRef.transform.position = new Vector3(gridX[0] - 50f * Screen.height / 600f, shanRef.transform.position.y, shanRef.transform.position.z);

            shannon.Rest(tracyRef.transform);
        }
        

        // Levels 1-10 keep the scene's background. Each later block of ten swaps the material
        // texture for its own grid image, and levels 61 and above use the seventh.
        if (testLevel < 11)
        {
        }
        else if (testLevel < 21)
        {
            bodyPrefabName = "backgrounds/bgwithgrid2";
            if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
            {
                bodyPrefabName = "Retina/backgrounds/bgwithgrid2";
            }
            else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
            {
                bodyPrefabName = "Iphone/backgrounds/bgwithgrid2";
            }
            Texture2D myTex = Resources.Load(bodyPrefabName) as Texture2D;
            renderer.material.SetTexture("_MainTex", myTex);
        }
        else if (testLevel < 31)
        {
            bodyPrefabName = "backgrounds/bgwithgrid3";
            if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
            {
                bodyPrefabName = "Retina/backgrounds/bgwithgrid3";
            }
            else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
            {
                bodyPrefabName = "Iphone/backgrounds/bgwithgrid3";
            }
            var myTex = Resources.Load(bodyPrefabName) as Texture2D;
            renderer.material.SetTexture("_MainTex", myTex);
        }
        else if (testLevel < 41)
        {
            bodyPrefabName = "backgrounds/bgwithgrid4";
            if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
            {
                bodyPrefabName = "Retina/backgrounds/bgwithgrid4";
            }
            else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
            {
                bodyPrefabName = "Iphone/backgrounds/bgwithgrid4";
            }
            var myTex = Resources.Load(bodyPrefabName) as Texture2D;
            renderer.material.SetTexture("_MainTex", myTex);
        }
        else if (testLevel < 51)
        {
            bodyPrefabName = "backgrounds/bgwithgrid5";
            if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
            {
                bodyPrefabName = "Retina/backgrounds/bgwithgrid5";
            }
            else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
            {
                bodyPrefabName = "Iphone/backgrounds/bgwithgrid5";
            }
            var myTex = Resources.Load(bodyPrefabName) as Texture2D;
            renderer.material.SetTexture("_MainTex", myTex);
        }
        else if (testLevel < 61)
        {
            bodyPrefabName = "backgrounds/bgwithgrid6";
            if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
            {
                bodyPrefabName = "Retina/backgrounds/bgwithgrid6";
            }
            else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
            {
                bodyPrefabName = "Iphone/backgrounds/bgwithgrid6";
            }
            var myTex = Resources.Load(bodyPrefabName) as Texture2D;
            renderer.material.SetTexture("_MainTex", myTex);
        }
        else
        {
            bodyPrefabName = "backgrounds/bgwithgrid7";
            if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
            {
                bodyPrefabName = "Retina/backgrounds/bgwithgrid7";
            }
            else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
            {
                bodyPrefabName = "Iphone/backgrounds/bgwithgrid7";
            }
            var myTex = Resources.Load(bodyPrefabName) as Texture2D;
            renderer.material.SetTexture("_MainTex", myTex);
        }


        AddTimeLine("load setbg ");
    }
    /// <summary>
    /// Empty hook: calls from Awake, Start and Update mark load stages and do nothing here.
    /// </summary>
    public void AddTimeLine(string str)
    {
    }
    /// <summary>
    /// Runs after Awake. It lays out the gun bar and builds the gun pool. It then restores a saved
    /// game or starts the level 1 tutorial, and hides the roadie on early levels.
    /// </summary>
    void Start()
    {
		AddTimeLine("start ");

        roadieText.gameObject.active = false;
        roadieProgressCover.active = false;
        roadieUpgradeCircle.active = false;
        roadieProgressBar.Hide(true);

        UpgradePop.GetComponent<UpgradePopup>().Activate(false, null);


        // In survival (level 0) the time and kill texts move to y 577 on a 600 reference, and
        // their x is rescaled from a 960-wide layout.
        if (PlayerProfile.instance.Level == 0)
        {
            float newY = 577f * (Screen.height / 600f);
            survivalTimeText.gameObject.transform.position = new Vector3(Screen.width * (survivalTimeText.gameObject.transform.position.x / 960f), newY, survivalTimeText.gameObject.transform.position.z);
             survivalKillText.gameObject.transform.position = new Vector3(Screen.width * (survivalKillText.gameObject.transform.position.x / 960f), newY, survivalKillText.gameObject.transform.position.z);
        }



        // All 18 gun buttons start hidden; only the selected ones are shown again below.
        for (int i = 0; i < 18; i++)
        {

            buttonRefs[i].active = false;
        }

        if (extraCheat == true)
        {
            AddTimeLine("extra cheat ");


            // The first seven buttons' positions become the slots. Those buttons are then parked
            // off-screen at (400, 1000), so an unselected one is not left sitting in a slot.
            for (int b = 0; b < MAXGUNSELECTED; b++)
            {
                gunButtonLocs[b] = buttonRefs[b].transform.position;
               
                buttonRefs[b].transform.position = new Vector3(400f, 1000f, buttonRefs[b].transform.position.z);
            }
            int activeID = 0;

            // With nothing chosen, the profile selects every gun, so the bar and the pool are not
            // empty.
            if (PlayerProfile.instance.numGunsSelected == 0)
            {
                PlayerProfile.instance.AllTheGuns();
            }

            int numButtons = PlayerProfile.instance.numGunsSelected;
            if (numButtons > MAXGUNSELECTED)
                numButtons = MAXGUNSELECTED;

            //Loops through each gun that has been selected.
            for (int i = 0; i < PlayerProfile.instance.selectedGuns.Count; i++)
            {
                //grabs the type of the gun
                int id = (int)PlayerProfile.instance.selectedGuns[i];
                //Moves the icon for the gun to the front of the page.
                buttonRefs[id].transform.position = gunButtonLocs[activeID];
                //Enables the button to be pressed.
                buttonRefs[id].active = true;

                //Adds to the count on how many gun icons have been placed.
                activeID += 1;
                //Ensures only 7 guns are being used.
                if (activeID >= MAXGUNSELECTED)
                    break;
            }
            AddTimeLine("extra cheat complete " );

        }
        else
        {
            AddTimeLine("not extra cheat ");

            for (int b = 0; b < MAXGUNSELECTED; b++)
            {
                gunButtonLocs[b] = buttonRefs[b].transform.position;

                buttonRefs[b].transform.position = new Vector3(400f, 1000f, buttonRefs[b].transform.position.z);
            }
            int activeID = 0;
            if (PlayerProfile.instance.numGunsSelected == 0)
            {
                PlayerProfile.instance.AllTheGuns();
            }

            int numButtons = PlayerProfile.instance.numGunsSelected;
            if (numButtons > MAXGUNSELECTED)
                numButtons = MAXGUNSELECTED;

            // Buttons fill slots in selection order: with selectedGuns [4, 0, 9], button 4 takes
            // slot 0, button 0 slot 1 and button 9 slot 2. AlwaysBeHere hands each button its slot
            // position.
            for (int i = 0; i < numButtons; i++)
            {
                int id = (int)PlayerProfile.instance.selectedGuns[i];
                buttonRefs[id].transform.position = gunButtonLocs[activeID];
                buttonRefs[id].GetComponent<GunBuyButton>().AlwaysBeHere(gunButtonLocs[activeID]);
                buttonRefs[id].active = true;
                activeID++;

            }
            AddTimeLine("not extra complete ");
        }
        // The pool is built after the branches above, which choose every gun when none is chosen.
        LoadGuns();

		AddTimeLine("load guns ");
        // Marks a level as in progress in the profile; LevelEndAnimComplete clears it.
        PlayerProfile.instance.isPlaying = 1;

        AddTimeLine("preload ");
        // Resuming a saved game restores run time, survival kills, the coin and the characters.
        // Every gun whose gun{i}_active value is above zero is reloaded into the same pool slot.
        if (PlayerProfile.instance.doLoad)
        {
            Load();
            myCoin.Load(300, 300, 1);
            shannon.Load();
            if (PlayerProfile.instance.bHaveTracy > 0 && PlayerProfile.instance.bUseTracy > 0)
            {
                tracy.Load();
                shannon.Rest(tracy.transform);
            }
            for (int i = 0; i < MAXGUNS; i++)
            {
                int ac = GameSaving.GetInt("gun" + i + "_active", 0);
                if (ac > 0)
                {
                    gunPool[i].Load(i, i);
                }
            }
        }
        else
        {
            // On level 1, if the first tutorial is shown, the first coin drop is pushed 10000
            // scaled seconds away; tapping the board during that tutorial brings it back to now.
            if (PlayerProfile.instance.Level == 1)
            {
                bool isTut = TutorialPop.GetComponent<TutorialPop>().Show(1, new Vector3(0f, -200f, 0f));
                if (isTut)
                {
                    nextSpawn = fRunTime + 10000f * fGameSpeed;
                }
            }
            shannon.VoStartOfLevel();
        }
		AddTimeLine("load done ");

        // The roadie and its upgrade display stay hidden on level 1, and on level 2 until tutorial
        // 7 has been shown. Placing a type-2 gun on level 2 reveals them.
        if (PlayerProfile.instance.Level == 1)
        {
            roadieProgressBar.gameObject.active = false;
            roadieProgressCover.active = false;
            roadieUpgradeCircle.active = false;
            roadieText.gameObject.active = false;
            roadie.active = false;
        }
        else if (PlayerProfile.instance.Level == 2 && PlayerProfile.instance.shownTutorial[7] == 0)
        {
            roadieProgressBar.gameObject.active = false;
            roadieProgressCover.active = false;
            roadieUpgradeCircle.active = false;
            roadieText.gameObject.active = false;
            roadie.active = false;
        }


    }

    /// <summary>
    /// Saves run time and survival kills whenever the application pause callback fires.
    /// </summary>
    void OnApplicationPause()
    {
        Save();
    }
    /// <summary>
    /// Destroys every pooled gun object, skipping empty slots, then saves the same values as on
    /// pause.
    /// </summary>
    void OnDestroy()
    {
        for (int i = 0; i < MAXGUNS; i++)
        {
            if (gunPool[i]!=null)
                Destroy(gunPool[i].gameObject);
        }
        Save();
    }
    /// <summary>
    /// Reads the two values Save writes; missing keys give zero kills and zero run time.
    /// </summary>
    private void Load()
    {
        survivalKills = GameSaving.GetInt("Grid_SurvivalKills", 0);
        fRunTime = GameSaving.GetFloat("Grid_RunTime", 0);
    }
    private void Save()
    {
        PlayerPrefs.SetInt("Grid_SurvivalKills", survivalKills);
        PlayerPrefs.SetFloat("Grid_RunTime", fRunTime);
    }

    /// <summary>
    /// Blocks a row. A fence appears at the first column line of that row and the row is marked
    /// closed. OnMouseDown then refuses placements there, and the coin spawner skips the row.
    /// </summary>
    public void AddFence(int row)
    {
        string bodyPrefabName = "Fence";
        if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
        {
            bodyPrefabName = "Retina/Fence";
        }
        else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
        {
            bodyPrefabName = "Iphone/Fence";
        }
        GameObject fenceRef = Instantiate(Resources.Load(bodyPrefabName)) as GameObject;
        fenceRef.transform.position = new Vector3(gridX[0], gridY[row], gridZ[row]);
        closedrows[row] = 1;
    }

    public int GetLevel()
    {
        return testLevel;
    }

    /// <summary>
    /// Sends a row attack to Tracy when she is owned and in use, otherwise to Shannon.
    /// </summary>
    public void GroupieDanger(int row)
    {
        if (PlayerProfile.instance.bHaveTracy > 0 && PlayerProfile.instance.bUseTracy > 0)
        {
            tracy.AttackRow(row);
        }
        else
        {
            shannon.AttackRow(row);
        }
    }

    public void AddTexterFriends(int row)
    {
        ecScript.AddTexterFriends(row);
    }
    /// <summary>
    /// Indexed by gun type; attrib holds types 1-18.
    /// </summary>
    public float GetGunCost(int gun)
    {
        return attrib[gun].cost;
    }

    /// <summary>
    /// Ends the level as a win, only while state is 0. Every active gun and the enemy controller
    /// are shut down and the music stops. The complete animation and the matching level-over popup
    /// are created and the profile is updated. State becomes 1, so Update can wait for the
    /// animation.
    /// </summary>
    public void HandleLevelComplete()
    {
        if (state == 0)
        {
            // Every pooled gun is tested, so all MAXGUNS slots of gunPool are expected to be filled by
            // LoadGuns.
            for (int i = 0; i < MAXGUNS; i++)
            {
                if (gunPool[i].GetActive())
                {
                    gunPool[i].LevelOverDeactivate();
                }
            }
            ec.GetComponent<EnemyController>().LevelOverDeactivate();
            if (MusicPlayer.instance != null)
            {
                MusicPlayer.instance.Stop();
            }
            string bodyPrefabName = "LevelCompleteAnim";
            if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
            {
                bodyPrefabName = "Retina/LevelCompleteAnim";
            }
            else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
            {
                bodyPrefabName = "Iphone/LevelCompleteAnim";
            }
            levelComplete = Instantiate(Resources.Load(bodyPrefabName)) as GameObject;
            levelComplete.active = false;

            // The popup depends on the mode: survival (level 0) gets its own, level 70 gets the
            // game-over popup, and all other levels the standard one.
            if (PlayerProfile.instance.Level == 0)
            {
                bodyPrefabName = "LevelOverSurvivalPopParent";
                if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
                {
                    bodyPrefabName = "Retina/LevelOverSurvivalPopParent";
                }
                else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
                {
                    bodyPrefabName = "Iphone/LevelOverSurvivalPopParent";
                }
                survivalLevelOverPop = Instantiate(Resources.Load(bodyPrefabName)) as GameObject;
            }
            else if (PlayerProfile.instance.Level == 70)
            {
                bodyPrefabName = "GameOverPopParent";
                if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
                {
                    bodyPrefabName = "Retina/GameOverPopParent";
                }
                else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
                {
                    bodyPrefabName = "Iphone/GameOverPopParent";
                }
                levelOverPop = Instantiate(Resources.Load(bodyPrefabName)) as GameObject;
            }
            else
            {
                bodyPrefabName = "LevelOverPopParent";
                if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
                {
                    bodyPrefabName = "Retina/LevelOverPopParent";
                }
                else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
                {
                    bodyPrefabName = "Iphone/LevelOverPopParent";
                }
                levelOverPop = Instantiate(Resources.Load(bodyPrefabName)) as GameObject;
            }


            // Survival ends by lasting. Best kills and best time are raised only when beaten.
            if (PlayerProfile.instance.Level == 0)
            {
                //survival is complete
                PlayerProfile.instance.ReportAchievment("aog_survive");
                levelComplete.active = true;
                levelComplete.GetComponent<PackedSprite>().PlayAnim(0);
                pLevelWon = true;
                pLevelAnimComplete = false;
                state = 1;
                nextSpawn = fRunTime + 2f;
                if (PlayerProfile.instance.pSoundOn > 0)
                {
                    sounds[0].Play();
                }
                if (survivalKills > PlayerProfile.instance.bestSurvivalKills)
                    PlayerProfile.instance.bestSurvivalKills = survivalKills;

                if (survivalTime > PlayerProfile.instance.bestSurvivalTime)
                    PlayerProfile.instance.bestSurvivalTime = survivalTime;
            }
            else
            {
                // An unlock for this level (-1 for none) is handed to the money handler's text.
                int unlockGun = PlayerProfile.instance.GetUnlockForLevel(PlayerProfile.instance.Level);
                if (unlockGun > -1)
                {
                    moneyHandling.UpdateText(unlockGun);
                }
                levelComplete.active = true;
                levelComplete.GetComponent<PackedSprite>().PlayAnim(0);
                // Only finishing the furthest level reached advances highestLevel; replaying an
                // earlier level leaves it alone.
                if (PlayerProfile.instance.Level == PlayerProfile.instance.highestLevel)
                {
                    PlayerProfile.instance.highestLevel++;
                }
                // Reports a chapter achievement on every tenth level, plus extra achievements at
                // 65, 67 and 70.
                if (PlayerProfile.instance.Level == 10)
                {
                    PlayerProfile.instance.ReportAchievment("aog_chapter1");
                }
                else if (PlayerProfile.instance.Level == 20)
                {
                    PlayerProfile.instance.ReportAchievment("aog_chapter2");
                }
                else if (PlayerProfile.instance.Level == 30)
                {
                    PlayerProfile.instance.ReportAchievment("aog_chapter3");
                }
                else if (PlayerProfile.instance.Level == 40)
                {
                    PlayerProfile.instance.ReportAchievment("aog_chapter4");
                }
                else if (PlayerProfile.instance.Level == 50)
                {
                    PlayerProfile.instance.ReportAchievment("aog_chapter5");
                }
                else if (PlayerProfile.instance.Level == 60)
                {
                    PlayerProfile.instance.ReportAchievment("aog_chapter6");
                }
                else if (PlayerProfile.instance.Level == 70)
                {
                    PlayerProfile.instance.ReportAchievment("aog_chapter7");
                    PlayerProfile.instance.ReportAchievment("aog_allalbums");
                }
                else if (PlayerProfile.instance.Level == 65)
                {
                    PlayerProfile.instance.ReportAchievment("aog_allguns");
                }
                else if (PlayerProfile.instance.Level == 67)
                {
                    PlayerProfile.instance.ReportAchievment("aog_allgroupies");
                }
                // Stars come from slaps: 3 minus slaps, floored at 0, plus 3 more outside easy
                // mode. Zero slaps gives 6 on normal and 3 on easy, one slap gives 5 or 2, and
                // three or more slaps give 0.
                int numSlaps = shannon.slaps;
                int maxSlaps = 3;
                int stars = maxSlaps - numSlaps;
                if (stars <= 0)
                {
                    stars = 0;
                }
                else if (PlayerProfile.instance.isEasy == 0)
                {
                    stars += 3;
                }
                // Playing with Tracy sets the result outright to 6 on normal or 3 on easy,
                // whatever the slaps.
                if (PlayerProfile.instance.bHaveTracy > 0 && PlayerProfile.instance.bUseTracy > 0)
                {
                    //if doing normal mode, 6 stars is max --if doing easy mode 3 stars is max
                    stars = 6;
                    if (PlayerProfile.instance.isEasy == 1)
                    {
                        stars = 3;
                    }
                    
                }
                // The saved star count for a level only ever rises.
                if (PlayerProfile.instance.GetStarsForLevel(PlayerProfile.instance.Level) < stars)
                {
                    PlayerProfile.instance.SetStarsForLevel(PlayerProfile.instance.Level, stars);
                }
                starsEarned = stars;
                pLevelWon = true;
                pLevelAnimComplete = false;
                state = 1;
                nextSpawn = fRunTime + 2f;
                if (PlayerProfile.instance.pSoundOn > 0)
                {
                    sounds[0].Play();
                }
            }
        }
    }

    /// <summary>
    /// Called once the end animation stops. It saves the profile and destroys the animation. A won
    /// level with an unlock pending starts the unlock display, and DoneShowingUnlock finishes that
    /// path after a tap. Otherwise it goes straight to the level-over popup.
    /// </summary>
    public void LevelEndAnimComplete()
    {
        pLevelAnimComplete = true;
        PlayerProfile.instance.isPlaying = 0;
        PlayerProfile.instance.Save();
        if (levelComplete != null)
        {
            Destroy(levelComplete);
        }
        if (levelFailed != null)
        {
            Destroy(levelFailed);
        }
        // For a win with an unlock pending, the popup waits: OnMouseDown calls DoneShowingUnlock
        // once the player taps.
        if (state == 1 && moneyHandling.pDoingUnlock)
        {
            moneyHandling.showUnlock();
        }
        else
        {
            if (pLevelFailed == false)
            {
                shannon.VoWinner();
            }
            if (PlayerProfile.instance.Level == 0)
            {
                survivalLevelOverPop.GetComponent<Unlock>().Show(survivalKills,PlayerProfile.instance.bestSurvivalKills,survivalTime,PlayerProfile.instance.bestSurvivalTime);
            }
            else
            {
                // Winning level 70 shows the final screen; other outcomes pass whether the level
                // was failed.
                if (PlayerProfile.instance.Level == 70 && pLevelFailed == false)
                {
                    levelOverPop.GetComponent<Unlock>().ShowDone();
                }
                else
                {
                    levelOverPop.GetComponent<Unlock>().Show(pLevelFailed);
                }
            }
        }
    }

    /// <summary>
    /// Counts active sprinklers so one looping sound serves them all. The sound starts only if
    /// sound is on, it is not already playing and the game is not paused.
    /// </summary>
    public void AddSprinkler()
    {
        sprinklerCount++;
        if (sprinklerCount > 0 && PlayerProfile.instance.pSoundOn > 0 && sounds[4].isPlaying == false && GamePaused == false)
        {
            sounds[4].Play();
        }
    }

    /// <summary>
    /// Stops the shared sound when the last sprinkler goes; the count is clamped so extra removals
    /// cannot push it below zero.
    /// </summary>
    public void RemoveSprinkler()
    {
        sprinklerCount--;
        if (sprinklerCount <= 0)
        {
            sprinklerCount = 0;
            if (sounds[4].isPlaying)
            {
                sounds[4].Stop();
            }
        }
    }

    /// <summary>
    /// Finishes the unlock path: plays the winner line, clears the unlock display, then shows the
    /// level-over popup as LevelEndAnimComplete would.
    /// </summary>
    public void DoneShowingUnlock()
    {
        if (pLevelFailed == false)
        {
            shannon.VoWinner();
        }
        moneyHandling.HideUnlockParticles();
        moneyHandling.RemoveUnlock();
        if (PlayerProfile.instance.Level == 70 && pLevelFailed == false)
        {
            levelOverPop.GetComponent<Unlock>().ShowDone();
        }
        else
        {
            levelOverPop.GetComponent<Unlock>().Show(pLevelFailed);
        }
    }

    /// <summary>
    /// Ends the level as a loss, only while state is 0. It mirrors HandleLevelComplete, but sets
    /// state 2, zero stars and pLevelFailed, and plays sound 1. In survival it still records best
    /// kills and best time.
    /// </summary>
    public void HandleLevelFailed()
    {
        if (state == 0)
        {
            for (int i = 0; i < MAXGUNS; i++)
            {
                if (gunPool[i].GetActive())
                {
                    gunPool[i].LevelOverDeactivate();
                }
            }
            ec.GetComponent<EnemyController>().LevelOverDeactivate();
            if (MusicPlayer.instance !=null)
            {
                MusicPlayer.instance.Stop();
            }
            string bodyPrefabName = "LevelFailedAnim";
            if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
            {
                bodyPrefabName = "Retina/LevelFailedAnim";
            }
            else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
            {
                bodyPrefabName = "Iphone/LevelFailedAnim";
            }
            levelFailed = Instantiate(Resources.Load(bodyPrefabName)) as GameObject;
            levelFailed.active = false;

            if (PlayerProfile.instance.Level != 0)
            {
                bodyPrefabName = "LevelOverPopParent";
                if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
                {
                    bodyPrefabName = "Retina/LevelOverPopParent";
                }
                else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
                {
                    bodyPrefabName = "Iphone/LevelOverPopParent";
                }
                levelOverPop = Instantiate(Resources.Load(bodyPrefabName)) as GameObject;
            }
            else
            {
                bodyPrefabName = "LevelOverSurvivalPopParent";
                if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
                {
                    bodyPrefabName = "Retina/LevelOverSurvivalPopParent";
                }
                else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
                {
                    bodyPrefabName = "Iphone/LevelOverSurvivalPopParent";
                }
                survivalLevelOverPop = Instantiate(Resources.Load(bodyPrefabName)) as GameObject;
            }
            starsEarned = 0;
            levelFailed.active = true;
            levelFailed.GetComponent<PackedSprite>().PlayAnim(0);
            pLevelAnimComplete = false;
            state = 2;
            nextSpawn = fRunTime + 2f;
            pLevelFailed = true;
            if (PlayerProfile.instance.pSoundOn > 0)
            {
                sounds[1].Play();
            }
            if (PlayerProfile.instance.Level == 0)
            {
                if (survivalKills > PlayerProfile.instance.bestSurvivalKills)

                    PlayerProfile.instance.bestSurvivalKills = survivalKills;
                if (survivalTime > PlayerProfile.instance.bestSurvivalTime)
                    PlayerProfile.instance.bestSurvivalTime = survivalTime;
            }
        }
    }




    public float GetGunCharge(int gun)
    {
        return attrib[gun].recharge;
    }
    /// <summary>
    /// Records a gun in a cell; callers must pass row 0-5 and column 0-8, since no bounds are
    /// checked here.
    /// </summary>
    public void SetGunAt(int row, int col, Gun who)
    {
        isGunArray[row, col] = true;
        GunArray[row, col] = who;
    }
    /// <summary>
    /// Clears a cell. Outside upgrade mode, a removed gun other than gum, stink bomb and makeup
    /// bomb shows the first idle explosion at its cell. If all ten explosions are busy, none is
    /// shown.
    /// </summary>
    public void RemoveGunAt(int row, int col)
    {

        if (GunArray[row, col] == null)
        {
            isGunArray[row, col] = false;
            return;
        }

        if (!bDoingUpgrades)
        {
            //Gum, stink bomb and bomb guns don't explode when removed.
            if (GunArray[row, col].type != Constants.GUN_Stinkbomb && GunArray[row, col].type != Constants.GUN_Gum && GunArray[row, col].type != Constants.GUN_MakeupBomb)
            {

                for (int i = 0; i < 10; i++)
                {
                    if (!GunExplode[i].active)
                    {
                        if (PlayerProfile.instance.pSoundOn > 0)
                        {
                            sounds[3].Play();
                        }

                        GunExplode[i].active = true;
                        GunExplode[i].GetComponent<PackedSprite>().PlayAnim(0);
                        GunExplode[i].transform.position = new Vector3(gridX[col], gridY[row], gridZ[row]);
                        // Setting i past 10 ends the search after the first free effect.
                        i = 11;
                    }
                }
            }
        }
        isGunArray[row, col] = false;
        GunArray[row, col] = null;

    }
    /// <summary>
    /// Out-of-range cells count as empty, so callers can probe neighbours without checking bounds.
    /// With includegum false, a gum gun is treated as absent.
    /// </summary>
    public bool IsGunAt(int row, int col, bool includegum = true)
    {
        //Check if the row and columns are in bounds --this is important to avoid calling 
        //empty locations that are out of range of the gun array.
        if (col < 0 || col > 8 || row < 0 || row > 5)
        {
            return false;
        }

        if (!includegum && isGunArray[row, col] && GunArray[row, col].type == Constants.GUN_Gum)
        {
            return false;
        }
        return isGunArray[row, col];
    }
    /// <summary>
    /// Unlike IsGunAt, this has no bounds check: row must be 0-5 and column 0-8.
    /// </summary>
    public Gun GetGunAt(int row, int col)
    {
        return GunArray[row, col];
    }
    /// <summary>
    /// id is the pool slot, 0 to 125, as handed to SetAttrib and Activate.
    /// </summary>
    public Gun GetGunRef(int id)
    {
        return gunPool[id];
    }

    public void DamageOnSquare(int row, int col, float dmg, int type)
    {
        ecScript.DamageOnSquare(row,col,dmg,type);
    }


    public bool CheckCollision(Vector3 atloc, int row, float dmg, int type)
    {
        return ecScript.CheckCollision(atloc,row,dmg,type);
    }
    /// <summary>
    /// Uses the first idle footprint of twenty; if all are showing, the footprint is dropped.
    /// </summary>
    public void AddFootPrint(Vector3 pos)
    {
        for (int i = 0; i < 20; i++)
        {
            if (!FootPrints[i].active)
            {
                FootPrints[i].GetComponent<FootPrints>().Appear(pos);
                break;
            }
        }
    }
    /// <summary>
    /// Returns gridX[col], gridY[row] and that row's depth; by the lookups below, this is the low
    /// corner of the cell.
    /// </summary>
    public Vector3 GridToLoc(int row, int col)
    {
        return new Vector3(gridX[col], gridY[row], gridZ[row]);
    }

    /// <summary>
    /// Finds the first row line at or above y and returns the row below it. On a 600-pixel screen,
    /// y 150 first meets 184 at index 2, giving row 1. A y at or below 39, or above 474, gives -1.
    /// </summary>
    public int GetRowFromLoc(float atloc)
    {
        for (int i = 0; i < 7; i++)
        {
            if (atloc <= gridY[i])
                return i - 1;
        }

        return -1;
    }

    /// <summary>
    /// Same lookup for columns against gridX: an x at or below gridX[0], or beyond gridX[9], gives
    /// -1; otherwise the result is 0-8.
    /// </summary>
    public int GetColFromLoc(float atloc)
    {
        for (int i = 0; i < 10; i++)
        {
            if (atloc <= gridX[i])
                return i - 1;
            
        }
        return -1;
    }
    /// <summary>
    /// Scans from col down to column 0 and reports whether any gun occupies that stretch of the
    /// row; a col above 8 just skips the out-of-range cells.
    /// </summary>
    public bool GunInRow(int row, int col,bool includegum)
    {
        bool lookingForGun = false;
        for (int i = col; i >= 0; i--)
        {
            lookingForGun = IsGunAt(row, i,includegum);
            if (lookingForGun)
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Negative rows, such as -1 from the lookups, count as having no enemies.
    /// </summary>
    public bool isEnemyInRow(int row)
    {
        if (row < 0)
            return false;

        if (EnemysInRow[row] > 0)
        {
            return true;
        }
        return false;
    }
    public void AddEnemy(int row)
    {
        EnemysInRow[row]++;
    }
    /// <summary>
    /// Floored at zero, so an unmatched removal cannot make the count negative.
    /// </summary>
    public void RemoveEnemy(int row)
    {

        if (EnemysInRow[row] > 0)
        {
            EnemysInRow[row]--;
        }
    }
    /// <summary>
    /// Pays out the popup's sell price first, then removes the gun if the popup holds one, and
    /// closes the popup.
    /// </summary>
    public void SellGun()
    {
         Gun toSell = UpgradePop.GetComponent<UpgradePopup>().GetGun();
        int cost = UpgradePop.GetComponent<UpgradePopup>().GetSellCost();
        moneyHandling.AddSoldGunMoney(cost);
        if (toSell !=null)
            toSell.Remove();
        UpgradePop.GetComponent<UpgradePopup>().Activate(false, null);

    }
    /// <summary>
    /// Upgrades the popup's gun when its type allows it, it is below level 3 and the player can
    /// pay. The listed types are never upgraded here. A gun whose CanUpgrade() is above zero is not
    /// upgraded; it only shows tutorial 10, once, outside survival.
    /// </summary>
    public void UpgradeGun()
    {
        PlayerProfile.instance.ReportAchievment("aog_tutorial");
        Gun toUpgrade = UpgradePop.GetComponent<UpgradePopup>().GetGun();
        
        if (toUpgrade != null)
        {
            if (toUpgrade.type == Constants.GUN_Security || toUpgrade.type == Constants.GUN_MoneyTree ||
                toUpgrade.type == Constants.GUN_Gum || toUpgrade.type == Constants.GUN_HairCurler ||
                toUpgrade.type == Constants.GUN_MakeupBomb || toUpgrade.type == Constants.GUN_Math ||
                toUpgrade.type == Constants.GUN_Mirror || toUpgrade.type == Constants.GUN_Springboard ||
                toUpgrade.type == Constants.GUN_Stinkbomb)
            {
                return;
            }

            if (toUpgrade.CanUpgrade() > 0)
            {
                if(PlayerProfile.instance.shownTutorial[10]==0 && PlayerProfile.instance.Level!=0)
                    instance.TutorialPop.GetComponent<TutorialPop>().Show(10, UpgradePop.GetComponent<UpgradePopup>().upgradeButton.transform.position);
                return;
            }

            // Level 3 is the cap. Below it, the popup's upgrade cost is charged before Upgrade
            // runs, and any tutorial 9 or 10 still showing is closed.
            if (toUpgrade.gunlevel < 3)
            {
                int cost = UpgradePop.GetComponent<UpgradePopup>().GetUpgradeCost();
                if (moneyHandling.GetMoney() >= cost)
                {
                    moneyHandling.RemoveMoneyForUpgrade(cost);
                    //Upgrade is subroutine of gun
                    toUpgrade.Upgrade();
                    UpgradePop.GetComponent<UpgradePopup>().Reset();

                    if (PlayerProfile.instance.Level == 2 && instance.TutorialPop.GetComponent<TutorialPop>().showing && instance.TutorialPop.GetComponent<TutorialPop>().currTut == 9)
                        instance.TutorialPop.GetComponent<TutorialPop>().Hide();
                    if (instance.TutorialPop.GetComponent<TutorialPop>().showing && instance.TutorialPop.GetComponent<TutorialPop>().currTut == 10)
                        instance.TutorialPop.GetComponent<TutorialPop>().Hide();
                }
            }
        }
    }
    /// <summary>
    /// Handles a board tap. After the level ends it only dismisses a pending unlock. While playing
    /// it may close the first tutorial. In upgrade mode a tap on a gun opens the upgrade popup.
    /// Otherwise the chosen gun goes into a free, open cell.
    /// </summary>
    void OnMouseDown()
    {
        if (state > 0)
        {
            if (pLevelAnimComplete && moneyHandling.pDoingUnlock)
            {
                moneyHandling.pDoingUnlock = false;
                DoneShowingUnlock();
            }
            return;
        }
        // Tapping during tutorial 1 lets the first coin drop right away.
        if (PlayerProfile.instance.Level == 1 && TutorialPop.GetComponent<TutorialPop>().showing && TutorialPop.GetComponent<TutorialPop>().currTut == 1)
        {
            nextSpawn = fRunTime;
            TutorialPop.GetComponent<TutorialPop>().Hide();
        }
        // Screen pixels map to cells through the same lines the board is laid out from; a tap off
        // the grid yields -1 and is ignored below.
        int row = GetRowFromLoc(Input.mousePosition.y);
        int col = GetColFromLoc(Input.mousePosition.x);

        if (bDoingUpgrades)
        {
            // In upgrade mode, tapping a gun opens the popup at that cell at depth -8.5. Tapping
            // anywhere else closes the popup and any upgrade tutorial, then falls through to
            // placement.
            if (row >= 0 && col >= 0 && row <= 6 && col <= 9 && IsGunAt(row, col, true))
            {
                Vector3 dest = GridToLoc(row, col);
                dest.z = -8.5f;
                UpgradePop.transform.position = dest;
                UpgradePop.GetComponent<UpgradePopup>().Activate(true, GetGunAt(row, col));
                moneyHandling.UnselectGun();
                if (PlayerProfile.instance.Level == 2)
                {
                    instance.TutorialPop.GetComponent<TutorialPop>().Show(9, UpgradePop.GetComponent<UpgradePopup>().upgradeButton.transform.position);
                }
                return;
            }
            else
            {
                UpgradePop.GetComponent<UpgradePopup>().Activate(false, null);
                if (PlayerProfile.instance.Level == 2 && instance.TutorialPop.GetComponent<TutorialPop>().showing && instance.TutorialPop.GetComponent<TutorialPop>().currTut == 9)
                    instance.TutorialPop.GetComponent<TutorialPop>().Hide();
                if (instance.TutorialPop.GetComponent<TutorialPop>().showing && instance.TutorialPop.GetComponent<TutorialPop>().currTut == 10)
                    instance.TutorialPop.GetComponent<TutorialPop>().Hide();

            }
        }



        // Placement needs a chosen gun, a cell on the grid, an empty cell and an open row.
        if (moneyHandling.WantToPlace() && (row >= 0 && col >= 0 && row <= 6 && col <= 9) && (!IsGunAt(row, col, true)))
        {

            if (closedrows[row] == 1)
                return;

            // The money handler returns the type being placed, and the first idle pooled gun of
            // that type is activated at the cell. If none is idle, nothing is placed.
            int typeplace = moneyHandling.PlaceAt(row, col);

            for (int i = 0; i < MAXGUNS; i++)
            {
                if (!gunPool[i].GetActive() && gunPool[i].type == typeplace)
                {
                    if (PlayerProfile.instance.pSoundOn > 0)
                    {
                        sounds[2].Play();
                    }
                    // Level 1 and level 2 tutorial steps react to placements of types 2 and 3. On
                    // level 2 the first type-2 gun shows tutorial 7, reveals the roadie display
                    // and pauses the game.
                    if (PlayerProfile.instance.Level == 1 && TutorialPop.GetComponent<TutorialPop>().showing && TutorialPop.GetComponent<TutorialPop>().currTut == 4 && typeplace == 3)
                    {
                        TutorialPop.GetComponent<TutorialPop>().Hide();
                    }
                    else if (PlayerProfile.instance.Level == 1 && TutorialPop.GetComponent<TutorialPop>().showing && TutorialPop.GetComponent<TutorialPop>().currTut == 5 && typeplace == 2)
                    {
                        TutorialPop.GetComponent<TutorialPop>().Hide();
                        TutorialPop.GetComponent<TutorialPop>().Show(6, new Vector3(-100f, -100f, 0));
                    }
                    else if (PlayerProfile.instance.Level == 1 && TutorialPop.GetComponent<TutorialPop>().showing == false && typeplace == 2 && PlayerProfile.instance.shownTutorial[6] == 0 && PlayerProfile.instance.shownTutorial[5] == 1)
                    {
                        TutorialPop.GetComponent<TutorialPop>().Hide();
                        TutorialPop.GetComponent<TutorialPop>().Show(6, new Vector3(-100f, -100f, 0));
                    }
                    else if (PlayerProfile.instance.Level == 2 && typeplace == 2 && PlayerProfile.instance.shownTutorial[7] == 0)
                    {
                        TutorialPop.GetComponent<TutorialPop>().Show(7, roadie.transform.position);
                        roadieProgressBar.gameObject.active = true;
                        roadieProgressCover.active = true;
                        roadieUpgradeCircle.active = true;
                        roadieText.gameObject.active = true;
                        roadie.active = true;
                        GamePaused = true;
                    }

                    Vector3 dest = GridToLoc(row, col);
                    gunPool[i].Activate(dest, row, col, i);

                    break;
                }

            }

        }

    }
    /// <summary>
    /// Reports whether another gun of this type can still go on the board, i.e. whether an idle
    /// pooled instance remains. With five types, each has 25 instances and the last has 26.
    /// </summary>
    public bool CouldAddGun(int type)
    {
        for (int i = 0; i < MAXGUNS; i++)
        {
            if (!gunPool[i].GetActive() && gunPool[i].type == type)
            {
                return true;                
            }
        }
        return false;
    }

    public void SetRoadieActive(bool ac)
    {
        bRoadieActive = ac;
    }
    /// <summary>
    /// The extras asset holds two lines, the level to test and the starting money, both parsed as
    /// integers.
    /// </summary>
    void LoadExtras()
    {
        TextAsset textAsset = (TextAsset)Resources.Load("Text/extraTest", typeof(TextAsset));
        StringReader reader = new StringReader(textAsset.text);
        string str;
        str = reader.ReadLine();
        testLevel = int.Parse(str);

        str = reader.ReadLine();
        testMoney = int.Parse(str);
    }
    /// <summary>
    /// Reads seven lines in order: cannon speed, makeup/double speed, the third speed, coin value,
    /// coin spawn rate, coin lifetime and slime speed. Speeds are then scaled down for smaller
    /// devices, 0.83 for Retina and 0.42 for iPhone, so 100 becomes 83 or 42.
    /// </summary>
    void LoadGunProjectiles()
    {
        TextAsset textAsset = (TextAsset)Resources.Load("Text/dGunProjectiles", typeof(TextAsset));
        StringReader reader = new StringReader(textAsset.text);
        string str;
        //Speed of Cannon
        str = reader.ReadLine();
        float cannonSpeed = float.Parse(str);
        //speed of Makeup and Double
        str = reader.ReadLine();
        float makeUpSpeed = float.Parse(str);
        //speed of Mud
        str = reader.ReadLine();
        float bombSpeed = float.Parse(str);
        //Cash Value for each coin
        str = reader.ReadLine();
        cashValue = int.Parse(str);
        //Rate of coin spawning
        str = reader.ReadLine();
        spawnRate = float.Parse(str);
        //Lifetime of coin
        str = reader.ReadLine();
        coinLifetime = float.Parse(str);

        str = reader.ReadLine();
        float mudSlimeSpeed = float.Parse(str);

        if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
        {
            cannonSpeed = cannonSpeed * 0.83f;
            makeUpSpeed = makeUpSpeed * 0.83f;
            bombSpeed = bombSpeed * 0.83f;
            mudSlimeSpeed = mudSlimeSpeed * 0.83f;
        }
        else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
        {
            cannonSpeed = cannonSpeed * 0.42f;
            makeUpSpeed = makeUpSpeed * 0.42f;
            bombSpeed = bombSpeed * 0.42f;
            mudSlimeSpeed = mudSlimeSpeed * 0.42f;
        }

        // Speeds go to attribute slots by gun type; the last value is shared by types 15-18.
        attrib[4].projSpeed = cannonSpeed;
        attrib[2].projSpeed = makeUpSpeed;
        attrib[5].projSpeed = makeUpSpeed;
        attrib[11].projSpeed = bombSpeed;
        attrib[15].projSpeed = mudSlimeSpeed;

        attrib[16].projSpeed = mudSlimeSpeed;
        attrib[17].projSpeed = mudSlimeSpeed;
        attrib[18].projSpeed = mudSlimeSpeed;

    }
    /// <summary>
    /// Splits the MAXGUNS pool evenly among the selected types. With five types, each gets 126 / 5
    /// = 25 and the remaining 1 goes to the last type, which fills slots 100-125. numGunsSelected
    /// must be above zero here.
    /// </summary>
    void LoadGuns()
    {
		AddTimeLine("load guns begin ");
        int numTypes = PlayerProfile.instance.numGunsSelected;
        if (numTypes > MAXGUNSELECTED)
            numTypes = MAXGUNSELECTED;
        int numperType = MAXGUNS / numTypes;

        int leftOver = MAXGUNS - (numperType * numTypes);
        int count = 0;

        // Prefab names indexed by type minus one, in the same type order as the attribute loads in
        // Awake.
        string[] bodyPrefabName = { "GunBouncer", "GunMakeupPrefab", "GunMoneyTree", "GunMakeupCannonPrefab", "GunMakeupDoublePrefab", "GunGumPrefab", "GunHairCurler", "GunMakeupBomb", "GunMath", "GunMirror", "GunMud", "GunSpringboard", "GunSprinkler", "GunStinkbomb", "GunSlimePrefab", "GunSlimeDoublePrefab", "GunCakePrefab", "GunChampPrefab" };
        for (int i = 0; i < numTypes; i++)
        {
            int type = (int)PlayerProfile.instance.selectedGuns[i];
            type++;
            int createThisMany = numperType;
            // The last type takes the remainder, so the pool always fills all MAXGUNS slots.
            if (i == numTypes - 1)
            {
                createThisMany += leftOver;
            }
            // count runs on across types, so each type fills the next block of gunPool after the
            // previous type's block.
            count = GunLoad(bodyPrefabName[type - 1], count, type, createThisMany);
        }
    }
    /// <summary>
    /// Instantiates numload copies of one gun prefab into gunPool starting at slot num. Each copy
    /// gets its type's attributes and its slot id and is left inactive. The method returns the next
    /// free slot.
    /// </summary>
    int GunLoad(string name, int num, int type, int numload)
    {
        string bodyPrefabName = "Guns/" + name;
        if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
        {
            bodyPrefabName = "Retina/Guns/" + name;
        }
        else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
        {
            bodyPrefabName = "Iphone/Guns/" + name;
        }
        GameObject dGun = Resources.Load(bodyPrefabName) as GameObject;
        for (int i = 0; i < numload; i++)
        {
            GameObject myGun = Instantiate(dGun) as GameObject;
            myGun.transform.localScale = new Vector3(scalePercent, scalePercent, scalePercent);

            PackedSprite gunS=myGun.transform.GetComponent<PackedSprite>();
            gunPool[num] = myGun.GetComponent<Gun>();
            gunPool[num].SetAttrib(attrib[type], num);
            gunPool[num].SetActive(false);
            num++;
        }
        return num;
    }

    /// <summary>
    /// Windows-player path: reads the attribute file from a Resources folder under
    /// Application.dataPath instead of from built-in assets; a missing file yields default
    /// attributes.
    /// </summary>
    GunAttributes LoadGunAttributesWin(string type)
    {
        string path = Application.dataPath + "/Resources/" + type + ".txt";
        StreamReader theReader = File.Exists(path) ? new StreamReader(path) : null;
        if (theReader == null)
        {
            return new GunAttributes();
        }
        string str;
        GunAttributes ga = new GunAttributes();
        int lines = 0;
        while ((str = theReader.ReadLine()) != null)
        {
            if (lines == 0)
            {//Health
                ga.hitPoints = int.Parse(str);
            }
            else if (lines == 1)
            {//attackPower
                ga.attackPower = float.Parse(str);
            }
            else if (lines == 2)
            {//attackspeed
                ga.attackSpeed = float.Parse(str);
            }
            else if (lines == 3)
            {//Cost
                ga.cost = int.Parse(str);
            }
            else if (lines == 4)
            {//recharge
                ga.recharge = float.Parse(str);
            }
            else if (lines == 5)
            {//max
                ga.max = int.Parse(str);
                break;
            }
            lines++;
        }
        theReader.Close();
        return ga;
    }

    /// <summary>
    /// Parses six lines in order: hit points, attack power, attack speed, cost, recharge and max.
    /// Reading stops after max, and a shorter file leaves the rest at their defaults. In survival
    /// the math and mirror guns get half their attack speed, a step the Windows-player path does
    /// not take.
    /// </summary>
    GunAttributes LoadGunAttributes(string type)
    {
        if (!Application.isEditor && Application.platform == RuntimePlatform.WindowsPlayer)
        {
            return LoadGunAttributesWin(type);
        }
        StringReader reader = null;
        string str;
        GunAttributes ga = new GunAttributes();
        TextAsset textAsset = (TextAsset)Resources.Load("Text/" + type, typeof(TextAsset));
        reader = new StringReader(textAsset.text);
        if (reader == null)
        {
            return new GunAttributes();
        }

        int lines = 0;
        while ((str = reader.ReadLine()) != null)
        {
            if (lines == 0)
            {//Health
                ga.hitPoints = int.Parse(str);
            }
            else if (lines == 1)
            {//attackPower
                ga.attackPower = float.Parse(str);
            }
            else if (lines == 2)
            {//attackspeed
                ga.attackSpeed = float.Parse(str);
            }
            else if (lines == 3)
            {//Cost
                ga.cost = int.Parse(str);
            }
            else if (lines == 4)
            {//recharge
                ga.recharge = float.Parse(str);
            }
            else if (lines == 5)
            {//max
                ga.max = int.Parse(str);
                break;
            }
            lines++;
        }
        if (PlayerProfile.instance.Level == 0)
        {
            if (type == "dGunMath" || type == "dGunMirror")
            {
                ga.attackSpeed = ga.attackSpeed / 2.0f;
            }
        }
        return ga;
    }
    /// <summary>
    /// Runs each frame unless paused and advances run time. During play it updates the survival
    /// clock, the roadie upgrade display and coin drops. After the level ends it waits for the end
    /// animation.
    /// </summary>
    void Update()
    {
        if (GamePaused)
            return;

        
        if (firstDraw == false)
        {
            firstDraw = true;
			AddTimeLine("first update call ");
        }


        fRunTime += Time.deltaTime;
        if (state == 0)
        {
            if (PlayerProfile.instance.Level == 0)
            {
                // Survival clock: 125.7 seconds gives 2 minutes and 5 seconds, shown as "Time:
                // 2:05" thanks to the padding branch.
                int tempTime = (int)fRunTime;
                int minutes = tempTime / 60;
                tempTime -= minutes * 60;
                if (tempTime < 10)
                {
                    survivalTimeText.text = "Time: " + minutes + ":0" + tempTime;
                }
                else
                {
                    survivalTimeText.text = "Time: " + minutes + ":" + tempTime;
                }
                survivalTime = fRunTime;

                // Surviving 1200 seconds of run time wins survival.
                if (survivalTime >= 1200f)
                {
                    HandleLevelComplete();
                }
            }

            //do upgrade check
            int numUpgrades = 0;
            // Starts at 2, so the smallest UpgradePercentage below 2 among upgradeable active guns
            // replaces it and is shown on the roadie bar.
            float minPer = 2;
            for (int i = 0; i < MAXGUNS; i++)
            {
                if (gunPool[i]!=null)
                {
                    if (gunPool[i].GetActive() && gunPool[i].CanUpgrade() > 0)
                    {
                        numUpgrades++;
                        if (gunPool[i].UpgradePercentage() < minPer)
                            minPer = gunPool[i].UpgradePercentage();
                    }
                }
            }

            moneyHandling.RoadieCount(numUpgrades);
            // The roadie's circle, count and bar show only while at least one gun can upgrade.
            // They are toggled only when that changes, keyed on whether the circle is active.
            if (roadie.active)
            {
                if (numUpgrades > 0)
                {
                    if (!roadieUpgradeCircle.active)
                    {
                        roadieUpgradeCircle.active = true;
                        roadieProgressCover.active = true;
                        roadieText.gameObject.active = true;
                        roadieProgressBar.Hide(false);
                    }
                    roadieText.text = "" + numUpgrades;
                    roadieProgressBar.Value = minPer;
                }
                else
                {
                    if (roadieUpgradeCircle.active)
                    {
                        roadieUpgradeCircle.active = false;
                        roadieProgressCover.active = false;
                        roadieText.gameObject.active = false;
                        roadieProgressBar.Hide(true);
                    }
                }
            }

            if (fRunTime > nextSpawn)
            {
                // Here's where we spawn the coin in a safe place

                if (!myCoin.gameObject.active)
                {
                    // Coin drops only into open rows. Up to 20 random cells are tried and the
                    // first without a gun is used; the 20th try is accepted regardless. whichcol
                    // ends up holding a row from okrows, and whichrow a column 0-8.
                    ArrayList okrows = new ArrayList();
                    for (int z = 0; z < 6; z++)
                    {
                        if (closedrows[z] == 0)
                            okrows.Add(z);
                    }
                    for (int whichi = 0; whichi < 20; whichi++)
                    {
                        int whichrow = UnityEngine.Random.Range(0, 9);
                        int whichcol = UnityEngine.Random.Range(0, okrows.Count);
                        whichcol = (int)okrows[whichcol];
                        if (!IsGunAt(whichcol, whichrow, true) || whichi == 19)
                        {
                            Vector3 dest = GridToLoc(whichcol, whichrow);
                            Vector3 dest2 = dest;
                            // The coin is given a start y of 850, scaled by 0.83 or 0.42 on
                            // smaller devices, with the chosen cell as its target.
                            dest2.y = 850f;
                            if (PlayerProfile.instance.device == DisplayDevice.iPhoneRetina)
                            {
                                dest2.y = dest2.y * 0.83f;
                            }
                            else if (PlayerProfile.instance.device == DisplayDevice.iPhone)
                            {
                                dest2.y = dest2.y * 0.42f;
                            }

                            if (PlayerProfile.instance.Level == 1)
                            {
                                TutorialPop.GetComponent<TutorialPop>().Show(2, dest);
                            }
                            myCoin.AddCoin(dest2, dest);
                            whichi = 21;
                        }
                    }
                }
                // Further spawning waits until something resets nextSpawn, such as coinTimerReset.
                nextSpawn = fRunTime + 10000f * fGameSpeed;
            }


        }
        else
        {
            // After the level ends, the end animation is polled each frame. LevelEndAnimComplete
            // runs only once, because it sets pLevelAnimComplete.
            if (state == 1)
            {
                if (!pLevelAnimComplete)
                {
                    if (levelComplete != null)
                    {
                        if (!levelComplete.GetComponent<PackedSprite>().IsAnimating())
                        {
                            LevelEndAnimComplete();
                        }
                    }
                }
            }
            else
            {
                if (!pLevelAnimComplete)
                {
                    if (levelFailed != null)
                    {
                        if (!levelFailed.GetComponent<PackedSprite>().IsAnimating())
                        {
                            LevelEndAnimComplete();
                        }
                    }
                }
            }
        }

    }



    /// <summary>
    /// Counts kills only during play. In survival a voice line plays at every 10th kill up to 50
    /// and at every 25th: 10, 20, 25, 30, 40, 50, 75, 100. In levels it plays at every 8th kill up
    /// to 50 and every 25th: 8, 16, 24, 25, 32, 40, 48, 50, 75.
    /// </summary>
    public void AddKill()
    {
        if (state != 0)
            return;

        if (PlayerProfile.instance.Level == 0)
        {
            survivalKills++;
            survivalKillText.text = "Groupies Handled: " + survivalKills;
            if (survivalKills <= 50 && survivalKills % 10 == 0)
            {
                shannon.VoInGame();
            }
            else if (survivalKills % 25 == 0)
            {
                shannon.VoInGame();
            }
        }
        else
        {
            groupieKills++;
            if (groupieKills <= 50 && groupieKills % 8 == 0)
            {
                shannon.VoInGame();
            }
            else if (groupieKills % 25 == 0)
            {
                shannon.VoInGame();
            }
        }
    }

    /// <summary>
    /// Schedules the next coin spawnRate seconds ahead, scaled by fGameSpeed: a rate of 9 at speed
    /// 2 gives 18 seconds of run time.
    /// </summary>
    void coinTimerReset()
    {
        nextSpawn = fRunTime + spawnRate * fGameSpeed;

    }

    /// <summary>
    /// Leaving upgrade mode closes the popup unless an in-game menu pause holds it open.
    /// </summary>
    public void UpgradeTime(bool isUpgrading)
    {
        bDoingUpgrades = isUpgrading;
        if (isUpgrading == false && bIGMPause == false)
        {
            UpgradePop.GetComponent<UpgradePopup>().Activate(false, null);
        }
    }
    //--------fast-forward, pause, speed up, other game modifiers.
    public void Pause()
    {
        // Stops sprite animation only on the change into pause, and pauses the sprinkler loop so
        // the resume calls can restart it.
        if (!GamePaused)
        {
            SpriteAnimationPump.StopAnimationPump();
        }
        GamePaused = true;

        if (sounds[4].isPlaying)
        {
            sounds[4].Pause();
        }
    }
    /// <summary>
    /// Resumes if paused, restarting sprite animation, and doubles the coin delay factor. The
    /// sprinkler loop restarts when any sprinkler is active and sound is on.
    /// </summary>
    public void FastForward()
    {
        if (GamePaused)
        {
            SpriteAnimationPump.Instance.StartAnimationPump();
        }
        GamePaused = false;
        fGameSpeed = 2.0f;
        if (sounds[4].isPlaying == false && sprinklerCount > 0 && PlayerProfile.instance.pSoundOn > 0)
        {
            sounds[4].Play();
        }

    }
    /// <summary>
    /// Same as FastForward, but resets the speed factor to 1.
    /// </summary>
    public void NormalSpeed()
    {
        if (GamePaused)
        {
            SpriteAnimationPump.Instance.StartAnimationPump();
        }
        GamePaused = false;
        fGameSpeed = 1.0f;
        if (sounds[4].isPlaying == false && sprinklerCount > 0 && PlayerProfile.instance.pSoundOn > 0)
        {
            //spinkler will restart
            sounds[4].Play();
        }
    }
}
