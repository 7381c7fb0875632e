/*
 * Opens the leaderboard when the scene starts, if the ShowLeaderboard preference equals 1.
 */
using UnityEngine;

public class ShowLeaderboardScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		if (PlayerPrefs.GetInt ("ShowLeaderboard") == 1)
		{
			LeaderboardIntegration.ShowLeaderboard ();
			print (string.Empty);
		}
	}

}
