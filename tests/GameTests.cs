/*
 * Drives the game end to end through textual host commands and checks what results. The
 * constructor resets the static state a previous test may have changed and boots the menu with
 * Program.Start. Each test then issues commands such as click, shoot, touch, key and wait, and
 * inspects objects found by name, GameData counters, PlayerPrefs and the captured console log. The
 * engine, prefs, time scale and store flags are all static, so the assembly attribute turns off
 * parallel runs to keep tests from seeing each other's state. Hunt and FinishLevel build the
 * common path from the menu to a finished level.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of shared/JOBS.md, through the scenes and commands of host/, each from empty PlayerPrefs.
public class GameTests
{
	/// <summary>
	/// Collects all console output, where sounds, errors, opened addresses and ad events are
	/// reported; Log and Count search this text.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Runs before every test: an unpaid store, time running, audio unpaused, a non-Apple platform
	/// and a WebProxy with no address, which the test without a promotion server relies on to see
	/// an HttpRequestException at start.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		AudioListener.pause = false;
		UnityPurchasing.paid = false;
		Application.platform = RuntimePlatform.LinuxPlayer;
		HttpClient.DefaultProxy = new WebProxy();
		// The console must be redirected before Program.Start so that messages logged while the
		// menu boots are already captured.
		Console.SetOut(output);
		Program.Start();
	}

	string Log { get { return output.ToString(); } }

	/// <summary>
	/// Counts literal occurrences, because Regex.Escape keeps characters such as ':' or '(' from
	/// acting as pattern syntax.
	/// </summary>
	int Count(string text) { return Regex.Matches(Log, Regex.Escape(text)).Count; }

	static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	static GameObject Find(string name) { return Program.Find(name); }
	static bool Active(string name) { return Find(name).activeSelf; }
	static string Shown(string name) { return Find(name).GetComponent<Text>().text; }
	/// <summary>
	/// Shoot and touch commands take this '#id' form in place of a name, since spawned dinosaurs
	/// share names such as Dinosaur5(Clone).
	/// </summary>
	static string Id(GameObject go) { return "#" + go.GetInstanceID(); }

	static GameObject[] Dinosaurs()
	{
		// Only root objects of the active scene count, and the implicit bool of GetComponent drops
		// those without a DinosaurController.
		return SceneManager.GetActiveScene().GetRootGameObjects().Where(g => g.GetComponent<DinosaurController>()).ToArray();
	}

	static void Hunt(int level = 1)
	{
		// Level selection, the level button, gun selection, then GunPlay to reach the hunt with
		// the default gun.
		Run("click Play", "click Level" + level, "click LevelNext", "click GunPlay");
	}

	static void FinishLevel()
	{
		// A 100-damage shot kills each dinosaur, and the three-second wait covers the delay before
		// the completion screen (shown between 2.9 and 3.1 seconds after the last kill).
		foreach (GameObject dinosaur in Dinosaurs())
			Run("shoot " + Id(dinosaur) + " 100");
		Run("wait 3");
	}

	[Fact]
	public void MainMenuOpensAtHomeAndAtLevelSelectionAfterNext()
	{
		Assert.True(Active("MainMenuGUI") && Active("Exit"));
		Assert.False(Active("Back") || Active("LoadingGUI"));
		Hunt();
		FinishLevel();
		Run("click Next");
		Assert.True(Active("LevelSelectionGUI") && Active("Back"));
		Assert.False(Active("MainMenuGUI") || Active("Exit") || Active("LoadingGUI"));
		// A restart shows the home menu again, so the level-selection page reached by Next is not
		// what the next start opens.
		Program.Start();
		Assert.True(Active("MainMenuGUI") && Active("Exit"));
	}

	[Fact]
	public void MenuNavigationGoesBackQuitsOpensAddressesAndWipes()
	{
		bool quit = false;
		// The handler only records that Exit raised Application.quitting.
		Application.quitting += () => quit = true;
		Run("click Shop", "click Back");
		Assert.False(Active("ShopGUI") || Active("Back"));
		Assert.True(Active("Exit"));
		Run("click Play", "click Level1", "click LevelNext", "click Back");
		Assert.True(Active("LevelSelectionGUI"));
		Assert.False(Active("GunSelectionGUI"));
		Run("click Back");
		Assert.True(Active("MainMenuGUI") && Active("Exit"));
		Assert.False(Active("LevelSelectionGUI") || Active("Back"));
		Run("click Rate", "click MoreGames", "click Exit");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.sample.game", Log);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio", Log);
		Assert.True(quit);
		// The menu run has already written prefs; key R must leave the file empty.
		Assert.NotEqual("", File.ReadAllText(PlayerPrefs.file));
		Run("key R");
		Assert.Equal("", File.ReadAllText(PlayerPrefs.file));
	}

	[Fact]
	public void LevelSelectionMakesUnlockedLevelsCurrentAndKeepsTheChoiceOnLockedOnes()
	{
		GameData.Set_LevelLock(1);
		// Saved progress is read at start, so GameData changes made before Program.Start appear in
		// the menu.
		Program.Start();
		Run("click Play");
		// Child 0 of a level button is shown for locked levels: with lock 1 set, level 2 has it
		// hidden and level 3 shows it.
		Assert.False(Find("Level2").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(Find("Level3").transform.GetChild(0).gameObject.activeSelf);
		Run("click Level2");
		// The current level is stored zero-based: Level2 gives 1. Clicking the locked Level5 then
		// leaves it at 1 while the glow still moves to that button.
		Assert.Equal(1, GameData.GetCurrentLevel());
		Assert.True(Active("LevelNext"));
		Assert.False(Active("LevelLocked"));
		Run("click Level5");
		Assert.Equal(1, GameData.GetCurrentLevel());
		Assert.False(Active("LevelNext"));
		Assert.True(Active("LevelLocked"));
		Assert.Equal(Find("Level5").transform.position, Find("LevelGlow").transform.position);
	}

	[Fact]
	public void GunSelectionShowsTheGunBobbingWithItsLockPriceOrPlay()
	{
		// Gun 2 is locked at the start, so its specs, lock and 2000 price show, and the button
		// textures switch to the selected and unselected names.
		Run("click Play", "click Level1", "click LevelNext", "click GunButton2");
		Assert.True(Active("Gun2Specs") && Active("Gun2") && Active("GunLock") && Active("GunBuy"));
		Assert.False(Active("Gun0Specs") || Active("Gun0") || Active("GunPlay"));
		Assert.Equal("2000", Shown("GunPrice"));
		Assert.Equal("GunSelected2", Find("GunButton2").GetComponent<RawImage>().texture.name);
		Assert.Equal("GunUnselected0", Find("GunButton0").GetComponent<RawImage>().texture.name);
		Assert.Equal(Find("GunButton2").transform.position, Find("GunGlow").transform.position);
		// Gun 2 bobs vertically: below 192 after half a second and above 198 after a full second.
		Run("wait 0.5");
		Assert.True(Find("Gun2").transform.position.y < 192);
		Run("wait 0.5");
		Assert.True(Find("Gun2").transform.position.y > 198);
		// Clicking the same button mid-swing replaces the running tween, and half a second later
		// the gun must still be above 189.
		Run("wait 0.25", "click GunButton2", "wait 0.5");
		Assert.True(Find("Gun2").transform.position.y > 189);
		Run("click GunButton0");
		Assert.True(Active("GunPlay"));
		Assert.False(Active("GunLock") || Active("GunBuy"));
	}

	[Fact]
	public void BuyingAGunPaysWithCashOrAsksTheStoreWhichAnswersUnpaid()
	{
		// With 1500 cash, buying gun 1 leaves 500, so the gun costs 1000. The value is saved and
		// shown, and GunPlay replaces GunBuy.
		GameData.Set_vCash(1500);
		Program.Start();
		Run("click Play", "click Level1", "click LevelNext", "click GunButton1", "click GunBuy");
		Assert.Equal(500, GameData.Get_vCash());
		Assert.Equal("500", Shown("Cash"));
		Assert.Equal(1, GameData.Get_GunLock(1));
		Assert.True(Active("GunPlay"));
		// Gun 2 costs 2000, more than the 500 left, so the store is asked instead. While unpaid,
		// it fails the weapons product and neither cash nor lock changes.
		Run("click GunButton2", "click GunBuy");
		Assert.Contains("OnPurchaseFailed: FAIL. Product: 'dinosaurhunterchallenge_unlockallweapons'", Log);
		Assert.Equal(500, GameData.Get_vCash());
		Assert.Equal(0, GameData.Get_GunLock(2));
		Assert.True(Active("GunBuy"));
	}

	[Fact]
	public void GoingToTheHuntShowsLoadingAndLoadsSceneOneAtTheNextFrame()
	{
		// OnNextSelect only shows LoadingGUI and queues the load. Scene one is built at the next
		// Engine.Frame, when the pending operation is taken up, so the build index is still 0 in
		// between.
		GunSelection.mInstance.OnNextSelect();
		Assert.True(Active("LoadingGUI"));
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Engine.Frame();
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.True(Active("Hero"));
	}

	[Fact]
	public void HuntSetUpSpawnsTheLevelsDinosaursApartPlacesTheHeroAndLocksGuns()
	{
		// Unlocking level index 5 makes Level6 playable; gun lock 3 opens gun 3 beside gun 0.
		GameData.Set_LevelLock(5);
		GameData.Set_GunLock(3);
		Program.Start();
		Hunt(6);
		GameObject[] dinosaurs = Dinosaurs();
		// The names are sorted so that spawn order does not matter: the sixth level spawns two
		// Dinosaur3 and three Dinosaur5.
		Assert.Equal(new[] { "Dinosaur3(Clone)", "Dinosaur3(Clone)", "Dinosaur5(Clone)", "Dinosaur5(Clone)", "Dinosaur5(Clone)" }, dinosaurs.Select(d => d.name).OrderBy(n => n));
		// The nine candidate points have z = 100 and x = i*30 - 120 for i from 0 to 8, from -120
		// through 120. Each of the five dinosaurs stands on one, and no two share a point.
		Vector3[] spawnPoints = Enumerable.Range(0, 9).Select(i => new Vector3(i * 30 - 120, 0, 100)).ToArray();
		Assert.All(dinosaurs, d => Assert.Contains(d.transform.position, spawnPoints));
		Assert.Equal(5, dinosaurs.Select(d => d.transform.position).Distinct().Count());
		Assert.Contains(Find("Hero").transform.localPosition, Find("HeroStart").GetComponent<PlayerRandomPosition>().HeroPositions);
		foreach (int gun in new[] { 0, 3 })
		{
			Assert.True(Find("GunButton" + gun).GetComponent<Button>().interactable);
			Assert.False(Find("GunButton" + gun).transform.GetChild(0).gameObject.activeSelf);
		}
		// Gun 1 stays locked: its button is not interactable and its lock child shows.
		Assert.False(Find("GunButton1").GetComponent<Button>().interactable);
		Assert.True(Find("GunButton1").transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void ShootingMakesADinosaurRunThenDieOnceAndLaterShotsDoNothing()
	{
		Hunt();
		GameObject dinosaur = Dinosaurs()[0];
		Animation anim = dinosaur.GetComponent<Animation>();
		// Two 40 shots, 80 in total, leave the dinosaur alive and running with one sound played.
		// The third brings the total to 120 and kills it, so its health lies above 80 and at most
		// 120.
		Run("shoot " + Id(dinosaur) + " 40", "shoot " + Id(dinosaur) + " 40");
		Assert.Equal(0, dinosaur.transform.childCount);
		Assert.Equal(1, Count("Sound: "));
		Assert.Equal("Run", anim.playing);
		Assert.Equal("Enemy", dinosaur.tag);
		Run("shoot " + Id(dinosaur) + " 40");
		Assert.Equal("Die", anim.playing);
		Assert.Equal("die", dinosaur.tag);
		Assert.False(dinosaur.GetComponent<bl_MiniMapItem>());
		Assert.Equal(1, GameData.Get_TotalKills());
		// A shot at a dead dinosaur must log no new error, add no kill, play no sound and leave it
		// without children.
		int errors = Count("Error:");
		Run("shoot " + Id(dinosaur) + " 40");
		Assert.Equal(errors, Count("Error:"));
		Assert.Equal(1, GameData.Get_TotalKills());
		Assert.Equal(0, dinosaur.transform.childCount);
		Assert.Equal(1, Count("Sound: "));
	}

	[Fact]
	public void FinishingALevelPaysAndShowsTheCompletionScreenThreeSecondsLater()
	{
		Hunt();
		GameObject[] dinosaurs = Dinosaurs();
		// Level 1 holds two dinosaurs: after the first kill the gun panel stays, and after the
		// second the hunt ends. Cash goes from 0 to 1000 and the hunt panels hide.
		Run("shoot " + Id(dinosaurs[0]) + " 100");
		Assert.True(Active("Guns"));
		Run("shoot " + Id(dinosaurs[1]) + " 100");
		Assert.Equal(2, GameData.Get_TotalKills());
		Assert.Equal(1000, GameData.Get_vCash());
		Assert.Equal("1000", Shown("Cash"));
		Assert.False(Active("Guns") || Active("Controls") || Active("Map"));
		// The completion screen is still hidden at 2.9 seconds and shown at 3.1. It then counts
		// one hunt, unlocks level index 1 and opens one interstitial.
		Run("wait 2.9");
		Assert.False(Active("LevelComplete"));
		Run("wait 0.2");
		Assert.True(Active("LevelComplete"));
		Assert.Equal(1, GameData.Get_TotalHunts());
		Assert.Equal(1, GameData.Get_LevelLock(1));
		Assert.False(Active("Weapon") || Active("Crosshair"));
		Assert.Equal(1, Count("HandleInterstitialOpened event received"));
	}

	[Fact]
	public void DinosaursRunAtTheHeroAndKillHimOnTouchButIgnoredPairsDoNothing()
	{
		Hunt();
		GameObject dinosaur = Dinosaurs()[0];
		// Touching HeroTrigger only makes the dinosaur run with its audio playing.
		Run("touch " + Id(dinosaur) + " HeroTrigger");
		Assert.Equal("Run", dinosaur.GetComponent<Animation>().playing);
		Assert.True(dinosaur.GetComponent<AudioSource>().isPlaying);
		// Hero and HeroTrigger form an ignored pair, so Engine.Touch returns false, the host logs
		// that they ignore each other, and the level does not fail.
		Run("touch Hero HeroTrigger");
		Assert.Contains("Hero and HeroTrigger ignore each other", Log);
		Assert.False(Active("LevelFail"));
		// Touching the Hero itself makes the dinosaur attack and fails the level.
		Run("touch " + Id(dinosaur) + " Hero");
		Assert.Equal("Attack", dinosaur.GetComponent<Animation>().playing);
		Assert.True(Active("LevelFail"));
		Assert.False(Active("Weapon") || Active("Crosshair"));
		// After a loss, Pause then Resume must not bring the crosshair back.
		Run("click Pause", "click Resume");
		Assert.False(Active("Crosshair"));
	}

	[Fact]
	public void PauseStopsTimeAndHidesTheHuntResumeBringsItBackAndEscapeIsIgnoredWhenFinished()
	{
		Hunt();
		// Escape pauses by setting timeScale to 0, which makes the engine's frame time 0, pauses
		// audio and hides the hunt panels. Resume restores all of them.
		Run("key Escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause && Active("PauseMenu"));
		Assert.False(Active("Map") || Active("Controls") || Active("Weapon") || Active("Crosshair"));
		Run("click Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause || Active("PauseMenu"));
		Assert.True(Active("Map") && Active("Controls") && Active("Weapon") && Active("Crosshair"));
		// Once the level is finished, Escape changes neither time nor the pause menu.
		FinishLevel();
		Run("key Escape");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active("PauseMenu"));
	}

	[Fact]
	public void InGameButtonsRetryGoHomeAndOpenAddresses()
	{
		Hunt();
		GameObject hero = Find("Hero");
		// Retry reloads scene one, with a new Hero object and time and audio restored.
		Run("click Pause", "click PauseRetry");
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.NotSame(hero, Find("Hero"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause || Active("PauseMenu"));
		FinishLevel();
		// Home from the completion screen goes back to scene 0 and the main menu.
		Run("click Rate", "click MoreGames", "click CompleteHome");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.huntergame", Log);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio", Log);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Assert.True(Active("MainMenuGUI"));
	}

	[Fact]
	public void AudioSwitchTogglesAndIsRememberedAcrossRuns()
	{
		// One click sets the volume to 0 and saves that setting.
		Run("click AudioButton");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("AudioOff", Find("AudioButton").GetComponent<RawImage>().texture.name);
		// The volume is set back to 1 and the prefs are reread from file, so the restart has to
		// take the off state from the saved prefs and not from memory.
		AudioListener.volume = 1f;
		PlayerPrefs.Load();
		Program.Start();
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("AudioOff", Find("AudioButton").GetComponent<RawImage>().texture.name);
		Run("click AudioButton");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("AudioOn", Find("AudioButton").GetComponent<RawImage>().texture.name);
	}

	[Fact]
	public void CurrencyShowsSavedCashAndXPAndProgressSurvivesARestart()
	{
		// 2500 cash buys gun 2 at 2000, leaving 500, and level 1 then pays 1000, giving the 1500
		// checked after the restart.
		GameData.Set_vCash(2500);
		GameData.Set_vXP(30);
		Program.Start();
		Assert.Equal("2500", Shown("Cash"));
		Assert.Equal("30 XP", Shown("XP"));
		Run("click Play", "click Level1", "click LevelNext", "click GunButton2", "click GunBuy", "click GunPlay");
		FinishLevel();
		PlayerPrefs.Load();
		Program.Start();
		Assert.Equal("1500", Shown("Cash"));
		Assert.Equal(2, GameData.Get_TotalKills());
		Assert.Equal(1, GameData.Get_TotalHunts());
		Assert.Equal(1, GameData.Get_GunLock(2));
		Assert.Equal(1, GameData.Get_LevelLock(1));
		// The current level and gun read 0 after the restart, while the lock of level 2 stays
		// open.
		Assert.Equal(0, GameData.GetCurrentLevel());
		Assert.Equal(0, GameData.GetCurrentGun());
		Assert.False(Find("Level2").transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void StoreFailsEachProductUnpaidUnlocksWhenPaidAndRestoresOnAppleOnly()
	{
		// While the store is unpaid, all five shop buttons fail. Four products share one prefix
		// and the subscription has its own id.
		Run("click Shop", "click BuyNoAds", "click BuyUnlockAllLevels", "click BuyUnlockAllWeapons", "click BuyUnlockAll", "click BuySubscription");
		foreach (string product in new[] { "removeads", "unlockalllevels", "unlockallweapons", "unlockall", "" })
			Assert.Contains("OnPurchaseFailed: FAIL. Product: '" + (product == "" ? "subscription" : "dinosaurhunterchallenge_" + product) + "'", Log);
		Assert.Equal(0, GameData.Get_LevelLock(29));
		Assert.Equal(0, GameData.Get_GunLock(4));
		// Once paid, UnlockAllLevels sets the lock at index 29, so Level30 opens, and guns stay
		// locked until UnlockAllWeapons. NoAds is stored as the string "true".
		UnityPurchasing.paid = true;
		Run("click BuyUnlockAllLevels");
		Assert.Equal(1, GameData.Get_LevelLock(29));
		Assert.False(Find("Level30").transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(0, GameData.Get_GunLock(4));
		Run("click BuyUnlockAllWeapons", "click BuyNoAds");
		Assert.Equal(1, GameData.Get_GunLock(4));
		Assert.Equal("true", PlayerPrefs.GetString("NoAds"));
		// Restore fails on the Linux platform set by the constructor and continues on the iPhone
		// platform.
		Run("click Restore");
		Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = LinuxPlayer", Log);
		Application.platform = RuntimePlatform.IPhonePlayer;
		Run("click Restore");
		Assert.Contains("RestorePurchases continuing: True", Log);
	}

	[Fact]
	public void InterstitialShowsAtLevelEndUnlessNoAdsOrSwitchedOffAndReloadsAfterClosing()
	{
		// Only the first of three finished levels opens an interstitial, and the ad reloads after
		// it closes. The second is skipped by NoAds "true", and the third by canShowAD false,
		// while its completion screen still appears.
		Hunt();
		FinishLevel();
		Assert.Equal(1, Count("HandleInterstitialOpened event received"));
		Assert.True(Log.IndexOf("HandleInterstitialClosed event received") < Log.LastIndexOf("HandleInterstitialLoaded event received"));
		PlayerPrefs.SetString("NoAds", "true");
		Run("click CompleteHome");
		Hunt();
		FinishLevel();
		PlayerPrefs.SetString("NoAds", "false");
		Run("click CompleteHome");
		Hunt();
		AdmobManager.mInstance.canShowAD = false;
		FinishLevel();
		Assert.True(Active("LevelComplete"));
		Assert.Equal(1, Count("HandleInterstitialOpened event received"));
	}

	[Fact]
	public void VideoAdsPlayUnlessNoAdsOrSwitchedOffAndRewardedCashPays()
	{
		// The shop's Video button plays one ad, and two clicks report a completed reward.
		// Afterwards 500 cash is both saved and shown.
		Run("click Shop", "click Video", "click RewardedVideo", "click FreeCash");
		Assert.Equal(1, Count("Advertisement: video played"));
		Assert.Equal(2, Count("Video completed - Offer a reward to the player"));
		Assert.Equal(500, GameData.Get_vCash());
		Assert.Equal("500", Shown("Cash"));
		// Video with canShowAD false, then with NoAds "true", plays nothing more, so the played
		// count stays at 1.
		UnityAdsManager.mInstance.canShowAD = false;
		Run("click Video");
		UnityAdsManager.mInstance.canShowAD = true;
		PlayerPrefs.SetString("NoAds", "true");
		Run("click Video");
		Assert.Equal(1, Count("Advertisement: video played"));
	}

	[Fact]
	public void CrossPromotionFromTheServerSwitchesVideoAdsShowsPanelsAndOpensLinks()
	{
		// The listener's LocalEndpoint becomes the proxy address, so the game's HttpClient
		// requests reach this server.
		TcpListener server = PromoServer.Start(0);
		HttpClient.DefaultProxy = new WebProxy("http://" + server.LocalEndpoint);
		Program.Start();
		// The promotion answer turns video ads off and shows the entrance and both menu panels,
		// each of the five images with downloaded bytes. A texture's name is the address it came
		// from.
		Assert.False(UnityAdsManager.mInstance.canShowAD);
		Assert.True(Active("EntranceAd") && Active("EntranceAdClose") && Active("MenuLeftAd") && Active("MenuRightAd"));
		foreach (string ad in new[] { "EntranceAdImage", "MenuLAd1", "MenuLAd2", "MenuRAd1", "MenuRAd2" })
			Assert.NotEmpty(Find(ad).GetComponent<RawImage>().texture.bytes);
		Assert.Equal("https://www.promo-studio.example/blank.png?ad=left2", Find("MenuLAd2").GetComponent<RawImage>().texture.name);
		// Clicking a panel image opens its store address, and the close button hides the entrance
		// ad.
		Run("click EntranceAdImage", "click MenuRAd2", "click EntranceAdClose");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.promo.entrance", Log);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.promo.right2", Log);
		Assert.False(Active("EntranceAd"));
		// When TargetGUI is "Level Selection", a restart skips the entrance ad but keeps the menu
		// panels.
		PlayerPrefs.SetString("TargetGUI", "Level Selection");
		Program.Start();
		Assert.False(Active("EntranceAd"));
		Assert.True(Active("MenuLeftAd"));
	}

	[Fact]
	public void WithoutThePromotionServerTheMenuStartsAllTheSame()
	{
		// With the constructor's empty proxy there is no promotion server: start logs an
		// HttpRequestException yet shows the home menu with video ads allowed and no panels.
		Assert.Contains("Error: HttpRequestException", Log);
		Assert.True(Active("MainMenuGUI") && UnityAdsManager.mInstance.canShowAD);
		Assert.False(Active("EntranceAd") || Active("MenuLeftAd"));
	}

	[Fact]
	public void LoadingScreenHidesAfterItsDelayAndStaysWithZero()
	{
		// A delay of 1 hides LoadingGUI between 0.9 and 1.1 seconds; a delay of 0 keeps it shown
		// even after five seconds.
		CustomLoading.mInstance.Activate(1);
		Run("wait 0.9");
		Assert.True(Active("LoadingGUI"));
		Run("wait 0.2");
		Assert.False(Active("LoadingGUI"));
		CustomLoading.mInstance.Activate(0);
		Run("wait 5");
		Assert.True(Active("LoadingGUI"));
	}

	[Fact]
	public void AnimationsPlayAtTheSetSpeedAndWaypointsPlayRandomClipsOfTheirKind()
	{
		Hunt();
		GameObject dinosaur = Dinosaurs()[0];
		Animation anim = dinosaur.GetComponent<Animation>();
		// The Run clip plays at 1.5 times normal speed.
		Assert.Equal(1.5f, anim["Run"].speed);
		Assert.True(Find("Waypoint1").GetComponent<Collider>().isTrigger);
		// Waypoints are triggers, so touching them with the dinosaur picks a clip of each
		// waypoint's kind: Idle or Look at the first, Walk or Trot at the second, and always Jump
		// at the third.
		Run("touch Waypoint1 " + Id(dinosaur));
		Assert.Contains(anim.playing, new[] { "Idle", "Look" });
		Run("touch Waypoint2 " + Id(dinosaur));
		Assert.Contains(anim.playing, new[] { "Walk", "Trot" });
		Run("touch Waypoint3 " + Id(dinosaur));
		Assert.Equal("Jump", anim.playing);
	}

	[Fact]
	public void WaypointMarkersDrawTheirSpheresAndNamedIconsAboveThem()
	{
		Hunt();
		// Drawing the gizmos gives three red spheres of radius 1 but only two icons, each 1.5
		// above its marker, for example at (0, 1.5, 60).
		Run("show");
		Assert.Contains("Gizmos: sphere at (-50.0, 0.0, 60.0) radius 1 RGBA(1.000, 0.000, 0.000, 1.000)", Log);
		Assert.Contains("Gizmos: icon Waypoint at (0.0, 1.5, 60.0)", Log);
		Assert.Equal(3, Count("Gizmos: sphere"));
		Assert.Equal(2, Count("Gizmos: icon"));
	}
}
