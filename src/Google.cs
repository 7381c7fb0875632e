/*
 * Sends the player to the next screen when an interstitial ad ends. Start attaches
 * Admob_AdCompleted to the ad's AdCompleted event. The handler reads the PlayerPrefs "ReturnCode"
 * that callers write before showing the ad, such as 1 or 3 from GamePlay.ShowWaveSelectionPanel,
 * and opens the matching screen. Codes 1 to 4 also load a fresh interstitial so one is ready next
 * time. Leaderboard submissions are subscribed to but handled by an empty method.
 */
using UnityEngine;

public class Google : MonoBehaviour {

	public SimpleGoogleAdmobScript admob;
	public LeaderboardIntegration leaderboard;
	
	// Use this for initialization
	void Start () 
	{
		admob.AdCompleted += new AdCompletionEventHandler(Admob_AdCompleted);
		leaderboard.SubmitSucceeded += new SubmitSucceededEventHandler(Leaderboard_LeaderBoard);
	}

	void Leaderboard_LeaderBoard (object sender, SubmitSucceededEventArgs e)
	{

	}

	/// <summary>
	/// Public so callers can run it directly when no ad is loaded, and the same screen opens
	/// without an ad. Codes outside 0–4 do nothing.
	/// </summary>
	public void Admob_AdCompleted (object sender, System.EventArgs e)
	{
		int returnCode = PlayerPrefs.GetInt("ReturnCode");
		if(returnCode == 0)
		{
			TransitionManager.SetActive ("Canvas", null, "Canvas", null, GameScreen.Loading);
			// Code 0 reloads the scene whose name was stored under "CurrentScene", through the
			// loading panel.
			TransitionManager.GetChild ("Canvas", GameScreen.Loading).GetComponent<Loading> ().sceneName = PlayerPrefs.GetString ("CurrentScene");
		}
		else if(returnCode == 1)
		{
			TransitionManager.SetActive ("Canvas", null, "Canvas", null, GameScreen.WaveSelection).GetComponent<WaveUnlocking>().Reload();
			TransitionManager.GetChild ("Canvas", GameScreen.Hud).SetActive (true);
			// Restores normal time after a pause, because the selection panel opens over a paused
			// game.
			Time.timeScale = 1;
			SimpleGoogleAdmobScript.Instance.LoadInterstitial();
		}
		else if(returnCode == 2)
		{
			TransitionManager.GameOver();
			SimpleGoogleAdmobScript.Instance.LoadInterstitial();
		}
		else if(returnCode == 3)
		{
			TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.InfinitySelection).GetComponent<InfinityUnlocking>().Reload();
			TransitionManager.GetChild("Canvas",GameScreen.Hud).SetActive(true);
			Time.timeScale=1;
			SimpleGoogleAdmobScript.Instance.LoadInterstitial();
		}
		else if(returnCode==4)
		{
			TransitionManager.Menu ();
			TransitionManager.SetActive ("Canvas", null, "Canvas", null, GameScreen.Loading);
			// Code 4 goes through the loading panel back to the main menu scene.
			TransitionManager.GetChild ("Canvas", GameScreen.Loading).GetComponent<Loading> ().sceneName = "S0_MainMenu";
			SimpleGoogleAdmobScript.Instance.LoadInterstitial();
		}
	}
}
