/*
 * Shows a gun's price on a loadout card and removes that gun from the player's selection when
 * clicked. Start finds the Background object, maps the type constant to a text resource name,
 * reads the cost from it and plays the matching price frame. A click clears profile slot type - 1
 * and has LoadoutStart redraw the chosen guns.
 */
using UnityEngine;
using System.IO;

public class GunLoadoutDeselect : MonoBehaviour {
	public int type;
	UIButton btn;
	
	private GameObject shop;
	
	private GameObject myPriceTag;
	
	/// <summary>
	/// After a resource is read this holds the price frame, not the raw cost.
	/// </summary>
	public int cost;
	
	void Awake() {
	}
	
	void Start () {
		shop = GameObject.Find("Background");	
		
		
		Transform temp = transform.FindChild("PriceTag");
		if(temp != null) {
			myPriceTag = temp.gameObject;
			myPriceTag.active = true;
			// A type with no branch here keeps the cost set in the inspector.
			if(type == Constants.GUN_Security) {
				LoadGunAttributes("dGunBouncer");
			}
			else if(type == Constants.GUN_MakeupRemover) {
				LoadGunAttributes("dGunMakeup");
			}
			else if(type == Constants.GUN_MoneyTree) {
				LoadGunAttributes("dGunCamera");
			}
			else if(type == Constants.GUN_MakeupCannon) {
				LoadGunAttributes("dGunCannon");
			}
			else if(type == Constants.GUN_DoubleMakeup) {
				LoadGunAttributes("dGunDouble");
			}
			else if(type == Constants.GUN_Gum) {
				LoadGunAttributes("dGunGum");
			}
			else if(type == Constants.GUN_HairCurler) {
				LoadGunAttributes("dGunHair");
			}
			else if(type == Constants.GUN_MakeupBomb) {
				LoadGunAttributes("dGunBomb");
			}
			else if(type == Constants.GUN_Math) {
				LoadGunAttributes("dGunMath");
			}
			else if(type == Constants.GUN_Mirror) {
				LoadGunAttributes("dGunMirror");
			}
			else if(type == Constants.GUN_Mud) {
				LoadGunAttributes("dGunMud");
			}
			else if(type == Constants.GUN_Springboard) {
				LoadGunAttributes("dGunSpring");
			}
			else if(type == Constants.GUN_Sprinkler) {
				LoadGunAttributes("dGunSprinkler");
			}
			else if(type == Constants.GUN_Stinkbomb) {
				LoadGunAttributes("dGunStink");
			}
			else if(type == Constants.GUN_Slime) {
				LoadGunAttributes("dGunSlime");
			}
			else if(type == Constants.GUN_DoubleSlime) {
				LoadGunAttributes("dGunSlimeD");
			}
			else if(type == Constants.GUN_CakeLauncher) {
				LoadGunAttributes("dGunCake");
			}
			else if(type == Constants.GUN_ChampShooter) {
				LoadGunAttributes("dGunChamp");
			}
			
			PackedSprite sprite = myPriceTag.GetComponent<PackedSprite>();
			sprite.PlayAnim(cost);
			
		}
	}
	 
	 
	void OnMouseDown() {
		// Only types below 17 react; the profile's indices start at 0, hence type - 1.
		if(type < 17) {
			PlayerProfile.instance.DeSelectGun(type-1);
			shop.GetComponent<LoadoutStart>().RedrawHudGuns();
			PlayerProfile.instance.ButtonSound();
		}
	}
	
	/// <summary>
	/// Reads the same fourth line from a .txt file under the data folder's Resources directory
	/// instead of a loaded asset.
	/// </summary>
	private void LoadGunAttributesWin(string type) {
		StreamReader fileStream = new StreamReader(Application.dataPath + "/Resources/" + type + ".txt");
			
		if(fileStream == null) {
			return;
		}
			
			
		string line;
		int on = 0;
		while((line = fileStream.ReadLine()) != null) {
			if(on == 3) {
				cost = int.Parse(line);
				cost = (cost - 25) / 25;
			}
			on++;
		}
	}
	
	private void LoadGunAttributes(string type) {
		string line;
		
		// Loads Resources/Text/<name> as a TextAsset. The cost is on the fourth line (index 3), so
		// 75 becomes frame 2, and the other lines are read and skipped.
		TextAsset tempText = (TextAsset)Resources.Load("Text/"+type, typeof(TextAsset));
		StringReader fileStream = new StringReader(tempText.text);
		if(fileStream == null) {
			return;
		}
		
		
		int on = 0;
		while((line = fileStream.ReadLine()) != null) {
			if(on == 3) {
				// int.Parse throws if that line is not a whole number.
				cost = int.Parse(line);
				cost = (cost - 25) / 25;
			}
			on++;
		}
	}
}
