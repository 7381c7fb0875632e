/*
 * Runs one round in wave mode or in infinity mode. In wave mode there are six waves, and each has
 * its own wave point object, score threshold and timer. Start reads "WaveLevel" or "StateLevel"
 * from PlayerPrefs to set up the round. Update then counts down the timer, shows "CurrentScore",
 * sets up the second gun's ammo once and moves to the next wave when its threshold is passed.
 * Progress is kept in PlayerPrefs. "WavePoints" is the current wave, "LastLevelUnlocked" is the
 * highest wave reached, and "GameOverStatus" picks the completed panel over the game over panel
 * once TransitionManager reports Finished.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
	public Image gameCompletedText;
	public Text coins;
	public Text score;
	public Text bullets;
	public Text time; 
	/// <summary>
	/// Seconds left in the round. The value 55 is replaced in Awake, and again by StartWaveN or
	/// StartInfinity in Start. Update lowers it every frame, and reaching zero triggers Fail.
	/// </summary>
	private float elapsed = 55f;
	public GameObject wavePoint1;
	public GameObject wavePoint2;
	public GameObject wavePoint3;
	public GameObject wavePoint4;
	public GameObject wavePoint5;
	public GameObject wavePoint6;
	public GameObject rewardpopup;
	public Text DuckText;
	private int totalDucks;
	bool executeOnce = true;
	public GunHanddle gunHandle;
	public bool waveMode;
	public int changePositionAfterKill;
	/// <summary>
	/// Stays true until the first frame that runs with weapon 1. The ammo refill and the empty-gun
	/// popup check therefore run once per round, not every frame.
	/// </summary>
	bool initialized = true;
	public GameObject gun2Bullet;
	public GameObject gun2PowerBullet;
	public GameObject gun1Cover;
	public GameObject gun2Cover;
	public Text passedText;
	public Text failedText;
	[Header ("Season Name and Images")]
	public string[] seasonName;
	public Sprite[] seasonImg;
	public Image seasonImage;
	public Text seasonText;
	
	public void IncrementElapsedTimeBy(float value)
	{
		// Adds value to the remaining seconds, and the HUD clock shows the change on the next
		// Update.
		elapsed += value;
	}

	void Awake()
	{
		// These are defaults only. StartWaveN and StartInfinity overwrite elapsed in Start with
		// the time for the chosen wave or state.
		if(waveMode)
		{
			elapsed = 65;
		}
		else
		{
			elapsed = 150;
		}
	}

    void Start()
	{			
		TransitionManager.CurrentScreen = GameScreen.GamePlay;

		Bird.WarningCounter = 0;

		// Variable.Reset runs before the StartWaveN calls below.
		Variable.Reset();
		// Each round counts one play, which MainMenu reads for its rate and social panels.
		PlayerPrefs.SetInt("Played", PlayerPrefs.GetInt("Played") + 1);
		SimpleGoogleAdmobScript.Instance.HideBanner();
		SimpleGoogleAdmobScript.Instance.LoadInterstitial();
		// A "WaveLevel" outside 1–6 calls no StartWaveN, so "WavePoints", "CurrentScore" and the
		// wave point objects keep whatever they already held.
		if(waveMode)
		{
			int waveLevel = PlayerPrefs.GetInt("WaveLevel");
			if(waveLevel==1)
			{
				StartWave1();
			}
			else if(waveLevel==2)
			{
				StartWave2();
			}
			else if(waveLevel==3)
			{
				StartWave3();
			}
			else if(waveLevel==4)
			{
				StartWave4();
			}
			else if(waveLevel==5)
			{
				StartWave5();
			}
			else if(waveLevel==6)
			{
				StartWave6();
			}
			// Update rewrites passedText with the name of each wave as it is passed.
			passedText.text = "GEORGIA";
		}
		else
		{
			StartInfinity();
		}
		TransitionManager.GamePlay();
		// UpdateDuckUI and SetSeasonName read the "WavePoints" value that StartWaveN has just
		// written, so they must run after the wave setup above.
		if(waveMode)
		{
			UpdateDuckUI();
			SetSeasonName();
		}
	}

	public void showvideoad()
	{
	}
	
	public void claimreward()
	{
			// Adds 10 to "TotalCash", then makes the first CoinReload found redraw before the
			// popup closes.
			PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 10);
			CoinReload coinReload = FindObjectOfType<CoinReload> ();
			coinReload.Reload ();
			rewardpopup.SetActive (false);
	}

	public void PurchaseBulletPopup()
	{
		// Opens the bullet purchase panel and reloads its CoinReload so the coin count shown is
		// current, then pauses time while the menu is up.
		TransitionManager.SetActive ("Canvas", null, "Canvas", null, GameScreen.Bullet).GetComponent<CoinReload>().Reload();
		TransitionManager.TimePause ();
		TransitionManager.Menu ();
	}

    void Update()
    {
		if(TransitionManager.Started)
		{
			elapsed -= Time.deltaTime;
			// Shows whole minutes and seconds. For example, elapsed 75.4 gives (int)(75.4/60) = 1
			// and (int)(75.4%60) = 15, so "01 : 15".
			time.text = ((int)(elapsed/60)).ToString("00")+" : "+((int)(elapsed%60)).ToString("00");
			if(waveMode)
			{
				coins.text = PlayerPrefs.GetInt("CurrentScore").ToString();
			}
			else
			{
				score.text = PlayerPrefs.GetInt("CurrentScore").ToString();
			}
			// Weapon 1 is the second entry of GunHanddle.Guns, the only gun here that shows an
			// ammo counter.
			if( PlayerPrefs.GetInt("CurrentWeapon") == 1)
			{
				if(initialized)
				{
					Variable.LoadBullets();
					// A stored "AmmoClip" key refills the second gun to AmmoIn 5 and Clip 95. The
					// key is then deleted and the bullets saved, so the refill happens once.
					if(PlayerPrefs.HasKey("AmmoClip"))
					{
						GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Guns[1].Clip = 95;
						GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Guns[1].AmmoIn = 5;
						PlayerPrefs.DeleteKey("AmmoClip");
						Variable.SaveBullets();
					}
					// If both the clip and the loaded ammo are empty when the round starts, the
					// bullet purchase popup opens before play.
					if((GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Guns[1].Clip <= 0 && GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Guns[1].AmmoIn <= 0))
					{
						PurchaseBulletPopup();
					}
					initialized = false;
				}
				gun2Cover.SetActive(true);
				bullets.transform.parent.gameObject.SetActive(true);
				// Reads loaded ammo first, so a full refill shows "5 / 95".
				bullets.text = gunHandle.CurrentGun.AmmoIn.ToString() + " / " + gunHandle.CurrentGun.Clip.ToString();
			}
			else if(PlayerPrefs.GetInt("CurrentWeapon") == 0)
			{
				gun1Cover.SetActive(true);
				bullets.transform.parent.gameObject.SetActive(false);
			}

			// Clamping to zero keeps the clock from showing negative time before Fail hides the
			// HUD.
			if (elapsed <= 0)
			{
				elapsed = 0;
				Fail ();
			}

			// Wave Win/Lose Mode
			if(waveMode)
			{
				// Each block needs both the score threshold and the matching "WavePoints". The
				// block then raises "WavePoints", so it cannot fire again on the next frame. The
				// starting scores in StartWaveN (0, 45, 120, 225, 375, 555) sit just above the
				// previous threshold (40, 115, 220, 370, 550), so a wave started from selection
				// begins past the earlier checks.
				if (PlayerPrefs.GetInt("CurrentScore") > 40 && PlayerPrefs.GetInt("WavePoints") == 1) 
				{
					TransitionManager.GetChild("Canvas",GameScreen.Hud).SetActive(false);
					passedText.text = "GEORGIA";
					TransitionManager.GetChild("Canvas","WaveCompletedMessage").SetActive(true);
					TransitionManager.Menu();
					// Invoke counts scaled time, so PauseTime runs after one second of play. It
					// pauses only if TransitionManager.Started is false by then.
					Invoke("PauseTime", 1.0f);
					// This matches the 75 seconds that StartWave2 would set, so the next wave gets
					// the same time either way.
					elapsed=75;
					wavePoint1.SetActive(false);
					TransitionManager.SetActiveChildren(wavePoint1,true);
					wavePoint2.SetActive(true);
					wavePoint3.SetActive(false);
					wavePoint4.SetActive(false);
					wavePoint5.SetActive(false);
					wavePoint6.SetActive(false);
					PlayerPrefs.SetInt("WavePoints",PlayerPrefs.GetInt("WavePoints") + 1);
					// The unlock rises only from the value just below it. If "LastLevelUnlocked"
					// is already 3, passing wave 1 again leaves it at 3.
					if (PlayerPrefs.GetInt("LastLevelUnlocked") == 0) {
						PlayerPrefs.SetInt ("LastLevelUnlocked", 1);
					}
					PlayerPrefs.Save();
				}

				if(PlayerPrefs.GetInt("CurrentScore") > 115 && PlayerPrefs.GetInt("WavePoints") == 2)
				{
					TransitionManager.GetChild("Canvas",GameScreen.Hud).SetActive(false);
					passedText.text = "ILLINOIS";
					TransitionManager.GetChild("Canvas","WaveCompletedMessage").SetActive(true);
					TransitionManager.Menu();
					Invoke("PauseTime", 0.5f);
					elapsed=85;
					wavePoint1.SetActive(false);
					wavePoint2.SetActive(false);
					wavePoint3.SetActive(true);
					wavePoint4.SetActive(false);
					wavePoint5.SetActive(false);
					wavePoint6.SetActive(false);
					PlayerPrefs.SetInt("WavePoints",PlayerPrefs.GetInt("WavePoints") + 1);
					if (PlayerPrefs.GetInt("LastLevelUnlocked") == 1) {
						PlayerPrefs.SetInt ("LastLevelUnlocked", 2);
					}
					PlayerPrefs.Save();
				}

				if(PlayerPrefs.GetInt("CurrentScore") > 220 && PlayerPrefs.GetInt("WavePoints") == 3)
				{
					TransitionManager.GetChild("Canvas",GameScreen.Hud).SetActive(false);
					passedText.text = "INDIANA";
					TransitionManager.GetChild("Canvas","WaveCompletedMessage").SetActive(true);
					TransitionManager.Menu();
					Invoke("PauseTime", 0.5f);
					elapsed=85;
					wavePoint1.SetActive(false);
					wavePoint2.SetActive(false);
					wavePoint3.SetActive(false);
					wavePoint4.SetActive(true);
					wavePoint5.SetActive(false);
					wavePoint6.SetActive(false);
					PlayerPrefs.SetInt("WavePoints",PlayerPrefs.GetInt("WavePoints") + 1);
					if (PlayerPrefs.GetInt("LastLevelUnlocked") == 2) {
						PlayerPrefs.SetInt ("LastLevelUnlocked", 3);
					}
					PlayerPrefs.Save();
				}

				if(PlayerPrefs.GetInt("CurrentScore") > 370 && PlayerPrefs.GetInt("WavePoints") == 4)
				{
					TransitionManager.GetChild("Canvas",GameScreen.Hud).SetActive(false);
					passedText.text = "IOWA";
					TransitionManager.GetChild("Canvas","WaveCompletedMessage").SetActive(true);
					TransitionManager.Menu();
					Invoke("PauseTime", 0.5f);
					elapsed=95;
					wavePoint1.SetActive(false);
					wavePoint2.SetActive(false);
					wavePoint3.SetActive(false);
					wavePoint4.SetActive(false);
					wavePoint5.SetActive(true);
					wavePoint6.SetActive(false);
					PlayerPrefs.SetInt("WavePoints",PlayerPrefs.GetInt("WavePoints") + 1);
					if (PlayerPrefs.GetInt("LastLevelUnlocked") == 3) {
						PlayerPrefs.SetInt ("LastLevelUnlocked", 4);
					}
					PlayerPrefs.Save();
				}

				if(PlayerPrefs.GetInt("CurrentScore") > 550 && PlayerPrefs.GetInt("WavePoints") == 5)
				{
					TransitionManager.GetChild("Canvas",GameScreen.Hud).SetActive(false);
					passedText.text = "KENSAS";
					TransitionManager.GetChild("Canvas","WaveCompletedMessage").SetActive(true);
					TransitionManager.Menu();
					Invoke("PauseTime", 0.5f);
					elapsed=115;
					wavePoint1.SetActive(false);
					wavePoint2.SetActive(false);
					wavePoint3.SetActive(false);
					wavePoint4.SetActive(false);
					wavePoint5.SetActive(false);
					wavePoint6.SetActive(true);
					PlayerPrefs.SetInt("WavePoints",PlayerPrefs.GetInt("WavePoints") + 1);
					if (PlayerPrefs.GetInt("LastLevelUnlocked") == 4) {
						PlayerPrefs.SetInt ("LastLevelUnlocked", 5);
					}
					PlayerPrefs.Save();
				}

				// "LastLevelUnlocked" is set to 6 every time this wave is passed. "GameOverStatus"
				// is set to 1 only while "ChampionshipUnlocked" is absent, and the Finished branch
				// reads it to choose the completed panel. Raising "WavePoints" to 7 matches none
				// of the blocks, so this runs once.
				if(PlayerPrefs.GetInt("CurrentScore") > 775 && PlayerPrefs.GetInt("WavePoints") == 6)
				{
					PlayerPrefs.SetInt("LastLevelUnlocked", 6);
					PlayerPrefs.Save();

					if(!PlayerPrefs.HasKey("ChampionshipUnlocked")) {
						PlayerPrefs.SetInt ("GameOverStatus", 1);
						PlayerPrefs.Save();
						PlayerPrefs.SetInt ("ChampionshipUnlocked", 1);
						PlayerPrefs.Save();
					}
					elapsed=135;
					wavePoint1.SetActive(true);
					wavePoint2.SetActive(true);
					wavePoint3.SetActive(true);
					PlayerPrefs.SetInt("WavePoints",PlayerPrefs.GetInt("WavePoints") + 1);
					PlayerPrefs.Save();
					TransitionManager.GetChild("Canvas",GameScreen.Hud).SetActive(false);
					TransitionManager.GetChild("Canvas","LevelCompletedMessage").SetActive(true);
				}
			}
		}

		// A "GameOverStatus" of 0 shows the game over panel and any other value shows the
		// completed panel. The FadeOut messages are reset so they can play again in the next
		// round.
		if(TransitionManager.Finished)
		{
			TransitionManager.SetActive ("Canvas", null, "Canvas", null, PlayerPrefs.GetInt("GameOverStatus") == 0 ? GameScreen.GameOver : GameScreen.Completed);
			TransitionManager.Menu ();
			if(waveMode)
			{
				TransitionManager.GetChild("Canvas","WaveCompletedMessage").GetComponent<FadeOut>().Reset();
				TransitionManager.GetChild("Canvas","WaveFailedMessage").GetComponent<FadeOut>().Reset();
				TransitionManager.GetChild("Canvas","LevelCompletedMessage").GetComponent<FadeOut>().Reset();
			}
			else
			{
				TransitionManager.GetChild("Canvas","WaveFailedMessage").GetComponent<FadeOut>().Reset();
				TransitionManager.GetChild("Canvas","DucksApproachingMessage").GetComponent<FadeOut>().Reset();
				TransitionManager.GetChild("Canvas","WarningInfo").GetComponent<FadeOut>().Reset();
				print("Running");
			}
		}
    }

	public void Pass()
	{   
		// Save writes "GameOverStatus" to storage before TransitionManager.GameOver.
		PlayerPrefs.SetInt ("GameOverStatus", 1);
		PlayerPrefs.Save();
		TransitionManager.GameOver ();
	}

	public void Fail()
	{
		// For waveMode
		if(waveMode)
		{
			// failedText gets the name of the current wave. A "WavePoints" outside 1–6, including
			// the 7 set after the last wave, leaves the text unchanged.
			TransitionManager.GetChild("Canvas",GameScreen.Hud).SetActive(false);
			if(PlayerPrefs.GetInt("WavePoints") == 1)
			{
				failedText.text = "GEORGIA";
			}
			if(PlayerPrefs.GetInt("WavePoints") == 2)
			{
				failedText.text = "ILLINOIS";
			}
			if(PlayerPrefs.GetInt("WavePoints") == 3)
			{
				failedText.text = "INDIANA";
			}
			if(PlayerPrefs.GetInt("WavePoints") == 4)
			{
				failedText.text = "IOWA";
			}
			if(PlayerPrefs.GetInt("WavePoints") == 5)
			{
				failedText.text = "KENSAS";
			}
			if(PlayerPrefs.GetInt("WavePoints") == 6)
			{
				failedText.text = "KENTUCKY";
			}
		}

		// In infinity mode only these two lines run. The HUD is hidden and the failure message is
		// shown.
		TransitionManager.GetChild("Canvas",GameScreen.Hud).SetActive(false);
		TransitionManager.GetChild("Canvas","WaveFailedMessage").SetActive(true);
	}


	void OnApplicationQuit()
	{
		Variable.SaveBullets();
	}

	void PauseTime()
	{
		// Pauses only when TransitionManager.Started is false at call time. Invoke calls this by
		// name, so renaming the method breaks that call.
		if(!TransitionManager.Started)
			TransitionManager.TimePause ();
	}

	/// <summary>
	/// Every StartWaveN follows the same pattern. It writes "WavePoints", the starting score and
	/// the timer, shows only its own wave point and moves the player to position N minus 1.
	/// </summary>
	public void StartWave1()
	{
		PlayerPrefs.SetInt("WavePoints",1);
		PlayerPrefs.SetInt("CurrentScore",0);
		PlayerPrefs.Save();
		elapsed = 65f; 
		wavePoint1.SetActive(true);
		TransitionManager.SetActiveChildren(wavePoint1,true);
		wavePoint2.SetActive(false);
		wavePoint3.SetActive(false);
		wavePoint4.SetActive(false);
		wavePoint5.SetActive(false);
		wavePoint6.SetActive(false);
		GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition(0);
		passedText.text = "GEORGIA";
	}

	public void StartWave2()
	{
		PlayerPrefs.SetInt("WavePoints",2);
		PlayerPrefs.SetInt("CurrentScore",45);
		PlayerPrefs.Save();
		elapsed = 75f; 
		wavePoint1.SetActive(false);
		wavePoint2.SetActive(true);
		TransitionManager.SetActiveChildren(wavePoint2,true);
		wavePoint3.SetActive(false);
		wavePoint4.SetActive(false);
		wavePoint5.SetActive(false);
		wavePoint6.SetActive(false);
		GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition(1);
	}

	public void StartWave3()
	{
		PlayerPrefs.SetInt("WavePoints",3);
		PlayerPrefs.SetInt("CurrentScore",120);
		PlayerPrefs.Save();
		elapsed = 85f; 
		wavePoint1.SetActive(false);
		wavePoint2.SetActive(false);
		wavePoint3.SetActive(true);
		TransitionManager.SetActiveChildren(wavePoint3,true);
		wavePoint4.SetActive(false);
		wavePoint5.SetActive(false);
		wavePoint6.SetActive(false);
		GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition(2);
	}

	public void StartWave4()
	{
		PlayerPrefs.SetInt("WavePoints",4);
			PlayerPrefs.SetInt("CurrentScore",225);
		PlayerPrefs.Save();
		elapsed = 85f; 
		wavePoint1.SetActive(false);
		wavePoint2.SetActive(false);
		wavePoint3.SetActive(false);
		wavePoint4.SetActive(true);
		TransitionManager.SetActiveChildren(wavePoint4,true);
		wavePoint5.SetActive(false);
		wavePoint6.SetActive(false);
		GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition(3);
	}

	public void StartWave5()
	{
		PlayerPrefs.SetInt("WavePoints",5);
		PlayerPrefs.SetInt("CurrentScore",375);
		PlayerPrefs.Save();
		elapsed = 95f; 
		wavePoint1.SetActive(false);
		wavePoint2.SetActive(false);
		wavePoint3.SetActive(false);
		wavePoint4.SetActive(false);
		wavePoint5.SetActive(true);
		TransitionManager.SetActiveChildren(wavePoint5,true);
		wavePoint6.SetActive(false);
		GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition(4);
	}

	public void StartWave6()
	{
		PlayerPrefs.SetInt("WavePoints",6);
		PlayerPrefs.SetInt("CurrentScore",555);
		PlayerPrefs.Save();
		elapsed = 115f; 
		wavePoint1.SetActive(false);
		wavePoint2.SetActive(false);
		wavePoint3.SetActive(false);
		wavePoint4.SetActive(false);
		wavePoint5.SetActive(false);
		wavePoint6.SetActive(true);
		TransitionManager.SetActiveChildren(wavePoint6,true);
		GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition(5);
	}
	
	/// <summary>
	/// In wave mode this checks Variable.WaveKilled for an exact match with the wave's count (2, 4,
	/// 6, 9, 11 or 14), so any count past that returns false. In infinity mode it asks the current
	/// DuckBehaviour group.
	/// </summary>
	public bool IsLastDuck()
	{
		if(waveMode)
		{
			int wave = PlayerPrefs.GetInt("WavePoints");
			if(wave == 1)
			{
				if(Variable.WaveKilled == 2)
					return true;
			}
			if(wave == 2)
			{
				if(Variable.WaveKilled == 4)
					return true;
			}
			if(wave == 3)
			{
				if(Variable.WaveKilled == 6)
					return true;
			}
			if(wave == 4)
			{
				if(Variable.WaveKilled == 9)
					return true;
			}
			if(wave == 5)
			{
				if(Variable.WaveKilled == 11)
					return true;
			}
			if(wave == 6)
			{
				if(Variable.WaveKilled == 14)
					return true;
			}
		}
		else
		{	
			if(GameObject.Find("DuckManager").GetComponent<DuckManager>().CurrentDuckGroup.GetComponent<DuckBehaviour>().IsLastDuck())
			{
				return true;	
			}	
		}
		
		return false;
	}
    
    //------------------Infinity Mode-------------------
    public void StartInfinity()
    {
		// Each infinity round starts from a score of 0.
		PlayerPrefs.SetInt("CurrentScore",0);
		PlayerPrefs.Save();
		elapsed = 150f;
		int state = PlayerPrefs.GetInt("StateLevel");
		// States 1–4 map to positions 0–3, so state 3 gives position 2. Higher states pick 0–3 at
		// random, because the int overload of Random.Range excludes 4. An unset "StateLevel" reads
		// as 0 and passes -1.
		if(state <= 4)
			GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition(state - 1);
		else
			GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition(UnityEngine.Random.Range(0, 4));
		// The kill limit grows by 10 per state, so state 3 gives 30.
		Variable.KillLimit = state * 10;
    }

    /// <summary>
    /// Opens the wave or state selection panel through Google's ReturnCode 1 or 3: after an
    /// interstitial when one is loaded, else at once.
    /// </summary>
    public void ShowWaveSelectionPanel()
    {
		PlayerPrefs.SetInt("ReturnCode", waveMode ? 1 : 3);
		if (SimpleGoogleAdmobScript.Instance.IsInterstitialLoaded())
			SimpleGoogleAdmobScript.Instance.ShowInterstitial();
		else
			SimpleGoogleAdmobScript.Instance.GetComponent<Google>().Admob_AdCompleted(this, EventArgs.Empty);
    }

	public void ResetWave1()
	{
		// Each ResetWaveN resets only the WavePoint component on its own wave point object.
		wavePoint1.GetComponent<WavePoint>().Reset();
	}

	public void ResetWave2()
	{
		wavePoint2.GetComponent<WavePoint>().Reset();
	}

	public void ResetWave3()
	{
		wavePoint3.GetComponent<WavePoint>().Reset();
	}

	public void ResetWave4()
	{
		wavePoint4.GetComponent<WavePoint>().Reset();
	}

	public void ResetWave5()
	{
		wavePoint5.GetComponent<WavePoint>().Reset();
	}

	public void ResetWave6()
	{
		wavePoint6.GetComponent<WavePoint>().Reset();
	}

	/// <summary>
	/// totalDucks keeps its previous value when "WavePoints" is outside 1–6.
	/// </summary>
	public void UpdateDuckUI()
	{
		if(PlayerPrefs.GetInt("WavePoints")==1)
		{
			totalDucks=3;
		}
		if(PlayerPrefs.GetInt("WavePoints")==2)
		{
			totalDucks=8;
		}
		if(PlayerPrefs.GetInt("WavePoints")==3)
		{
			totalDucks=15;
		}
		if(PlayerPrefs.GetInt("WavePoints")==4)
		{
			totalDucks=25;
		}
		if(PlayerPrefs.GetInt("WavePoints")==5)
		{
			totalDucks=38;
		}
		if(PlayerPrefs.GetInt("WavePoints")==6)
		{
			totalDucks=52;
		}
		// Shows score divided by 15 against the wave's total. For example, score 120 in wave 3
		// shows "8/15", and integer division drops any remainder.
		DuckText.text = (PlayerPrefs.GetInt("CurrentScore")/15).ToString()+"/"+totalDucks;
	}

		/// <summary>
		/// Picks the sprite and name at index "WavePoints" minus 1, so wave 1 uses entry 0. Other
		/// values change nothing.
		/// </summary>
		public void SetSeasonName()
	{
		if(PlayerPrefs.GetInt("WavePoints")==1)
		{
			seasonImage.sprite=seasonImg[0];
			seasonText.text=seasonName[0];
		}
		if(PlayerPrefs.GetInt("WavePoints")==2)
		{
			seasonImage.sprite=seasonImg[1];
			seasonText.text=seasonName[1];
		}
		if(PlayerPrefs.GetInt("WavePoints")==3)
		{
			seasonImage.sprite=seasonImg[2];
			seasonText.text=seasonName[2];
		}
		if(PlayerPrefs.GetInt("WavePoints")==4)
		{
			seasonImage.sprite=seasonImg[3];
			seasonText.text=seasonName[3];
		}
		if(PlayerPrefs.GetInt("WavePoints")==5)
		{
			seasonImage.sprite=seasonImg[4];
			seasonText.text=seasonName[4];
		}
		if(PlayerPrefs.GetInt("WavePoints")==6)
		{
			seasonImage.sprite=seasonImg[5];
			seasonText.text=seasonName[5];
		}
	}	
	
}
