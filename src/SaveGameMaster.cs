/*
 * Load copies each saved field into the one PlayerProfile, passing the field's current value as
 * the default, and Save writes every field back with PlayerPrefs. Int arrays and the selected-gun
 * list are stored as comma-joined strings and split again on load. Load also sets the key prefix
 * that every later Save writes under, so a profile must be loaded before its save goes to the
 * right slot.
 */
using UnityEngine;

/// <summary>
/// Reads a profile from PlayerPrefs into PlayerProfile and writes it back, under keys named by the
/// profile and its slot. A key that is not saved yet keeps the profile's own value.
/// </summary>
public class SaveGameMaster : MonoBehaviour
{
	private static SaveGameMaster s_Instance = null;
	/// <summary>
	/// Unlike PlayerProfile.instance, this never searches the scene; the first use creates a new
	/// kept object.
	/// </summary>
	public static SaveGameMaster instance {
		get {
			if (s_Instance == null)
			{
				GameObject go = new GameObject("SaveGameMaster");
				DontDestroyOnLoad(go);
				s_Instance = go.AddComponent<SaveGameMaster>();
			}
			return s_Instance;
		}
	}

	/// <summary>
	/// Prefix of every key, such as "player1_0_" for profile "player1" in slot 0. Save always uses
	/// the prefix of the last Load, or this value if nothing has been loaded yet.
	/// </summary>
	private string profileKey = "player1_0_";
	/// <summary>
	/// Because engine objects compare by ==, a destroyed profile counts as null here, so a newly
	/// created PlayerProfile is read again.
	/// </summary>
	private PlayerProfile loaded = null;

	/// <summary>
	/// A profile already read into memory is not read again over its unsaved changes.
	/// </summary>
	public void Load(string profileName, int slot)
	{
		PlayerProfile p = PlayerProfile.instance;
		string key = profileName + "_" + slot + "_";
		if (p == loaded && key == profileKey)
		{
			return;
		}
		loaded = p;
		profileKey = key;
		p.Level = GameSaving.GetInt(profileKey + "Level", p.Level);
		p.highestLevel = GameSaving.GetInt(profileKey + "highestLevel", p.highestLevel);
		p.pSoundOn = GameSaving.GetInt(profileKey + "pSoundOn", p.pSoundOn);
		p.pMusicOn = GameSaving.GetInt(profileKey + "pMusicOn", p.pMusicOn);
		p.isPlaying = GameSaving.GetInt(profileKey + "isPlaying", p.isPlaying);
		p.isReplay = GameSaving.GetInt(profileKey + "isReplay", p.isReplay);
		p.pDoOutro = GameSaving.GetInt(profileKey + "pDoOutro", p.pDoOutro);
		p.pSawOutro = GameSaving.GetInt(profileKey + "pSawOutro", p.pSawOutro);
		p.CutPlayed = GameSaving.GetInt(profileKey + "CutPlayed", p.CutPlayed);
		p.fullGame = GameSaving.GetInt(profileKey + "fullGame", p.fullGame);
		p.rated = GameSaving.GetInt(profileKey + "rated", p.rated);
		p.isEasy = GameSaving.GetInt(profileKey + "isEasy", p.isEasy);
		p.bHaveTracy = GameSaving.GetInt(profileKey + "bHaveTracy", p.bHaveTracy);
		p.bUseTracy = GameSaving.GetInt(profileKey + "bUseTracy", p.bUseTracy);
		p.bestSurvivalKills = GameSaving.GetInt(profileKey + "bestSurvivalKills", p.bestSurvivalKills);
		p.bestSurvivalTime = GameSaving.GetFloat(profileKey + "bestSurvivalTime", p.bestSurvivalTime);
		p.numGunsUnlocked = GameSaving.GetInt(profileKey + "numGunsUnlocked", p.numGunsUnlocked);
		// ReadInts fills the arrays that NewProfile sized, so their lengths limit how much is
		// read.
		ReadInts(profileKey + "shownTutorial", p.shownTutorial);
		ReadInts(profileKey + "gunlocked", p.gunlocked);
		ReadInts(profileKey + "levelStars", p.levelStars);

		// The selected guns are read in their saved order, so a suspended level rebuilds its gun
		// pool in the same order.
		string selected = GameSaving.GetString(profileKey + "selectedGuns", null);
		if (selected != null)
		{
			// The list is wiped first so the new profile's defaults don't mix in. SelectGun still
			// needs the gun unlocked and fewer than 7 chosen, so gunlocked must already be read.
			// For example, "3,0,5" selects 3, then 0, then 5.
			p.WipeSelected();
			foreach (string id in selected.Split(','))
			{
				// A saved empty list "" splits into one empty piece, which is skipped.
				if (id.Length > 0)
				{
					p.SelectGun(int.Parse(id));
				}
			}
		}
	}

	public void Save()
	{
		PlayerProfile p = PlayerProfile.instance;
		PlayerPrefs.SetInt(profileKey + "Level", p.Level);
		PlayerPrefs.SetInt(profileKey + "highestLevel", p.highestLevel);
		PlayerPrefs.SetInt(profileKey + "pSoundOn", p.pSoundOn);
		PlayerPrefs.SetInt(profileKey + "pMusicOn", p.pMusicOn);
		PlayerPrefs.SetInt(profileKey + "isPlaying", p.isPlaying);
		PlayerPrefs.SetInt(profileKey + "isReplay", p.isReplay);
		PlayerPrefs.SetInt(profileKey + "pDoOutro", p.pDoOutro);
		PlayerPrefs.SetInt(profileKey + "pSawOutro", p.pSawOutro);
		PlayerPrefs.SetInt(profileKey + "CutPlayed", p.CutPlayed);
		PlayerPrefs.SetInt(profileKey + "fullGame", p.fullGame);
		PlayerPrefs.SetInt(profileKey + "rated", p.rated);
		PlayerPrefs.SetInt(profileKey + "isEasy", p.isEasy);
		PlayerPrefs.SetInt(profileKey + "bHaveTracy", p.bHaveTracy);
		PlayerPrefs.SetInt(profileKey + "bUseTracy", p.bUseTracy);
		PlayerPrefs.SetInt(profileKey + "bestSurvivalKills", p.bestSurvivalKills);
		PlayerPrefs.SetFloat(profileKey + "bestSurvivalTime", p.bestSurvivalTime);
		PlayerPrefs.SetInt(profileKey + "numGunsUnlocked", p.numGunsUnlocked);
		// An array such as {1,0,2} is stored as "1,0,2", the form ReadInts splits.
		PlayerPrefs.SetString(profileKey + "shownTutorial", string.Join(",", p.shownTutorial));
		PlayerPrefs.SetString(profileKey + "gunlocked", string.Join(",", p.gunlocked));
		PlayerPrefs.SetString(profileKey + "levelStars", string.Join(",", p.levelStars));
		PlayerPrefs.SetString(profileKey + "selectedGuns", string.Join(",", p.selectedGuns.ToArray()));
		PlayerPrefs.Save();
	}

	private void ReadInts(string key, int[] into)
	{
		string saved = GameSaving.GetString(key, null);
		if (saved == null)
		{
			return;
		}
		string[] values = saved.Split(',');
		// Extra saved values past the array's length are dropped, and fewer values leave the rest
		// of the array unchanged.
		for (int i = 0; i < values.Length && i < into.Length; i++)
		{
			// A piece that is not a whole number makes int.Parse throw, which ends the Load.
			into[i] = int.Parse(values[i]);
		}
	}
}
