/*
 * Routes the player between scenes: Start may play the intro movie once and the outro movie on
 * request, then Update picks the next scene from PlayerProfile flags, resetting some of them just
 * before each load.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour 
{
	public VideoWin 	videoPlayer;
	float				vidStartTime;
	
	public bool			loadToMenu;
	
	void Start()
	{
		// CutPlayed is set to 1 right after, so the intro plays only while it is 0.
		if (PlayerProfile.instance.CutPlayed == 0)
		{
			if (MusicPlayer.instance != null)
			{
				MusicPlayer.instance.Stop();
			}
			
			iPhoneUtils.PlayMovie("Intro.mp4", Color.black,
				iPhoneMovieControlMode.CancelOnTouch);
			PlayerProfile.instance.CutPlayed = 1;
		}
		// loadToMenu makes the next Update go to 960menu, ahead of every other route.
		if (PlayerProfile.instance.pDoOutro == 1)
		{
			if (MusicPlayer.instance != null)
			{
				MusicPlayer.instance.Stop();
			}
			
			PlayerProfile.instance.pDoOutro = 0;
			PlayerProfile.instance.pSawOutro = 1;
			loadToMenu = true;
			iPhoneUtils.PlayMovie("Outro.mp4", Color.black,
				iPhoneMovieControlMode.CancelOnTouch);
		}
	}
	
	void Update()
	{
		if (loadToMenu)
		{
			PlayerProfile.instance.LoadLevel("960menu");
			return;
		}
		
		if (PlayerProfile.instance.isPlaying > 0)
		{
			PlayerProfile.instance.doLoad = true;
			PlayerProfile.instance.LoadLevel("960scene1");
		}
		else
		{
			if (PlayerProfile.instance.loadFromGunSelect == 1)
			{
				PlayerProfile.instance.loadFromGunSelect = 0;
				PlayerProfile.instance.isPlaying = 0;
				PlayerProfile.instance.doLoad = false;
				PlayerProfile.instance.LoadLevel("960scene1");
				return;
			}
			
			if (PlayerProfile.instance.skipMap == 0)
			{
				PlayerProfile.instance.LoadLevel("960Map");
			}
			else
			{
				PlayerProfile.instance.skipMap = 0;
				PlayerProfile.instance.isPlaying = 0;
				PlayerProfile.instance.doLoad = false;
				// Example: MainMenu.Survive sets Level 0 and skipMap 1, so with loadFromGunSelect
				// 0 the Level != 0 test fails and this loads 960gunselect.
				if (PlayerProfile.instance.numGunsUnlocked < 8 && PlayerProfile.instance.Level != 0 && PlayerProfile.instance.isReplay == 1 )
				{
					PlayerProfile.instance.LoadLevel("960scene1");
				}
				else
				{
					PlayerProfile.instance.LoadLevel("960gunselect");
				}
			}
		}
	}
}
