using UnityEngine;
using System.IO;

/// <summary>
/// Loadout card that shows a weapon's price and removes that weapon from the selection when tapped.
/// </summary>
public class GunLoadoutDeselect : MonoBehaviour {
	public int type;
	UIButton btn;
	
	private GameObject shop;
	
	private GameObject myPriceTag;
	
	public int cost;
	
	void Awake() {
	}
	
	void Start () {
		shop = GameObject.Find("Background");	
		
		
		Transform temp = transform.FindChild("PriceTag");
		if(temp != null) {
			myPriceTag = temp.gameObject;
			myPriceTag.active = true;
			// Each type maps to one text asset; its price frame comes from that file.
			if(type == 1) {
				LoadGunAttributes("dGunBouncer");
			}
			else if(type == 2) {
				LoadGunAttributes("dGunMakeup");
			}
			else if(type == 3) {
				LoadGunAttributes("dGunCamera");
			}
			else if(type == 4) {
				LoadGunAttributes("dGunCannon");
			}
			else if(type == 5) {
				LoadGunAttributes("dGunDouble");
			}
			else if(type == 6) {
				LoadGunAttributes("dGunGum");
			}
			else if(type == 7) {
				LoadGunAttributes("dGunHair");
			}
			else if(type == 8) {
				LoadGunAttributes("dGunBomb");
			}
			else if(type == 9) {
				LoadGunAttributes("dGunMath");
			}
			else if(type == 10) {
				LoadGunAttributes("dGunMirror");
			}
			else if(type == 11) {
				LoadGunAttributes("dGunMud");
			}
			else if(type == 12) {
				LoadGunAttributes("dGunSpring");
			}
			else if(type == 13) {
				LoadGunAttributes("dGunSprinkler");
			}
			else if(type == 14) {
				LoadGunAttributes("dGunStink");
			}
			else if(type == 15) {
				LoadGunAttributes("dGunSlime");
			}
			else if(type == 16) {
				LoadGunAttributes("dGunSlimeD");
			}
			else if(type == 17) {
				LoadGunAttributes("dGunCake");
			}
			else if(type == 18) {
				LoadGunAttributes("dGunChamp");
			}
			
			PackedSprite sprite = myPriceTag.GetComponent<PackedSprite>();
			sprite.PlayAnim(cost);
			
		}
	}
	 
	 
	void OnMouseDown() {
		// Types 17 and 18 only show a price and cannot be deselected here.
		if(type < 17) {
			// Types start at 1, while the profile's gun slots start at 0.
			PlayerProfile.instance.DeSelectGun(type-1);
			shop.GetComponent<LoadoutStart>().RedrawHudGuns();
			PlayerProfile.instance.ButtonSound();
		}
	}
	
	/// <summary>
	/// Reads from the data folder on disk rather than from Resources; nothing shown calls it.
	/// </summary>
	private void LoadGunAttributesWin(string type) {
		StreamReader fileStream = new StreamReader(Application.dataPath + "/Resources/" + type + ".txt");
			
		if(fileStream == null) {
			return;
		}
			
			
		string line;
		int on = 0;
		while((line = fileStream.ReadLine()) != null) {
			// The fourth line (index 3) of the file holds the cost; it is turned into a price
			// frame as (cost - 25) / 25.
			if(on == 3) {
				cost = int.Parse(line);
				cost = (cost - 25) / 25;
			}
			on++;
		}
	}
	
	private void LoadGunAttributes(string type) {
		string line;
		
		// Throws if the asset is missing, because tempText is used without a check.
		TextAsset tempText = (TextAsset)Resources.Load("Text/"+type, typeof(TextAsset));
		StringReader fileStream = new StringReader(tempText.text);
		if(fileStream == null) {
			return;
		}
		
		
		int on = 0;
		while((line = fileStream.ReadLine()) != null) {
			if(on == 3) {
				cost = int.Parse(line);
				cost = (cost - 25) / 25;
			}
			on++;
		}
	}
}
