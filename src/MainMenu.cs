/*
 * Drives the main menu: Awake loads a save, Start disables some buttons by progress, and each
 * action loads a scene after setting PlayerProfile flags that the loading screen reads. Every
 * action except CloseOptions and WipeSave returns early while the options panel is active, so
 * presses behind it are ignored. ShowOptions and CloseOptions toggle the same set of panel objects
 * and the options camera as a pair.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour 
{
    public GameObject OptionsScreen;
    public GameObject OptionsSoundOn;
    public GameObject OptionsSoundOff;
    public GameObject OptionsMusicOn;
    public GameObject OptionsMusicOff;
    public GameObject OptionsContinue;
    public GameObject startButton;
	public GameObject survivalButton;
	public GameObject albumButton;
	public GameObject optionsButton;
	public GameObject OptionsReset;
	public GameObject weddingAlbumButton;
	public GameObject ContestButton;
	public GameObject UnlockButton;
	
	public Camera MainCamera;
	public Camera OptionsCamera;
	
	void DoBlur()
	{
		OptionsCamera.gameObject.active = true;		
	}
	
	void UnBlur()
	{
		OptionsCamera.gameObject.active = false;		
	}
	
	/// <summary>
	/// Awake runs before Start, so the save is loaded before Start reads highestLevel.
	/// </summary>
	void Awake()
	{
		SaveGameMaster.instance.Load("player1", 0);
	}
	
	void Start()
	{
		Debug.Log("main menu is edit/windows testing");
		// The Windows standalone player keeps every button enabled; elsewhere, outside the editor,
		// buttons depend on highestLevel.
		if (!Application.isEditor && Application.platform == RuntimePlatform.WindowsPlayer)
		// on a windows desktop, don't turn off buttons
		{
		}
		else
		{
			Debug.Log("turn off on butotns");
			// Example: highestLevel 8 keeps the album enabled but disables survival (8 <= 60) and
			// the wedding album (8 <= 70).
			if ( (PlayerProfile.instance.highestLevel <= 70) && !Application.isEditor ) 
			{
				weddingAlbumButton.GetComponent<UIButton>().controlIsEnabled = false;
			}
			if ( (PlayerProfile.instance.highestLevel <= 60) && !Application.isEditor)
			{
				survivalButton.GetComponent<UIButton>().controlIsEnabled = false;
			}
			if ( (PlayerProfile.instance.highestLevel <= 7) && !Application.isEditor) 
			{
				albumButton.GetComponent<UIButton>().controlIsEnabled = false;
			}
			
		}
		
	}
	
	void Contest()
	{
		Debug.Log("Should be calling on the subscription page.");
		Application.OpenURL("http://www.newsletter-host.example/newslettersubscribe-android.php");

	}
	
	void WeddingAlbum()
	{
		if (OptionsScreen.active)
		{
			return;
		}
		PlayerProfile.instance.selectedAlbum = 5;
		PlayerProfile.instance.LoadLevel("960photoViewer");
		
	}
	
	void Unlock()
	{
		if (OptionsScreen.active)
		{
			return;
		}
		// lastLevel is set to this menu's scene name before the unlock scene loads.
		PlayerProfile.instance.lastLevel = "960menu";
		PlayerProfile.instance.LoadLevel("960UnlockFullGame");
		
	}
	
    void PlayGame()
    {
		if (OptionsScreen.active)
		{
			return;
		}
		
		PlayerProfile.instance.ButtonSound();
        // These resets give the loading screen isPlaying 0 and skipMap 0, so with
        // loadFromGunSelect 0 it routes to 960Map.
        PlayerProfile.instance.isPlaying = 0;
        PlayerProfile.instance.doLoad = false;
        PlayerProfile.instance.skipMap = 0;
		PlayerProfile.instance.isReplay = 0;
		PlayerProfile.instance.bUseTracy = 0;
        PlayerProfile.instance.LoadLevel("960loading");
    }

	void Survive()
    {
		if (OptionsScreen.active)
		{
			return;
		}
		
		PlayerProfile.instance.ButtonSound();
		
        PlayerProfile.instance.isPlaying = 0;
		PlayerProfile.instance.Level = 0;
        PlayerProfile.instance.doLoad = false;
        // skipMap 1 with Level 0 makes the loading screen route to 960gunselect.
        PlayerProfile.instance.skipMap = 1;
		PlayerProfile.instance.isReplay = 0;
		PlayerProfile.instance.bUseTracy = 0;
        PlayerProfile.instance.LoadLevel("960loading");
    }

	
    void ShowAlbums()
    {
		if (OptionsScreen.active)
		{
			return;
		}
		
		PlayerProfile.instance.ButtonSound();

        PlayerProfile.instance.LoadLevel("960photoAlbumSelect");
    }

    void ShowOptions()
    {
		if (OptionsScreen.active)
		{
			return;
		}
		
		PlayerProfile.instance.ButtonSound();
        OptionsScreen.active = true;
        OptionsContinue.active = true;
        OptionsSoundOn.active = true;
        OptionsSoundOff.active = true;
        OptionsMusicOn.active = true;
        OptionsMusicOff.active = true;
        OptionsReset.active = true;
        // Each toggle pair gets one button DISABLED and the other NORMAL: with pSoundOn 0 the On
        // button is disabled, otherwise the Off button.
        if (PlayerProfile.instance.pSoundOn == 0)
        {
            OptionsSoundOn.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.DISABLED);
            OptionsSoundOff.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.NORMAL);
        }
        else
        {
            OptionsSoundOff.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.DISABLED);
            OptionsSoundOn.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.NORMAL);
        }
        if (PlayerProfile.instance.pMusicOn == 0)
        {
            OptionsMusicOn.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.DISABLED);
            OptionsMusicOff.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.NORMAL);
        }
        else
        {
            OptionsMusicOff.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.DISABLED);
            OptionsMusicOn.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.NORMAL);
        }

		// DoBlur activates OptionsCamera; CloseOptions deactivates it along with the panel.
		DoBlur();
		
    }

    void CloseOptions()
    {
		PlayerProfile.instance.ButtonSound();
		OptionsScreen.active = false;
		OptionsContinue.active = false;
		OptionsSoundOn.active = false;
		OptionsSoundOff.active = false;
		OptionsMusicOn.active = false;
		OptionsMusicOff.active = false;
		OptionsReset.active = false;
		UnBlur();
	}
	
	void WipeSave()
	{
		PlayerProfile.instance.ButtonSound();
		// After the save is cleared, CloseOptions hides the panel and restores the camera.
		PlayerProfile.instance.ClearSave();
		CloseOptions();
	}

}
