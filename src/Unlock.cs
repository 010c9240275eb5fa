/*
 * Passes calls through to the popups set in the Inspector and can switch off a particle object.
 */
using UnityEngine;

public class Unlock : MonoBehaviour
{
	public BluePrint blueprint;
	public Centerfold centerfold;
	public LevelOverPop levelover;
	public GameOverPop gameover;
	public LevelOverSurvival leveloversurvive;
	
	public GameObject myParticles;
		
	public void StopParticles()
	{
		// The particle object is optional, so a missing one is skipped.
		if (myParticles != null)
		{
			myParticles.active = false;
		}
	}
	
	public void SetupGun(int type)
	{
		blueprint.Setup(type);
	}
	
	public void SetupGroupie(int type)
	{
		centerfold.Setup(type);
	}
	
	public void ShowDone()
	{
		gameover.Show();
	}
	
	public void Show(bool failed)
	{
		levelover.Show(failed);
	}
	
	public void Show(int kills, int bestkills, float time, float besttime)
	{
		leveloversurvive.Show(kills, bestkills, time, besttime);
	}
}
