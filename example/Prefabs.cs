// Host: the prefab templates the scripts ask Resources for, registered under the device folders the
// code names. Each holds only what its scripts read: a gun's type, projectile, bar and crowns, a
// groupie's head, shield and projectile, the popups' panels and buttons.
using UnityEngine;

static class Prefabs
{
	/// <summary>
	/// Gun templates take their place here plus one as their type, so GunBouncer is type 1 and
	/// GunChampPrefab type 18, the same i + 1 numbering Scenes gives its cards.
	/// </summary>
	static readonly string[] gunNames = { "GunBouncer", "GunMakeupPrefab", "GunMoneyTree", "GunMakeupCannonPrefab", "GunMakeupDoublePrefab", "GunGumPrefab", "GunHairCurler", "GunMakeupBomb", "GunMath", "GunMirror", "GunMud", "GunSpringboard", "GunSprinkler", "GunStinkbomb", "GunSlimePrefab", "GunSlimeDoublePrefab", "GunCakePrefab", "GunChampPrefab" };
	/// <summary>
	/// Groupies take their zero-based place as their type instead: GroupieBasicPrefab is 0,
	/// Groupie2Prefab is 2 and GroupieSpecOps is 3.
	/// </summary>
	static readonly string[] groupieNames = { "GroupieBasicPrefab", "GroupiePrefab", "Groupie2Prefab", "GroupieSpecOps", "GroupieTextFriend", "GroupieTexter", "GroupieHotMess", "GroupieStilts", "GroupieCheerleader", "GroupieBride", "GroupieCamera", "GroupieBombshell", "GroupieBasic2", "GroupieBasic3", "GroupieDerbyPrefab", "GroupieBikerPrefab" };

	// The code asks for the device's folder, and for some prefabs always the retina one.
	static void Register(string path, GameObject prefab)
	{
		// Each template goes in under three keys that all point at the same object, so
		// GunStuff/Coin can also be found as Retina/GunStuff/Coin or Iphone/GunStuff/Coin.
		Resources.Register(path, prefab);
		Resources.Register("Retina/" + path, prefab);
		Resources.Register("Iphone/" + path, prefab);
	}

	/// <summary>
	/// Returns the object it was given, so the call can wrap an object as it is made.
	/// </summary>
	static GameObject Template(GameObject go)
	{
		Engine.MakePrefab(go);
		return go;
	}

	public static void RegisterAll()
	{
		// One bubble instance is shared: every gun type that takes a bubble refers to this same
		// object.
		GameObject bubble = Template(Make.Add<BubbleProj>("Bubble").gameObject);
		bubble.AddComponent<PackedSprite>();
		for (int i = 0; i < gunNames.Length; i++)
			Register("Guns/" + gunNames[i], Gun(gunNames[i], i + 1, bubble));

		// The doll's speed and damage are set before it goes through Template. Like the bubble,
		// this one doll is shared by each groupie that holds it.
		BabyProj doll = Make.Add<BabyProj>("DollProjectile");
		doll.gameObject.AddComponent<PackedSprite>();
		doll.moveSpeed = 150f;
		doll.damage = 20f;
		Template(doll.gameObject);
		for (int i = 0; i < groupieNames.Length; i++)
			Register("Groupies/" + groupieNames[i], Groupie(groupieNames[i], i, doll.gameObject));

		Register("GunStuff/Coin", Coin("Coin", null));
		Register("GunStuff/Explode", Make.Add<PackedSprite>("Explode").gameObject);
		Register("GunStuff/Shockwave", Make.Add<Shockwave>("Shockwave").gameObject);
		Register("GunStuff/Shannon", Shannon("Shannon", false));
		Register("GunStuff/ShannonWedding", Shannon("ShannonWedding", false));
		Register("GunStuff/Tracy", Shannon("Tracy", true));
		Register("GunStuff/TracyWedding", Shannon("TracyWedding", true));
		GameObject foot = Make.Add<FootPrints>("SlimeFoot").gameObject;
		foot.AddComponent<Renderer>();
		Register("SlimeFoot", foot);
		Register("Fence", Make.Obj("Fence"));
		Register("LevelCompleteAnim", Make.Add<PackedSprite>("LevelCompleteAnim").gameObject);
		Register("LevelFailedAnim", Make.Add<PackedSprite>("LevelFailedAnim").gameObject);
		Register("LevelOverPopParent", LevelOverPop());
		Register("GameOverPopParent", GameOverPop());
		Register("LevelOverSurvivalPopParent", SurvivalPop());
	}

	static GameObject Gun(string name, int type, GameObject bubble)
	{
		GameObject go = Make.Obj(name);
		go.AddComponent<PackedSprite>();
		Gun gun = go.AddComponent<Gun>();
		gun.type = type;
		// With type = index + 1, these are GunMakeupPrefab, GunMakeupCannonPrefab,
		// GunMakeupDoublePrefab, GunMud, GunSlimePrefab, GunSlimeDoublePrefab, GunCakePrefab and
		// GunChampPrefab.
		if (type == 2 || type == 4 || type == 5 || type == 11 || type == 15 || type == 16 || type == 17 || type == 18)
			gun.BubblePrefab = bubble;
		gun.progressBar = Make.Add<UIProgressBar>("DisableBar", 0f, 40f, go);
		gun.crownBack = Make.Add<PackedSprite>("CrownBack", 0f, 50f, go).gameObject;
		gun.crownFront = Make.Add<PackedSprite>("CrownFront", 0f, 50f, go).gameObject;
		// Type 1 (GunBouncer) is the only gun with SecurityHearts, and type 3 (GunMoneyTree) is
		// the only one with its own coin.
		if (type == 1)
			gun.securityHearts = Make.Add<PackedSprite>("SecurityHearts", 0f, 60f, go).gameObject;
		if (type == 3)
			gun.myCoin = Coin("TreeCoin", go).GetComponent<Coin>();
		gun.soundClip1 = Make.Sound(go);
		gun.soundClip2 = Make.Sound(go);
		gun.soundClip3 = Make.Sound(go);
		return go;
	}

	static GameObject Coin(string name, GameObject parent)
	{
		// With a null parent the coin sits at the scene root. Under a gun it sits on the gun's
		// origin.
		Coin coin = Make.Add<Coin>(name, 0f, 0f, parent);
		coin.gameObject.AddComponent<Renderer>();
		coin.dropSound = Make.Sound(coin.gameObject);
		coin.pickupSound = Make.Sound(coin.gameObject);
		return coin.gameObject;
	}

	static GameObject Groupie(string name, int type, GameObject doll)
	{
		GameObject go = Make.Obj(name);
		go.AddComponent<PackedSprite>();
		// Type 2 (Groupie2Prefab) gets GroupieBM and type 3 (GroupieSpecOps) gets GroupieSpec; all
		// other types get Groupie. The fields below are set through the Groupie reference for all
		// three.
		Groupie groupie = type == 2 ? go.AddComponent<GroupieBM>() : type == 3 ? go.AddComponent<GroupieSpec>() : go.AddComponent<Groupie>();
		// GroupieSpecOps, GroupieTexter, GroupieHotMess and GroupieCamera get no head, so their
		// myChild stays unset.
		if (type != 3 && type != 6 && type != 7 && type != 10)
		{
			groupie.myChild = Make.Add<PackedSprite>("Head", 0f, 40f, go).gameObject;
			groupie.myChild.AddComponent<Head>();
		}
		if (type == 8 || type == 9)
			groupie.myShield = Make.Add<PackedSprite>("Shield", -20f, 0f, go).gameObject;
		groupie.slimePuddle = Make.Obj("SlimePuddle", 0f, -20f, go);
		if (type == 2 || type == 15)
			groupie.DollProjectile = doll;
		groupie.soundClip = Make.Sound(go);
		return go;
	}

	static GameObject Shannon(string name, bool isTracy)
	{
		GameObject go = Make.Obj(name, 0f, 300f);
		go.AddComponent<PackedSprite>();
		Shannon shannon = go.AddComponent<Shannon>();
		shannon.isTracy = isTracy;
		// The WaitBar on the non-Tracy versions is not stored in any Shannon field.
		if (!isTracy)
			Make.Add<UIProgressBar>("WaitBar", 0f, 60f, go);
		shannon.soundClip = Make.Sound(go);
		shannon.voiceOver = Make.Sound(go);
		// Each voice array gets one empty clip or one name, except voCenterfold. Make.Many gives
		// it fifteen names, from NewGroupie1 for i = 0 up to NewGroupie15.
		shannon.voPlay = new[] { new AudioClip() };
		shannon.voSlap = new[] { new AudioClip() };
		shannon.voStart = new[] { "Start1" };
		shannon.voWin = new[] { "Win1" };
		shannon.voCenterfold = Make.Many(15, i => "NewGroupie" + (i + 1));
		return go;
	}

	static GameObject Child<T>(string name, GameObject parent) where T : Component
	{
		return Make.Add<T>(name, 0f, 0f, parent).gameObject;
	}

	static GameObject LevelOverPop()
	{
		// 480, 320 is the middle of Host's default 960 by 640 screen. The popup and its buttons
		// sit on it at offset zero.
		GameObject go = Make.Obj("LevelOverPopParent", 480f, 320f);
		Unlock unlock = go.AddComponent<Unlock>();
		LevelOverPop pop = Make.Add<LevelOverPop>("LevelOverPop", 0f, 0f, go);
		pop.nextLevel = Child<LCNextLevel>("NextLevel", pop.gameObject);
		pop.replayLevel = Child<LCReplay>("Replay", pop.gameObject);
		pop.goToMap = Child<LCGoToMap>("GoToMap", pop.gameObject);
		pop.facebookButton = Child<FaceBookButton>("FacebookButton", pop.gameObject);
		pop.shannonPic = Child<PackedSprite>("ShannonPic", pop.gameObject);
		pop.star1 = Child<PackedSprite>("WinStar1", pop.gameObject);
		pop.star2 = Child<PackedSprite>("WinStar2", pop.gameObject);
		pop.star3 = Child<PackedSprite>("WinStar3", pop.gameObject);
		pop.text = Child<PackedSprite>("ResultText", pop.gameObject);
		pop.winlosetext = Child<PackedSprite>("WinLoseText", pop.gameObject);
		// MoneyHandler.UpdateText finds this Unlock with FindObjectOfType. Its showUnlock later
		// switches on the particles and then either the blueprint or the centerfold, all of which
		// are built inactive here.
		unlock.levelover = pop;
		unlock.blueprint = Make.Add<BluePrint>("BluePrint", 0f, 0f, go, false);
		unlock.blueprint.anim = unlock.blueprint.gameObject.AddComponent<PackedSprite>();
		// Make.Texts names these BluePrintText1 onward and stacks them 20 apart going down, so the
		// 18th is at -340. The centerfold's 33 texts follow the same pattern.
		unlock.blueprint.texts = Make.Texts("BluePrintText", 18, unlock.blueprint.gameObject);
		unlock.centerfold = Make.Add<Centerfold>("Centerfold", 0f, 0f, go, false);
		unlock.centerfold.anim = unlock.centerfold.gameObject.AddComponent<PackedSprite>();
		unlock.centerfold.texts = Make.Texts("CenterfoldText", 33, unlock.centerfold.gameObject);
		unlock.myParticles = Make.Obj("UnlockParticles", 0f, 0f, go, false);
		return go;
	}

	static GameObject GameOverPop()
	{
		GameObject go = Make.Obj("GameOverPopParent", 480f, 320f);
		GameOverPop pop = Make.Add<GameOverPop>("GameOverPop", 0f, 0f, go);
		// Here nextLevel is a UIButton object that also carries LCNextLevel. In the level-over
		// popup the child holds only LCNextLevel.
		pop.nextLevel = Child<UIButton>("NextLevel", pop.gameObject);
		pop.nextLevel.AddComponent<LCNextLevel>();
		pop.replayLevel = Child<LCReplay>("Replay", pop.gameObject);
		pop.goToMap = Child<LCGoToMap>("GoToMap", pop.gameObject);
		pop.facebookButton = Child<FaceBookButton>("FacebookButton", pop.gameObject);
		pop.text = Child<PackedSprite>("ResultText", pop.gameObject);
		go.AddComponent<Unlock>().gameover = pop;
		return go;
	}

	static GameObject SurvivalPop()
	{
		GameObject go = Make.Obj("LevelOverSurvivalPopParent", 480f, 320f);
		LevelOverSurvival pop = Make.Add<LevelOverSurvival>("LevelOverSurvival", 0f, 0f, go);
		pop.replayLevel = Child<LCReplay>("Replay", pop.gameObject);
		pop.goToMap = Child<LCGoToMap>("GoToMap", pop.gameObject);
		pop.facebookButton = Child<FaceBookButton>("FacebookButton", pop.gameObject);
		pop.shannonPic = Child<PackedSprite>("ShannonPic", pop.gameObject);
		pop.survivalTimeText = Make.Add<TextMesh>("SurvivalTimeResult", 0f, 40f, pop.gameObject);
		pop.survivalBestTimeText = Make.Add<TextMesh>("SurvivalBestTime", 0f, 20f, pop.gameObject);
		pop.survivalKillsText = Make.Add<TextMesh>("SurvivalKillsResult", 0f, 0f, pop.gameObject);
		pop.survivalBestKillsText = Make.Add<TextMesh>("SurvivalBestKills", 0f, -20f, pop.gameObject);
		go.AddComponent<Unlock>().leveloversurvive = pop;
		return go;
	}
}
