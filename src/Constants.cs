/*
 * Plain data definitions with no behaviour: two stat structs and several tables of integer ids.
 * GunAttributes and GroupieAttributes only group per-type fields such as hit points, damage,
 * speeds, cost and shield values. Constants numbers the gun types and groupie types, DisplayDevice
 * numbers three device kinds, and DeviceScenes gives one id per screen for each device family.
 */
using UnityEngine;

public struct GunAttributes
{
	public int hitPoints;
	public float attackPower;
	public float attackSpeed;
	public int cost;
	public float recharge;
	public int max;
	public float projSpeed;
};

public struct GroupieAttributes
{
	public float moveSpeed;
	public float hp;
	public float dmg;
	public float attackSpeed;
	public bool hasShield;
	public float shieldHP;

};

public struct Constants{

	/// <summary>
	/// Gun ids run from 1 to 18 with no gap, so none of them is 0.
	/// </summary>
	public const int GUN_Security = 1;
	public const int GUN_MakeupRemover = 2;
	public const int GUN_MoneyTree = 3;
	public const int GUN_MakeupCannon = 4;
	public const int GUN_DoubleMakeup = 5;
	public const int GUN_Gum = 6;
	public const int GUN_HairCurler = 7;
	public const int GUN_MakeupBomb = 8;
	public const int GUN_Math = 9;
	public const int GUN_Mirror = 10;
	public const int GUN_Mud = 11;
	public const int GUN_Springboard = 12;
	public const int GUN_Sprinkler = 13;
	public const int GUN_Stinkbomb = 14;
	public const int GUN_Slime = 15;
	public const int GUN_DoubleSlime = 16;
	public const int GUN_CakeLauncher = 17;
	public const int GUN_ChampShooter = 18;

	/// <summary>
	/// Groupie ids instead start at 0 and run to 15, so a type of 0 is a valid groupie (Basic).
	/// </summary>
	public const int GROUPIE_Basic = 0;
	public const int GROUPIE_Screamo = 1;
	public const int GROUPIE_BabyMama = 2;
	public const int GROUPIE_SpecOps = 3;
	public const int GROUPIE_TexterFriend = 4;
	public const int GROUPIE_Texter = 5;
	public const int GROUPIE_HotMess = 6;
	public const int GROUPIE_Stilts = 7;
	public const int GROUPIE_Cheerleader = 8;
	public const int GROUPIE_Bride = 9;
	public const int GROUPIE_CameraGuy = 10;
	public const int GROUPIE_Bombshell = 11;
	public const int GROUPIE_Basic2 = 12;
	public const int GROUPIE_Basic3 = 13;
	public const int GROUPIE_Derby = 14;
	public const int GROUPIE_Biker = 15;

};

public struct DisplayDevice
{
	public const int iPad = 1;
	public const int iPhone = 2;
	public const int iPhoneRetina = 3;
};

public struct DeviceScenes
{
	/// <summary>
	/// The IPAD and IPHONE4 sets are identical value for value, 0 through 8.
	/// </summary>
	public const int IPAD_Splash = 0;
	public const int IPAD_Menu = 1;
	public const int IPAD_InGame = 2;
	public const int IPAD_GunSelect = 3;
	public const int IPAD_Loading = 4;
	public const int IPAD_Map = 5;
	public const int IPAD_AlbumSelect = 6;
	public const int IPAD_Photos = 7;
	public const int IPAD_FullGameUnlock = 8;

	public const int IPHONE4_Splash = 0;
	public const int IPHONE4_Menu = 1;
	public const int IPHONE4_InGame = 2;
	public const int IPHONE4_GunSelect = 3;
	public const int IPHONE4_Loading = 4;
	public const int IPHONE4_Map = 5;
	public const int IPHONE4_AlbumSelect = 6;
	public const int IPHONE4_Photos = 7;
	public const int IPHONE4_FullGameUnlock = 8;

	/// <summary>
	/// Splash is 0 here too, but the other IPHONE screens are shifted up by 8 and run 9 to 16; for
	/// example, Menu is 9 where the other two families use 1.
	/// </summary>
	public const int IPHONE_Splash = 0;
	public const int IPHONE_Menu = 9;
	public const int IPHONE_InGame = 10;
	public const int IPHONE_GunSelect = 11;
	public const int IPHONE_Loading = 12;
	public const int IPHONE_Map = 13;
	public const int IPHONE_AlbumSelect = 14;
	public const int IPHONE_Photos = 15;
	public const int IPHONE_FullGameUnlock = 16;
};
