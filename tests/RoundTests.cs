/*
 * Plays rounds in the built game's wave scene S1_WaveMode and endless scene S2_InfinityMode
 * through command scripts, checking HUD texts, panels, time scale, view angles, ad events the game
 * prints and prefs left on disk. Scripts build on Launch's menu paths with short constants: Wave1
 * and Gun2Wave1 reach wave 1 with the first or the second gun, and Fire shoots once and waits. The
 * prefs command prints stored values such as AdScreen and ReturnCode, which tests look for in the
 * raw output rather than in the shows.
 */
using System.Linq;
using Xunit;
using static Launch;

/// <summary>The rounds' jobs, scenes S1_WaveMode and S2_InfinityMode.</summary>
public class RoundTests
{
	const string Wave1 = ToWaves + "click Wave1;wait 0.5;";
	/// <summary>
	/// Same path as ToWaves but choosing Weapon2Locked, so the round uses the second gun when
	/// Weapon2Unlocked is preset.
	/// </summary>
	const string Gun2Wave1 = Menu + "click StartButton;wait 0.5;click LakeUnlocked;wait 0.5;click Weapon2Locked;wait 0.5;click Wave1;wait 0.5;";
	/// <summary>
	/// Two seconds after each shot let the hit and the score settle before the next command.
	/// </summary>
	const string Fire = "click FireButton;wait 2;";

	[Fact]
	public void WaveRoundStartsScoresHitsPassesTheWaveAndMovesOn()
	{
		var game = new Launch(Quiet);
		// Three shots clear wave 1's three ducks: time stops, GEORGIA is passed, and NextButton
		// starts wave 2 with a score of 45, that is 3 × 15, and 10 more seconds on the clock. Five
		// more shots reach 8 of 8 and pass ILLINOIS; wave 3 starts at 01:24 and counts down once
		// time runs again.
		var shows = Shows(game.Run(Wave1 + "show;" + Fire + Fire + Fire + "wait 2;show;click NextButton;wait 0.5;show;" + string.Concat(Enumerable.Repeat(Fire, 4)) + "click FireButton;wait 1.8;show;click NextButton;wait 1;show;wait 1;show"));
		Assert.Contains("scene: S1_WaveMode\nscreen: GamePlay\n", shows[0]);
		Assert.Contains("text TimeText: 01 : 04\ntext ScoreText: 0\n", shows[0]);
		Assert.Contains("text DuckText: 0/3\ntext SeasonText: SPRING\n", shows[0]);
		Assert.Contains("panels: WaveCompletedMessage\ntext WaveCompletedMessage: WAVE COMPLETED\ntext PassedText: GEORGIA\nbutton NextButton", shows[1]);
		Assert.Contains("time scale: 0\n", shows[1]);
		Assert.Contains("text TimeText: 01 : 14\ntext ScoreText: 45\n", shows[2]);
		Assert.Contains("time scale: 1\n", shows[2]);
		Assert.Contains("text DuckText: 3/8\ntext SeasonText: SUMMER\n", shows[2]);
		Assert.Contains("view: yaw 10,", shows[2]);
		Assert.Contains("text WaveCompletedMessage: WAVE COMPLETED\ntext PassedText: ILLINOIS\n", shows[3]);
		Assert.Contains("text TimeText: 01 : 24\n", shows[4]);
		Assert.Contains("text TimeText: 01 : 23\n", shows[5]);
		Assert.Contains("time scale: 1\n", shows[5]);
		Assert.Equal("2", game.Pref("LastLevelUnlocked"));
		Assert.Equal("120", game.Pref("TotalCash"));
	}

	[Fact]
	public void SixthWaveCompletesTheChampionship()
	{
		var game = new Launch([.. Quiet, "LastLevelUnlocked=5"]);
		// With waves up to 5 preset, fifteen shots on wave 6 bring LevelCompletedMessage, then
		// GameCompletedPanel 2.5 s later, and its MenuButton 3.5 s after that.
		var shows = Shows(game.Run(ToWaves + "click Wave6;wait 0.5;" + string.Concat(Enumerable.Repeat(Fire, 15)) + "show;wait 2.5;show;wait 3.5;show;click MenuButton;wait 0.5;show"));
		Assert.Contains("panels: LevelCompletedMessage\n", shows[0]);
		Assert.Contains("screen: GameCompletedPanel\n", shows[1]);
		Assert.Contains("panels: GameCompletedPanel\nbutton MenuButton: MenuButtonOff\nvolume", shows[2]);
		Assert.Contains("scene: S0_MainMenu\n", shows[3]);
		Assert.Equal("6", game.Pref("LastLevelUnlocked"));
		Assert.Equal("1", game.Pref("ChampionshipUnlocked"));
		Assert.Equal("1", game.Pref("GameOverStatus"));
	}

	[Fact]
	public void WaveTimeOutFailsThenShowsTheGameOverPanelAndItsButtons()
	{
		// Wave 1 starts at 01:04, so 65 seconds run the clock out; the game-over buttons appear
		// only 3.5 s after the panel, and no video button appears.
		var shows = Shows(new Launch(Quiet).Run(Wave1 + "wait 65;show;wait 2.5;show;wait 3.5;show"));
		Assert.Contains("panels: WaveFailedMessage\n", shows[0]);
		Assert.Contains("text FailedText: GEORGIA\n", shows[0]);
		Assert.Contains("screen: GameOverPanel\n", shows[1]);
		Assert.DoesNotContain("button RestartButton", shows[1]);
		Assert.Contains("button RestartButton: RestartButtonOff\nbutton MenuButton: MenuButtonOff\n", shows[2]);
		Assert.DoesNotContain("VideoButton", shows[2]);
	}

	[Fact]
	public void EndlessRoundSendsDuckGroupsThatAreShotLandedAndReplaced()
	{
		var game = new Launch([.. Quiet, "Map2Unlocked=1"]);
		// After the 2 second wait the endless clock reads 02:28, so it started at 02:30. One hit
		// scores 15 and sets a duck falling; the whistle hides its button and leaves GroupDuck1 at
		// height 0, and 22 s later a new group flies at a height between 1 and 39.
		var shows = Shows(game.Run(ToStates + "click State (2);wait 2;show;" + Fire + "show;click WhistleButton;wait 3;show;wait 22;show"));
		Assert.Contains("scene: S2_InfinityMode\n", shows[0]);
		Assert.Contains("text TimeText: 02 : 28\n", shows[0]);
		Assert.Contains("view: yaw 10,", shows[0]);
		Assert.InRange(Duck(shows[0], "GroupDuck1")[0], 800, 900);
		Assert.Contains("text ScoreText: 15\n", shows[1]);
		Assert.Contains(" falling\n", shows[1]);
		Assert.DoesNotContain("WhistleButton", shows[2]);
		Assert.Equal(0, Duck(shows[2], "GroupDuck1")[1]);
		float[] next = Duck(shows[3], "GroupDuck1");
		Assert.InRange(next[1], 1, 39);
		Assert.DoesNotContain(" falling\n", shows[3]);
		Assert.Equal("15", game.Pref("TotalScore"));
	}

	[Fact]
	public void EndlessRoundEndsOnTimeAndRestartsThroughAnAd()
	{
		var game = new Launch([.. Quiet, "Map2Unlocked=1"]);
		// 150.5 seconds end the 150 second round; restarting from the game-over panel and from
		// pause each store their own AdScreen.
		var output = game.Run(ToStates + "click State (1);wait 150.5;show;wait 2.5;show;wait 3.5;click RestartButton;wait 0.5;prefs;show;click PauseButton;wait 0.5;click RestartButton;wait 0.5;prefs");
		var shows = Shows(output);
		Assert.Contains("panels: WaveFailedMessage\n", shows[0]);
		Assert.Contains("screen: GameOverPanel\n", shows[1]);
		Assert.Contains("AdScreen = InfinityFailRestart\n", output);
		Assert.Contains("scene: S2_InfinityMode\nscreen: GamePlay\n", shows[2]);
		Assert.Contains("AdScreen = InfinityPauseRestart\n", output);
	}

	[Fact]
	public void PauseResumeClaimStandsAndRestartOrMenuWithoutAnAd()
	{
		var game = new Launch(Quiet);
		// INTERSTITIAL_AD_UNIT is set empty, so no interstitial is shown and restart and menu act
		// at once. Claiming the reward gives 10 coins and hides its button; key P sets the view to
		// yaw 10, while the restarted round starts at yaw 0.
		var output = game.Run(Wave1 + "click PauseButton;wait 0.5;show;click ClaimRewardButton;wait 0.5;show;click ResumeButton;wait 0.5;show;key P;show;click PauseButton;wait 0.5;click RestartButton;wait 0.5;show;click PauseButton;wait 0.5;click MenuFromPauseButton;wait 0.5;show", "INTERSTITIAL_AD_UNIT=");
		var shows = Shows(output);
		Assert.Contains("screen: PausedPanel\n", shows[0]);
		Assert.Contains("time scale: 0\n", shows[0]);
		Assert.Contains("text CoinsText: 10\n", shows[1]);
		Assert.DoesNotContain("ClaimRewardButton", shows[1]);
		Assert.Contains("panels: HudPanel\n", shows[2]);
		Assert.Contains("time scale: 1\n", shows[2]);
		Assert.Contains("view: yaw 10,", shows[3]);
		Assert.Contains("scene: S1_WaveMode\nscreen: GamePlay\n", shows[4]);
		Assert.Contains("view: yaw 0,", shows[4]);
		Assert.Contains("scene: S0_MainMenu\n", shows[5]);
		Assert.DoesNotContain("interstitial shown", output);
	}

	[Fact]
	public void PauseOpensWaveOrStateSelectionAfterAnAdOrAtOnceAndItsButtonsPlayInPlace()
	{
		const string Selection = "click PauseButton;wait 0.5;click WaveSelectionButton;wait 0.5;";
		var game = new Launch([.. Quiet, "LastLevelUnlocked=1"]);
		// With ads on, the selection opens after an interstitial and ReturnCode=1, over the HUD.
		// With waves up to 1 unlocked, GamePlayWave3 answers Locked while GamePlayWave2 starts
		// wave 2 in the same scene.
		var output = game.Run(Wave1 + Selection + "prefs;show;click GamePlayWave3;wait 0.5;show;click GamePlayWave2;wait 0.5;show;" + Selection + "click MenuButton;wait 0.5;prefs;show");
		var shows = Shows(output);
		Assert.Contains("> click WaveSelectionButton\nAds: interstitial shown\n", output);
		Assert.Contains("ReturnCode = 1\n", output);
		Assert.Contains("screen: WaveSelectionPanel\npanels: HudPanel, WaveSelectionPanel\n", shows[0]);
		Assert.Contains("text LockedWaveInfo: Locked\n", shows[1]);
		Assert.Contains("screen: GamePlay\n", shows[2]);
		Assert.Contains("text DuckText: 3/8\ntext SeasonText: SUMMER\n", shows[2]);
		Assert.Contains("AdScreen = WaveMapMenu\n", output);
		Assert.Contains("scene: S0_MainMenu\n", shows[3]);
		var endless = new Launch([.. Quiet, "Map2Unlocked=1"]);
		// With ads off the state selection opens at once with time still running, and
		// GamePlayState (3) starts at yaw 20 and stores StateLevel=3.
		shows = Shows(endless.Run(ToStates + "click State (1);wait 0.5;" + Selection + "show;click GamePlayState (3);wait 0.5;show", "INTERSTITIAL_AD_UNIT="));
		Assert.Contains("screen: InfinitySelectionPanel\npanels: HudPanel, InfinitySelectionPanel\n", shows[0]);
		Assert.Contains("time scale: 1\n", shows[0]);
		Assert.Contains("scene: S2_InfinityMode\nscreen: GamePlay\n", shows[1]);
		Assert.Contains("view: yaw 20,", shows[1]);
		Assert.Equal("3", endless.Pref("StateLevel"));
	}

	[Fact]
	public void SecondGunWithoutBulletsOpensThePurchasePanelThenSwitchesBack()
	{
		var game = new Launch([.. Quiet, "Weapon2Unlocked=1", "TotalCash=300"]);
		// Without rounds for the second gun the purchase panel opens at once; 300 coins are short
		// of the 500 button, the billing answer is not paid, and time stays stopped until
		// GunSwitchButton returns to the first gun.
		var output = game.Run(Gun2Wave1 + "show;click 500Button;wait 0.5;show;click BuyBulletsButton;wait 0.5;show;click GunSwitchButton;wait 0.5;show");
		var shows = Shows(output);
		Assert.Contains("screen: BulletPurchasePanel\n", shows[0]);
		Assert.Contains("text CoinsPopup: Not enough coins\n", shows[1]);
		Assert.Contains("time scale: 0\n", shows[1]);
		Assert.Contains("Billing: duck_hunting_multi_shot_gun_bullets not paid", output);
		Assert.Contains("time scale: 0\n", shows[2]);
		Assert.Contains("panels: HudPanel\n", shows[3]);
		Assert.DoesNotContain("BulletsText", shows[3]);
		Assert.Equal("0", game.Pref("CurrentWeapon"));
	}

	[Fact]
	public void SecondGunRoundsAreGrantedShotRefilledAndKeptForTheNextRound()
	{
		var game = new Launch([.. Quiet, "Weapon2Unlocked=1", "AmmoClip=100", "TotalCash=600"]);
		var shows = Shows(game.Run(Gun2Wave1 + "show;click FireButton;wait 0.3;show"));
		// AmmoClip=100 fills the gun with 5 and keeps 95 in GunClip; a shot leaves 4 / 95, which
		// the next launch shows again.
		Assert.Contains("text BulletsText: 5 / 95\n", shows[0]);
		Assert.Contains("text BulletsText: 4 / 95\n", shows[1]);
		Assert.Equal("95", game.Pref("GunClip"));
		Assert.Contains("text BulletsText: 4 / 95\n", Shows(game.Run(Gun2Wave1 + "show"))[0]);
		var odd = new Launch([.. Quiet, "Weapon2Unlocked=1", "GunAmmoIn=2", "GunClip=13"]);
		odd.Run(Gun2Wave1);
		// GunAmmoIn=2 and GunClip=13 make 15 rounds; topping the gun up to 5 takes 3, leaving 10
		// in the clip.
		Assert.Equal("10", odd.Pref("GunClip"));
		var empty = new Launch([.. Quiet, "Weapon2Unlocked=1", "TotalCash=600", "GunAmmoIn=1", "GunClip=3"]);
		// One loaded plus three in the clip allow four shots, after which the purchase panel
		// opens; 500 coins out of 600 buy 100 rounds into the clip and leave 100.
		shows = Shows(empty.Run(Gun2Wave1 + "click FireButton;wait 0.3;click FireButton;wait 0.3;click FireButton;wait 0.3;click FireButton;wait 0.3;show;click 500Button;wait 0.5;show"));
		Assert.Contains("screen: BulletPurchasePanel\n", shows[0]);
		Assert.Contains("text BulletsText: 0 / 100\n", shows[1]);
		Assert.Equal("100", empty.Pref("TotalCash"));
	}

	[Fact]
	public void BannerShowsInMenusAndInterstitialsLeadToRestartOrMenu()
	{
		var game = new Launch(Quiet);
		// With ads on, restart and menu from pause each show an interstitial, two in all, and the
		// menu one stores ReturnCode=4.
		var output = game.Run(Wave1 + "click PauseButton;wait 0.5;click RestartButton;wait 0.5;prefs;show;click PauseButton;wait 0.5;click MenuFromPauseButton;wait 0.5;prefs;show");
		var shows = Shows(output);
		Assert.True(output.IndexOf("Ads: banner shown") < output.IndexOf("Ads: banner hidden"));
		Assert.Contains("AdScreen = WavePauseRestart\n", output);
		Assert.Contains("scene: S1_WaveMode\nscreen: GamePlay\n", shows[0]);
		Assert.Contains("AdScreen = WavePauseMenu\n", output);
		Assert.Contains("ReturnCode = 4\n", output);
		Assert.Contains("scene: S0_MainMenu\n", shows[1]);
		Assert.Equal(2, output.Split("Ads: interstitial shown").Length - 1);
	}

	[Fact]
	public void GameOverButtonsShowAnInterstitialBeforeRestartOrMenu()
	{
		var game = new Launch(Quiet);
		// 71 seconds cover the 64 second wave and the 2.5 s and 3.5 s delays before the game-over
		// buttons appear.
		var output = game.Run(Wave1 + "wait 71;click RestartButton;wait 0.5;prefs;show;wait 71;click MenuButton;wait 0.5;prefs;show");
		var shows = Shows(output);
		Assert.Contains("AdScreen = WaveFailRestart\n", output);
		Assert.Contains("scene: S1_WaveMode\nscreen: GamePlay\n", shows[0]);
		Assert.Contains("AdScreen = WaveFailMenu\n", output);
		Assert.Contains("scene: S0_MainMenu\n", shows[1]);
	}

	[Fact]
	public void DragTurnsTheViewWithinItsLimitsRelativeToTheStand()
	{
		// The round starts at yaw 0 and pitch 0, so the first drag lands at 30, 10. Yaw stops at
		// 60 and pitch at 30 however far the drag goes; after key P sets yaw 10, a drag of -20
		// lands at -10.
		var shows = Shows(new Launch(Quiet).Run(Wave1 + "drag 30 10;show;drag 100 100;show;key P;show;drag -20 0;show"));
		Assert.Contains("view: yaw 30, pitch 10\n", shows[0]);
		Assert.Contains("view: yaw 60, pitch 30\n", shows[1]);
		Assert.Contains("view: yaw 10, pitch 0\n", shows[2]);
		Assert.Contains("view: yaw -10, pitch 0\n", shows[3]);
	}
}
