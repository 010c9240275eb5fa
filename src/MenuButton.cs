/*
 * Handles two button actions: loading the map scene, and, when at least one gun is selected,
 * saving and loading 960loading with loadFromGunSelect set to 1.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour 
{

    void Start()
    {
    }

    void GoToMenu()
    {
		PlayerProfile.instance.ButtonSound();

        PlayerProfile.instance.LoadLevel("960Map");
    }
    
    void GoToGame()
    {
		if (PlayerProfile.instance.numGunsSelected > 0)
		{
			PlayerProfile.instance.loadFromGunSelect = 1;
			PlayerProfile.instance.Save();
			PlayerProfile.instance.LoadLevel("960loading");
		}
		else
		{
			return;
		}
    }
    
}
