/*
 * Runs the main menu screen: on start it marks the menu as the current screen, shows the banner
 * ad, preloads an interstitial and may open panel 10 or 9 from the saved play count, and each
 * frame it copies saved cash and score into the two labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
	public Text coins;
	public Text score;
	// Use this for initialization
	void Start ()
    {
        TransitionManager.CurrentScreen = GameScreen.MainMenu;
        SimpleGoogleAdmobScript.Instance.ShowBanner();
        SimpleGoogleAdmobScript.Instance.LoadInterstitial();
        if (PlayerPrefs.GetInt("Played") %5==0 && PlayerPrefs.GetInt("RateUS")==0)
        {
            TransitionManager.SetActive(10);
        }
        if (PlayerPrefs.GetInt("Played") % 7 == 0 && PlayerPrefs.GetInt("Social") == 0)
        {
            TransitionManager.SetActive(9);
            // Stored at once so this check never opens panel 9 again.
            PlayerPrefs.SetInt("Social",1);
        }

	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (gameObject.activeSelf)
	    {
	        coins.text = PlayerPrefs.GetInt("TotalCash").ToString();
            score.text = PlayerPrefs.GetInt("TotalScore").ToString();
	    }
	}
}
