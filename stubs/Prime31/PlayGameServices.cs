// Stand-in for the Play Games sign-in and leaderboard plugin (not the plugin's code): a sign-in
// succeeds when asked for and lasts for the run; showing the leaderboards prints that it would.
using System;

namespace Prime31
{
	public static class PlayGameServices
	{
		static bool signedIn;

		public static bool isSignedIn() { return signedIn; }

		public static void authenticate()
		{
			signedIn = true;
			Console.WriteLine("Play Games: signed in");
		}

		public static void showLeaderboards()
		{
			Console.WriteLine(signedIn ? "Play Games: showing the leaderboards" : "Play Games: not signed in");
		}
	}
}
