// The two scenes, built in code as Unity would load them from their scene files, with blank placeholder textures.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each scene is made by creating GameObjects and filling the scripts' public fields and button
/// handlers directly, so any field that a script reads has to be set here.
/// </summary>
public static class Scenes
{
	// Build index 0: main menu, level selection, gun selection and shop.
	public static void Menu()
	{
		// The canvas is a root object, and every UI panel and button below hangs under it.
		GameObject canvas = Obj("Canvas");
		UnityAdsManager ads = Obj("UnityAds").AddComponent<UnityAdsManager>();
		Obj("Admob").AddComponent<AdmobManager>();
		PurchaseManager store = Obj("Store").AddComponent<PurchaseManager>();
		AudioController audio = Obj("Audio").AddComponent<AudioController>();
		// Currency adds the cash and XP texts and the audio toggle under the canvas, and Hunt
		// calls it too, so both scenes carry them.
		Currency(canvas, audio);

		MainMenu menu = Obj("MainMenu").AddComponent<MainMenu>();
		// The loading panel starts inactive, and the same object is handed to CustomLoading, so
		// both scripts switch one panel.
		menu.LoadingGUI = Obj("LoadingGUI", canvas, false);
		Obj("Loading").AddComponent<CustomLoading>().LoadingGUI = menu.LoadingGUI;
		menu.MainMenuGUI = Obj("MainMenuGUI", canvas);
		menu.LevelSelectionGUI = Obj("LevelSelectionGUI", canvas, false);
		menu.GunSelectionGUI = Obj("GunSelectionGUI", canvas, false);
		menu.ShopGUI = Obj("ShopGUI", canvas, false);
		// Back and Exit both start active; Open later hides Exit and shows Back, and OnBackPressed
		// decides what happens after that.
		menu.BackButton = Button("Back", canvas, menu.OnBackPressed);
		menu.ExitButton = Button("Exit", canvas, menu.ExitGame);
		Button("Play", menu.MainMenuGUI, () => Open(menu, menu.LevelSelectionGUI, menu.MainMenuGUI));
		Button("Rate", menu.MainMenuGUI, menu.RateGame);
		Button("MoreGames", menu.MainMenuGUI, menu.MoreGames);
		// Shop passes no panel to close, so the current panel stays open beneath the shop.
		Button("Shop", canvas, () => Open(menu, menu.ShopGUI, null));

		LevelManager levels = Obj("LevelManager").AddComponent<LevelManager>();
		// Thirty level buttons are laid out in ten columns: index i sits at x = i % 10 * 100 and y
		// = i / 10 * -100, so Level14 (i = 13) is at (300, -100). Each handler captures its own i,
		// so OnLevelSelect receives 0 to 29. Each button gets a Lock child.
		levels.levelLock = Many(30, i =>
		{
			GameObject level = Button("Level" + (i + 1), menu.LevelSelectionGUI, () => levels.OnLevelSelect(i), i % 10 * 100, i / 10 * -100);
			Obj("Lock", level);
			return level;
		});
		levels.levelGlow = Obj("LevelGlow", menu.LevelSelectionGUI);
		levels.next = Button("LevelNext", menu.LevelSelectionGUI, () => Open(menu, menu.GunSelectionGUI, menu.LevelSelectionGUI));
		// LevelNext starts hidden.
		levels.next.SetActive(false);
		levels.lockBtn = Obj("LevelLocked", menu.LevelSelectionGUI, false);

		GunSelection guns = Obj("GunSelection").AddComponent<GunSelection>();
		GameObject panel = menu.GunSelectionGUI;
		// Prices are matched to guns by index, and gun 0 costs nothing; all five gun arrays must
		// stay the same length.
		guns.gunPrice_int = new[] { 0, 1000, 2000, 3000, 5000 };
		guns.gunspecification = Many(5, i => Obj("Gun" + i + "Specs", panel));
		// The five gun models are placed together at y 200, and all of them start active.
		guns.guns = Many(5, i => Obj("Gun" + i, panel, true, 0, 200));
		guns.gunsButtons = Many(5, i => Button("GunButton" + i, panel, () => guns.OnGunSelect(i), i * 100));
		// The selected and unselected entries are only named textures with no objects behind them.
		guns.selectedGunButtons = Many(5, i => Blank("GunSelected" + i));
		guns.unSelectedGunButtons = Many(5, i => Blank("GunUnselected" + i));
		guns.glow = Obj("GunGlow", panel);
		guns.playButton = Button("GunPlay", panel, guns.OnNextSelect);
		guns.buyButton = Button("GunBuy", panel, guns.Buy);
		guns.gunPrice_Text = Obj("GunPrice", panel).AddComponent<Text>();
		guns.lockOnGun = Obj("GunLock", panel);

		// The shop buttons call the store and ad scripts' methods directly, with no menu step in
		// between.
		Button("BuyNoAds", menu.ShopGUI, store.BuyNoAds);
		Button("BuyUnlockAllLevels", menu.ShopGUI, store.BuyUnlockAllLevels);
		Button("BuyUnlockAllWeapons", menu.ShopGUI, store.BuyUnlockAllWeapons);
		Button("BuyUnlockAll", menu.ShopGUI, store.BuyUnlockAll);
		Button("BuySubscription", menu.ShopGUI, store.BuySubscription);
		Button("Restore", menu.ShopGUI, store.RestorePurchases);
		Button("FreeCash", menu.ShopGUI, ads.ShowRewardedVideo_Cash);
		Button("Video", menu.ShopGUI, ads.ShowVideo);
		Button("RewardedVideo", menu.ShopGUI, ads.ShowRewardedVideo);

		XMLParsingURL promo = Obj("CrossPromotion").AddComponent<XMLParsingURL>();
		promo.EntranceAd = Obj("EntranceAd", canvas, false);
		// Button returns the GameObject, so its RawImage is fetched for the promotion script to
		// fill; the close button only deactivates the entrance ad.
		promo.EntranceAdRawImage = Button("EntranceAdImage", promo.EntranceAd, promo.OnEntranceAdClick).GetComponent<RawImage>();
		promo.CloseButton = Button("EntranceAdClose", promo.EntranceAd, () => promo.EntranceAd.SetActive(false));
		// The left and right ad groups sit under the main menu and start inactive.
		promo.MenuLeftAd = Obj("MenuLeftAd", menu.MainMenuGUI, false);
		promo.MenuLAd1RawImage = Button("MenuLAd1", promo.MenuLeftAd, promo.OnMenuLAd1Click).GetComponent<RawImage>();
		promo.MenuLAd2RawImage = Button("MenuLAd2", promo.MenuLeftAd, promo.OnMenuLAd2Click).GetComponent<RawImage>();
		promo.MenuRightAd = Obj("MenuRightAd", menu.MainMenuGUI, false);
		promo.MenuRAd1RawImage = Button("MenuRAd1", promo.MenuRightAd, promo.OnMenuRAd1Click).GetComponent<RawImage>();
		promo.MenuRAd2RawImage = Button("MenuRAd2", promo.MenuRightAd, promo.OnMenuRAd2Click).GetComponent<RawImage>();
	}

	// Build index 1: the hunt, with the hero, the dinosaurs, pause and level complete.
	public static void Hunt()
	{
		// The hunt builds its own canvas, ad scripts and audio, but it has no purchase manager.
		GameObject canvas = Obj("Canvas");
		Obj("UnityAds").AddComponent<UnityAdsManager>();
		Obj("Admob").AddComponent<AdmobManager>();
		AudioController audio = Obj("Audio").AddComponent<AudioController>();

		GameObject hero = Obj("Hero");
		hero.tag = "Player";
		hero.AddComponent<Collider>();
		hero.AddComponent<vp_FPPlayerDamageHandler>();
		hero.AddComponent<EnemyCollide>();
		HeroController heroController = hero.AddComponent<HeroController>();
		// Camera is the hero's first child and Weapon is the camera's only child, which is exactly
		// the path HeroController.NoWeapon follows with GetChild(0).GetChild(0); adding another
		// child to the hero before the camera would break that path.
		Obj("Weapon", Obj("Camera", hero, true, 0, 2));
		GameObject around = Obj("HeroTrigger", hero);
		around.AddComponent<Collider>().isTrigger = true;
		around.AddComponent<EnemyAroundScript>();
		// The hero's IgnoreCollisions is given the collider of its own trigger child.
		hero.AddComponent<IgnoreCollisions>().ignoreCollisionWith = new[] { around.GetComponent<Collider>() };
		heroController.Crosshair = Obj("Crosshair", canvas);

		GamePlayController game = Obj("GamePlay").AddComponent<GamePlayController>();
		// Many passes each index as the kind, which makes nine dinosaurs, and the two position
		// arrays are sized to match; change all three together.
		game.Dinosaurs = Many(9, Dinosaur);
		game.mPosition = new Vector3[9];
		game.mPositionBool = new bool[9];
		game.Hero = hero;
		game.LevelCompltedObj = Obj("LevelComplete", canvas, false);
		game.GunsObj = Obj("Guns", canvas);
		game.CF = Obj("Controls", canvas);
		game.Map = Obj("Map", canvas);
		// The same LevelFail object is shared with PauseController below.
		heroController.LevelFail = Obj("LevelFail", canvas, false);

		PlayerRandomPosition start = Obj("HeroStart").AddComponent<PlayerRandomPosition>();
		start.Hero = hero;
		// Three possible hero starting points.
		start.HeroPositions = new[] { new Vector3(0, 0, -30), new Vector3(-40, 0, -20), new Vector3(40, 0, -20) };

		PauseController pause = Obj("Pause").AddComponent<PauseController>();
		pause.PauseObj = Obj("PauseMenu", canvas, false);
		pause.LevelFail = heroController.LevelFail;
		pause.LevelFinish = game.LevelCompltedObj;
		pause.Hero = hero;
		// controlFreak and mMap are the very objects stored as game.CF and game.Map.
		pause.controlFreak = game.CF;
		pause.mMap = game.Map;

		InGameUI ui = Obj("InGameUI").AddComponent<InGameUI>();
		ui.health = Obj("Health", canvas).AddComponent<Image>();
		// The in-game gun buttons have a null onClick, so a click does nothing; gunLocks holds
		// each button's Lock child, not the button itself.
		ui.gunLocks = Many(5, i => Obj("Lock", Button("GunButton" + i, game.GunsObj, null, i * 100)));
		ui.mLoading = Obj("Loading", canvas, false);
		Currency(canvas, audio);

		Button("Pause", game.CF, pause.Pause);
		Button("Resume", pause.PauseObj, pause.Resume);
		Button("PauseHome", pause.PauseObj, ui.Home);
		Button("PauseRetry", pause.PauseObj, ui.Retry);
		Button("FailHome", pause.LevelFail, ui.Home);
		Button("FailRetry", pause.LevelFail, ui.Retry);
		Button("Next", game.LevelCompltedObj, ui.Next);
		Button("CompleteHome", game.LevelCompltedObj, ui.Home);
		Button("Rate", game.LevelCompltedObj, ui.RateGame);
		Button("MoreGames", game.LevelCompltedObj, ui.MoreGames);

		// The first waypoint gets an empty icon name and the other two get "Waypoint".
		string[] icons = { "", "Waypoint", "Waypoint" };
		for (int i = 0; i < 3; i++)
		{
			// The waypoints are root objects at x = -50, 0 and 50 with z 60. The green channel i /
			// 2 makes them red, orange (1, 0.5, 0) and yellow. Index i is cast to the first three
			// AnimationToChange values in order.
			GameObject point = Obj("Waypoint" + (i + 1), null, true, i * 50 - 50, 0, 60);
			Waypoint waypoint = point.AddComponent<Waypoint>();
			waypoint.color = new Color(1, i / 2f, 0, 1);
			waypoint.iconName = icons[i];
			waypoint.radius = 1;
			point.AddComponent<Collider>();
			point.AddComponent<ChangeAnimation_Trigger>().animationToChange = (ChangeAnimation_Trigger.AnimationToChange)i;
		}
	}

	// A dinosaur prefab, standing at its spawn point.
	static GameObject Dinosaur(int kind)
	{
		// Dinosaurs are placed at x = kind * 30 - 120, which runs from -120 for kind 0 to 120 for
		// kind 8, all at z 100.
		GameObject dinosaur = Obj("Dinosaur" + kind, null, true, kind * 30 - 120, 0, 100);
		dinosaur.tag = "Enemy";
		dinosaur.AddComponent<Collider>();
		dinosaur.AddComponent<AudioSource>();
		dinosaur.AddComponent<Animation>();
		AnimationSpeed speed = dinosaur.AddComponent<AnimationSpeed>();
		speed.animationName = "Run";
		speed.animationSpeed = 1.5f;
		CharacterActions actions = dinosaur.AddComponent<CharacterActions>();
		actions.idleAnimations = new[] { "Idle", "Look" };
		actions.moveAnimations = new[] { "Walk", "Trot" };
		actions.jumpAnimations = new[] { "Jump" };
		dinosaur.AddComponent<DamageHandler>().MaxHealth = 100;
		dinosaur.AddComponent<bl_MiniMapItem>();
		dinosaur.AddComponent<DinosaurController>();
		return Engine.Prefab(dinosaur);
	}

	static void Currency(GameObject canvas, AudioController audio)
	{
		GameCurrency currency = Obj("Currency").AddComponent<GameCurrency>();
		currency.mCurrencyText = new[] { Obj("Cash", canvas).AddComponent<Text>() };
		currency.mXPText = new[] { Obj("XP", canvas).AddComponent<Text>() };
		// The audio toggle's RawImage, along with the on and off textures, goes to
		// AudioController.
		audio.AudioButton = Button("AudioButton", canvas, audio.SwitchAudio).GetComponent<RawImage>();
		audio.AudioOnGUI = Blank("AudioOn");
		audio.AudioOffGUI = Blank("AudioOff");
	}

	// As a menu button's onClick does: opens one panel, closes another and trades Exit for Back.
	static void Open(MainMenu menu, GameObject open, GameObject close)
	{
		open.SetActive(true);
		// close may be null, as it is for Shop.
		if (close)
			close.SetActive(false);
		menu.ExitButton.SetActive(false);
		menu.BackButton.SetActive(true);
	}

	/// <summary>
	/// A null parent leaves the object at the root. The position is set as local after parenting,
	/// and active is set last.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent)
			go.transform.SetParent(parent.transform);
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	static GameObject Button(string name, GameObject parent, Action onClick, float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, true, x, y);
		// onClick is assigned, not added to, so each button has exactly this one handler, and its
		// texture takes the button's name, which show then prints.
		go.AddComponent<Button>().onClick = onClick;
		go.AddComponent<RawImage>().texture = Blank(name);
		return go;
	}

	static Texture Blank(string name)
	{
		// The texture has a name but no bytes.
		return new Texture { name = name };
	}

	static T[] Many<T>(int count, Func<int, T> make)
	{
		// make is called for 0 to count - 1 in order; ToArray runs it at once, so each object is
		// created exactly once.
		return Enumerable.Range(0, count).Select(make).ToArray();
	}
}
