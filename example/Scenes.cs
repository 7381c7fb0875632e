// The scenes, built in code from the game's real components with the names and inspector values
// that the scripts look up. Positions are in world units; stand N looks 10 * (N - 1) degrees right
// of +z.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
	/// <summary>
	/// The Transition of the canvas made last. Canvas sets it and Press reads it, so a scene's
	/// buttons must be made after that scene's Canvas call, or their clicks would go to the
	/// previous scene's Transition.
	/// </summary>
	static Transition transition;

	public static void MainMenu()
	{
		// Made first, so that on the first launch its splash hides the canvas before the menu starts.
		var manager = Make("TransitionManager").AddComponent<TransitionManager>();
		// Eleven screens. Entry gives each the panel named second as its "to", and the names after
		// that as exceptions for both its own parent and its target's parent.
		manager.screenList = new List<ScreenInfo>
		{
			Entry("MainMenuPanel", "ExitPanel", "MainMenuPanel"),
			Entry("ExitPanel", "MainMenuPanel", "MainMenuPanel"),
			Entry("MapSelectionPanel", "MainMenuPanel"),
			Entry("WeaponSelectionPanel", "MapSelectionPanel"),
			Entry("MapPurchasePanel", "MapSelectionPanel"),
			Entry("WeaponPurchasePanel", "WeaponSelectionPanel"),
			Entry("WaveSelectionPanel", "WeaponSelectionPanel"),
			Entry("InfinitySelectionPanel", "WeaponSelectionPanel"),
			Entry("SuggestionPanel", "MainMenuPanel"),
			Entry("SocialPanel", "MainMenuPanel", "MainMenuPanel"),
			Entry("RatePanel", "MainMenuPanel", "MainMenuPanel"),
		};
		manager.currentScreen = "MainMenuPanel";
		manager.handleBack = true;
		manager.clickAudio = Clip("Click", 0.3f);
		manager.lifeTime = 3;
		// These two names must match the Canvas object and the SplashPanel made below, which start
		// with exactly these names.
		manager.splashParent = "Canvas";
		manager.splashName = "SplashPanel";
		manager.trigger = "MainMenuPanel";

		var ads = Make("GoogleAds");
		var admob = ads.AddComponent<SimpleGoogleAdmobScript>();
		admob.bannerAdUnitId = "banner-ad-unit";
		// Without the environment variable, the fixed id is used. If the variable is set but
		// empty, the id is empty, and InterstitialClient.LoadAd then reports a failed load instead
		// of a loaded ad.
		admob.interstitialAdUnitId = Environment.GetEnvironmentVariable("INTERSTITIAL_AD_UNIT") ?? "interstitial-ad-unit";
		var google = ads.AddComponent<Google>();
		google.admob = admob;
		// The Google component holds both the ad script and the leaderboard, all on the one
		// GoogleAds object.
		google.leaderboard = ads.AddComponent<LeaderboardIntegration>();
		var facebook = Make("FacebookIntegration").AddComponent<FacebookIntegration>();
		facebook.facebookTitle = "Duck shooting";
		facebook.description = "Hunting ducks across six states.";
		facebook.rateUsLink = "https://play.google.com/store/apps/details?id=com.telrarix.duck.hunting.season";
		facebook.coinData = "TotalCash";
		facebook.coinReward = 500;
		var twitter = Make("TwitterIntegration").AddComponent<TwitterIntegration>();
		twitter.message = "Ducks ahead!";
		// The tweet link is the same string as the Facebook rate link, so the two stay in step.
		twitter.link = facebook.rateUsLink;
		var rate = Make("RateUsManager").AddComponent<RateUsScript>();
		Make("LeaderboardAtStart").AddComponent<ShowLeaderboardScript>();

		// This must come before any Press call in this scene, since Canvas sets the Transition
		// that those buttons capture.
		GameObject canvas = Canvas();
		Panel(canvas, "SplashPanel");
		GameObject main = Panel(canvas, "MainMenuPanel", true);
		var menu = main.AddComponent<MainMenu>();
		menu.coins = Label(main, "CoinsText");
		menu.score = Label(main, "ScoreText");
		Buttons(main, "StartButton", "ExitButton", "SoundButton", "RateButton", "MoreButton", "FacebookButton", "TwitterButton", "LeaderboardButton", "LoginButton");
		Buttons(Panel(canvas, "ExitPanel"), "YesButton", "NoButton");

		GameObject maps = CoinPanel(canvas, "MapSelectionPanel", "LakeUnlocked", "BackButton");
		// Press returns the Button; its Image is the one that MapUnlocking.CheckUnlock replaces
		// with a locked or open slice.
		maps.AddComponent<MapUnlocking>().jungle = Press(maps, "JungleLocked").GetComponent<Image>();
		Popup(CoinPanel(canvas, "MapPurchasePanel", "CoinMapButton", "PurchaseMapButton", "BackButton"), "CoinsPopup", "Not enough coins");
		GameObject weapons = CoinPanel(canvas, "WeaponSelectionPanel", "Weapon1Button", "BackButton");
		weapons.AddComponent<WeaponUnlocking>().weapon2 = Press(weapons, "Weapon2Locked").GetComponent<Image>();
		Popup(CoinPanel(canvas, "WeaponPurchasePanel", "CoinWeaponButton", "PurchaseWeaponButton", "BackButton"), "CoinsPopup", "Not enough coins");
		// Buttons Wave1 to Wave6. The panel name starts with "Wave", so Selection gives it
		// WaveUnlocking.
		Selection(canvas, "WaveSelectionPanel", "LockedWaveInfo", Enumerable.Range(1, 6).Select(i => "Wave" + i), "BackButton");
		// Buttons State (1) to State (52). InfinityUnlocking locks positions 40 to 52 unless
		// ChampionshipUnlocked is stored.
		Selection(canvas, "InfinitySelectionPanel", "LockedStateInfo", Enumerable.Range(1, 52).Select(i => "State (" + i + ")"), "BackButton");
		Panel(canvas, "LoadingPanel").AddComponent<Loading>();
		Buttons(Panel(canvas, "SocialPanel"), "FacebookButton2");
		Buttons(Panel(canvas, "RatePanel"), "RateUs", "Ratenothanks");
		GameObject suggestion = Panel(canvas, "SuggestionPanel");
		// These three bypass the Transition and call the RateUsScript methods directly.
		Press(suggestion, "SuggestionRateButton", rate.RateUs);
		Press(suggestion, "SuggestionNoButton", rate.No);
		Press(suggestion, "SuggestionEmailButton", rate.SendEmail);
	}

	/// <summary>S1_WaveMode with waveMode on, S2_InfinityMode with it off.</summary>
	public static void Round(bool waveMode)
	{
		var play = Make("GamePlay").AddComponent<GamePlay>();
		play.waveMode = waveMode;
		// Stands are counted here and used again for the spawn points: 6 in a wave round, 4 in an
		// endless one.
		int stands = waveMode ? 6 : 4;

		// The Player tag is how Program.Show finds the body.
		GameObject body = Make("Player", null, true, "Player");
		var player = body.AddComponent<Player>();
		var guns = body.AddComponent<GunHanddle>();
		var look = body.AddComponent<MouseLook>();
		GameObject camera = At(Make("FPSCamera", body), 0, 2, 0);
		Make("Whistle", camera).AddComponent<AudioSource>().clip = Clip("Whistle", 1);
		// Index 0 is the unlimited gun. GunHanddle.Awake activates the gun at the CurrentWeapon
		// pref index, so only 0 and 1 are valid there.
		guns.Guns = new[] { MakeGun(camera, "Gun1", true), MakeGun(camera, "Gun2", false) };
		// Player and GamePlay share one GunHanddle.
		player.gunHandle = play.gunHandle = guns;
		player.cam = camera;
		look.fpscamera = camera.transform;
		look.horizontsensitivity = look.verticalsensitivity = 1;
		look.maxhorizontalangle = 60;
		look.maxverticalangle = 30;
		// Stand N sits at x = 1000 * (N - 1), turned 10 * (N - 1) degrees; for example, Stand3 is
		// at x 2000 with yaw 20. Each camera stand matches its stand, 2 units higher.
		player.positions = Enumerable.Range(0, stands).Select(i => At(Make("Stand" + (i + 1)), i * 1000, 0, 0, i * 10)).ToArray();
		player.camPositions = Enumerable.Range(0, stands).Select(i => At(Make("CameraStand" + (i + 1)), i * 1000, 2, 0, i * 10)).ToArray();
		GameObject effect = At(Make("Effect"), 0, 5, 20);
		effect.AddComponent<MyEffect>().target = camera;
		player.effect = effect;

		GameObject canvas = Canvas();
		GameObject hud = Panel(canvas, "HudPanel", true);
		play.time = Label(hud, "TimeText");
		// Coins and score write to one text, so it shows whichever was set last.
		play.coins = play.score = Label(hud, "ScoreText");
		play.bullets = Label(Make("BulletsHolder", hud), "BulletsText");
		play.gun1Cover = Panel(hud, "Gun1Cover");
		play.gun2Cover = Panel(hud, "Gun2Cover");
		Buttons(hud, "FireButton", "PauseButton");
		// Active from the start, so that Program.Drag's FindObjectOfType, which skips inactive
		// objects, can find it.
		Panel(hud, "TouchArea", true).AddComponent<Touchhandle>();
		GameObject paused = CoinPanel(canvas, "PausedPanel", "ResumeButton", "RestartButton", "MenuFromPauseButton");
		// Active itself, but it shows only while the inactive paused panel is shown.
		play.rewardpopup = Make("RewardPopup", paused);
		Press(play.rewardpopup, "ClaimRewardButton", play.claimreward);
		Press(paused, "WaveSelectionButton", play.ShowWaveSelectionPanel);
		foreach (string name in new[] { "GameOverPanel", "GameCompletedPanel" })
		{
			GameObject panel = Panel(canvas, name);
			GameObject video = Press(panel, "VideoButton", play.showvideoad).gameObject;
			panel.AddComponent<VideoBtn>().videobutton = video;
			// Transition's RestartButton acts only on the paused and game-over screens.
			string[] buttons = name == "GameOverPanel" ? new[] { "RestartButton", "MenuButton" } : new[] { "MenuButton" };
			// The listed buttons start inactive, with the video button appended for
			// ShowAfterSeconds. Game over gets Restart, Menu and Video; completed gets Menu and
			// Video.
			panel.AddComponent<ShowAfterSeconds>().buttons = buttons.Select(button => Press(panel, button, null, false).gameObject).Append(video).ToArray();
		}
		Popup(CoinPanel(canvas, "BulletPurchasePanel", "500Button", "BuyBulletsButton", "GunSwitchButton"), "CoinsPopup", "Not enough coins");
		Panel(canvas, "LoadingPanel").AddComponent<Loading>();
		GameObject failed = Popup(canvas, "WaveFailedMessage", "WAVE FAILED");
		// When this message's fade ends, FadeOut calls TransitionManager.GameOver.
		failed.GetComponent<FadeOut>().endRound = true;

		if (waveMode)
		{
			play.DuckText = Label(hud, "DuckText");
			play.seasonImage = Panel(hud, "SeasonImage", true).GetComponent<Image>();
			play.seasonText = Label(hud, "SeasonText");
			play.seasonName = new[] { "SPRING", "SUMMER", "AUTUMN", "WINTER", "RAINY SEASON", "DRY SEASON" };
			// Season1 to Season6, in the same order as seasonName.
			play.seasonImg = Enumerable.Range(1, 6).Select(i => Resources.Load<Sprite>("Sprite/Season" + i)).ToArray();
			// Buttons GamePlayWave1 to GamePlayWave6. The panel name starts with "Wave", so
			// WaveUnlocking is used here too.
			Selection(canvas, "WaveSelectionPanel", "LockedWaveInfo", Enumerable.Range(1, 6).Select(i => "GamePlayWave" + i), "MenuButton");
			// It holds NextButton, so it stays up, unfaded, until the button is pressed.
			GameObject passed = Popup(canvas, "WaveCompletedMessage", "WAVE COMPLETED");
			// With an infinite duration, elapsed / duration stays 0 and elapsed < duration stays
			// true, so alpha holds at 1 and FadeOut never hides the message itself.
			passed.GetComponent<FadeOut>().duration = float.PositiveInfinity;
			play.passedText = Label(passed, "PassedText");
			Press(passed, "NextButton");
			play.failedText = Label(failed, "FailedText");
			Popup(canvas, "LevelCompletedMessage", "CHAMPIONSHIP COMPLETED").GetComponent<FadeOut>().endRound = true;
			// The Select index is the zero-based wave. Wave index 0 gets 3 ducks and index 5 gets
			// 15.
			GameObject[] points = new[] { 3, 5, 7, 10, 12, 15 }.Select((count, wave) => WavePoint(wave, count)).ToArray();
			play.wavePoint1 = points[0];
			play.wavePoint2 = points[1];
			play.wavePoint3 = points[2];
			play.wavePoint4 = points[3];
			play.wavePoint5 = points[4];
			play.wavePoint6 = points[5];
		}
		else
		{
			Press(hud, "WhistleButton");
			// The 26 numbers become the buttons' names. The unlock test in InfinityUnlocking goes
			// by position in this list, not by the number in the name.
			int[] states = { 1, 2, 3, 4, 5, 7, 8, 9, 10, 11, 14, 16, 17, 18, 20, 22, 23, 24, 26, 29, 30, 31, 33, 35, 36, 37 };
			Selection(canvas, "InfinitySelectionPanel", "LockedStateInfo", states.Select(i => "GamePlayState (" + i + ")"), "MenuButton");
			Popup(canvas, "DucksApproachingMessage", "DUCKS APPROACHING");
			Popup(canvas, "WarningInfo", "DON'T SHOOT THE CROW");
			var ducks = Make("DuckManager").AddComponent<DuckManager>();
			// The first group comes one second after DuckManager's Reset or ResetTime.
			ducks.delay = 1;
			// Each group passes about 100 units in front of its stand, flying across the view.
			ducks.spawnPoints = Enumerable.Range(0, stands).Select(i => At(Make("Spawn" + (i + 1), ducks.gameObject), i * 1000 - 200, 40, 100, 90).transform).ToArray();
			// An inactive template tagged DuckGroup. DuckManager copies it at a spawn point and
			// activates the copy.
			GameObject group = Make("DuckGroup", ducks.gameObject, false, "DuckGroup");
			group.AddComponent<DuckBehaviour>();
			var destruction = group.AddComponent<SelfDestruction>();
			destruction.destruction = DestructionParam.Time;
			for (int i = 0; i < 3; i++)
				Duck(group, "GroupDuck" + (i + 1), 0, i * 5, i * 10);
			ducks.duckGroup = group;
			At(Make("Crow", null, true, "Other"), 0, 60, 300).AddComponent<ActivityCrow>();
		}
	}

	/// <summary>
	/// Builds the point for a zero-based wave. Duck x values come from integer count / 2: for wave
	/// 1 with 5 ducks, x is 970, 985, 1000, 1015 and 1030.
	/// </summary>
	static GameObject WavePoint(int wave, int count)
	{
		GameObject point = Make("WavePoint" + (wave + 1));
		var ducks = point.AddComponent<WavePoint>();
		// Far enough ahead of the stand that Player's 150-unit push leaves them alone.
		ducks.ducks = Enumerable.Range(0, count).Select(i => Duck(point, "Duck" + (wave + 1) + "-" + (i + 1), wave * 1000 + (i - count / 2) * 15, 30, 250)).ToArray();
		// Each wave duck gets ResetWaveDuck after all of the wave's ducks are made.
		foreach (GameObject duck in ducks.ducks)
			duck.AddComponent<ResetWaveDuck>();
		return point;
	}

	static GameObject Duck(GameObject parent, string name, float x, float y, float z)
	{
		GameObject duck = At(Make(name, parent, true, "Duck"), x, y, z);
		// Gravity off means alive for Gun.IsAlive; a hit turns it on.
		duck.AddComponent<Rigidbody>().useGravity = false;
		duck.AddComponent<Animation>();
		return duck;
	}

	/// <summary>Gun 1 never runs out; gun 2's bullet fans out eight pellets.</summary>
	static Gun MakeGun(GameObject camera, string name, bool unlimited)
	{
		var gun = Make(name, camera).AddComponent<Gun>();
		gun.aim = camera.transform;
		gun.unlimited = unlimited;
		// The unlimited gun's single loaded round is never spent. Gun 2 starts empty, and Ready
		// loads only from Clip, which starts at 0.
		gun.AmmoIn = unlimited ? 1 : 0;
		// An inactive bullet template; Gun.Shoot instantiates and activates a copy when it has a
		// target.
		gun.bullet = Make(name + "Bullet", gun.gameObject, false);
		gun.bullet.AddComponent<PowerTranslation>();
		if (!unlimited)
		{
			gun.bullet.AddComponent<Spread>();
			// Eight child pellets on gun 2's bullet, for Spread.
			for (int i = 1; i <= 8; i++)
				Make("AS_Bullet (" + i + ")", gun.bullet);
		}
		return gun;
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent) go.transform.parent = parent.transform;
		// Activation is set after parenting, so an inactive parent still hides an active child.
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Sets the world position, with rotation only about y.
	/// </summary>
	static GameObject At(GameObject go, float x, float y, float z, float yaw = 0)
	{
		go.transform.position = new Vector3(x, y, z);
		go.transform.rotation = Quaternion.Euler(0, yaw, 0);
		return go;
	}

	static AudioClip Clip(string name, float seconds)
	{
		// A silent mono clip at 44100 Hz; for example, 0.3 seconds gives 13230 samples.
		return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
	}

	static ScreenInfo Entry(string name, string to, params string[] exceptions)
	{
		// Both the panel and its target are looked up under Canvas, with the same exceptions.
		return new ScreenInfo { name = name, parentName = "Canvas", parentExceptions = exceptions, to = to, toParentName = "Canvas", toParentExceptions = exceptions };
	}

	/// <summary>The canvas holds the scene's Transition, which every button press goes through.</summary>
	static GameObject Canvas()
	{
		GameObject canvas = Make("Canvas");
		canvas.AddComponent<AudioSource>();
		transition = canvas.AddComponent<Transition>();
		transition.buttonPath = "Sprite/";
		transition.buttonAudio = Clip("Button", 0.2f);
		transition.animDelay = 0.1f;
		transition.triggerDelay = 0.1f;
		return canvas;
	}

	/// <summary>
	/// Panels start hidden unless asked otherwise; each gets an Image.
	/// </summary>
	static GameObject Panel(GameObject parent, string name, bool active = false)
	{
		GameObject panel = Make(name, parent, active);
		panel.AddComponent<Image>();
		return panel;
	}

	/// <summary>A panel with CoinReload and its coin text, and its buttons.</summary>
	static GameObject CoinPanel(GameObject canvas, string name, params string[] buttons)
	{
		GameObject panel = Panel(canvas, name);
		panel.AddComponent<CoinReload>().coins = Label(panel, "CoinsText");
		Buttons(panel, buttons);
		return panel;
	}

	/// <summary>
	/// A wave or state selection panel. Its buttons keep the sprites that the unlocking script sets,
	/// which Transition reads to tell locked from open.
	/// </summary>
	static void Selection(GameObject canvas, string name, string lockedInfo, IEnumerable<string> buttons, string back)
	{
		GameObject panel = Panel(canvas, name);
		// These buttons keep the sprite that the unlocking script sets, since swapSprites is off.
		GameObject[] presses = buttons.Select(button => Press(panel, button, null, true, false).gameObject).ToArray();
		foreach (GameObject press in presses)
			press.AddComponent<Animator>();
		if (name.StartsWith("Wave"))
			panel.AddComponent<WaveUnlocking>().buttons = presses;
		else
			panel.AddComponent<InfinityUnlocking>().buttons = presses;
		// The locked-info message is a direct child of the panel, where InfinityUnlocking.Reload
		// finds LockedStateInfo by name.
		Popup(panel, lockedInfo, "Locked");
		Press(panel, back);
	}

	static Text Label(GameObject parent, string name, string text = "")
	{
		var label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>An inactive message that fades out once shown.</summary>
	static GameObject Popup(GameObject parent, string name, string text)
	{
		GameObject popup = Label(parent, name, text).gameObject;
		popup.AddComponent<FadeOut>();
		// The message is made active first and hidden only after FadeOut is added.
		popup.SetActive(false);
		return popup;
	}

	static void Buttons(GameObject parent, params string[] names)
	{
		foreach (string name in names)
			Press(parent, name);
	}

	/// <summary>
	/// A button whose press goes through the scene's Transition, or to the handler given. With
	/// swapSprites, Transition shows its On sprite while pressed and its Off sprite after.
	/// </summary>
	static Button Press(GameObject parent, string name, Action onClick = null, bool active = true, bool swapSprites = true)
	{
		GameObject go = Make(name, parent, active);
		// The starting sprite is "Sprite/<name>Off"; if none loads, it stays null.
		go.AddComponent<Image>().sprite = Resources.Load<Sprite>("Sprite/" + name + "Off");
		go.AddComponent<ButtonTransition>().useTransition = swapSprites;
		var button = go.AddComponent<Button>();
		// Copied into a local so the listener keeps this scene's Transition even after a later
		// Canvas call changes the field.
		Transition pressed = transition;
		// A given handler replaces the Transition click; it does not run alongside it.
		button.onClick.AddListener(onClick ?? (() => pressed.Click(name)));
		return button;
	}
}
