/*
 * Keeps one persistent object that starts the Prime31 Facebook plugin on Android and posts a share
 * dialog through it. When no session is valid, OpenFacebook asks for a login instead, and the
 * session-opened handler calls OpenFacebook again so the dialog follows the login. A successful
 * share adds coinReward to the PlayerPrefs integer stored under the key held in coinData, sets
 * "PostedFacebook" and raises PostSucceeded. Unless rewardPerPost is set, only a share made while
 * "PostedFacebook" is absent pays.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class FacebookIntegration : MonoBehaviour {

	#region Singleton instance
	/// <summary>
	/// Set by the first Awake and read by callers that need this object across scenes.
	/// </summary>
	public static FacebookIntegration Instance = null;
	#endregion

	#region Public fields
	public string facebookTitle;
	public string description;
	public string iconURL;
	public string rateUsLink;
	public string coinData;
	public int coinReward;
	public bool rewardPerPost;
	#endregion

	#region Events
	// Create the delegate signature for your event.
	public delegate void OnPostSucceededEventHandler(object sender, System.EventArgs e);
	// Define the event.
	public event OnPostSucceededEventHandler PostSucceeded;
	// This method allows derived classes to override the event invocation behavior
	protected virtual void OnPostSucceeded()
	{
		if(PostSucceeded != null)
			PostSucceeded(this, System.EventArgs.Empty);
	} 
	#endregion

	#region MonoBehaviour implementation
	/// <summary>
	/// The first copy survives scene loads and becomes Instance, while each later copy destroys its
	/// own GameObject, so a scene that contains this object again does not start a second plugin
	/// setup.
	/// </summary>
	void Awake()
	{
		// First we check if there are any other instances conflicting
		if(Instance)
		{
			// If that is the case, we destroy this instance
			Destroy(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			Instance = this;
		}
	}

	void Start ()
	{
		// The plugin is initialised before the handlers are attached, and each handler fires only
		// after Start has run.
		Prime31.FacebookAndroid.init(true);
		// listen for Facebook system messages
		FacebookManager.loginFailedEvent += FacebookManager_loginFailedEvent;
		FacebookManager.sessionOpenedEvent += FacebookManager_sessionOpenedEvent;
		FacebookManager.shareDialogSucceededEvent += FacebookManager_shareDialogSucceededEvent;
		FacebookManager.shareDialogFailedEvent += FacebookManager_shareDialogFailedEvent;
	}
	#endregion

	#region Public Methods
	public void OpenFacebook()
	{
		if(FacebookAndroid.isSessionValid())
		{
			// The share dialog takes these keys, so the post links to rateUsLink and shows the
			// icon, title and description set in the Inspector.
			var properties = new Dictionary<string, object>
			{
				{ "contentURL", rateUsLink},
				{ "title", facebookTitle},
				{ "imageURL", iconURL },
				{ "description", description }
			};
			
			FacebookAndroid.showFacebookShareDialog( properties );
			return;
		}
		
		FacebookAndroid.loginWithReadPermissions( new string[] { "email", "user_birthday", "user_friends" } );
	}
	#endregion 

	#region Private Methods

	void FacebookManager_loginFailedEvent( P31Error error )
	{
	}
	
	
	void FacebookManager_sessionOpenedEvent()
	{
		OpenFacebook();
	}

	void FacebookManager_shareDialogSucceededEvent( string error )
	{
		if(rewardPerPost)
		{
			// The new total is the stored value plus coinReward. For example, 120 stored and a
			// reward of 50 gives 170, and a missing key reads as 0.
			PlayerPrefs.SetInt(coinData, PlayerPrefs.GetInt(coinData) + coinReward);
			PlayerPrefs.SetInt("PostedFacebook", 1);
			OnPostSucceeded();
		}
		else
		{
			// With rewardPerPost off, the presence of "PostedFacebook" blocks every later reward,
			// because both branches write that key.
			if(!PlayerPrefs.HasKey("PostedFacebook"))
			{
				PlayerPrefs.SetInt(coinData, PlayerPrefs.GetInt(coinData) + coinReward);
				PlayerPrefs.SetInt("PostedFacebook", 1);
				OnPostSucceeded();
			}
	    }

	}
	
	
	void FacebookManager_shareDialogFailedEvent( P31Error error )
	{
	}

	#endregion
}
