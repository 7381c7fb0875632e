/*
 * Once the object has been active for delay seconds, turns on each assigned button that is off,
 * skipping any named VideoButton, and holds the time scale at 1 while active.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowAfterSeconds : MonoBehaviour
{
    public float delay = 3;
    public GameObject[] buttons;

    float time = 0.0f;

    void Update()
    {
        if (gameObject.activeSelf)
        {
            Time.timeScale = 1;
            // time is never reset, so it keeps counting across later activations.
            time = time + Time.deltaTime;
            if (time > delay)
            {
                if (buttons.Length > 0)
                {
                    for (int i = 0; i < buttons.Length; i++)
                    {
                        GameObject button = buttons[i];
                        if (button && !button.activeSelf)
                        {
                            if (button.name == "VideoButton")
                                continue;
                            button.SetActive(true);
                        }
                    }
                }
                    
            }
        }
    }

}
