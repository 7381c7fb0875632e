using UnityEngine;
using System;
using Prime31;

public class SubmitSucceededEventArgs : EventArgs
{
}

public class LeaderboardIntegration : MonoBehaviour
{
	public event SubmitSucceededEventHandler SubmitSucceeded;

	/// <summary>
	/// Signs in through Play Game Services first; once signed in, shows the leaderboards.
	/// </summary>
	public static void ShowLeaderboard()
	{
		if (PlayGameServices.isSignedIn())
			PlayGameServices.showLeaderboards();
		else
			PlayGameServices.authenticate();
	}
}
