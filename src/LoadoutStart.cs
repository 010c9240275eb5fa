/*
 * Runs the gun loadout screen, and StartUp must run first: it records the home positions of 7 HUD
 * slot buttons and 16 selection buttons, then parks them at (400, 1000). DrawUnlockedGuns and
 * RedrawHudGuns move buttons back into those recorded slots. UpdateText swaps the description that
 * OnGUI draws.
 */
using UnityEngine;

public class LoadoutStart : MonoBehaviour 
{
    private static int MAXGUNSELECTED = 7;
	
	public GameObject   tutorialPop;
	public float 		textXoff;
	public float 		textYoff;
	public GUIStyle     myStyle;
	public GameObject   bg;
	string 				currText;
	
	public GameObject[] buttonRefs = new GameObject[18];
	Vector3[] gunButtonLocs = new Vector3[MAXGUNSELECTED];
	public GameObject[]	selButtonRefs = new GameObject[18];
	Vector3[] selButtonLocs = new Vector3[18];
	
	string[]			gunDescs = new string[19];

	
    public void StartUp()
    {
		// Offsets are authored for a 600-pixel-high screen; e.g. textXoff 10 at height 1200
		// becomes buttonRefs[0].x + 20.
		textXoff = buttonRefs[0].transform.position.x + (textXoff*(Screen.height/600f));
		textYoff = textYoff * (Screen.height/600f);
		
		PlayerProfile.instance.WipeSelected();
		for(int i=0; i<MAXGUNSELECTED; i++)
		{
			gunButtonLocs[i] = buttonRefs[i].transform.position;
			buttonRefs[i].transform.position = new Vector3(400, 1000, buttonRefs[i].transform.position.z);		
		}
		for (int i=0; i<16; i++)
		{
			selButtonLocs[i] = selButtonRefs[i].transform.position;
			selButtonRefs[i].transform.position = new Vector3(400, 1000, selButtonRefs[i].transform.position.z);		
		}
		DrawUnlockedGuns();
		
		// Index 0 is the default prompt; indices 1 to 18 hold text from Resources/Text, picked by
		// UpdateText's index.
		gunDescs[0] =  "Choose your shooters.";
	currText = gunDescs[0];
	
		gunDescs[1] =  LoadText("dGunBouncerDesc");
		gunDescs[2] =  LoadText("dGunMakeupDesc");
		gunDescs[3] =  LoadText("dGunCameraDesc");
		gunDescs[4] =  LoadText("dGunCannonDesc");
		gunDescs[5] =  LoadText("dGunDoubleDesc");
		gunDescs[6] =  LoadText("dGunGumDesc");
		gunDescs[7] =  LoadText("dGunHairDesc");
		gunDescs[8] =  LoadText("dGunBombDesc");
		gunDescs[9] =  LoadText("dGunMathDesc");
		gunDescs[10] = LoadText("dGunMirrorDesc");
		gunDescs[11] = LoadText("dGunMudDesc");
		gunDescs[12] = LoadText("dGunSpringDesc");
		gunDescs[13] = LoadText("dGunSprinklerDesc");
		gunDescs[14] = LoadText("dGunStinkDesc");
		gunDescs[15] = LoadText("dGunSlimeDesc");
		gunDescs[16] = LoadText("dGunSlimeDDesc");
		gunDescs[17] = LoadText("dGunCakeDesc");
		gunDescs[18] = LoadText("dGunChampDesc");
		
		
		
		if (PlayerProfile.instance.Level == 2)
		{
			tutorialPop.GetComponent<TutorialPop>().Show(11, selButtonRefs[2].transform.position);
		}
		
		// Above level 60, guns 16 and 17 are selected when their gunlocked entry is 1, then the
		// HUD is redrawn to show them.
		if (PlayerProfile.instance.Level > 60)
		{
			if (PlayerProfile.instance.gunlocked[16] == 1)
			{
				PlayerProfile.instance.SelectGun(16);
			}
			if (PlayerProfile.instance.gunlocked[17] == 1)
			{
				PlayerProfile.instance.SelectGun(17);
			}
			
			RedrawHudGuns();
		}
    }
	
	void OnGUI()
	{
		GUIStyle gs = new GUIStyle();
		GUI.Label(new Rect(textXoff, textYoff, 150, 350), currText, myStyle);
	}
	
	string LoadText(string file)
	{
		// Resources.Load returns null for a missing asset, so a missing file makes asset.text
		// throw.
		TextAsset asset = Resources.Load("Text/"+file, typeof(TextAsset)) as TextAsset;
		return asset.text;
	}
	
	public void UpdateText(int type)
	{
		currText = gunDescs[type];
		tutorialPop.GetComponent<TutorialPop>().Hide();
	}
	
	void DrawUnlockedGuns()
	{
		int count = 0;
		
		// Slots follow gun index order: if guns 0, 3 and 5 are the only ones with gunlocked above
		// 0, they land in slots 0, 1 and 2.
		for(int i = 0; i < 16; i++)
		{
			if (PlayerProfile.instance.gunlocked[i] > 0)
			{
				selButtonRefs[i].transform.position = selButtonLocs[count];
				count++;
			}
		}
	}
	
	
	public void RedrawHudGuns()
	{
		for (int i=0; i<16; i++)
		{
			buttonRefs[i].transform.position = new Vector3(400, 1000, buttonRefs[i].transform.position.z);
		}

		int count = 0;
		int max = PlayerProfile.instance.numGunsSelected;
		if (max > MAXGUNSELECTED) 
		{
			max = MAXGUNSELECTED;
		}
				
		// Each selected gun's HUD button moves into the next recorded slot, in selectedGuns order.
		for (int i=0; i<PlayerProfile.instance.selectedGuns.Count; i++)
		{
			int id = (int)PlayerProfile.instance.selectedGuns[i];
			buttonRefs[id].transform.position = gunButtonLocs[count];
			count++;
		}
		
		for (int i=0; i<16; i++)
		{
			// redraw all the checks
			selButtonRefs[i].GetComponent<GunLoadoutSelect>().UpdateCheckMark(PlayerProfile.instance.gunselected[i]);
		}
	}
		
	void GoToMenu()
	{
		PlayerProfile.instance.LoadLevel("960menu");
	}

	
}
