/*
 * Slides the in-game menu panel between a hidden height and a shown height scaled to the screen.
 * Start converts the layout from a 960 by 640 design and sets the panel moving up. Show and
 * ForceShow pause the grid and slide it down, while Hide slides it up. Update moves it with a
 * speed that grows each frame; at the top it restores game speed, and at the bottom it places the
 * buttons.
 */
using UnityEngine;

public class IGMPop : MonoBehaviour {
	public PackedSprite mapArt;
	
	public GameObject menuButton;
	public GameObject restartButton;
	public GameObject resumeButton;
	public GameObject blanket;
	
	private bool moving;
	/// <summary>
	/// Heights and speeds are in 640-high design units until Start multiplies them by screenScale.
	/// </summary>
	private float topY = 1130f;
	private float downY = 440f;
	private float hideSpeed = 1400f;
	private float showSpeed = 900f;
	
	private float moveDir;
	
	private Transform myTransform;
	
	/// <summary>
	/// Read when the component is created; a 1280-high screen gives 2.
	/// </summary>
	private float screenScale = Screen.height / 640.0f;
	
	// Use this for initialization
	void Start () {
		myTransform = gameObject.transform;
		
		myTransform.localScale = new Vector3(screenScale * myTransform.localScale.x, screenScale * myTransform.localScale.y, screenScale * myTransform.localScale.z);
		
		// The position is taken as a point on a 960 by 640 layout and moved to the same fraction
		// of the screen, so x 480 becomes half the width.
		float XPos = myTransform.position.x / 960.0f; 
		float YPos = myTransform.position.y / 640.0f; 
		
		myTransform.position =  new Vector3(Screen.width * XPos, Screen.height * YPos, myTransform.position.z);
		
		// Speeds are cut by 0.83333 before the screen scale, so 1400 becomes about 1167 design
		// units per second.
		hideSpeed *= 0.83333f;
		showSpeed *= 0.83333f;
		
		downY *= screenScale;
		topY *= screenScale;
		
		hideSpeed *= screenScale;
		showSpeed *= screenScale;
		
		
		// Hide sets an upward move, so after Start the panel climbs to topY.
		Hide();
		
		if(PlayerProfile.instance.Level == 0) {
			mapArt.gameObject.active = false;
		}
		else {
			mapArt.gameObject.active = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(moving == true) {
			// moveDir is in units per second, and its size grows by 5.5 each frame, so the slide
			// speeds up.
			float newY = transform.position.y + moveDir * Time.deltaTime;
			if(moveDir > 0) {
				moveDir += 5.5f;
			}
			else {
				moveDir -= 5.5f;
			}
			
			//Move it up!
			if(newY > topY) {
				newY = topY;
				moving = false;
				
				// When the slide up ends, the grid goes back to fast forward if its speed was not
				// 1 and to normal speed otherwise; during upgrades the speed is left alone.
				if(!(Grid.instance.bDoingUpgrades)) {
					if(Grid.instance.fGameSpeed != 1.0f)  {
						Grid.instance.FastForward();
					}
					else {
						Grid.instance.NormalSpeed();
					}
				}
			}
			//Move it down!
			else if(newY < downY) {
				newY = downY;
				moving = false;
				// The buttons are placed at fixed fractions of screen height only once the panel
				// has stopped at the bottom.
				PositionButtons();
			}
			transform.position = new Vector3(transform.position.x, newY, transform.position.z); 
		}
	}
	
	public void Hide() {
		menuButton.active = false;
		restartButton.active = false;
		resumeButton.active = false;
		
		moveDir = hideSpeed;
		moving = true;
		blanket.active = false;
	} 
	
	public void ShowButtons() {
		menuButton.active = true;
		restartButton.active = true;
		resumeButton.active = true;
	}
	
	/// <summary>
	/// Unlike Show, this snaps the panel to downY first, so the next Update stops it there and
	/// places the buttons at once.
	/// </summary>
	public void ForceShow() {
		ShowButtons();
		
		transform.position =  new Vector3(transform.position.x, downY, transform.position.z);
		moveDir = -showSpeed;
		moving = true;
		blanket.active = true;
		
		Grid.instance.Pause();
		MoneyHandler.instance.HideUnlockParticles();
	}
	
	public void Show() {
		ShowButtons();
		
		moveDir = -showSpeed;
		moving = true;
		blanket.active = true;
		
		Grid.instance.Pause();
		MoneyHandler.instance.HideUnlockParticles();
	}
	
	private void PositionButtons() {
		menuButton.transform.position = new Vector3(menuButton.transform.position.x, 0.59f * Screen.height, menuButton.transform.position.z);
		restartButton.transform.position = new Vector3(restartButton.transform.position.x, 0.54f * Screen.height, restartButton.transform.position.z);
		resumeButton.transform.position = new Vector3(resumeButton.transform.position.x, 0.41f * Screen.height, resumeButton.transform.position.z);
	}
}
