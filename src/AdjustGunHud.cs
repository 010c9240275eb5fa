/*
 * Fits the gun HUD pieces to the screen in Awake. Each assigned piece is scaled by the screen
 * height over 640, and its local position is moved around the screen centre. The left curtain uses
 * a 600 reference instead and is placed beside goGunHud. LoadoutStart.StartUp runs last, after
 * every piece has been fitted.
 */
using UnityEngine;

public class AdjustGunHud : MonoBehaviour {
	
	//960 x 640
	private const float PERMAWIDTH = 960f;
	private const float PERMAHEIGHT = 640f;
	
	
	public GameObject						goBackground;
	public GameObject						goGunHud;
	public GameObject						goMenuHolder;
	public GameObject						goMenuButton;
	public GameObject						goProgressHolder;
	public GameObject						goProgressBar;
	public GameObject						goLevelHolder;
	public GameObject						Roadie;
	public GameObject						RoadieBar;
	public GameObject						RoadieBarCover;
	public GameObject						RoadieUpgradeCounter;
	
	public GameObject						leftCurtain;

	/// <summary>
	/// SpriteScale reads each of these entries with no null check, so all 18 slots must be assigned
	/// in the inspector.
	/// </summary>
	public GameObject[]						goHudCard = new GameObject[18]; 
	
	void Awake() {
		for (int i = 0; i < 18; i++)	{
			SpriteScale(goHudCard[i]);
		}
		if (goGunHud != null)
		{
			SpriteScale(goGunHud);
		}
		if (leftCurtain != null)
		{
			leftCurtain.transform.localScale = new Vector3((Screen.height / 600f) * leftCurtain.transform.localScale.x, (Screen.height / 600f) * leftCurtain.transform.localScale.y, (Screen.height / 600f) * leftCurtain.transform.localScale.z);
			// The curtain's right edge sits half of a 100-unit width, scaled by height/600, left
			// of goGunHud's x, and the curtain is centred vertically. This reads goGunHud, so
			// goGunHud must be set whenever leftCurtain is.
			leftCurtain.transform.position = new Vector3(goGunHud.transform.position.x -  (100f * (Screen.height / 600f))/2f - leftCurtain.transform.localScale.x/2f, Screen.height/2f, leftCurtain.transform.position.z);
		}
		if (goMenuHolder != null)
		{
			SpriteScale(goMenuHolder);
		}
		if (goMenuButton != null)
		{
			SpriteScale(goMenuButton);
		}
		if (goProgressHolder != null)
		{
			SpriteScale(goProgressHolder);
		}
		if (goProgressBar != null)
		{
			SpriteScale(goProgressBar);
		}
		if (goLevelHolder != null)
		{
			SpriteScale(goLevelHolder);
		}
		if (Roadie != null)
		{
			SpriteScale(Roadie);
		}
		if (RoadieBar != null)
		{
			SpriteScale(RoadieBar);
		}
		if (RoadieBarCover != null)
		{
			SpriteScale(RoadieBarCover);
		}
		if (RoadieUpgradeCounter != null)
		{
			SpriteScale(RoadieUpgradeCounter);
		}
		if (goBackground != null)
		{
			// This is called only after every HUD element above has been rescaled, so StartUp sees
			// the final positions.
			goBackground.GetComponent<LoadoutStart>().StartUp();
		}
	}
	
	void SpriteScale(GameObject ThatSprite) {
		float multiplier = Screen.height/PERMAHEIGHT;
				
        Vector3 oldPosition = ThatSprite.transform.localPosition;
        ThatSprite.transform.localScale = ThatSprite.transform.localScale * multiplier;
			
		// The offset from the 480,320 layout centre is scaled and then added to the real screen
		// centre. On a 1136x640 screen the multiplier is 1, so x = 0 maps to -480 + 568 = 88.
		Vector3 newPosition = new Vector3((oldPosition.x - 480f)  * multiplier + Screen.width/2f, (oldPosition.y - 320f) * multiplier + Screen.height/2f, oldPosition.z);
		ThatSprite.transform.localPosition = newPosition;
	}
	

}
