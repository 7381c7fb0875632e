/*
 * Handles the rate-us prompt: at start it counts launches made while online and, every timesPlayed
 * such launches, opens the suggestion panel after triggerAfterSeconds. The button handlers record
 * the choice and return to the start screen; Update then stores Never, which stops the counting on
 * later launches.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Net;
using System.Threading.Tasks;

public class RateUsScript : MonoBehaviour
{
    private bool pressed=false;
    private bool never=false;
    public int timesPlayed = 5;
    public float triggerAfterSeconds = 6.0f;

    public void TriggerFeedback()
    {
        TransitionManager.SetActive("Canvas", null, "Canvas", null, "SuggestionPanel");
    }

    private IEnumerator Start()
    {
        if (!PlayerPrefs.HasKey("5timer"))
        {
            PlayerPrefs.SetInt("5timer", 0);
        }
        if (PlayerPrefs.GetInt("Never") < 1)
        {
            // Launches where the test request fails are not counted. The request runs off the
            // main thread, so a slow network does not hold up the launch.
            Task<bool> connected = Task.Run(() => CheckForInternetConnection());
            while (!connected.IsCompleted)
                yield return null;
            if (connected.Result)
            {
                PlayerPrefs.SetInt("5timer", PlayerPrefs.GetInt("5timer") + 1);

                // With timesPlayed at 5, the panel is scheduled on the 5th, 10th and 15th counted
                // launch, and so on.
                if (PlayerPrefs.GetInt("5timer") % timesPlayed == 0)
                {
                    Invoke("TriggerFeedback", triggerAfterSeconds);
                }
                print("Prefs value : " + PlayerPrefs.GetInt("5timer"));
            }
            else
            {
                print("No internet");
            }
        }
    }

    private void Update()
    {
        // Checked every frame; all three buttons set pressed, so any of them stops future prompts.
        if (pressed||never)
        {
            PlayerPrefs.SetInt("Never", 1);
        }
    }

    public void RateUs()
    {
        pressed = true;
        TransitionManager.SetActive(GameScreen.Start);
    }

    public void No()
    {
        never = true;
        pressed = true;
        TransitionManager.SetActive(GameScreen.Start);
    }

    public void SendEmail()
    {
        pressed = true;
        string email = "support@duckstudio.example";
        string subject = MyEscapeURL("Feedback.Duck Hunting 3D Divers Duck");
        string body = MyEscapeURL("");
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
        TransitionManager.SetActive(GameScreen.Start);
    }

    private string MyEscapeURL(string url)
    {
        // EscapeURL turns spaces into +, which are swapped for %20 so the mailto subject keeps its
        // spaces.
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    /// <summary>
    /// Returns true when a stream to the test address opens and false on any exception; the call
    /// blocks until the request ends.
    /// </summary>
    public static bool CheckForInternetConnection()
    {
        try
        {
            using (var client = new WebClient())
            using (var stream = client.OpenRead("http://www.google.com"))
            {

                return true;

            }
        }
        catch
        {
            return false;
        }
    } }
