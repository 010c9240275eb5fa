/*
 * Reads a level script (an enemy count, then a delay, type and row for each enemy) and builds a
 * pool of inactive Groupie instances sized from it. In Update, whenever Grid.fRunTime passes
 * nextSpawn, it activates the next pooled groupie of the scripted type at the right edge of a row.
 * A negative count switches to endless mode, with random types and a shrinking interval. Damage,
 * collision, pause and level-over calls go to the active groupies. The level completes once every
 * entry has spawned and none is active, and spawn progress is saved as time remaining.
 */
using UnityEngine;
using System.Collections;

public class EnemyController : MonoBehaviour {
	
	public float spawnRate;
	
	/// <summary>
	/// Start replaces these Y values with ones scaled to the screen height. Spawning only uses rows
	/// 0 to 5.
	/// </summary>
	private float[] gridY = {50f, 143f, 236f, 330f, 422f, 514f, 607f};
	private float[] gridZ = {-8f, -7f, -6f, -5f, -4f, -3f, -2f, -1f, 0f};
	
	/// <summary>
	/// 160 pool slots spread over 16 types allow at most 10 instances per type.
	/// </summary>
	private static int MAXGROUPIES = 160;
	private static int TYPESOFGROUPIES = 16;
	
	private Groupie[] myEnemy = new Groupie[MAXGROUPIES];
	private int levelToLoad = 1;
	
	private float[] spawnTimes = new float[250];
	private int[] enemyType = new int[250];
	private int[] enemyRow = new int[250];
	
	
	private Grid myGrid;
	private int numEnemies;
	
	private float infiniteSpawnTime = 20f;
	
	/// <summary>
	/// The first array counts the instances the script needs per type; the second counts the
	/// instances actually created.
	/// </summary>
	private int[] numOfEachGroupie = new int[TYPESOFGROUPIES];
	private int[] numOfEachGroupieLoaded = new int[TYPESOFGROUPIES];

	/// <summary>
	/// Marks the rows the script names. Rows left at 0 get a fence.
	/// </summary>
	private int[] usedRows = new int[6];
	public int usedGroupies;
	
	private float progressBarDest;
	private int currEnemy;
	private float nextSpawn;
	
	private GroupieAttributes[] attrib = new GroupieAttributes[TYPESOFGROUPIES];
	
	private UIProgressBar progressBar;
	
	float scalePercent = Screen.height / 640f;
	// Use this for initialization
	void Start () {
		
		// On a 600-pixel-high screen, row 0 sits at 39 and rows are 72.5 apart, scaled by height.
		// At 1200 pixels, row 0 is 78 and row 1 is 223.
		gridY[0] = 39f * (Screen.height / 600f);
		for (int i=1;i<7;i++) {
			gridY[i] = gridY[i-1] + 72.5f * Screen.height / 600f;	
		}
		
		
		myGrid = Grid.instance;
		myGrid.AddTimeLine("ec start ");
		// Order matters: LoadLevel fills numEnemies and the per-type counts, and LoadAttributes
		// must finish before GroupieLoad hands attrib to each instance.
		LoadLevel("level" + levelToLoad);
		LoadAttributes();
		
		GameObject gameObj = GameObject.Find("ProgressBar");
		progressBar = gameObj.GetComponent<UIProgressBar>();
		progressBar.Value = 0f;
		
		// The index is the groupie type, matching attrib and the type numbers in level scripts.
		string[] names = new string[16];
		names[0] = "GroupieBasicPrefab";
		names[1] = "GroupiePrefab";
		names[2] = "Groupie2Prefab";
		names[3] = "GroupieSpecOps";
		names[4] = "GroupieTextFriend";
		names[5] = "GroupieTexter";
		names[6] = "GroupieHotMess";
		names[7] = "GroupieStilts";
		names[8] = "GroupieCheerleader";
		names[9] = "GroupieBride";
		names[10] = "GroupieCamera";
		names[11] = "GroupieBombshell";
		names[12] = "GroupieBasic2";
		names[13] = "GroupieBasic3";
		names[14] = "GroupieDerbyPrefab";
		names[15] = "GroupieBikerPrefab";
	
		// Endless mode loads 10 of every type. A level loads its scripted count per type, capped
		// at 10, so 14 type-0 entries still give 10 instances.
		if (numEnemies < 0) {
			usedGroupies = 0;
			nextSpawn = myGrid.fRunTime + infiniteSpawnTime;
			int tmpst = 0;
			int maxallowed = MAXGROUPIES / TYPESOFGROUPIES;
			for (int i=0;i<TYPESOFGROUPIES;i++) {
				tmpst = GroupieLoad(names[i], tmpst, i, maxallowed);
			}
		} else {
			nextSpawn = myGrid.fRunTime + spawnTimes[currEnemy];
			usedGroupies = 0;
			int tmpst = 0;
			int maxallowed = MAXGROUPIES / TYPESOFGROUPIES;
			for (int i=0;i<TYPESOFGROUPIES;i++) {
				int tmpnumonload = numOfEachGroupie[i];
				if (tmpnumonload > maxallowed) {
					tmpnumonload = maxallowed;
				}
				tmpst = GroupieLoad(names[i], tmpst, i, tmpnumonload);
			}
		}
		
		
		// Saved groupies are matched by pool index, so this relies on the pool being rebuilt in
		// the same order as when it was saved.
		if (PlayerProfile.instance.doLoad) {
			Load();
			for (int i=0; i<usedGroupies;i++) {
				int myactive = GameSaving.GetInt("groupie" + i + "_active", 0);
				if (myactive > 0) {
					myEnemy[i].Load();
				}
			}
		}
		myGrid.AddTimeLine("ec start done ");
	}

	/// <summary>
	/// Creates numload inactive instances of the Retina prefab, fills myEnemy from slot num, and
	/// returns the next free slot. With every type capped at 10, the pool never exceeds 160.
	/// </summary>
	int GroupieLoad(string name, int num, int typ, int numload) {	
		if (num > MAXGROUPIES) {
			return MAXGROUPIES;
		}
		
		string path = "Groupies/" + name;
		
		path = "Retina/Groupies/" + name;
		Object go = Resources.Load(path) as GameObject;
		
		for (int i=0;i<numload;i++) {
			GameObject node = Instantiate(go) as GameObject;
			myEnemy[num] = node.GetComponent<Groupie>();
			myEnemy[num].SetAnimator();			
			myEnemy[num].SetActive(false);
			
			myEnemy[num].SetAttributes(attrib[typ], typ, num);
			num++;
			usedGroupies++;
			numOfEachGroupieLoaded[typ]++;
		}	
		return num;
	}
	
	/// <summary>
	/// The progress bar jumps straight to the saved ratio instead of animating. The saved seconds
	/// until the next spawn become an absolute time again.
	/// </summary>
	private void Load() {
		currEnemy = GameSaving.GetInt("EnemyController_CurrEnemy", 0);
		progressBar.Value = (float)currEnemy / (float)numEnemies;
		infiniteSpawnTime = GameSaving.GetFloat("EnemyController_InfiniteSpawn", 20f);
		float nextSpawnt = GameSaving.GetFloat("EnemyController_NextSpawn", 0f);
		if (nextSpawnt < 0f) {
			nextSpawnt = 0f;
		}
		nextSpawn = myGrid.fRunTime + nextSpawnt;
	}

	public void LevelOverDeactivate() {
		for (int i=0; i < usedGroupies; i++) {
			if (myEnemy[i].GetActive()) {
				myEnemy[i].LevelOverDeactivate();
			}
		}
	}

	/// <summary>
	/// The next spawn is stored as seconds remaining, so it stays valid against a fresh fRunTime
	/// after a reload.
	/// </summary>
	private void Save() {
		PlayerPrefs.SetInt("EnemyController_CurrEnemy", currEnemy);
		PlayerPrefs.SetFloat("EnemyController_InfiniteSpawn", infiniteSpawnTime);
		PlayerPrefs.SetFloat("EnemyController_NextSpawn", nextSpawn - myGrid.fRunTime);
	}
	private void OnApplicationPause() {
		Save();

	}
	private void OnDestroy() {
        for (int i = 0; i < MAXGROUPIES; i++) {
            if (myEnemy[i] != null) {
                Destroy(myEnemy[i].gameObject);
            }
        }
        Save();
	}
	
	
	/// <summary>
	/// Has an effect only if called before Start, which reads levelToLoad to pick "level" + n.
	/// </summary>
	public void SetStartLevel(int lev) {
		levelToLoad = lev;
	}
	
	/// <summary>
	/// Used on the standalone Windows player; falls back to level1 if the .txt file is missing. The
	/// format is a count line, then three lines per enemy (delay, type, row). For example, a file
	/// starting 2, 1.5, 0, 3 makes the first enemy type 0 in row 3.
	/// </summary>
	private void LoadLevelWin(string levelname) {
		string path = Application.dataPath + "/Resources/" + levelname + ".txt";
		System.IO.StreamReader reader = System.IO.File.Exists(path) ? new System.IO.StreamReader(path) : null;
		
		if (reader == null) {
			LoadLevel("level1");
			return;
		}
		string line;
		line = reader.ReadLine();
		numEnemies = int.Parse(line);
		for (int i=0;i<numEnemies;i++) {
			line = reader.ReadLine();
			spawnTimes[i] = float.Parse(line);
			// Easy mode lengthens every delay by 2.5 seconds.
			if (PlayerProfile.instance.isEasy == 1) {
				spawnTimes[i] += 2.5f;
			}
			line = reader.ReadLine();
			enemyType[i] = int.Parse(line);
			line = reader.ReadLine();
			enemyRow[i] = int.Parse(line);
			// Rows above 5 become -1, which means a random open row at spawn time.
			if (enemyRow[i] > 5) {
				enemyRow[i] = -1;
			}
			if (enemyRow[i] > -1) {
				usedRows[enemyRow[i]] = 1;
			}
			numOfEachGroupie[enemyType[i]]++;
			// Each type-5 entry also reserves three extra type-4 instances.
			if (enemyType[i] == 5) {
				numOfEachGroupie[4] += 3;
			}
		}
		for (int i=0;i<6;i++) {
			if (usedRows[i] == 0) { 
				myGrid.AddFence(i);
			}
		}
		reader.Close();
	}
	/// <summary>
	/// Other platforms read the script from a TextAsset under Resources/Text, with the same format
	/// and level1 fallback. Unlike the Windows reader, this one skips fences on Level 0.
	/// </summary>
	private void LoadLevel(string levelname) {
		if (Application.isEditor == false && Application.platform == RuntimePlatform.WindowsPlayer) {
			LoadLevelWin(levelname);
			return;
		}	
		System.IO.StringReader reader = null;
		
		string line;
		
		TextAsset textFile;
		
		
		
		textFile = Resources.Load("Text/" + levelname, typeof(TextAsset)) as TextAsset;
		if (textFile == null) {
			LoadLevel("level1");
			return;
		}
		
		
		reader = new System.IO.StringReader(textFile.text);
		
		if (reader == null) {
			LoadLevel("level1");
			return;
		}
		
		
		line = reader.ReadLine();
		numEnemies = int.Parse(line);
		for (int i=0;i<numEnemies;i++) {
			line = reader.ReadLine();
			spawnTimes[i] = float.Parse(line);
			if (PlayerProfile.instance.isEasy == 1) {
				spawnTimes[i] += 2.5f;
			}
			line = reader.ReadLine();
			enemyType[i] = int.Parse(line);
			line = reader.ReadLine();
			enemyRow[i] = int.Parse(line);
			if (enemyRow[i] > 5) {
				enemyRow[i] = -1;
			}
			if (enemyRow[i] > -1) {
				usedRows[enemyRow[i]] = 1;
			}
			numOfEachGroupie[enemyType[i]]++;
			if (enemyType[i] == 5) {
				numOfEachGroupie[4] += 3;
			}
		}
		if (PlayerProfile.instance.Level != 0) {
			for (int i=0;i<6;i++) {
				if (usedRows[i] == 0) { 
					myGrid.AddFence(i);
				}
			}
		}
		
	}

	/// <summary>
	/// The slot order must match the type indices used by the prefab names and level scripts.
	/// </summary>
	private void LoadAttributes() {
		attrib[0] = LoadGroupieAttributes("dGroupieGeneric");
		attrib[1] = LoadGroupieAttributes("dGroupieScream");
		attrib[2] = LoadGroupieAttributes("dGroupieBabyMama");
		attrib[3] = LoadGroupieAttributes("dGroupiePap");
		attrib[4] = LoadGroupieAttributes("dGroupieParty2");
		attrib[5] = LoadGroupieAttributes("dGroupieParty");
		attrib[6] = LoadGroupieAttributes("dGroupieHotMess");
		attrib[7] = LoadGroupieAttributes("dGroupieClown");
		attrib[8] = LoadGroupieAttributes("dGroupieCheerleader");
		attrib[9] = LoadGroupieAttributes("dGroupieBride");
		attrib[10] = LoadGroupieAttributes("dGroupieGPap");
		attrib[11] = LoadGroupieAttributes("dGroupieBombShell");
		attrib[12] = LoadGroupieAttributes("dGroupieBase2");
		attrib[13] = LoadGroupieAttributes("dGroupieBase3");
		attrib[14] = LoadGroupieAttributes("dGroupieDerby");
		attrib[15] = LoadGroupieAttributes("dGroupieBiker");
	}

	
	/// <summary>
	/// Reads six lines in order: hp, damage, move speed, attack speed, shield flag (1 means
	/// shielded) and shield hp, stopping after the sixth. A missing file leaves default attributes.
	/// Easy mode outside Level 0 cuts both hp values to 80%. Speed is multiplied by 0.83 and by
	/// height/600, so 50 on a 1200-pixel screen becomes 83.
	/// </summary>
	private GroupieAttributes LoadGroupieAttributesWin(string type) {
		string path = Application.dataPath + "/Resources/" + type + ".txt";
		System.IO.StreamReader reader = System.IO.File.Exists(path) ? new System.IO.StreamReader(path) : null;
		string line;
		GroupieAttributes tmp = new GroupieAttributes();
		if (reader == null) {
			return tmp;
		}
		
		int num = 0;
		while ((line = reader.ReadLine()) != null)
		{
			if (num == 0) {
				tmp.hp = float.Parse(line);
				if (PlayerProfile.instance.isEasy == 1 && PlayerProfile.instance.Level != 0) {
					tmp.hp *= 0.8f;
				}
			} else if (num == 1) {
				tmp.dmg = int.Parse(line);
			} else if (num == 2) {
				tmp.moveSpeed = float.Parse(line);
				tmp.moveSpeed *= 0.83f;
				tmp.moveSpeed *= (Screen.height / 600f);
			} else if (num == 3) {
				tmp.attackSpeed = float.Parse(line);
			} else if (num == 4) {
				int tmpi = int.Parse(line);
				if (tmpi == 1) {
					tmp.hasShield = true;
				} else {
					tmp.hasShield = false;	
				}
			} else if (num == 5) {
				tmp.shieldHP = float.Parse(line);
				if (PlayerProfile.instance.isEasy == 1 && PlayerProfile.instance.Level != 0) {
					tmp.shieldHP *= 0.8f;
				}
				break;
			}
			num++;
		}
		reader.Close();
		return tmp;
		
	}
	/// <summary>
	/// Same parsing as the Windows reader, from a TextAsset under Resources/Text.
	/// </summary>
	private GroupieAttributes LoadGroupieAttributes(string type) {
		if (Application.isEditor == false && Application.platform == RuntimePlatform.WindowsPlayer) {
			return LoadGroupieAttributesWin(type);	
		}
		System.IO.StringReader reader = null;
		string line;

		GroupieAttributes tmp = new GroupieAttributes();
		
		TextAsset textFile;
		textFile = Resources.Load("Text/" + type, typeof(TextAsset)) as TextAsset;
		reader = new System.IO.StringReader(textFile.text);
		
		if (reader == null) {
			return tmp;
		}
		
		
		int num = 0;
		while ((line = reader.ReadLine()) != null)
		{
			if (num == 0) {
				tmp.hp = float.Parse(line);
				if (PlayerProfile.instance.isEasy == 1 && PlayerProfile.instance.Level != 0) {
					tmp.hp *= 0.8f;
				}
			} else if (num == 1) {
				tmp.dmg = int.Parse(line);
			} else if (num == 2) {
				tmp.moveSpeed = float.Parse(line);
				tmp.moveSpeed *= 0.83f;
				tmp.moveSpeed *= (Screen.height / 600f);
			} else if (num == 3) {
				tmp.attackSpeed = float.Parse(line);
			} else if (num == 4) {
				int tmpi = int.Parse(line);
				if (tmpi == 1) {
					tmp.hasShield = true;
				} else {
					tmp.hasShield = false;	
				}
			} else if (num == 5) {
				tmp.shieldHP = float.Parse(line);
				if (PlayerProfile.instance.isEasy == 1 && PlayerProfile.instance.Level != 0) {
					tmp.shieldHP *= 0.8f;
				}
				break;
			}
			num++;
		}
		return tmp;
	}
	
	public void DamageOnSquare(int row, int col, float dmg, int type) {
		for (int i=0;i<usedGroupies; i++) {
			if (myEnemy[i].GetActive()) {
				myEnemy[i].DamageOnSquare(row, col, dmg, type);	
			}
		}
	}
	
	/// <summary>
	/// Stops at the first active groupie in pool order that reports a hit, so one call hits at most
	/// one groupie.
	/// </summary>
	public bool CheckCollision(Vector3 atloc, int row, float dmg, int type) {
		for (int i=0;i<usedGroupies;i++) {
			if (myEnemy[i].GetActive()) {
				bool res = myEnemy[i].CheckCollision(atloc, row, dmg, type);
				if (res) {
					return true;
				}
			} 
		}
		return false;
	}
		
	public void PauseAll() {
		for (int i=0;i<usedGroupies;i++) {
			if (myEnemy[i].GetActive()) {
				myEnemy[i].Pause();
			}
		}
	}
		
	public void UnPauseAll() {
		for (int i=0;i<usedGroupies;i++) {
			if (myEnemy[i].GetActive()) {
				myEnemy[i].UnPause();
			}
		}
	}
		
		
	/// <summary>
	/// Activates only the first free groupie of the texter-friend type, at 951/1024 of the screen
	/// width and 2 units above the row. If none is free, nothing appears.
	/// </summary>
	public void AddTexterFriends(int row) {
		for (int i=0;i<usedGroupies;i++) {
			if (myEnemy[i].GetActive() == false && myEnemy[i].myType == Constants.GROUPIE_TexterFriend) {
				myEnemy[i].SetActive(true);
				float curryval = 0f;
				float curryval2 = 0f;
				int whatload = Random.Range(0, 10);
				float myx = 951f;
				float myx2 = Screen.width * (myx / 1024f);
				curryval = gridY[row] +2f;
				curryval2 = gridZ[row];
				Vector3 tmpvec = new Vector3(myx2, curryval, curryval2);
				myEnemy[i].Attack(tmpvec);
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (myGrid.GamePaused) {
			return;
		}
		
		// The bar creeps toward its target at 0.08 per second, so filling it from empty takes 12.5
		// seconds.
		if (numEnemies > 0 && progressBar.Value < progressBarDest) {
			progressBar.Value += 0.08f * Time.deltaTime;
			if (progressBar.Value >= progressBarDest) {
				progressBar.Value = progressBarDest;
			}
		}
		// Endless mode never completes. A level completes once every entry has spawned, no groupie
		// is active and the grid state is 0.
		if (currEnemy >= numEnemies && numEnemies >= 0) {
			int numact = 0;
			for (int i=0;i<usedGroupies;i++) {
				if (myEnemy[i].GetActive()) {
					numact++;
				}
			}
			if (numact == 0 && myGrid.state == 0) {
				myGrid.HandleLevelComplete();
			}
			
		}
		if (myGrid.fRunTime > nextSpawn) {

            // In level 1, spawning waits for tutorial 6. nextSpawn is not moved, so the held spawn
            // fires on the first frame afterwards.
            if (PlayerProfile.instance.Level == 1 && PlayerProfile.instance.shownTutorial[6] == 0)
            {
                return;
            }

			// The interval drops by 0.125 per spawn down to 0.5, so starting from 20 it reaches
			// the floor after 156 spawns.
			if (numEnemies < 0) { // no level so start endless mode
				nextSpawn = myGrid.fRunTime + infiniteSpawnTime;
				infiniteSpawnTime -= 0.125f;
				if (infiniteSpawnTime < 0.5f) {
					infiniteSpawnTime = 0.5f;
				}
					
				int whatload;
				whatload = Random.Range(0, TYPESOFGROUPIES);
				// The first six spawns use only types 0, 12 and 13, with 13 at half the chance, 8
				// seconds apart. They reset the interval so later spawns start from 10.
				if (currEnemy < 6) {
					whatload = Random.Range(0, 4);
					if (whatload == 1) {
						whatload = 12;
					} else if (whatload > 1) {
						whatload = 13;
					}
					infiniteSpawnTime = 10f;
					nextSpawn = myGrid.fRunTime + 8f;
				}
				for (int i=0;i<usedGroupies;i++) {
					if (myEnemy[i].GetActive() == false && myEnemy[i].myType == whatload) {
						myEnemy[i].SetActive(true);
						float curryval = 0f;
						float curryval2 = 0f;
						
						int whatrow = Random.Range(0, 6);
						curryval = gridY[whatrow];
						curryval2 = gridZ[whatrow];
						
						curryval += 2f;
						float myx = 951f;
						float myx2 = Screen.width * (myx / 1024f);
						Vector3 tmpvec = new Vector3(myx2, curryval, curryval2);
						myEnemy[i].Attack(tmpvec);
						currEnemy++;
						break;
					}
						
				}
			} else if (currEnemy < numEnemies) { // normal level
					
				// Rows whose closedrows value is 0 are the candidates for entries with row -1.
				System.Collections.ArrayList temprows = new System.Collections.ArrayList();
				for (int i=0;i<6;i++) {
					if (myGrid.closedrows[i] == 0) {
						temprows.Add(i);
					}
				}
					
					
					
				for (int i=0;i<usedGroupies;i++) {
					if (myEnemy[i].GetActive() == false && myEnemy[i].myType == enemyType[currEnemy]) {	
							myEnemy[i].SetActive(true);
							float curryval = 0f;
							float curryval2 = 0f;
							if (enemyRow[currEnemy] == -1) {
								int whatrow = Random.Range(0, temprows.Count);
								whatrow = (int)temprows[whatrow];
								curryval = gridY[whatrow];
								curryval2 = gridZ[whatrow];
							} else {
								curryval = gridY[enemyRow[currEnemy]];
								curryval2 = gridZ[enemyRow[currEnemy]];
							}
							curryval += 2f;
							float myx = 951f;
							float myx2 = Screen.width * (myx / 1024f);
							Vector3 tmpvec = new Vector3(myx2, curryval, curryval2);
							myEnemy[i].Attack(tmpvec);
							break;	
					}						
				}
				// The index advances even if no free instance was found, which skips that entry.
				// Each delay is the wait before its own entry: with delays 1.5 and 3, the second
				// enemy spawns 3 s after the first.
				currEnemy++;
				progressBarDest = (float)currEnemy / (float)numEnemies;
				nextSpawn = myGrid.fRunTime + spawnTimes[currEnemy];
			}
		}
	}
}
