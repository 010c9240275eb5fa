/*
 * Shows progress on the map from PlayerProfile.highestLevel: Start hides all 21 level dots, picks
 * a band of ten levels, reveals a band-sized prefix of dots, plays animation 2 on each earlier
 * star and animation 1 on that band's star. The instance property finds and caches the scene's Map
 * on first use, and ShowLevelSelect passes a level set to LevelSelectScreen.
 */
using UnityEngine;

public class Map : MonoBehaviour 
{
	private static Map s_Instance = null;
	
	public LevelSelectScreen levelSelect;
	public GameObject[] 	levelStars;
	public GameObject[]		levelDots;
	
	public static Map instance
	{
		get
		{
			// The lookup runs until a Map is found, then the cached object is returned; Exists
			// reports only this cache, so it is false until instance has found one.
			if (s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof (Map)) as Map;
			}
			return s_Instance;
		}
	}
	
	public static bool Exists()
	{
		return (s_Instance != null);
	}
	
	void Awake()
    {
    }

	void Start()
	{
		// levelDots needs at least 21 entries and levelStars at least 7, since these indices are
		// used directly.
		for (int i=0;i<21;i++)
		{
			levelDots[i].active = false;
		}
		int tmpLevel = PlayerProfile.instance.highestLevel;
		// Example: highestLevel 25 falls in the <= 30 band, showing dots 0 to 6, animation 2 on
		// stars 0 and 1, and animation 1 on star 2.
		if (tmpLevel <= 10)
		{
			levelStars[0].GetComponent<PackedSprite>().PlayAnim(1);
		}
		else if (tmpLevel <= 20)
		{
			for (int i=0;i<4;i++)
			{
				levelDots[i].active = true;
			}
			levelStars[0].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[1].GetComponent<PackedSprite>().PlayAnim(1);
		}
		else if (tmpLevel <= 30)
		{
			for (int i=0;i<7;i++)
			{
				levelDots[i].active = true;
			}
			levelStars[0].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[1].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[2].GetComponent<PackedSprite>().PlayAnim(1);
		}
		else if (tmpLevel <= 40)
		{
			for (int i=0;i<15;i++)
			{
				levelDots[i].active = true;
			}
			levelStars[0].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[1].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[2].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[3].GetComponent<PackedSprite>().PlayAnim(1);
		}
		else if (tmpLevel <= 50)
		{
			for (int i=0;i<18;i++)
			{
				levelDots[i].active = true;
			}
			levelStars[0].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[1].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[2].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[3].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[4].GetComponent<PackedSprite>().PlayAnim(1);
		}
		else if (tmpLevel <= 60)
		{
			// From here up all 21 dots show; above 70, stars 0 to 6 all play animation 2 and none
			// plays animation 1.
			for (int i=0;i<21;i++)
			{
				levelDots[i].active = true;
			}
			levelStars[0].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[1].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[2].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[3].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[4].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[5].GetComponent<PackedSprite>().PlayAnim(1);
		} 
		
		else if (tmpLevel <= 70)
		{
			for (int i=0;i<21;i++)
			{
				levelDots[i].active = true;
			}
			levelStars[0].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[1].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[2].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[3].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[4].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[5].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[6].GetComponent<PackedSprite>().PlayAnim(1);
		}
		else
		{
			for (int i=0;i<21;i++)
			{
				levelDots[i].active = true;
			}
			levelStars[0].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[1].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[2].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[3].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[4].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[5].GetComponent<PackedSprite>().PlayAnim(2);
			levelStars[6].GetComponent<PackedSprite>().PlayAnim(2);
		}
	}
	
    public void ShowLevelSelect(int levSet)
    {
        levelSelect.Show(levSet);
    }

}
