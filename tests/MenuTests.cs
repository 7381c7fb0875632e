/*
 * Drives the built game through its main menu by starting it as a separate process for each Run,
 * feeding it a command script and checking the text each show prints and the PlayerPrefs file left
 * behind. Several tests call Run more than once on one Launch, so prefs written by an earlier
 * launch, such as RateUS or 5timer, decide what the next launch shows. Scripts start from Menu,
 * which waits out the splash, then click named buttons with short waits so each transition
 * finishes before the next command. A local TCP listener acts as the HTTP proxy for the game's
 * network check and is passed in through http_proxy.
 */
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using static Launch;

/// <summary>The main menu's jobs, scene S0_MainMenu.</summary>
public class MenuTests
{
	[Fact]
	public void LaunchShowsTheSplashThenTheMainMenuWithCashAndScore()
	{
		// The first show runs before the 3.5 second wait, so it catches the splash, and the preset
		// cash and score are what the menu texts then print.
		var shows = Shows(new Launch([.. Quiet, "TotalCash=120", "TotalScore=45"]).Run("show;wait 3.5;show"));
		Assert.Contains("panels: SplashPanel\n", shows[0]);
		Assert.Contains("panels: MainMenuPanel\n", shows[1]);
		Assert.Contains("text CoinsText: 120\n", shows[1]);
		Assert.Contains("text ScoreText: 45\n", shows[1]);
	}

	[Fact]
	public void BackTakesOneStepPerClickSoundAndIsIgnoredInARound()
	{
		var game = new Launch(Quiet);
		// From map selection the first Escape returns to the menu at once, but a second Escape
		// right after it does not act yet: shows[1] still reads MainMenuPanel, and ExitPanel only
		// appears after the 0.5 second wait. A further Escape closes ExitPanel, and BackButton on
		// map selection also leads back to the menu.
		var shows = Shows(game.Run(Menu + "click StartButton;wait 0.5;key Escape;show;key Escape;show;wait 0.5;show;key Escape;wait 0.5;click StartButton;wait 0.5;click BackButton;wait 0.5;show"));
		Assert.Contains("screen: MainMenuPanel\n", shows[0]);
		Assert.Contains("screen: MainMenuPanel\n", shows[1]);
		Assert.Contains("screen: ExitPanel\n", shows[2]);
		Assert.Contains("screen: MainMenuPanel\n", shows[3]);
		// Escape during play leaves the HUD as it is; the script then leaves the round through the
		// pause screen.
		var round = Shows(game.Run(ToWaves + "click Wave1;wait 0.5;key Escape;wait 0.5;show;click PauseButton;wait 0.5;key Escape;wait 0.5;click MenuFromPauseButton;wait 1;show"));
		Assert.Contains("screen: GamePlay\npanels: HudPanel\n", round[0]);
		// An Escape on the pause screen, which has no entry, is not kept for the menu.
		Assert.Contains("screen: MainMenuPanel\npanels: MainMenuPanel\n", round[1]);
	}

	[Fact]
	public void MainMenuOpensTheSocialPanelOnceThenTheRatePanelUntilAnswered()
	{
		// No Quiet prefs here, so RateUS and Social start unset and both prompts can appear.
		var game = new Launch();
		var first = game.Run(Menu + "show;click FacebookButton2;wait 0.5;show");
		Assert.Contains("panels: MainMenuPanel, SocialPanel\n", Shows(first)[0]);
		Assert.Contains("Facebook: login", first);
		Assert.Contains("panels: MainMenuPanel\n", Shows(first)[1]);
		// The second launch on the same folder finds Social stored by the first, so it shows
		// RatePanel instead; Ratenothanks stores RateUS=1, and the third launch shows neither
		// prompt.
		var second = Shows(game.Run(Menu + "show;click Ratenothanks;wait 0.5;show"));
		Assert.Contains("panels: MainMenuPanel, RatePanel\n", second[0]);
		Assert.Contains("panels: MainMenuPanel\n", second[1]);
		Assert.Equal("1", game.Pref("RateUS"));
		Assert.Contains("panels: MainMenuPanel\n", Shows(game.Run(Menu + "show"))[0]);
		// One full round trip: start, pick the lake map and the first weapon, play wave 1, then
		// leave through pause back to the menu.
		const string Round = "click StartButton;wait 0.5;click LakeUnlocked;wait 0.5;click Weapon1Button;wait 0.5;click Wave1;wait 0.5;click PauseButton;wait 0.5;click MenuFromPauseButton;wait 1;";
		// played[0] follows the first return to the menu and played[1] the fifth; only the fifth
		// brings RatePanel back.
		var played = Shows(new Launch("Social=1").Run(Menu + Round + "show;" + Round + Round + Round + Round + "show"));
		Assert.Contains("panels: MainMenuPanel\n", played[0]);
		Assert.Contains("panels: MainMenuPanel, RatePanel\n", played[1]);
		var rated = new Launch("Social=1");
		// Answering with RateUs opens the store page and stores the same RateUS=1 as declining
		// does.
		Assert.Contains("OpenURL: market://details?id=", rated.Run(Menu + "click RateUs;wait 0.5"));
		Assert.Equal("1", rated.Pref("RateUS"));
	}

	/// <summary>An HTTP proxy on this machine that answers every request, so the network check passes.</summary>
	static string Proxy()
	{
		// Port 0 lets the operating system pick a free port, which is read back for the returned
		// variable.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		// The accept loop never ends and keeps running for the rest of the test process, serving
		// one connection at a time.
		Task.Run(async () =>
		{
			while (true)
			{
				using var client = await listener.AcceptTcpClientAsync();
				var stream = client.GetStream();
				// Only the request line is read before the answer is written; Connection: close
				// and a zero Content-Length tell the client the response is complete.
				await new StreamReader(stream).ReadLineAsync();
				await stream.WriteAsync("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"u8.ToArray());
			}
		});
		return "http_proxy=http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	[Fact]
	public void RateUsPromptOpensOnEveryFifthConnectedLaunchUntilAnswered()
	{
		string proxy = Proxy();
		var game = new Launch([.. Quiet, "5timer=4"]);
		// With 5timer preset to 4, this connected launch brings up SuggestionPanel; the sleep
		// gives the game two seconds of real time for its network check before the 6.5 second wait
		// and the show.
		var output = game.Run(Menu + "sleep;wait 6.5;show;click SuggestionEmailButton;wait 0.5;show", proxy);
		Assert.Contains("screen: SuggestionPanel\n", Shows(output)[0]);
		Assert.Contains("OpenURL: mailto:", output);
		Assert.Contains("screen: MainMenuPanel\n", Shows(output)[1]);
		// The email button opens a mail link, returns to the menu and stores Never=1.
		Assert.Equal("1", game.Pref("Never"));
		game.Run(Menu, proxy);
		// 5timer reads 5 after both connected launches, while the offline launch below keeps its
		// preset 4, so only a connected launch advances the count.
		Assert.Equal("5", game.Pref("5timer"));
		var offline = new Launch([.. Quiet, "5timer=4"]);
		Assert.Contains("No internet", offline.Run(Menu + "sleep;wait 6"));
		Assert.Equal("4", offline.Pref("5timer"));
		// A proxy that takes the request and never answers does not hold up the launch.
		var silent = new TcpListener(IPAddress.Loopback, 0);
		// The listener is started but nothing accepts from it or answers, so the game's request
		// goes unanswered.
		silent.Start();
		var watch = Stopwatch.StartNew();
		Assert.Contains("screen: MainMenuPanel\n", new Launch(Quiet).Run(Menu + "show", "http_proxy=http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port));
		// The 30 second bound covers the whole process, including the 3.5 second menu wait.
		Assert.InRange(watch.Elapsed.TotalSeconds, 0, 30);
	}

	[Fact]
	public void SoundButtonTogglesSoundAndTheVolume()
	{
		var game = new Launch(Quiet);
		// After the first click the volume line reads 1 and the button shows SoundButtonOn; the
		// second click drops it to 0 and stores Sound=0.
		var shows = Shows(game.Run(Menu + "click SoundButton;wait 0.5;show;click SoundButton;wait 0.5;show"));
		Assert.Contains("volume: 1,", shows[0]);
		Assert.Contains("button SoundButton: SoundButtonOn\n", shows[0]);
		Assert.Contains("volume: 0,", shows[1]);
		Assert.Equal("0", game.Pref("Sound"));
	}

	[Fact]
	public void ExitAsksThenNoReturnsAndYesQuits()
	{
		var shows = Shows(new Launch(Quiet).Run(Menu + "click ExitButton;wait 0.5;show;click NoButton;wait 0.5;show;click ExitButton;wait 0.5;click YesButton;wait 0.5;show"));
		// YesButton quits the game, so the third show never prints and only two shows come back.
		Assert.Equal(2, shows.Length);
		Assert.Contains("panels: MainMenuPanel, ExitPanel\n", shows[0]);
		Assert.Contains("panels: MainMenuPanel\n", shows[1]);
	}

	[Fact]
	public void LinksOpenTheStoreAndTheSocialButtonsSignInShareAndPay()
	{
		var game = new Launch([.. Quiet, "ShowLeaderboard=1"]);
		// FacebookButton is clicked twice and both shares post; with no preset cash, TotalCash
		// ends at 500.
		var output = game.Run(Menu + "click RateButton;wait 0.5;click MoreButton;wait 0.5;click TwitterButton;wait 0.5;click FacebookButton;wait 0.5;click FacebookButton;wait 0.5;click LeaderboardButton;wait 0.5");
		Assert.Contains("Play Games: signed in", output);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", output);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/dev?id=", output);
		Assert.Single(Regex.Matches(output, "OpenURL: https://twitter.com/intent/tweet"));
		Assert.Equal(2, Regex.Matches(output, "Facebook: share .* posted").Count);
		Assert.Equal("500", game.Pref("TotalCash"));
		Assert.Contains("Play Games: showing the leaderboards", output);
		// LoginButton signs in to Play Games and then opens map selection; the leaderboard button
		// then works from the menu.
		var login = new Launch(Quiet).Run(Menu + "click LoginButton;wait 0.5;show;click BackButton;wait 0.5;click LeaderboardButton;wait 0.5");
		Assert.Contains("Play Games: signed in", login);
		Assert.Contains("screen: MapSelectionPanel\n", Shows(login)[0]);
		Assert.Contains("Play Games: showing the leaderboards", login);
	}

	[Fact]
	public void MapSelectionOpensWeaponsOrThePurchaseScreenByLockAndSignIn()
	{
		var game = new Launch(Quiet);
		// The locked jungle map opens its purchase screen, the unlocked lake opens weapon
		// selection and stores S1_WaveMode as CurrentScene.
		var shows = Shows(game.Run(Menu + "click StartButton;wait 0.5;show;click JungleLocked;wait 0.5;show;click BackButton;wait 0.5;click LakeUnlocked;wait 0.5;show"));
		Assert.Contains("button JungleLocked: MapLocked\n", shows[0]);
		Assert.Contains("screen: MapPurchasePanel\n", shows[1]);
		Assert.Contains("screen: WeaponSelectionPanel\n", shows[2]);
		Assert.Equal("S1_WaveMode", game.Pref("CurrentScene"));
		var jungle = new Launch([.. Quiet, "Map2Unlocked=1"]);
		// Map2Unlocked alone still leads to the purchase screen; only after LoginButton does the
		// jungle open weapon selection and store S2_InfinityMode.
		shows = Shows(jungle.Run(Menu + "click StartButton;wait 0.5;click JungleLocked;wait 0.5;show;click BackButton;wait 0.5;click BackButton;wait 0.5;click LoginButton;wait 0.5;click JungleLocked;wait 0.5;show"));
		Assert.Contains("screen: MapPurchasePanel\n", shows[0]);
		Assert.Contains("screen: WeaponSelectionPanel\n", shows[1]);
		Assert.Equal("S2_InfinityMode", jungle.Pref("CurrentScene"));
	}

	[Fact]
	public void CoinPurchasesSpendCoinsOrShowTheCoinsPopupWhenShort()
	{
		var game = new Launch([.. Quiet, "TotalCash=2500"]);
		// Buying the second gun with coins takes 2500 down to 500 and grants AmmoClip=100; the 500
		// left is not enough for the map, both before and after the 3 second wait.
		var shows = Shows(game.Run(Menu + "click StartButton;wait 0.5;click LakeUnlocked;wait 0.5;click Weapon2Locked;wait 0.5;show;click CoinWeaponButton;wait 0.5;show;click BackButton;wait 0.5;click JungleLocked;wait 0.5;click CoinMapButton;wait 0.5;show;wait 3;click CoinMapButton;wait 0.5;show"));
		Assert.Contains("screen: WeaponPurchasePanel\n", shows[0]);
		Assert.Contains("button Weapon2Locked: WeaponOpen\n", shows[1]);
		Assert.Contains("text CoinsText: 500\n", shows[1]);
		Assert.Contains("text CoinsPopup: Not enough coins\n", shows[2]);
		Assert.Contains("text CoinsPopup: Not enough coins\n", shows[3]);
		Assert.Equal("100", game.Pref("AmmoClip"));
		Assert.Null(game.Pref("Map2Unlocked"));
		var map = new Launch([.. Quiet, "TotalCash=1000"]);
		// With 1000 coins the map purchase leaves TotalCash at 0 and also stores
		// Weapon2Unlocked=1.
		shows = Shows(map.Run(Menu + "click StartButton;wait 0.5;click JungleLocked;wait 0.5;click CoinMapButton;wait 0.5;show"));
		Assert.Contains("button JungleLocked: MapOpen\n", shows[0]);
		Assert.Equal("0", map.Pref("TotalCash"));
		Assert.Equal("1", map.Pref("Weapon2Unlocked"));
	}

	[Fact]
	public void RealMoneyPurchasesReachTheBillingStandInWhichAnswersUnpaid()
	{
		var game = new Launch(Quiet);
		// Both real-money buttons print a not-paid billing answer, and neither unlock pref is
		// written.
		var output = game.Run(Menu + "click StartButton;wait 0.5;click JungleLocked;wait 0.5;click PurchaseMapButton;wait 0.5;click BackButton;wait 0.5;click LakeUnlocked;wait 0.5;click Weapon2Locked;wait 0.5;click PurchaseWeaponButton;wait 0.5");
		Assert.Contains("Billing: duck_hunting_jungle_location not paid", output);
		Assert.Contains("Billing: duck_hunting_multi_shot_gun not paid", output);
		Assert.Null(game.Pref("Map2Unlocked"));
		Assert.Null(game.Pref("Weapon2Unlocked"));
	}

	[Fact]
	public void WeaponButtonsOpenStateOrWaveSelectionByTheCurrentScene()
	{
		var game = new Launch([.. Quiet, "Map2Unlocked=1", "Weapon2Unlocked=1"]);
		// The second gun picked on the jungle route opens state selection, the first gun on the
		// lake route opens wave selection, and CurrentWeapon keeps the last choice, 0.
		var shows = Shows(game.Run(ToStates.Replace("Weapon1Button", "Weapon2Locked") + "show;click BackButton;wait 0.5;click BackButton;wait 0.5;click LakeUnlocked;wait 0.5;click Weapon1Button;wait 0.5;show"));
		Assert.Contains("screen: InfinitySelectionPanel\n", shows[0]);
		Assert.Contains("screen: WaveSelectionPanel\n", shows[1]);
		Assert.Equal("0", game.Pref("CurrentWeapon"));
	}

	[Fact]
	public void WaveButtonsOpenOnlyUnlockedWavesAndLoadTheWaveScene()
	{
		var game = new Launch(Quiet);
		// Wave2 starts locked and a click on it only shows the Locked text, again after a 3 second
		// wait. After key Insert, Wave2 is open and Wave3 still locked; after key F12, Wave6 is
		// open and loads S1_WaveMode in the dry season.
		var shows = Shows(game.Run(ToWaves + "show;click Wave2;wait 0.5;show;wait 3;click Wave2;wait 0.5;show;key Insert;click BackButton;wait 0.5;click Weapon1Button;wait 0.5;show;key F12;click BackButton;wait 0.5;click Weapon1Button;wait 0.5;show;click Wave6;wait 0.5;show"));
		Assert.Contains("button Wave2: Wave2Locked\n", shows[0]);
		Assert.Contains("text LockedWaveInfo: Locked\n", shows[1]);
		Assert.Contains("screen: WaveSelectionPanel\n", shows[1]);
		Assert.Contains("text LockedWaveInfo: Locked\n", shows[2]);
		Assert.Contains("button Wave2: Wave2Off\n", shows[3]);
		Assert.Contains("button Wave3: Wave3Locked\n", shows[3]);
		Assert.DoesNotContain("LockedWaveInfo", shows[3]);
		Assert.Contains("button Wave6: Wave6Off\n", shows[4]);
		Assert.Contains("scene: S1_WaveMode\n", shows[5]);
		Assert.Contains("text SeasonText: DRY SEASON\n", shows[5]);
	}

	[Fact]
	public void StateButtonsFromFortyStayLockedUntilTheChampionship()
	{
		var game = new Launch([.. Quiet, "Map2Unlocked=1"]);
		// State (39) is open and State (40) and (41) answer Locked, while State (3) loads
		// S2_InfinityMode and stores StateLevel=3.
		var shows = Shows(game.Run(ToStates + "click State (40);wait 0.5;show;wait 3;click State (41);wait 0.5;show;click State (3);wait 0.5;show"));
		Assert.Contains("button State (39): State (39)Off\n", shows[0]);
		Assert.Contains("text LockedStateInfo: Locked\n", shows[0]);
		Assert.Contains("text LockedStateInfo: Locked\n", shows[1]);
		Assert.Contains("scene: S2_InfinityMode\n", shows[2]);
		Assert.Equal("3", game.Pref("StateLevel"));
		var champion = new Launch([.. Quiet, "Map2Unlocked=1", "ChampionshipUnlocked=1"]);
		// ChampionshipUnlocked=1 lets State (40) load and stores StateLevel=40.
		Assert.Contains("scene: S2_InfinityMode\n", Shows(champion.Run(ToStates + "click State (40);wait 0.5;show"))[0]);
		Assert.Equal("40", champion.Pref("StateLevel"));
	}
}
