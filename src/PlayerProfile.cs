using UnityEngine;
using System.Collections;

/// <summary>
/// The player's profile, kept across scenes and runs: progress, stars, settings, the flags the
/// screens route by and the gun choice. It loads the saved profile when it comes into being.
/// </summary>
public class PlayerProfile : MonoBehaviour
{
	private static PlayerProfile s_Instance = null;
	/// <summary>
	/// Found in the scene, or created on first use and kept across scene loads.
	/// </summary>
	public static PlayerProfile instance {
		get {
			if (s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(PlayerProfile)) as PlayerProfile;
				if (s_Instance == null)
				{
					GameObject go = new GameObject("PlayerProfile");
					DontDestroyOnLoad(go);
					s_Instance = go.AddComponent<PlayerProfile>();
				}
			}
			return s_Instance;
		}
	}

	static int MAXGUNSELECTED = 7;
	static int NUMGUNS = 18;

	/// <summary>
	/// What finishing each level unlocks: below 18 a zero-based gun id, from 18 on a groupie's
	/// centerfold, -1 for nothing.
	/// </summary>
	static int[] unlockForLevel = {
		-1,  0, 18,  3, -1, 19,  4, -1,  5, 20,  6,
		-1, 21, -1,  7, -1, 22, -1,  8, -1, 23,
		-1,  9, -1, 24, -1, 10, -1, 25, -1, 11,
		-1, 26, -1, 12, -1, 27, -1, 13, -1, 28,
		-1, 14, -1, 29, -1, 15, -1, 30, -1, -1,
		-1, 31, -1, -1, -1, -1, -1, -1, -1, -1,
		-1, 16, -1, 17, -1, -1, -1, -1, -1, -1 };

	public int Level;
	public int highestLevel;
	public int device;
	public int pSoundOn, pMusicOn;
	public int isPlaying, skipMap, loadFromGunSelect, isReplay;
	public int pDoOutro, pSawOutro, CutPlayed;
	public int fullGame, rated, isEasy;
	public int bHaveTracy, bUseTracy;
	public int selectedAlbum;
	public int bestSurvivalKills;
	public float bestSurvivalTime;
	public int numGunsSelected, numGunsUnlocked;
	public bool doLoad;
	public string lastLevel;
	public int[] shownTutorial;
	public int[] gunlocked;
	public int[] gunselected;
	public int[] levelStars;
	public ArrayList selectedGuns = new ArrayList();

	private AudioSource clickSound;

	void Awake()
	{
		s_Instance = this;
		// The 960x640 design is the retina phone; larger screens are the tablet.
		device = DisplayDevice.iPhoneRetina;
		if (Screen.height >= 768)
		{
			device = DisplayDevice.iPad;
		}
		clickSound = gameObject.AddComponent<AudioSource>();
		clickSound.clip = Resources.Load("Sounds/ButtonClick", typeof(AudioClip)) as AudioClip;
		NewProfile();
		SaveGameMaster.instance.Load("player1", 0);
	}

	/// <summary>
	/// A new profile starts on level 1 with the two guns level 1's tutorial asks for.
	/// </summary>
	void NewProfile()
	{
		Level = 1;
		highestLevel = 1;
		pSoundOn = 1;
		pMusicOn = 1;
		isPlaying = 0;
		skipMap = 0;
		loadFromGunSelect = 0;
		isReplay = 0;
		pDoOutro = 0;
		pSawOutro = 0;
		CutPlayed = 0;
		fullGame = 0;
		rated = 0;
		isEasy = 0;
		bHaveTracy = 0;
		bUseTracy = 0;
		selectedAlbum = 0;
		bestSurvivalKills = 0;
		bestSurvivalTime = 0f;
		doLoad = false;
		lastLevel = "960menu";
		shownTutorial = new int[12];
		gunlocked = new int[NUMGUNS];
		gunselected = new int[NUMGUNS];
		levelStars = new int[71];
		gunlocked[Constants.GUN_MakeupRemover - 1] = 1;
		gunlocked[Constants.GUN_MoneyTree - 1] = 1;
		numGunsUnlocked = 2;
		WipeSelected();
	}

	public void ButtonSound()
	{
		if (pSoundOn > 0)
		{
			clickSound.Play();
		}
	}

	public void LoadLevel(string name)
	{
		Application.LoadLevel(name);
	}

	public void LoadLastLevel()
	{
		LoadLevel(lastLevel);
	}

	/// <summary>
	/// Returns true when the gun is already selected, so the caller can deselect it. Otherwise an
	/// unlocked gun is selected while fewer than 7 are chosen, and false is returned.
	/// </summary>
	public bool SelectGun(int id)
	{
		if (gunselected[id] > 0)
		{
			return true;
		}
		if (gunlocked[id] > 0 && numGunsSelected < MAXGUNSELECTED)
		{
			gunselected[id] = 1;
			selectedGuns.Add(id);
			numGunsSelected++;
		}
		return false;
	}

	public void DeSelectGun(int id)
	{
		if (gunselected[id] > 0)
		{
			gunselected[id] = 0;
			selectedGuns.Remove(id);
			numGunsSelected--;
		}
	}

	public void WipeSelected()
	{
		for (int i = 0; i < NUMGUNS; i++)
		{
			gunselected[i] = 0;
		}
		selectedGuns.Clear();
		numGunsSelected = 0;
	}

	/// <summary>
	/// Chooses every unlocked gun, in id order, up to 7.
	/// </summary>
	public void AllTheGuns()
	{
		WipeSelected();
		for (int i = 0; i < NUMGUNS; i++)
		{
			SelectGun(i);
		}
	}

	public int GetUnlockForLevel(int level)
	{
		if (level < 0 || level >= unlockForLevel.Length)
		{
			return -1;
		}
		return unlockForLevel[level];
	}

	public int GetStarsForLevel(int level)
	{
		return levelStars[level];
	}

	public void SetStarsForLevel(int level, int stars)
	{
		levelStars[level] = stars;
	}

	public void ReportAchievment(string id)
	{
		Social.ReportProgress(id, 100.0, null);
	}

	public void Save()
	{
		SaveGameMaster.instance.Save();
	}

	/// <summary>
	/// Makes the profile new again and saved; the saved level state goes with it. The music plays
	/// again when the new profile has it on.
	/// </summary>
	public void ClearSave()
	{
		PlayerPrefs.DeleteAll();
		NewProfile();
		Save();
		if (MusicPlayer.instance != null)
		{
			MusicPlayer.instance.Play();
		}
	}

	void OnApplicationPause()
	{
		Save();
	}
}
