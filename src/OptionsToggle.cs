using UnityEngine;

/// <summary>
/// A sound or music button of the options overlay, left to its UIButton: the usable button
/// switches to the other state (On turns it off, Off turns it on), swaps the two buttons' states
/// the way MainMenu.ShowOptions does, and starts or stops the music.
/// </summary>
public class OptionsToggle : MonoBehaviour
{
	public MainMenu menu;
	public bool isMusic;
	public int turnTo;

	void Switch()
	{
		PlayerProfile.instance.ButtonSound();
		GameObject onButton = menu.OptionsSoundOn;
		GameObject offButton = menu.OptionsSoundOff;
		if (isMusic)
		{
			PlayerProfile.instance.pMusicOn = turnTo;
			onButton = menu.OptionsMusicOn;
			offButton = menu.OptionsMusicOff;
			if (MusicPlayer.instance != null)
			{
				if (turnTo > 0)
				{
					MusicPlayer.instance.Play();
				}
				else
				{
					MusicPlayer.instance.Stop();
				}
			}
		}
		else
		{
			PlayerProfile.instance.pSoundOn = turnTo;
		}
		if (turnTo == 0)
		{
			onButton.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.DISABLED);
			offButton.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.NORMAL);
		}
		else
		{
			offButton.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.DISABLED);
			onButton.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.NORMAL);
		}
		PlayerProfile.instance.Save();
	}
}
