/*
 * Keeps one persistent instance that switches UI screens. It hides every child of a named parent,
 * shows one child, and records the shown name in the static CurrentScreen. screenList maps each
 * screen to the screen that Escape leads to. Update latches a press in pressed, and
 * HandleAndroidBackButton makes the move once the click sound is not playing. At startup it can
 * show a splash child and, after lifeTime seconds, load a scene, switch screens or activate an
 * object. Static helpers also store a started flag in PlayerPrefs, pause or resume the time scale,
 * and build a per-platform save path.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

/// <summary>
/// One screen entry. name and parentName locate the screen, and parentExceptions lists siblings to
/// leave alone. to, toParentName and toParentExceptions describe where Escape leads from this
/// screen.
/// </summary>
[System.Serializable]
public class ScreenInfo
{
	public string name;
	public string parentName;
	public string[] parentExceptions;
	public string to;
	public string toParentName;
	public string[] toParentExceptions;
}

[RequireComponent(typeof(AudioSource))]
public class TransitionManager : MonoBehaviour {
	/// <summary>
	/// Set by the first Awake, and read by the static helpers that need screenList or the audio
	/// source.
	/// </summary>
	public static TransitionManager Instance;
	[Header("Screen Transition Info")]
	public List<ScreenInfo> screenList;
	public string currentScreen;
	/// <summary>
	/// The static screen name that every switch writes and that Escape handling looks up. The first
	/// instance's Awake seeds it from currentScreen.
	/// </summary>
	public static string CurrentScreen;
	public bool handleBack;
	public AudioClip clickAudio;
	bool pressed;

	[Header("Splash Info")]
	public bool isSplash = true;
	public float lifeTime = 4f;
	public string splashParent;
	public string splashName;
	public bool triggerIsScene;
	public string trigger;
	public GameObject triggerObject;
	public bool useDeactivator;
	public GameObject[] otherObjects;
	static string info = "Info";
	public static bool SplashShown;
	public static bool Started;
	public static bool Finished;
	void Awake()
	{
		// A second manager, for example from reloading a scene that holds one, destroys its own
		// object, so only the first one survives scene loads.
		if (Instance)
		{
			Destroy (gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			Instance = this;
			GetComponent<AudioSource> ().clip = clickAudio;
			GetComponent<AudioSource> ().playOnAwake = false;
			CurrentScreen = currentScreen;
			// Keeps the device screen from dimming while the app runs.
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
	}

	void Start()
	{
		// Skipped once LifeTime has set the static SplashShown, so the splash is not shown again
		// during the run.
		if(isSplash && !SplashShown)
		{
			if(useDeactivator && otherObjects.Length > 0)
			{
			for(int i = 0; i < otherObjects.Length; ++i)
			{
					otherObjects [i].SetActive (false);
			}
			}

			HideAllChildren (splashParent, null);
			GetChild (splashParent, splashName).SetActive (true);
			// Invoke counts scaled time, so a time scale of 0 postpones LifeTime.
			Invoke ("LifeTime", lifeTime);
		}



		print ("Market Start() Called:");

	
	}

	void Update()
	{
		
		// Escape only latches pressed. It is ignored on the Loading, GamePlay and Hud screens,
		// while Transition.ButtonPressed is set, and while a press is already pending.
		if(Input.GetKeyDown(KeyCode.Escape) && Transition.ButtonPressed == false && handleBack && !pressed)
		{
			if (CurrentScreen != GameScreen.Loading && CurrentScreen != GameScreen.GamePlay && CurrentScreen != GameScreen.Hud)
				pressed = true;
		}

		// Retried every frame while pressed stays true; HandleAndroidBackButton sets it again
		// while the click sound is still playing.
		if (pressed) 
		{
			HandleAndroidBackButton (true);
		}
	}

	void LifeTime()
	{
		// The first matching case wins. A nonempty trigger with triggerIsScene loads that scene. A
		// nonempty trigger without it switches using the current screen's entry and does not use
		// the trigger text. Otherwise triggerObject is activated.
		if (trigger != null && trigger != string.Empty && trigger.Length > 0 && triggerIsScene)
		{
			SceneManager.LoadScene (trigger);
		}
		else if (trigger != null && trigger != string.Empty && trigger.Length > 0 && !triggerIsScene) 
		{
			ScreenInfo info = GetCurrentScreen ();
			SetActive (info.parentName, info.parentExceptions, info.toParentName, info.toParentExceptions, info.name);
		}
		else if (triggerObject)
		{
			triggerObject.SetActive (true);
		}
		else
		{
			Debug.LogError ("No Trigger Object/Trigger has been assigned in the inspector.");
		}

		// Set even when no trigger was assigned and only the error was logged.
		SplashShown = true;

	}

	/// <summary>
	/// Finds a scene object by name and returns its component of type T. The cast through object is
	/// what lets an unconstrained T compile.
	/// </summary>
	public static T Get<T>(string name)
	{
		GameObject obj = GameObject.Find (name);
		Component component = obj.GetComponent (typeof(T));
		return (T)(object)component;
	}

	/// <summary>
	/// Deactivates each child of the named parent unless its name equals an entry in exceptions; a
	/// null or empty list hides them all. For example, exceptions {"Bg"} leaves a child named Bg as
	/// it was.
	/// </summary>
	public static void HideAllChildren(string parentName, string[] exceptions)
	{
		// GameObject.Find only finds active objects, so the parent must be active. It is also
		// looked up again by name on every pass.
		int numberOfChildren = GameObject.Find(parentName).transform.childCount;
		for (int i = 0; i < numberOfChildren; ++i) {
			var current = GameObject.Find (parentName).transform.GetChild (i);
			if(exceptions != null && exceptions.Length > 0)
			{
				bool changed = false;
				for(int j = 0; j < exceptions.Length; ++j)
				{
					if (current.name == exceptions [j]) {
						changed = true;
						break;
					}
				}

				if(!changed)
					current.gameObject.SetActive (false);
			}
			else
			{
				current.gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Returns the first direct child whose name matches exactly, inactive ones included. If none
	/// matches, it logs an error and returns null.
	/// </summary>
	public static GameObject GetChild(string parentName, string childName)
	{
		int numberOfChildren = GameObject.Find(parentName).transform.childCount;
		for (int i = 0; i < numberOfChildren; ++i)
		{
			var current =  GameObject.Find(parentName).transform.GetChild(i);
			if(childName == current.name)
			{
				return current.gameObject;
			}
		}

		Debug.LogError ("Invalid name for parent or child.");
		return null;
	}

	public static void SetActiveChildren(string parentName, bool active)
	{
		int numberOfChildren = GameObject.Find(parentName).transform.childCount;
		for (int i = 0; i < numberOfChildren; ++i) {
			var current = GameObject.Find (parentName).transform.GetChild (i);
			current.gameObject.SetActive (active);
		}
	}
	/// <summary>
	/// Same as the name version, but it takes the parent object directly, so it also works when the
	/// parent is inactive.
	/// </summary>
	public static void SetActiveChildren(GameObject parent, bool active)
	{
		int numberOfChildren = parent.transform.childCount;
		for (int i = 0; i < numberOfChildren; ++i) {
			var current = parent.transform.GetChild (i);
			current.gameObject.SetActive (active);
		}
	}

	/// <summary>
	/// A linear search for the first entry named CurrentScreen. It returns null when nothing
	/// matches or the list is empty.
	/// </summary>
	public ScreenInfo GetCurrentScreen()
	{
		if (screenList.Count > 0) 
		{
			for (int i = 0; i < screenList.Count; ++i) 
			{
				ScreenInfo screen = screenList [i];
				if (screen.name == CurrentScreen) 
				{
					return screen;
				}
			}
		}

		return null;
	}

	public ScreenInfo GetScreen(string name)
	{
		if (screenList.Count > 0) 
		{
			for (int i = 0; i < screenList.Count; ++i) 
			{
				ScreenInfo screen = screenList [i];
				if (screen.name == name) 
				{
					return screen;
				}
			}
		}

		return null;
	}
		
	/// <summary>
	/// Opens screenList[index] under its own parent, hides the siblings that are not exceptions,
	/// and records it as current; index must be within the list.
	/// </summary>
	public static GameObject SetActive(int index)
	{
		var screen = Instance.screenList [index];

		HideAllChildren (screen.parentName,screen.parentExceptions);
		var toOpen = GetChild (screen.parentName,screen.name);

		toOpen.SetActive (true);
		CurrentScreen = screen.name;

		return toOpen;
	}

	/// <summary>
	/// Both parents' children are hidden before the target is looked up, so the opened child is the
	/// only non-excepted one left showing.
	/// </summary>
	public static GameObject SetActive(string fromParentName, string[] fromParentExceptions, string toParentName, string[] toParentExceptions, string childName)
	{
		HideAllChildren (fromParentName, fromParentExceptions);
		HideAllChildren (toParentName, toParentExceptions);

		var toOpen = GetChild (toParentName,childName);

		toOpen.SetActive (true);
		// The next Escape finds its screenList entry through this name.
		CurrentScreen = childName;

		return toOpen;
	}

	/// <summary>
	/// Acts only on the screenList entry whose name equals CurrentScreen, moving to its to screen.
	/// A screen with no entry does nothing, and a pending Escape is dropped.
	/// </summary>
	public void HandleAndroidBackButton(bool playSound)
	{
		// Cleared first, so that only the sound-busy branch below keeps a press pending.
		pressed = false;
		if (screenList.Count > 0) 
		{
			for (int i = 0; i < screenList.Count; ++i) 
			{
				if (CurrentScreen == screenList [i].name) 
				{
					// While the click sound is still playing the move waits: pressed is set again
					// and Update calls this next frame, until the sound has ended.
					if(Instance.GetComponent<AudioSource> ().isPlaying == false)
					{
						SetActive (screenList [i].parentName,
							screenList [i].parentExceptions,
							screenList [i].toParentName,
							screenList [i].toParentExceptions,
							screenList [i].to);

						if(playSound) Instance.GetComponent<AudioSource> ().Play ();

						pressed = false;
					}
					else
					{
						pressed = true;
					}
						
					break;
				}
			}
		}
	}

	public static string GetSavePath(string filename)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			string path = Application.dataPath.Substring (0, Application.dataPath.Length - 5);
			path = path.Substring (0, path.LastIndexOf ('/'));
			return Path.Combine (Path.Combine (path, "Documents"), filename);
		} else if (Application.platform == RuntimePlatform.Android) {
			// Removes the last path segment and then appends the file name. For example,
			// "/x/y/files" becomes "/x/y", and then "/x/y/save.dat". On iOS, five characters are
			// first cut from dataPath, then the last segment is removed, and Documents and the
			// file name are joined on.
			string path = Application.persistentDataPath;
			path = path.Substring (0, path.LastIndexOf ('/'));
			return Path.Combine (path, filename);
		} else {
			string path = Application.dataPath;
			path = path.Substring (0, path.LastIndexOf ('/'));
			return Path.Combine (path, filename);
		}
	}


	/// <summary>
	/// Menu, GamePlay and GameOver set the static Started and Finished flags and save Started in
	/// the preferences as 1 or 0. GamePlay resumes time and GameOver freezes it.
	/// </summary>
	public static void Menu()
	{
		Started = false;
		Finished = false;

		PlayerPrefs.SetInt ("Started", 0);
		PlayerPrefs.Save ();
	}

	public static void GamePlay()
	{
		Started = true;
		Finished = false;

		PlayerPrefs.SetInt ("Started", 1);
		PlayerPrefs.Save ();

		TimeRelease ();
	}

	public static void GameOver()
	{
		PlayerPrefs.SetInt ("Started", 0);
		PlayerPrefs.Save ();

		Started = false;

		Finished = true;
		TimePause ();
	}

	public static void TimePause()
	{
		// A time scale of 0 stops scaled time, including physics steps and Invoke timers, until
		// TimeRelease sets it back to 1.
		Time.timeScale = 0f;
	}

	public static void TimeRelease()
	{
		Time.timeScale = 1f;
	}

	public static void UpdateVolume(float volume)
	{
		// Sets the global listener volume, from 0 (silent) to 1 (full).
		AudioListener.volume = volume;
	}
}
