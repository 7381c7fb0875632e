/*
 * Refreshes the wave buttons on the first active frame and again after each Reload, reading
 * LastLevelUnlocked from the preferences. Buttons before that index show their Off sprite. The
 * button at that index shows Off with its animator running. Later buttons show Locked. Insert
 * raises LastLevelUnlocked by one, and F12 sets it to MaxLevel + 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaveUnlocking : MonoBehaviour 
{
	const int MaxLevel = 5;
	public GameObject[] buttons;
	bool reload = true;

	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Insert)) 
		{
			PlayerPrefs.SetInt ("LastLevelUnlocked", PlayerPrefs.GetInt ("LastLevelUnlocked") + 1);
			PlayerPrefs.Save ();
		}
		if (Input.GetKeyDown (KeyCode.F12)) 
		{
			PlayerPrefs.SetInt ("LastLevelUnlocked", MaxLevel + 1);
			PlayerPrefs.Save ();
		}





		if (this.gameObject.activeSelf && reload) 
		{
			this.transform.Find("LockedWaveInfo").GetComponent<FadeOut>().Reset();
			if (buttons.Length > 0) 
			{
				for (int i = 0; i < buttons.Length; ++i) 
				{
					GameObject button = buttons [i];
					int lastUnlocked = PlayerPrefs.GetInt ("LastLevelUnlocked");
					// For example, with LastLevelUnlocked at 2, buttons 0 and 1 show Off, button 2
					// shows Off and animates, and buttons 3 onward show Locked.
					if (i < lastUnlocked) 
					{
						// Sprites load from Resources under Sprite/, named after the button plus
						// Off or Locked.
						button.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Sprite/" + button.name +"Off");
						button.GetComponent<Animator> ().enabled = false;
					} 
					else if(i == lastUnlocked)
					{
						button.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Sprite/" + button.name +"Off");
						button.GetComponent<Animator> ().enabled = true;
					}
					else
					{
						button.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Sprite/" + button.name + "Locked");
						button.GetComponent<Animator> ().enabled = false;
					}
				}
			}
			reload = false;
		}
	}

	public void Reload()
	{
		reload = true;
	}
}
