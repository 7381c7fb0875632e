/*
 * Removes an object once it strays farther than lifeDistance from the Player-tagged object or
 * outlives lifeTime seconds, depending on destruction. Either way it resets the duck manager's
 * timer and sets DuckManager.instantiate before destroying itself.
 */
using UnityEngine;

public class SelfDestruction : MonoBehaviour
{
    public DestructionParam destruction;
    public bool destroyOnCollision = false;
    public float lifeDistance= 2000;
    public float lifeTime= 20;
    float elapsed = 0.0f;

    void Update()
    {
        if(destruction==DestructionParam.Distance)
        {
            float distance=Vector3.Distance(transform.position, GameObject.FindWithTag("Player").transform.position);


            if (distance > lifeDistance)
            {
                GameObject.Find("DuckManager").GetComponent<DuckManager>().ResetTime();
                DuckManager.instantiate = true;
                Destroy(gameObject);
            }
        }

        if (destruction == DestructionParam.Time)
        {
            // elapsed grows only on frames while this runs; with lifeTime 20 the object goes on
            // the first frame past 20 seconds.
            elapsed += Time.deltaTime;
            if (elapsed > lifeTime)
            {
                GameObject.Find("DuckManager").GetComponent<DuckManager>().ResetTime();
                DuckManager.instantiate = true;
                Destroy(gameObject);
            }
        }
    }

    void OnCollisionEnter(Collision surface)
    {
        if (destroyOnCollision)
        {
        }
    }
}
