/*
 * Handles every UI button press in the game through one coroutine keyed by the pressed button's
 * name. A press disables the button and shows its pressed sprite. After a delay it restores the
 * released sprite, waits again and re-enables the button. It then runs whichever action matches
 * the name. Actions switch screens through TransitionManager, read and write coins, unlocks,
 * levels and settings in PlayerPrefs, start store purchases or interstitial ads, and drive the
 * player's gun and the duck wave or infinity setup in the scene. Level buttons store WaveLevel or
 * StateLevel and then either load the scene named by the CurrentScene preference or restart
 * infinity play in place.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Prime31;
using UnityEngine.SceneManagement;

/// <summary>
/// Each press enters through Click with the pressed button's GameObject name. The same component
/// can handle any button, because every action is chosen by that string rather than by which object
/// holds the component.
/// </summary>
public class Transition : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by every Transition in the scene. It is true from the start of a
	/// press until that button is re-enabled after both delays. Because it is a plain flag, the
	/// first press to finish sets it false even if another press is still running.
	/// </summary>
	public static bool ButtonPressed = false;
	/// <summary>
	/// Prefix for Resources sprite paths. The pressed and released looks load from buttonPath +
	/// name + "On" or "Off", so with a prefix of "UI/" the PlayButton loads "UI/PlayButtonOn" and
	/// "UI/PlayButtonOff".
	/// </summary>
	public string buttonPath;
	/// <summary>
	/// Clip assigned to this object's AudioSource each time ClickSound runs.
	/// </summary>
	public AudioClip buttonAudio;
	public bool backgroundMusicControl;
	public bool audioListenerControl;

	[Header("Transition Info")]
	public bool useTransition = true;

	/// <summary>
	/// Seconds the pressed look stays before the released sprite returns. It is overwritten to 0.15
	/// for the listed menu buttons and 0.01 for FireButton. Since it is an instance field, that
	/// overwrite remains for later presses handled by this component whose names leave it alone.
	/// </summary>
	public float animDelay;
	/// <summary>
	/// Seconds between restoring the released look and re-enabling the button and running its
	/// action. It is set together with animDelay, so a listed menu button waits 0.15 + 0.1 = 0.25
	/// seconds of scaled time before its action runs.
	/// </summary>
	public float triggerDelay;
	public GameObject Explosion;
	private bool pressed;
	private bool never;

	/// <summary>
	/// Starts the coroutine by its string name, so StopCoroutine("SwitchScreen") can end it by
	/// name. control must name an active button object, because every step finds it again with
	/// GameObject.Find, which skips inactive objects.
	/// </summary>
	public void Click(string control)
	{
		StartCoroutine("SwitchScreen",control);
	}

	/// <summary>
	/// Needs an AudioSource on this same object. Setting clip before Play means the click replaces
	/// whatever clip that source held.
	/// </summary>
	public void ClickSound()
	{
		GetComponent<AudioSource> ().clip = buttonAudio;
		GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Runs one press in order: pressed look, animDelay, released look, triggerDelay, re-enable,
	/// then the action. The actions are a chain of separate if blocks compared against control, so
	/// every press runs all the comparisons. A name that matches none still gets the animation and
	/// the re-enable.
	/// </summary>
	private IEnumerator SwitchScreen(string control)
	{
		ButtonPressed = true;
		// Disabled first, so taps during the two delays cannot start a second coroutine for the
		// same button.
		GameObject.Find(control).GetComponent<Button>().interactable = false;

		Sprite onSprite = null;
		Sprite offSprite = null;

		// A ButtonTransition on the button decides whether it animates at all. When it exists with
		// useTransition off, both sprites stay null and the button's look is not changed.
		if(GameObject.Find(control).GetComponent<ButtonTransition>())
		{
			if(GameObject.Find(control).GetComponent<ButtonTransition>().useTransition)
			{
				// Default looks are loaded by name. The two locked buttons below replace them with
				// slices of the Sprite/Main sheet, chosen by their unlock preferences.
				onSprite = Resources.Load<Sprite> (buttonPath + control + "On");
				offSprite = Resources.Load<Sprite> (buttonPath + control + "Off");

				// Reads Map2Unlocked, which CoinMapButton sets to 1. A missing key reads 0, so the
				// locked look is the default. When locked, the same slice is used for both on and
				// off, so the press shows no visible change.
				if(control == "JungleLocked")
				{
					int unlocked = PlayerPrefs.GetInt("Map2Unlocked");
					// The fixed indices depend on the order of slices in Sprite/Main. Reordering
					// that sheet changes which look each state shows.
					Sprite[] splittedSprites = Resources.LoadAll<Sprite>("Sprite/Main");
					if(unlocked == 1)
					{
						onSprite = splittedSprites[2];
						offSprite = splittedSprites[1];
					}
					else
					{
						onSprite = splittedSprites[0];
						offSprite = splittedSprites[0];
					}
				}

				// Same scheme for the second weapon, keyed on Weapon2Unlocked, which both
				// CoinMapButton and CoinWeaponButton set to 1.
				if(control == "Weapon2Locked")
				{
					int unlocked = PlayerPrefs.GetInt("Weapon2Unlocked");
					Sprite[] splittedSprites = Resources.LoadAll<Sprite>("Sprite/Main");
					if(unlocked == 1)
					{
						onSprite = splittedSprites[5];
						offSprite = splittedSprites[4];
					}
					else
					{
						onSprite = splittedSprites[3];
						offSprite = splittedSprites[3];
					}
				}

				GameObject.Find(control).GetComponent<Image>().sprite = onSprite;
			}
		}

		else
		{
			// Without a ButtonTransition the pressed sprite is applied directly, and the released
			// one is kept for the restore step after the wait.
			GameObject.Find(control).GetComponent<Image>().sprite = Resources.Load<Sprite> (buttonPath + control + "On");
			offSprite = Resources.Load<Sprite> (buttonPath + control + "Off");
		}

		// These buttons share the fixed 0.15 and 0.1 second timing and play the click clip on
		// press. SoundButton plays it separately, and only when turning sound on.
		if(control == "PlayButton" || control == "ExitButton" || control == "YesButton" || control == "NoButton" || control == "RateButton" || control == "MoreButton" || control == "LoginButton" || control == "FacebookButton" || control == "TwitterButton" || control == "LeaderboardButton" || control == "ResumeButton" || control == "PauseButton" || control == "MenuButton" || control == "BackButton" || control == "RestartButton" || control == "MenuFromPauseButton")
		{
			animDelay = 0.15f;
			triggerDelay = 0.1f;
			ClickSound();
		}

		// FireButton gets near-instant timing, so the shot follows the tap after about 0.02
		// seconds. It plays no click clip.
		if(control == "FireButton")
		{
			animDelay = 0.01f;
			triggerDelay = 0.01f;
		}
	
		// WaitForSeconds counts scaled time, so at a timeScale of 0 the coroutine would never
		// resume; forcing 1 lets both waits end. This also lets play run during the waits, which
		// is why the paths that leave a pause or purchase screen up call TimePause again.
		Time.timeScale = 1;

		yield return new WaitForSeconds(animDelay);

		// Restores the released look. offSprite stays null when the button's ButtonTransition has
		// useTransition off, and that branch below leaves the sprite alone.
		if(useTransition)
		{
			if(GameObject.Find(control).GetComponent<ButtonTransition>())
			{
				if(GameObject.Find(control).GetComponent<ButtonTransition>().useTransition)
				{
					GameObject.Find(control).GetComponent<Image>().sprite = offSprite;
				}
			}
			else
			{
				GameObject.Find(control).GetComponent<Image>().sprite = offSprite;
			}
		}

		yield return new WaitForSeconds(triggerDelay);

		// The button is re-enabled before the action runs, so an action that replaces this
		// button's screen leaves the button ready for its next showing. WhistleButton hides its
		// own button right after this.
		GameObject.Find(control).GetComponent<Button>().interactable = true;
		ButtonPressed = false;

		// HandleAndroidBackButton(false) is also the closing step for FacebookButton2,
		// Ratenothanks and RateUs below.
		if(control == "BackButton"){TransitionManager.Instance.HandleAndroidBackButton(false);}

		// Application.OpenURL hands the address to the platform. Nothing after it waits for the
		// page.
		if(control == "RateButton"){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.telrarix.duck.hunting.season");
		}
		if(control == "FacebookButton"){
			FacebookIntegration.Instance.OpenFacebook();
		}
		if(control == "FacebookButton2"){
			FacebookIntegration.Instance.OpenFacebook();
			TransitionManager.Instance.HandleAndroidBackButton(false);
		}
		if(control == "TwitterButton"){
			TwitterIntegration.Instance.OpenTwitter();
		}

		// Both rate answers set the RateUS preference to 1 and close through
		// HandleAndroidBackButton, so declining and rating leave the same stored flag. Only RateUs
		// opens the store page.
		if(control == "Ratenothanks"){
			TransitionManager.Instance.HandleAndroidBackButton(false);
			PlayerPrefs.SetInt("RateUS",1);
		}
		if(control == "RateUs"){
			Application.OpenURL("market://details?id=com.telrarix.duck.hunting.season");
			TransitionManager.Instance.HandleAndroidBackButton(false);
			PlayerPrefs.SetInt("RateUS",1);
		}
		if(control == "LeaderboardButton")
		{
			LeaderboardIntegration.ShowLeaderboard();
		}

		// Toggles the stored Sound setting. A missing key reads 0, so the first press turns sound
		// on. A stored value other than 0 or 1 matches neither branch, and the press changes
		// nothing.
		if(control == "SoundButton")
		{
			if(PlayerPrefs.GetInt("Sound")==0)
			{
				PlayerPrefs.SetInt("Sound", 1);
				PlayerPrefs.Save ();
				// The sprite is set here, after the release restore above, so the button ends up
				// showing the new state rather than its released look.
				GameObject.Find(control).GetComponent<Image>().sprite = Resources.Load<Sprite> (buttonPath + control + "On");
				AudioListener.volume = 1;
				// Played after the volume is raised to 1, so the click is heard. The turning-off
				// branch plays nothing, since a listener volume of 0 would mute it.
				ClickSound();
			}
			else if(PlayerPrefs.GetInt("Sound")==1)
			{
				PlayerPrefs.SetInt("Sound", 0);
				PlayerPrefs.Save ();
				GameObject.Find(control).GetComponent<Image>().sprite = Resources.Load<Sprite> (buttonPath + control + "Off");
				AudioListener.volume = 0;
			}
		}

		// Opens the menu screen and calls Reload and CheckUnlock on the object SetActive returns,
		// so the coin and map displays are refreshed from preferences on entry.
		if (control == "StartButton")
		{
			GameObject menu = TransitionManager.SetActive (GameScreen.Menu);
			menu.GetComponent<CoinReload> ().Reload ();
			menu.GetComponent<MapUnlocking> ().CheckUnlock ();
		}

		if (control == "MoreButton") {
			Application.OpenURL ("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID&hl=en");
		}

		if (control == "ExitButton")
		{
			TransitionManager.SetActive (GameScreen.Confirm);
		}

		if (control == "YesButton")
		{
			Application.Quit();
		}

		if (control == "NoButton")
		{
			TransitionManager.SetActive (GameScreen.Start);
		}

		// The first map stores S1_WaveMode as CurrentScene. Weapon1Button, Weapon2Locked and
		// ProcessInterstitial read that key later to pick the selection screen and the scene to
		// load.
		if(control == "LakeUnlocked")
		{
			GameObject weapon = TransitionManager.SetActive(GameScreen.Weapon);
			weapon.GetComponent<CoinReload>().Reload();
			weapon.GetComponent<WeaponUnlocking>().CheckUnlock();
			PlayerPrefs.SetString("CurrentScene","S1_WaveMode");
			PlayerPrefs.Save();
		}

		// Reads the same unlock key as the sprite choice above, so the look and the action agree.
		// Unlocked and signed in through PlayGameServices: goes to weapon choice with CurrentScene
		// set to S2_InfinityMode. Unlocked but signed out: opens the PurchaseMap screen. Still
		// locked: opens the coin offer.
		if(control == "JungleLocked")
		{
			int unlocked = PlayerPrefs.GetInt("Map2Unlocked");
			if(unlocked == 1)
			{
				if(PlayGameServices.isSignedIn())
				{
					GameObject weapon = TransitionManager.SetActive(GameScreen.Weapon);
					weapon.GetComponent<CoinReload>().Reload();
					weapon.GetComponent<WeaponUnlocking>().CheckUnlock();
					PlayerPrefs.SetString("CurrentScene","S2_InfinityMode");
					PlayerPrefs.Save();
				}
				else
				{
					GameObject purchaseMap = TransitionManager.SetActive(GameScreen.PurchaseMap);
					purchaseMap.GetComponent<CoinReload>().Reload();
				}
			}
			else
			{
				GameObject coinMap = TransitionManager.SetActive(GameScreen.CoinMap);
				coinMap.GetComponent<CoinReload>().Reload();
				// The CoinsPopup is reset and hidden each time this screen opens, so it starts out
				// of view.
				coinMap.transform.Find("CoinsPopup").GetComponent<FadeOut>().Reset();
				coinMap.transform.Find("CoinsPopup").gameObject.SetActive(false);
			}
		}

		if(control == "LoginButton")
		{
			LeaderboardIntegration.ShowLeaderboard();
			GameObject menu = TransitionManager.SetActive(GameScreen.Menu);
			menu.GetComponent<CoinReload>().Reload();
		}

		// Only starts the store purchase for the product id. Nothing in this block unlocks the
		// map.
		if (control == "PurchaseMapButton")
		{
			print("InApp");
			InAppPurchase.Purchase("duck_hunting_jungle_location");

		}

		// Coin unlock for the second map. With 1250 coins the stored total becomes 250, and
		// Map2Unlocked, Weapon2Unlocked and an AmmoClip of 100 are each written and saved. With
		// fewer coins nothing is deducted, and the CoinsPopup on MapPurchase is found with
		// GetChild, so the current screen stays up.
		if (control == "CoinMapButton")
		{
			int cash = PlayerPrefs.GetInt ("TotalCash");

			// The test is >=, so exactly 1000 coins is enough and leaves 0. A missing TotalCash
			// reads 0 and goes to the popup.
			if(cash >= 1000)
			{
				PlayerPrefs.SetInt ("TotalCash", cash - 1000);
				PlayerPrefs.Save ();
				PlayerPrefs.SetInt("Map2Unlocked",1);
				PlayerPrefs.Save ();
				PlayerPrefs.SetInt("Weapon2Unlocked",1);
				PlayerPrefs.Save ();
				PlayerPrefs.SetInt("AmmoClip", 100);
				PlayerPrefs.Save ();
				GameObject menu = TransitionManager.SetActive(GameScreen.Menu);
				menu.GetComponent<CoinReload>().Reload();
				menu.GetComponent<MapUnlocking>().CheckUnlock();
			}
			else
			{
				GameObject coinMap = TransitionManager.GetChild("Canvas", GameScreen.MapPurchase);
				coinMap.transform.Find("CoinsPopup").gameObject.SetActive(true);
			}
		}

		// CurrentWeapon 0 picks the first gun. The next screen depends on CurrentScene:
		// S2_InfinityMode opens InfinitySelection with InfinityUnlocking refreshed. Any other
		// value, including a missing key, opens WaveSelection with WaveUnlocking refreshed.
		if (control == "Weapon1Button")
		{
			PlayerPrefs.SetInt ("CurrentWeapon", 0);
			PlayerPrefs.Save ();
			if(PlayerPrefs.GetString("CurrentScene") == "S2_InfinityMode")
				TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.InfinitySelection).GetComponent<InfinityUnlocking>().Reload();
			else
				TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.WaveSelection).GetComponent<WaveUnlocking>().Reload();
		}

		// When unlocked, this does the same as Weapon1Button but stores CurrentWeapon 1. When
		// locked, it opens the CoinWeapon offer with its popup reset and hidden.
		if (control == "Weapon2Locked")
		{
			int unlocked = PlayerPrefs.GetInt("Weapon2Unlocked");
			if(unlocked == 1)
			{
				PlayerPrefs.SetInt ("CurrentWeapon", 1);
				PlayerPrefs.Save ();
				if(PlayerPrefs.GetString("CurrentScene") == "S2_InfinityMode")
					TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.InfinitySelection).GetComponent<InfinityUnlocking>().Reload();
				else
					TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.WaveSelection).GetComponent<WaveUnlocking>().Reload();
			}
			else
			{
				GameObject coinWeapon = TransitionManager.SetActive(GameScreen.CoinWeapon);
				coinWeapon.GetComponent<CoinReload>().Reload();
				coinWeapon.transform.Find("CoinsPopup").GetComponent<FadeOut>().Reset();
				coinWeapon.transform.Find("CoinsPopup").gameObject.SetActive(false);
			}
		}

		// Only starts the store purchase for the gun's product id. Nothing in this block unlocks
		// it.
		if (control == "PurchaseWeaponButton")
		{
			print("BuyGun");
			InAppPurchase.Purchase("duck_hunting_multi_shot_gun");
		}

		// Coin unlock for the second weapon at 2000: 2500 coins leave 500, Weapon2Unlocked becomes
		// 1 and AmmoClip 100, and the weapon screen rechecks its unlocks. With fewer coins, the
		// CoinsPopup on WeaponPurchase is shown without leaving the screen.
		if (control == "CoinWeaponButton")
		{
			int cash = PlayerPrefs.GetInt ("TotalCash");

			if(cash >= 2000)
			{
				PlayerPrefs.SetInt ("TotalCash", cash - 2000);
				PlayerPrefs.Save ();
				PlayerPrefs.SetInt("Weapon2Unlocked",1);
				PlayerPrefs.Save ();
				PlayerPrefs.SetInt("AmmoClip", 100);
				PlayerPrefs.Save ();
				GameObject weapon = TransitionManager.SetActive(GameScreen.Weapon);
				weapon.GetComponent<CoinReload>().Reload();
				weapon.GetComponent<WeaponUnlocking>().CheckUnlock();
			}
			else
			{
				GameObject coinWeapon = TransitionManager.GetChild("Canvas", GameScreen.WeaponPurchase);
				coinWeapon.transform.Find("CoinsPopup").gameObject.SetActive(true);
			}
		}

		// The pause happens here rather than before the waits, because the press forced timeScale
		// to 1 and the waits need it. The Paused screen then refreshes its coin display.
		if (control == "PauseButton")
		{
			TransitionManager.Menu();
			TransitionManager.TimePause();
			TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.Paused).GetComponent<CoinReload>().Reload();
		}

		// Ready then Shoot on the current gun for every tap. When both the loaded Clip and the
		// AmmoIn reserve are at or below 0, the bullet purchase popup opens, which also pauses
		// time.
		if (control == "FireButton")
		{
			GameObject.FindWithTag("Player").GetComponent<GunHanddle>().CurrentGun.Ready();
			GameObject.FindWithTag("Player").GetComponent<GunHanddle>().CurrentGun.Shoot();
			if(GameObject.FindWithTag("Player").GetComponent<GunHanddle>().CurrentGun.Clip <= 0 && GameObject.FindWithTag("Player").GetComponent<GunHanddle>().CurrentGun.AmmoIn <= 0 )
			{
				print("Time bullet purchased called!");
				PurchaseBulletPopup();
			}
		}

		// Plays the whistle, tells the DuckManager's current group to Land, then deactivates this
		// button, which was re-enabled just above.
		if (control == "WhistleButton")
		{
			GameObject.FindWithTag("Player").transform.Find("FPSCamera/Whistle").GetComponent<AudioSource>().Play();
			GameObject.Find("DuckManager").GetComponent<DuckManager>().CurrentDuckGroup.GetComponent<DuckBehaviour>().Land();
			GameObject.Find(control).SetActive(false);
		}

		// Starts the bullet purchase, then pauses again because the press let play run and the
		// bullet screen stays up.
		if (control == "BuyBulletsButton")
		{
			InAppPurchase.Purchase("duck_hunting_multi_shot_gun_bullets");
			TransitionManager.TimePause();
		}
		// Coin refill at 500. For example, 700 coins leave 200, the current gun's Clip becomes 100
		// with state Full, and play resumes on the Hud with time released.
		if (control == "500Button")
		{
			int cash = PlayerPrefs.GetInt ("TotalCash");

			if(cash >= 500)
			{
				PlayerPrefs.SetInt ("TotalCash", cash - 500);
				PlayerPrefs.Save ();

				// The refill writes the gun object directly; AmmoClip and other preferences are
				// not changed in this block.
				GameObject.FindWithTag("Player").GetComponent<GunHanddle>().CurrentGun.Clip = 100;
				GameObject.FindWithTag("Player").GetComponent<GunHanddle>().CurrentGun.gunState = GunState.Full;

				TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.Hud);
				TransitionManager.TimeRelease();
				TransitionManager.GamePlay();
			}
			else
			{
				GameObject bullets = TransitionManager.GetChild("Canvas", GameScreen.Bullet);
				bullets.transform.Find("CoinsPopup").gameObject.SetActive(true);
				// The press set timeScale to 1 for its waits; the purchase screen stays, so play
				// stays paused behind it.
				TransitionManager.TimePause();
			}
		}

		// SaveBullets runs before SwapGun(0), so it sees the gun that was current at the press.
		// CurrentWeapon is set to 0 without a Save call here, and gun2Cover on the GamePlay object
		// is hidden last.
		if (control == "GunSwitchButton")
		{
			TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.Hud);
			Variable.SaveBullets();
			GameObject.FindWithTag("Player").GetComponent<GunHanddle>().SwapGun(0);
			PlayerPrefs.SetInt ("CurrentWeapon", 0);
			TransitionManager.TimeRelease();
			TransitionManager.GamePlay();
			GameObject.Find("GamePlay").GetComponent<GamePlay>().gun2Cover.SetActive(false);
		}

		// Swaps the pause screen for the Hud before time is released.
		if (control == "ResumeButton")
		{
			TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.Hud);
			TransitionManager.GamePlay();
			TransitionManager.TimeRelease();
		}

		// Saves bullets, then restarts the active scene. Paused versus GameOver, and build index 1
		// versus any other, pick one of four AdScreen tags. If an interstitial is loaded,
		// ReturnCode 0 and the tag are stored and the ad is shown, with no scene load started
		// here. Otherwise the Loading screen reloads the active scene by name. From any other
		// screen only the save runs.
		if (control == "RestartButton")
		{
			Variable.SaveBullets();
			if(TransitionManager.CurrentScreen == GameScreen.Paused)
			{
				if (SceneManager.GetActiveScene().buildIndex == 1)
				{
					if (SimpleGoogleAdmobScript.Instance.IsInterstitialLoaded ())
					{
						PlayerPrefs.SetInt ("ReturnCode", 0);
						PlayerPrefs.SetString ("AdScreen", "WavePauseRestart");
						SimpleGoogleAdmobScript.Instance.ShowInterstitial ();
					} else
					{
						TransitionManager.SetActive ("Canvas", null, "Canvas", null, GameScreen.Loading);
						TransitionManager.GetChild ("Canvas", GameScreen.Loading).GetComponent<Loading> ().sceneName = SceneManager.GetActiveScene ().name;
					}
				}
				else
				{
					if (SimpleGoogleAdmobScript.Instance.IsInterstitialLoaded ())
					{
						PlayerPrefs.SetInt ("ReturnCode", 0);
						PlayerPrefs.SetString ("AdScreen", "InfinityPauseRestart");
						SimpleGoogleAdmobScript.Instance.ShowInterstitial ();
					} else
					{
						TransitionManager.SetActive ("Canvas", null, "Canvas", null, GameScreen.Loading);
						TransitionManager.GetChild ("Canvas", GameScreen.Loading).GetComponent<Loading> ().sceneName = SceneManager.GetActiveScene ().name;
					}
				}
			}
			else if(TransitionManager.CurrentScreen == GameScreen.GameOver)
			{
				if (SceneManager.GetActiveScene().buildIndex == 1)
				{
					if (SimpleGoogleAdmobScript.Instance.IsInterstitialLoaded ())
					{
						PlayerPrefs.SetInt ("ReturnCode", 0);
						PlayerPrefs.SetString ("AdScreen", "WaveFailRestart");
						SimpleGoogleAdmobScript.Instance.ShowInterstitial ();
					} else
					{
						TransitionManager.SetActive ("Canvas", null, "Canvas", null, GameScreen.Loading);
						TransitionManager.GetChild ("Canvas", GameScreen.Loading).GetComponent<Loading> ().sceneName = SceneManager.GetActiveScene ().name;
					}
				}
				else
				{
					if (SimpleGoogleAdmobScript.Instance.IsInterstitialLoaded ())
					{
						PlayerPrefs.SetInt ("ReturnCode", 0);
						PlayerPrefs.SetString ("AdScreen", "InfinityFailRestart");
						SimpleGoogleAdmobScript.Instance.ShowInterstitial ();
					} else
					{
						TransitionManager.SetActive ("Canvas", null, "Canvas", null, GameScreen.Loading);
						TransitionManager.GetChild ("Canvas", GameScreen.Loading).GetComponent<Loading> ().sceneName = SceneManager.GetActiveScene ().name;
					}
				}
			}
				
		}

		// Same ad-or-load choice as RestartButton, but it stores ReturnCode 4 and points the
		// Loading screen at S0_MainMenu instead of the current scene.
		if (control == "MenuFromPauseButton")
		{
			Variable.SaveBullets();
			if (SceneManager.GetActiveScene().buildIndex == 1)
			{
				if (SimpleGoogleAdmobScript.Instance.IsInterstitialLoaded ())
				{
					PlayerPrefs.SetInt ("ReturnCode", 4);
					PlayerPrefs.SetString ("AdScreen", "WavePauseMenu");
					SimpleGoogleAdmobScript.Instance.ShowInterstitial ();
				} else
				{
					TransitionManager.SetActive ("Canvas", null, "Canvas", null, GameScreen.Loading);
					TransitionManager.GetChild ("Canvas", GameScreen.Loading).GetComponent<Loading> ().sceneName = "S0_MainMenu";
				}
			} else
			{
				if (SimpleGoogleAdmobScript.Instance.IsInterstitialLoaded ())
				{
					PlayerPrefs.SetInt ("ReturnCode", 4);
					PlayerPrefs.SetString ("AdScreen", "InfinityPauseMenu");
					SimpleGoogleAdmobScript.Instance.ShowInterstitial ();
				} else
				{
					TransitionManager.SetActive ("Canvas", null, "Canvas", null, GameScreen.Loading);
					TransitionManager.GetChild ("Canvas", GameScreen.Loading).GetComponent<Loading> ().sceneName = "S0_MainMenu";
				}
			}
		}

		// Ads are tried only from GameOver and the two selection screens, with ReturnCode 4 and a
		// tag by screen and build index. From any other screen it goes straight to Loading for
		// S0_MainMenu. Bullets are saved first on every path.
		if(control == "MenuButton")
		{
			Variable.SaveBullets();
			if(TransitionManager.CurrentScreen == GameScreen.GameOver)
			{
				if (SceneManager.GetActiveScene().buildIndex == 1)
				{
					if (SimpleGoogleAdmobScript.Instance.IsInterstitialLoaded ())
					{
						PlayerPrefs.SetInt ("ReturnCode", 4);
						PlayerPrefs.SetString ("AdScreen", "WaveFailMenu");
						SimpleGoogleAdmobScript.Instance.ShowInterstitial ();
					} else
					{
						TransitionManager.SetActive ("Canvas", null, "Canvas", null, GameScreen.Loading);
						TransitionManager.GetChild ("Canvas", GameScreen.Loading).GetComponent<Loading> ().sceneName = "S0_MainMenu";
					}
				}
				else
				{
					if (SimpleGoogleAdmobScript.Instance.IsInterstitialLoaded ())
					{
						PlayerPrefs.SetInt ("ReturnCode", 4);
						PlayerPrefs.SetString ("AdScreen", "InfinityFailMenu");
						SimpleGoogleAdmobScript.Instance.ShowInterstitial ();
					} else
					{
						TransitionManager.SetActive ("Canvas", null, "Canvas", null, GameScreen.Loading);
						TransitionManager.GetChild ("Canvas", GameScreen.Loading).GetComponent<Loading> ().sceneName = "S0_MainMenu";
					}
				}
			}
			else if(TransitionManager.CurrentScreen == GameScreen.WaveSelection || TransitionManager.CurrentScreen == GameScreen.InfinitySelection)
			{
				if (SceneManager.GetActiveScene().buildIndex == 1)
				{
					if (SimpleGoogleAdmobScript.Instance.IsInterstitialLoaded ())
					{
						PlayerPrefs.SetInt ("ReturnCode", 4);
						PlayerPrefs.SetString ("AdScreen", "WaveMapMenu");
						SimpleGoogleAdmobScript.Instance.ShowInterstitial ();
					} else
					{
						TransitionManager.SetActive ("Canvas", null, "Canvas", null, GameScreen.Loading);
						TransitionManager.GetChild ("Canvas", GameScreen.Loading).GetComponent<Loading> ().sceneName = "S0_MainMenu";
					}
				}
				else
				{
					if (SimpleGoogleAdmobScript.Instance.IsInterstitialLoaded ())
					{
						PlayerPrefs.SetInt ("ReturnCode", 4);
						PlayerPrefs.SetString ("AdScreen", "InfinityMapMenu");
						SimpleGoogleAdmobScript.Instance.ShowInterstitial ();
					} else
					{
						TransitionManager.SetActive ("Canvas", null, "Canvas", null, GameScreen.Loading);
						TransitionManager.GetChild ("Canvas", GameScreen.Loading).GetComponent<Loading> ().sceneName = "S0_MainMenu";
					}
				}
			}
			else
			{
				TransitionManager.SetActive ("Canvas", null, "Canvas", null, GameScreen.Loading);
				TransitionManager.GetChild ("Canvas", GameScreen.Loading).GetComponent<Loading> ().sceneName = "S0_MainMenu";
			}
		}

		// Wave1 has no lock test. It always stores WaveLevel 1 and loads.
		if (control == "Wave1")
		{
			PlayerPrefs.SetInt ("WaveLevel", 1);
			PlayerPrefs.Save ();
			// ProcessInterstitial opens the Loading screen for the scene in CurrentScene; no ad is
			// shown on this path.
			ProcessInterstitial();
		}

		// The lock test reads the button's current sprite name after the release restore has run.
		// A button swapped to its loaded Off sprite therefore matches control + "Off", for example
		// "Wave2Off". "Wave2Locked" shows LockedWaveInfo, and any other name does nothing.
		if (control == "Wave2")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "Wave2Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection, "LockedWaveInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("WaveLevel", 2);
				PlayerPrefs.Save ();
				ProcessInterstitial();
			}
		}

		if (control == "Wave3")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "Wave3Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection, "LockedWaveInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("WaveLevel", 3);
				PlayerPrefs.Save ();
				ProcessInterstitial();
			}
		}

		if (control == "Wave4")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "Wave4Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection, "LockedWaveInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("WaveLevel", 4);
				PlayerPrefs.Save ();
				ProcessInterstitial();
			}
		}

		if (control == "Wave5")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "Wave5Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection, "LockedWaveInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("WaveLevel", 5);
				PlayerPrefs.Save ();
				ProcessInterstitial();
			}
		}

		if (control == "Wave6")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "Wave6Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection, "LockedWaveInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("WaveLevel", 6);
				PlayerPrefs.Save ();
				ProcessInterstitial();
			}
		}

		// Advances to the next wave in the loaded scene. It shows the Hud, moves the player to its
		// next position and, in wave mode, raises WaveLevel by one and runs the matching
		// ResetWave. For example, a stored 3 becomes 4 and ResetWave4 runs; from 6 the key becomes
		// 7, no branch matches and WaveLevel stays 6.
		if (control == "NextButton")
		{
			TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.Hud);
			// Assigned after SetActive(Hud), so it holds GamePlay while the Hud is shown.
			TransitionManager.CurrentScreen = GameScreen.GamePlay;
			GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition();
			TransitionManager.GamePlay();
			GamePlay gamePlay = GameObject.Find("GamePlay").GetComponent<GamePlay>();
			if(gamePlay.waveMode)
			{
				int key = PlayerPrefs.GetInt("WaveLevel");
				key += 1;
				print("wave no " + key);
				// Key 1 is reached only when the stored WaveLevel is 0, which is also what a
				// missing key reads. The new level is written without a Save call.
				if(key == 1)
				{
					gamePlay.ResetWave1();
					PlayerPrefs.SetInt("WaveLevel",key);
				} 
				else if(key == 2)
				{
					gamePlay.ResetWave2();
					PlayerPrefs.SetInt("WaveLevel",key);
				} 
				else if(key == 3)
				{
					gamePlay.ResetWave3();
					PlayerPrefs.SetInt("WaveLevel",key);
				} 
				else if(key == 4)
				{
					gamePlay.ResetWave4();
					PlayerPrefs.SetInt("WaveLevel",key);
				}
				else if(key == 5)
				{
					gamePlay.ResetWave5();
					PlayerPrefs.SetInt("WaveLevel",key);
				}
				else if(key == 6)
				{
					gamePlay.ResetWave6();
					PlayerPrefs.SetInt("WaveLevel",key);
				}
			}
			TransitionManager.TimeRelease();
		}

		#region Testing Buttons from Selection Menu
		// Starts a wave inside the loaded scene without loading one: StartWave1 then ResetWave1,
		// then the Hud, CurrentScreen set to GamePlay, and time released last.
		if (control == "GamePlayWave1")
		{
			PlayerPrefs.SetInt ("WaveLevel", 1);
			PlayerPrefs.Save ();
			GameObject.Find("GamePlay").GetComponent<GamePlay>().StartWave1();
			GameObject.Find("GamePlay").GetComponent<GamePlay>().ResetWave1();
			TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.Hud);
			TransitionManager.CurrentScreen = GameScreen.GamePlay;
			TransitionManager.GamePlay();
			TransitionManager.TimeRelease();
		}
		
		// Same lock test as the Wave buttons, with "GamePlayWave2Locked" as the locked name. The
		// accepted names include "GamePlayWave2Off".
		if (control == "GamePlayWave2")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "GamePlayWave2Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection, "LockedWaveInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("WaveLevel", 2);
				PlayerPrefs.Save ();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().StartWave2();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().ResetWave2();
				TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.Hud);
				TransitionManager.CurrentScreen = GameScreen.GamePlay;
				TransitionManager.GamePlay();
				TransitionManager.TimeRelease();
			}
		}
		
		if (control == "GamePlayWave3")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "GamePlayWave3Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection, "LockedWaveInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("WaveLevel", 3);
				PlayerPrefs.Save ();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().StartWave3();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().ResetWave3();
				TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.Hud);
				TransitionManager.CurrentScreen = GameScreen.GamePlay;
				TransitionManager.GamePlay();
				TransitionManager.TimeRelease();
			}
		}
		
		if (control == "GamePlayWave4")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "GamePlayWave4Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection, "LockedWaveInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("WaveLevel", 4);
				PlayerPrefs.Save ();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().StartWave4();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().ResetWave4();
				TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.Hud);
				TransitionManager.CurrentScreen = GameScreen.GamePlay;
				TransitionManager.GamePlay();
				TransitionManager.TimeRelease();
			}
		}
		
		if (control == "GamePlayWave5")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "GamePlayWave5Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection, "LockedWaveInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("WaveLevel", 5);
				PlayerPrefs.Save ();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().StartWave5();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().ResetWave5();
				TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.Hud);
				TransitionManager.CurrentScreen = GameScreen.GamePlay;
				TransitionManager.GamePlay();
				TransitionManager.TimeRelease();
			}
		}

		if (control == "GamePlayWave6")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "GamePlayWave6Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection, "LockedWaveInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("WaveLevel", 6);
				PlayerPrefs.Save ();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().StartWave6();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().ResetWave6();
				TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.Hud);
				TransitionManager.CurrentScreen = GameScreen.GamePlay;
				TransitionManager.GamePlay();
				TransitionManager.TimeRelease();
			}
		}
		#endregion

		#region StateButtons

		// Each state button from 1 to 39 stores its number as StateLevel and loads the
		// CurrentScene scene with no lock test.
		if (control == "State (1)")
		{
			PlayerPrefs.SetInt ("StateLevel", 1);
			PlayerPrefs.Save ();
			ProcessInterstitial();

		}
		
		if (control == "State (2)")
		{
			PlayerPrefs.SetInt ("StateLevel", 2);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (3)")
		{
			PlayerPrefs.SetInt ("StateLevel", 3);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (4)")
		{
			PlayerPrefs.SetInt ("StateLevel", 4);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (5)")
		{
			PlayerPrefs.SetInt ("StateLevel", 5);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (6)")
		{
			PlayerPrefs.SetInt ("StateLevel", 6);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (7)")
		{
			PlayerPrefs.SetInt ("StateLevel", 7);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (8)")
		{
			PlayerPrefs.SetInt ("StateLevel", 8);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (9)")
		{
			PlayerPrefs.SetInt ("StateLevel", 9);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (10)")
		{
			PlayerPrefs.SetInt ("StateLevel", 10);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}

		if (control == "State (11)")
		{
			PlayerPrefs.SetInt ("StateLevel", 11);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (12)")
		{
			PlayerPrefs.SetInt ("StateLevel", 12);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (13)")
		{
			PlayerPrefs.SetInt ("StateLevel", 13);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (14)")
		{
			PlayerPrefs.SetInt ("StateLevel", 14);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (15)")
		{
			PlayerPrefs.SetInt ("StateLevel", 15);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (16)")
		{
			PlayerPrefs.SetInt ("StateLevel", 16);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (17)")
		{
			PlayerPrefs.SetInt ("StateLevel", 17);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (18)")
		{
			PlayerPrefs.SetInt ("StateLevel", 18);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (19)")
		{
			PlayerPrefs.SetInt ("StateLevel", 19);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (20)")
		{
			PlayerPrefs.SetInt ("StateLevel", 20);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (21)")
		{
			PlayerPrefs.SetInt ("StateLevel", 21);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (22)")
		{
			PlayerPrefs.SetInt ("StateLevel", 22);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (23)")
		{
			PlayerPrefs.SetInt ("StateLevel", 23);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (24)")
		{
			PlayerPrefs.SetInt ("StateLevel", 24);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (25)")
		{
			PlayerPrefs.SetInt ("StateLevel", 25);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (26)")
		{
			PlayerPrefs.SetInt ("StateLevel", 26);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (27)")
		{
			PlayerPrefs.SetInt ("StateLevel", 27);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (28)")
		{
			PlayerPrefs.SetInt ("StateLevel", 28);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (29)")
		{
			PlayerPrefs.SetInt ("StateLevel", 29);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (30)")
		{
			PlayerPrefs.SetInt ("StateLevel", 30);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (31)")
		{
			PlayerPrefs.SetInt ("StateLevel", 31);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (32)")
		{
			PlayerPrefs.SetInt ("StateLevel", 32);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (33)")
		{
			PlayerPrefs.SetInt ("StateLevel", 33);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (34)")
		{
			PlayerPrefs.SetInt ("StateLevel", 34);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (35)")
		{
			PlayerPrefs.SetInt ("StateLevel", 35);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (36)")
		{
			PlayerPrefs.SetInt ("StateLevel", 36);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (37)")
		{
			PlayerPrefs.SetInt ("StateLevel", 37);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (38)")
		{
			PlayerPrefs.SetInt ("StateLevel", 38);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		if (control == "State (39)")
		{
			PlayerPrefs.SetInt ("StateLevel", 39);
			PlayerPrefs.Save ();
			ProcessInterstitial();
		}
		
		// From 40 up, the lock test compares against the control name plus "Locked", for example
		// "State (40)Locked", and shows LockedStateInfo on InfinitySelection. The accepted
		// unlocked names are the same three used for waves.
		if (control == "State (40)")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection, "LockedStateInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("StateLevel", 40);
				PlayerPrefs.Save ();
				ProcessInterstitial();
			}
		}
		
		if (control == "State (41)")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection, "LockedStateInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("StateLevel", 41);
				PlayerPrefs.Save ();
				ProcessInterstitial();
			}
		}
		
		if (control == "State (42)")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection, "LockedStateInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("StateLevel", 42);
				PlayerPrefs.Save ();
				ProcessInterstitial();
			}
		}
		
		if (control == "State (43)")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection, "LockedStateInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("StateLevel", 43);
				PlayerPrefs.Save ();
				ProcessInterstitial();
			}
		}
		
		if (control == "State (44)")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection, "LockedStateInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("StateLevel", 44);
				PlayerPrefs.Save ();
				ProcessInterstitial();
			}
		}
		
		if (control == "State (45)")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection, "LockedStateInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("StateLevel", 45);
				PlayerPrefs.Save ();
				ProcessInterstitial();
			}
		}
		
		if (control == "State (46)")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection, "LockedStateInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("StateLevel", 46);
				PlayerPrefs.Save ();
				ProcessInterstitial();
			}
		}
		
		if (control == "State (47)")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection, "LockedStateInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("StateLevel", 47);
				PlayerPrefs.Save ();
				ProcessInterstitial();
			}
		}
		
		if (control == "State (48)")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection, "LockedStateInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("StateLevel", 48);
				PlayerPrefs.Save ();
				ProcessInterstitial();
			}
		}
		
		if (control == "State (49)")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection, "LockedStateInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("StateLevel", 49);
				PlayerPrefs.Save ();
				ProcessInterstitial();
			}
		}
		
		if (control == "State (50)")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection, "LockedStateInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("StateLevel", 50);
				PlayerPrefs.Save ();
				ProcessInterstitial();
			}
		}
		
		if (control == "State (51)")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection, "LockedStateInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("StateLevel", 51);
				PlayerPrefs.Save ();
				ProcessInterstitial();
			}
		}
		
		if (control == "State (52)")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection, "LockedStateInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" || GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" || GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt ("StateLevel", 52);
				PlayerPrefs.Save ();
				ProcessInterstitial();
			}
		}
		#endregion
		#region GameplayStateButtons
		
		// These buttons set StateLevel and restart infinity play in the current scene through
		// ProcessStates instead of loading a scene. A GamePlayState name without a block here
		// changes nothing.
		if (control == "GamePlayState (1)")
		{
			PlayerPrefs.SetInt ("StateLevel", 1);
			PlayerPrefs.Save ();
			ProcessStates();
		}
		
		if (control == "GamePlayState (2)")
		{
			PlayerPrefs.SetInt ("StateLevel", 2);
			PlayerPrefs.Save ();
			ProcessStates();
		}
		
		if (control == "GamePlayState (3)")
		{
			PlayerPrefs.SetInt ("StateLevel", 3);
			PlayerPrefs.Save ();
			ProcessStates();
		}
		
		if (control == "GamePlayState (4)")
		{
			PlayerPrefs.SetInt ("StateLevel", 4);
			PlayerPrefs.Save ();
			ProcessStates();
		}
		
		if (control == "GamePlayState (5)")
		{
			PlayerPrefs.SetInt ("StateLevel", 5);
			PlayerPrefs.Save ();
			ProcessStates();
		}
		
		if (control == "GamePlayState (7)")
		{
			PlayerPrefs.SetInt ("StateLevel", 7);
			PlayerPrefs.Save ();
			ProcessStates();
		}
		
		if (control == "GamePlayState (8)")
		{
			PlayerPrefs.SetInt ("StateLevel", 8);
			PlayerPrefs.Save ();
			ProcessStates();
		}
		
		if (control == "GamePlayState (9)")
		{
			PlayerPrefs.SetInt ("StateLevel", 9);
			PlayerPrefs.Save ();
			ProcessStates();
		}
		
		if (control == "GamePlayState (10)")
		{
			PlayerPrefs.SetInt ("StateLevel", 10);
			PlayerPrefs.Save ();
			ProcessStates();
		}
		
		if (control == "GamePlayState (11)")
		{
			PlayerPrefs.SetInt ("StateLevel", 11);
			PlayerPrefs.Save ();
			ProcessStates();
		}

		if (control == "GamePlayState (14)")
		{
			PlayerPrefs.SetInt ("StateLevel", 14);
			PlayerPrefs.Save ();
			ProcessStates();
		}

		if (control == "GamePlayState (16)")
		{
			PlayerPrefs.SetInt ("StateLevel", 16);
			PlayerPrefs.Save ();
			ProcessStates();
		}

		if (control == "GamePlayState (17)")
		{
			PlayerPrefs.SetInt ("StateLevel", 17);
			PlayerPrefs.Save ();
			ProcessStates();
		}

		if (control == "GamePlayState (18)")
		{
			PlayerPrefs.SetInt ("StateLevel", 18);
			PlayerPrefs.Save ();
			ProcessStates();
		}

		if (control == "GamePlayState (20)")
		{
			PlayerPrefs.SetInt ("StateLevel", 20);
			PlayerPrefs.Save ();
			ProcessStates();
		}

		if (control == "GamePlayState (22)")
		{
			PlayerPrefs.SetInt ("StateLevel", 22);
			PlayerPrefs.Save ();
			ProcessStates();
		}

		if (control == "GamePlayState (23)")
		{
			PlayerPrefs.SetInt ("StateLevel", 23);
			PlayerPrefs.Save ();
			ProcessStates();
		}

		if (control == "GamePlayState (24)")
		{
			PlayerPrefs.SetInt ("StateLevel", 24);
			PlayerPrefs.Save ();
			ProcessStates();
		}

		if (control == "GamePlayState (29)")
		{
			PlayerPrefs.SetInt ("StateLevel", 29);
			PlayerPrefs.Save ();
			ProcessStates();
		}

		if (control == "GamePlayState (35)")
		{
			PlayerPrefs.SetInt ("StateLevel", 35);
			PlayerPrefs.Save ();
			ProcessStates();
		}

		if (control == "GamePlayState (33)")
		{
			PlayerPrefs.SetInt ("StateLevel", 33);
			PlayerPrefs.Save ();
			ProcessStates();
		}

		if (control == "GamePlayState (30)")
		{
			PlayerPrefs.SetInt ("StateLevel", 30);
			PlayerPrefs.Save ();
			ProcessStates();
		}

		if (control == "GamePlayState (31)")
		{
			PlayerPrefs.SetInt ("StateLevel", 31);
			PlayerPrefs.Save ();
			ProcessStates();
		}

		if (control == "GamePlayState (36)")
		{
			PlayerPrefs.SetInt ("StateLevel", 36);
			PlayerPrefs.Save ();
			ProcessStates();
		}

		if (control == "GamePlayState (26)")
		{
			PlayerPrefs.SetInt ("StateLevel", 26);
			PlayerPrefs.Save ();
			ProcessStates();
		}

		if (control == "GamePlayState (37)")
		{
			PlayerPrefs.SetInt ("StateLevel", 37);
			PlayerPrefs.Save ();
			ProcessStates();
		}
		#endregion
	}
	/// <summary>
	/// Calls TimePause and nothing else.
	/// </summary>
	void ShowInterstitialDelayed ()
	{
		TransitionManager.TimePause();
	}

	/// <summary>
	/// Opened from FireButton when both ammo counts run out. It refreshes coins and resets and
	/// hides its CoinsPopup, which stays hidden until 500Button shows it when there are too few
	/// coins. It then pauses time.
	/// </summary>
	public void PurchaseBulletPopup ()
	{
		GameObject bullets = TransitionManager.SetActive ("Canvas", null, "Canvas", null, GameScreen.Bullet);
		bullets.GetComponent<CoinReload> ().Reload ();
		bullets.transform.Find ("CoinsPopup").GetComponent<FadeOut> ().Reset ();
		bullets.transform.Find ("CoinsPopup").gameObject.SetActive (false);
		TransitionManager.TimePause ();
	}

	/// <summary>
	/// Opens the Loading screen and sets its sceneName from the CurrentScene preference.
	/// LakeUnlocked and JungleLocked are where this code writes that key.
	/// </summary>
	public void ProcessInterstitial()
	{
		TransitionManager.SetActive ("Canvas", null, "Canvas", null, GameScreen.Loading);
		TransitionManager.GetChild ("Canvas", GameScreen.Loading).GetComponent<Loading> ().sceneName = PlayerPrefs.GetString ("CurrentScene");
	}

	/// <summary>
	/// Clears duck state before a new infinity round. It destroys objects tagged DuckGroup and
	/// Duck, zeroes the static ActivityCrow.WarningCounter, resets each object tagged Other through
	/// its ActivityCrow (each must carry one) and resets the DuckManager. Destroy takes effect at
	/// the end of the frame, so these objects still exist when StartInfinity runs right after.
	/// </summary>
	public void ResetInfinity()
	{
		GameObject[] groups = GameObject.FindGameObjectsWithTag("DuckGroup");
		if(groups.Length > 0)
		{
			for(int counter = 0;counter < groups.Length; counter++)
			{
				Destroy(groups[counter]);
			}
		}
		
		GameObject[] ducks = GameObject.FindGameObjectsWithTag("Duck");
		if(ducks.Length > 0)
		{
			for(int counter = 0;counter < ducks.Length; counter++)
			{
				Destroy(ducks[counter]);
			}
		}
		
		ActivityCrow.WarningCounter = 0;
		GameObject[] crows = GameObject.FindGameObjectsWithTag("Other");
		if (crows.Length > 0) {
			for(int counter = 0;counter < crows.Length; counter++)
			{
				crows[counter].GetComponent<ActivityCrow>().Reset();
			}
		}
		GameObject.Find("DuckManager").GetComponent<DuckManager>().Reset();
	}
	/// <summary>
	/// Old ducks and crows are cleared before StartInfinity. CurrentScreen is set to GamePlay after
	/// the Hud switch, so it reads GamePlay while the Hud is up, and time is released last.
	/// </summary>
	public void ProcessStates()
	{
		ResetInfinity();
		GameObject.Find("GamePlay").GetComponent<GamePlay>().StartInfinity();
		TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.Hud);
		TransitionManager.CurrentScreen = GameScreen.GamePlay;
		TransitionManager.GamePlay();
		TransitionManager.TimeRelease();
	}
}
