using UnityEngine;

public class TwitterIntegration : MonoBehaviour
{
	public static TwitterIntegration Instance = null;
	public string message;
	public string link;

	/// <summary>
	/// Keeps a single instance across scene loads, as FacebookIntegration does.
	/// </summary>
	void Awake()
	{
		if(Instance)
		{
			Destroy(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			Instance = this;
		}
	}

	/// <summary>
	/// Opens a tweet of the message and link set in the inspector.
	/// </summary>
	public void OpenTwitter()
	{
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + WWW.EscapeURL(message) + "&url=" + WWW.EscapeURL(link));
	}
}
