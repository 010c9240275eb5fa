// Host: sets up each scene by the name Application.LoadLevel asks for. Only the objects the scripts
// look up or bind are built, with the components, field values and children they read, in the
// order the scripts need; buttons point at the methods the scripts leave to them. Nothing visual.
using System;
using UnityEngine;

static class Scenes
{
	/// <summary>
	/// Host installs this as Engine.SceneLoader. A name without a case throws ArgumentException and
	/// stops the load.
	/// </summary>
	public static void Load(string name)
	{
		switch (name)
		{
			case "splash": Make.Add<SplashScreen>("Splash", 480f, 320f); break;
			case "960menu": Menu(); break;
			case "960loading": Make.Add<LoadingScreen>("Loading").videoPlayer = Make.Add<VideoWin>("Video"); break;
			case "960Map": Map(); break;
			case "960gunselect": GunSelect(); break;
			case "960scene1": Level(); break;
			case "960photoAlbumSelect": AlbumSelect(); break;
			// The photo viewer's Back leads to the album list, while the album list's own Back
			// leads to 960menu.
			case "960photoViewer": Make.Add<AlbumBack>("Back", 80f, 580f).whichScene = "960photoAlbumSelect"; break;
			case "960UnlockFullGame":
				Make.Add<FullGameUnlock>("Buy", 480f, 200f);
				Make.Add<FullGameUnlockBack>("Back", 80f, 580f);
				break;
			default: throw new ArgumentException("no scene " + name);
		}
	}

	static void Music()
	{
		// The looping source goes on before MusicPlayer, so it is already on the object when that
		// component is attached.
		GameObject go = Make.Obj("MusicPlayer");
		Make.Sound(go).loop = true;
		go.AddComponent<MusicPlayer>();
	}

	static void Menu()
	{
		Camera camera = Make.Add<Camera>("MainCamera");
		camera.gameObject.AddComponent<MainCamera>();
		MainMenu menu = Make.Add<MainMenu>("MainMenu");
		menu.MainCamera = camera;
		AdjustAsset2 background = Make.Add<AdjustAsset2>("MenuBackground");
		background.adjustToCenter = true;
		background.stretch = true;
		menu.OptionsCamera = Make.Add<Camera>("OptionsCamera", 0f, 0f, null, false);
		// The main buttons run down the middle from y 400 to 160, and options, contest and unlock
		// sit along y 60. Each button calls its named method on MainMenu.
		menu.startButton = Make.Button("PlayButton", menu, "PlayGame", 480f, 400f);
		menu.survivalButton = Make.Button("SurvivalButton", menu, "Survive", 480f, 320f);
		menu.albumButton = Make.Button("AlbumButton", menu, "ShowAlbums", 480f, 240f);
		menu.weddingAlbumButton = Make.Button("WeddingAlbumButton", menu, "WeddingAlbum", 480f, 160f);
		menu.optionsButton = Make.Button("OptionsButton", menu, "ShowOptions", 880f, 60f);
		menu.ContestButton = Make.Button("ContestButton", menu, "Contest", 80f, 60f);
		menu.UnlockButton = Make.Button("UnlockButton", menu, "Unlock", 480f, 60f);
		menu.OptionsScreen = Make.Obj("OptionsScreen", 480f, 320f, null, false);
		menu.OptionsContinue = Make.Button("OptionsContinue", menu, "CloseOptions", 480f, 160f, null, false);
		menu.OptionsReset = Make.Button("OptionsReset", menu, "WipeSave", 480f, 100f, null, false);
		// Sound uses isMusic false and music uses true. turnTo 0 is the On button at x 400, and 1
		// is the Off button at x 560.
		menu.OptionsSoundOn = Toggle("OptionsSoundOn", menu, false, 0, 400f, 400f);
		menu.OptionsSoundOff = Toggle("OptionsSoundOff", menu, false, 1, 560f, 400f);
		menu.OptionsMusicOn = Toggle("OptionsMusicOn", menu, true, 0, 400f, 300f);
		menu.OptionsMusicOff = Toggle("OptionsMusicOff", menu, true, 1, 560f, 300f);
		foreach (GameObject button in new[] { menu.startButton, menu.survivalButton, menu.albumButton, menu.weddingAlbumButton, menu.optionsButton, menu.ContestButton, menu.UnlockButton })
			button.AddComponent<AdjustAsset>();
		Music();
	}

	static GameObject Toggle(string name, MainMenu menu, bool isMusic, int turnTo, float x, float y)
	{
		// The OptionsToggle does not exist yet when the button is made, so the button starts with
		// no target. The next lines add the toggle and aim the button at it, so a tap calls Switch
		// on the toggle on this same object.
		GameObject go = Make.Button(name, null, "Switch", x, y, null, false);
		OptionsToggle toggle = go.AddComponent<OptionsToggle>();
		go.GetComponent<UIButton>().scriptWithMethodToInvoke = toggle;
		toggle.menu = menu;
		toggle.isMusic = isMusic;
		toggle.turnTo = turnTo;
		return go;
	}

	static void Map()
	{
		Map map = Make.Add<Map>("Map");
		// Stars run 120 apart from x 120, at y 200 for even i and 240 for odd i, so Star2 is at
		// 240, 240. levSet is the zero-based index that MapStar passes to ShowLevelSelect.
		map.levelStars = Make.Many(7, i =>
		{
			GameObject star = Make.Add<PackedSprite>("Star" + (i + 1), 120f + 120f * i, 200f + 40f * (i % 2)).gameObject;
			star.AddComponent<MapStar>().levSet = i;
			return star;
		});
		map.levelDots = Make.Many(21, i => Make.Obj("Dot" + (i + 1), 100f + 35f * i, 260f));

		LevelSelectScreen select = Make.Add<LevelSelectScreen>("LevelSelect", 480f, 320f);
		select.gameObject.AddComponent<Collider>();
		select.myStyle = new GUIStyle();
		// The array is allocated first because the lambda below fills one slot per card.
		select.unlocks = new GameObject[10];
		select.hitboxes = Make.Many(10, i =>
		{
			string card = "Level" + (i + 1);
			// Cards sit 80 apart starting at -360 relative to the panel at 480, so Level1 is at
			// world x 120 and Level10 at 840. whichLevel is one-based.
			StartLevel start = Make.Add<PackedSprite>(card, -360f + 80f * i, 0f, select.gameObject).gameObject.AddComponent<StartLevel>();
			start.myParent = select;
			start.whichLevel = i + 1;
			start.star1 = Make.Add<PackedSprite>(card + "Star1", -20f, -40f, start.gameObject).gameObject;
			start.star2 = Make.Add<PackedSprite>(card + "Star2", 0f, -40f, start.gameObject).gameObject;
			start.star3 = Make.Add<PackedSprite>(card + "Star3", 20f, -40f, start.gameObject).gameObject;
			start.levelNumHolder = Make.Add<PackedSprite>(card + "Number", 0f, 40f, start.gameObject).gameObject;
			select.unlocks[i] = Make.Add<PackedSprite>(card + "Unlock", 0f, -70f, start.gameObject).gameObject;
			return start.gameObject;
		});
		// levelHolder and hitboxes are the same array.
		select.levelHolder = select.hitboxes;
		ButtonHandler handler = Make.Add<ButtonHandler>("ButtonHandler");
		handler.levelSelect = select;
		Make.Button("CloseButton", handler, "CloseSelect", 420f, 250f, select.gameObject);
		Make.Button("MenuButton", handler, "GoToMenu", 80f, 580f);
		map.levelSelect = select;
		Music();
	}

	static TutorialPop Tutorial()
	{
		TutorialPop tutorial = Make.Add<TutorialPop>("TutorialPop", 480f, 560f);
		tutorial.tutorialArrow = Make.Obj("TutorialArrow");
		tutorial.tutText = Make.Texts("TutorialText", 7, tutorial.gameObject);
		return tutorial;
	}

	static void GunSelect()
	{
		LoadoutStart shop = Make.Add<LoadoutStart>("Background", 480f, 320f);
		shop.bg = shop.gameObject;
		shop.myStyle = new GUIStyle();
		shop.textXoff = 10f;
		shop.textYoff = 300f;
		shop.tutorialPop = Tutorial().gameObject;
		shop.buttonRefs = Make.Many(18, i =>
		{
			// The first seven cards run from x 120 to 720 at y 80. From i = 7 on, the cards
			// restart at x 120 but at y 1000, outside a 640-high screen, so Host neither shows nor
			// taps them.
			GunLoadoutDeselect card = Make.Add<GunLoadoutDeselect>("HudCard" + (i + 1), 120f + 100f * (i % 7), i < 7 ? 80f : 1000f);
			card.type = i + 1;
			Make.Add<PackedSprite>("PriceTag", 0f, -30f, card.gameObject);
			return card.gameObject;
		});
		shop.selButtonRefs = Make.Many(18, i =>
		{
			// Picks come eight to a row, 105 apart: i 0–7 at y 520 and i 8–15 at y 400, so Gun10
			// (i = 9) is at 205, 400. Gun17 and Gun18 sit off screen at y 1000.
			GunLoadoutSelect pick = Make.Add<GunLoadoutSelect>("Gun" + (i + 1), 100f + 105f * (i % 8), i < 16 ? 520f - 120f * (i / 8) : 1000f);
			pick.type = i + 1;
			Make.Obj("Checked", 30f, 30f, pick.gameObject);
			return pick.gameObject;
		});

		EasyModeToggle easy = Make.Add<EasyModeToggle>("EasyMode", 700f, 200f);
		easy.easyOn = Make.Add<UIButton>("EasyOn", -40f, 0f, easy.gameObject).gameObject;
		easy.easyOff = Make.Add<UIButton>("EasyOff", 40f, 0f, easy.gameObject).gameObject;

		BuyTracy buy = Make.Add<BuyTracy>("BuyTracy", 480f, 320f);
		buy.buyYes = Make.Add<BuyTracyYes>("BuyYes", 400f, 280f).gameObject;
		buy.buyYes.GetComponent<BuyTracyYes>().buyPop = buy;
		buy.buyNo = Make.Add<BuyTracyNo>("BuyNo", 560f, 280f).gameObject;
		buy.buyNo.GetComponent<BuyTracyNo>().buyPop = buy;
		UseTracyToggle helper = Make.Add<UseTracyToggle>("UseTracy", 700f, 140f);
		helper.TracyOn = Make.Add<UIButton>("TracyOn", -40f, 0f, helper.gameObject).gameObject;
		helper.TracyOff = Make.Add<UIButton>("TracyOff", 40f, 0f, helper.gameObject).gameObject;
		helper.buyPop = buy;

		Make.Add<GunSelectContinue>("Continue", 880f, 60f);
		// MapButton's UIButton calls GoToMenu on its own MenuButton, and PlayButton calls GoToGame
		// on that same MenuButton. The object named MenuButton calls GoToMenu on the shop instead.
		MenuButton back = Make.Add<MenuButton>("MapButton", 80f, 580f);
		back.gameObject.AddComponent<UIButton>().scriptWithMethodToInvoke = back;
		back.GetComponent<UIButton>().methodToInvoke = "GoToMenu";
		Make.Button("PlayButton", back, "GoToGame", 880f, 140f);
		Make.Button("MenuButton", shop, "GoToMenu", 200f, 580f);

		// Its Awake starts the loadout, after the cards and the tutorial have woken.
		AdjustGunHud hud = Make.Add<AdjustGunHud>("GunHud");
		// goHudCard is the shop's buttonRefs array itself.
		hud.goHudCard = shop.buttonRefs;
		hud.goBackground = shop.gameObject;
		Music();
	}

	static void Level()
	{
		MoneyHandler money = Make.Add<MoneyHandler>("MoneyHandling", 900f, 600f);
		money.moneyText = Make.Add<TextMesh>("Money", 0f, 0f, money.gameObject);

		Grid grid = Make.Add<Grid>("Background", 540f, 320f);
		grid.gameObject.AddComponent<Renderer>();
		grid.gameObject.AddComponent<Collider>();
		grid.sounds = Make.Many(5, i => Make.Sound(grid.gameObject));
		grid.ec = Make.Add<EnemyController>("EnemyController").gameObject;
		UIProgressBar progress = Make.Add<UIProgressBar>("ProgressBar", 480f, 620f);
		Make.Add<CardSelect>("CardSelect");
		// MoneyHandler reaches this popup through Grid.instance.TutorialPop for level 1's card
		// tutorials.
		grid.TutorialPop = Tutorial().gameObject;

		UpgradePopup upgrade = Make.Add<UpgradePopup>("UpgradePopup");
		Make.Button("Sell", grid, "SellGun", -40f, 0f, upgrade.gameObject);
		Make.Add<UpgradeGunButton>("UpgradeButton", 40f, 0f, upgrade.gameObject);
		foreach (string part in new[] { "UpgradeTag", "UpgradeTagDull", "SellTag", "ProgressCover" })
			Make.Obj(part, 0f, 0f, upgrade.gameObject);
		Make.Add<UIProgressBar>("WaitBar", 0f, 30f, upgrade.gameObject);
		upgrade.sellText = Make.Add<TextMesh>("SellText", -40f, -30f, upgrade.gameObject);
		upgrade.upgradeText = Make.Add<TextMesh>("UpgradeText", 40f, -30f, upgrade.gameObject);
		grid.UpgradePop = upgrade.gameObject;
		grid.sellPop = Make.Add<SellPop>("SellPop");

		// The cards read their prices from the grid when they wake, so they come after it.
		grid.buttonRefs = Make.Many(18, i =>
		{
			// Every card is at x 60 with y = 580 − 80 × (i % 7), so i = 0 gives 580 and i = 6
			// gives 100, and Card8 and Card15 reuse Card1's spot. Because type is i + 1,
			// MoneyHandler finds a type's card at buttonRefs[type − 1].
			GunBuyButton card = Make.Add<GunBuyButton>("Card" + (i + 1), 60f, 580f - 80f * (i % 7));
			card.type = i + 1;
			foreach (string part in new[] { "DisabledCard", "CardRechargeBack", "CardRechargeFront" })
				Make.Obj(part, 0f, 0f, card.gameObject);
			foreach (string part in new[] { "CardRecharge", "PriceTag", "PriceTagDull" })
				Make.Add<PackedSprite>(part, 0f, -30f, card.gameObject);
			return card.gameObject;
		});

		// The roadie button calls RoadieTouched on MoneyHandler, which turns the grid's upgrade
		// mode on and off.
		grid.roadie = Make.Button("Roadie", money, "RoadieTouched", 160f, 600f);
		grid.roadieUpgradeCircle = Make.Obj("RoadieUpgradeCircle", 180f, 620f);
		grid.roadieProgressCover = Make.Obj("RoadieProgressCover", 160f, 570f);
		grid.roadieProgressBar = Make.Add<UIProgressBar>("RoadieProgressBar", 160f, 570f);
		grid.roadieText = Make.Add<TextMesh>("RoadieText", 0f, 0f, grid.roadieUpgradeCircle);

		// The popup itself sits at y 1130, off a 640-high screen, while its buttons and blanket
		// are top-level objects at on-screen positions.
		IGMPop pop = Make.Add<IGMPop>("IGMPop", 480f, 1130f);
		pop.mapArt = Make.Add<PackedSprite>("MapArt", 0f, 0f, pop.gameObject);
		pop.menuButton = Make.Add<IGMMapMenu>("IGMMapButton", 480f, 380f).gameObject;
		pop.restartButton = Make.Add<LCReplay>("IGMRestart", 480f, 340f).gameObject;
		pop.resumeButton = Make.Add<IGMResume>("IGMResume", 480f, 260f).gameObject;
		pop.resumeButton.GetComponent<IGMResume>().parent = pop;
		pop.blanket = Make.Add<InGameBlanket>("IGMBlanket", 480f, 320f).gameObject;
		grid.myCurtain = Make.Obj("Curtain", 930f, 320f);
		grid.menuButton = Make.Add<IGMLaunch>("MenuButton", 900f, 600f).gameObject;
		grid.menuButton.GetComponent<IGMLaunch>().popUp = pop;
		grid.speedHolder = Make.Obj("SpeedHolder", 900f, 40f);
		// Only the fast-forward control sets isFastForward; the normal one keeps the field's
		// default.
		Make.Add<GameSpeedControl>("FastForward", 20f, 0f, grid.speedHolder).isFastForward = true;
		Make.Add<GameSpeedControl>("NormalSpeed", -20f, 0f, grid.speedHolder);
		grid.survivalKillText = Make.Add<TextMesh>("SurvivalKills", 700f, 600f);
		grid.survivalTimeText = Make.Add<TextMesh>("SurvivalTime", 500f, 600f);

		// Its Awake fits the HUD to the screen before the grid's Start reads the cards' places.
		AdjustGunHud hud = Make.Add<AdjustGunHud>("GunHud");
		hud.goHudCard = grid.buttonRefs;
		hud.Roadie = grid.roadie;
		hud.RoadieBar = grid.roadieProgressBar.gameObject;
		hud.RoadieBarCover = grid.roadieProgressCover;
		hud.RoadieUpgradeCounter = grid.roadieUpgradeCircle;
		hud.goProgressBar = progress.gameObject;
	}

	static void AlbumSelect()
	{
		AlbumSelectScreen screen = Make.Add<AlbumSelectScreen>("AlbumSelect");
		screen.albums = Make.Many(5, i =>
		{
			AlbumSelect album = Make.Add<AlbumSelect>("Album" + (i + 1), 120f + 180f * i, 320f);
			album.whichAlbum = i;
			album.albumSelect = screen;
			album.gameObject.AddComponent<PackedSprite>();
			return album.gameObject;
		});
		// The titles come after the albums because each is a child of screen.albums[i], 100 below
		// that album.
		screen.texts = Make.Many(5, i => Make.Add<TextMesh>("AlbumTitle" + (i + 1), 0f, -100f, screen.albums[i]));
		Make.Add<AlbumLookInside>("LookInside", 480f, 100f);
		Make.Add<AlbumBack>("Back", 80f, 580f).whichScene = "960menu";
	}
}
