/*
 * Remembers the duck's scene position on Awake and, on Start, puts it back there and plays its fly
 * animation.
 */
using UnityEngine;

public class ResetWaveDuck : MonoBehaviour
{
    private Vector3 position;
    private void Awake()
    {
        position = transform.position;
      
    }
	// Use this for initialization
	void Start ()
	{
        GetComponent<Animation>().Play("fly");
	    transform.position = position;
        gameObject.SetActive(true);
	}
	
}
