/*
 * Flies a projectile toward the gun's current target each frame and, on reaching it, kills the
 * duck and awards points.
 */
using UnityEngine;

public class PowerTranslation : MonoBehaviour
{
    bool updated = true;
    private float speed = 2.0f;

	// Update is called once per frame
	void Update ()
	{
        // Nothing moves while no target is set.
        if (GunHanddle.target)
        {
            // Lerp from 2 toward 100 by the frame time: at 60 fps t is about 0.017, so the step is
            // about 3.6 units per frame.
            transform.Translate(0,0,Mathf.Lerp(speed,100,Time.deltaTime));
            transform.LookAt(GunHanddle.target.transform);
            print(GunHanddle.target.name);
           
            var distance = Vector3.Distance(transform.position, GunHanddle.target.transform.position);

            // Within 10 units the hit counts: the duck falls under gravity and plays its death
            // animation, and 15 points go to the current score plus 15 more to cash in wave mode
            // or to total score otherwise.
            if (distance < 10)
            {
                GunHanddle.target.GetComponent<Rigidbody>().useGravity = true;
                GunHanddle.target.GetComponent<Animation>().Play("inAirDeath", PlayMode.StopAll);
                PlayerPrefs.SetInt("CurrentScore", PlayerPrefs.GetInt("CurrentScore") + 15);
                if (GameObject.Find("GamePlay").GetComponent<GamePlay>().waveMode)
                {
                    PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 15);
                    
                }
                else
                {
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + 15);
                }

                Variable.WaveKilled += 1;
                updated = false;
                // The bullet is destroyed at once, so deactivate never runs: the target is
                // cleared here.
                GunHanddle.target = null;
                
            Invoke("deactivate",3);
            Destroy(gameObject);
            }
        }
	
	}
    void deactivate()
    {
        gameObject.SetActive(false);
        updated = true;
        GunHanddle.target = null;
    }
}
