// Stand-in for the Facebook sign-in and share plugin (not the plugin's code): a login opens a
// session at once, and a share dialog on an open session succeeds. It prints what it does.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public class P31Error
	{
		public string message;

		public P31Error(string message) { this.message = message; }
	}

	public static class FacebookManager
	{
		public static event Action<P31Error> loginFailedEvent;
		public static event Action sessionOpenedEvent;
		public static event Action<string> shareDialogSucceededEvent;
		public static event Action<P31Error> shareDialogFailedEvent;

		internal static void OnLogin(bool opened)
		{
			if (opened) sessionOpenedEvent?.Invoke();
			else loginFailedEvent?.Invoke(new P31Error("login failed"));
		}

		internal static void OnShare(bool succeeded)
		{
			if (succeeded) shareDialogSucceededEvent?.Invoke(null);
			else shareDialogFailedEvent?.Invoke(new P31Error("no open session"));
		}
	}

	public static class FacebookAndroid
	{
		static bool initialized, session;

		public static void init(bool printDebug) { initialized = true; }

		public static bool isSessionValid() { return session; }

		public static void loginWithReadPermissions(string[] permissions)
		{
			session = initialized;
			Console.WriteLine("Facebook: login (" + string.Join(", ", permissions) + ") " + (session ? "opened a session" : "failed"));
			FacebookManager.OnLogin(session);
		}

		public static void showFacebookShareDialog(Dictionary<string, object> parameters)
		{
			Console.WriteLine("Facebook: share " + parameters["contentURL"] + (session ? " posted" : " failed"));
			FacebookManager.OnShare(session);
		}
	}
}
