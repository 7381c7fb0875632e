using UnityEngine;

public class ResetWaveDuck : MonoBehaviour
{
    private Vector3 positon;
    /// <summary>
    /// Awake stores the placed position, and Start puts the duck back there flying.
    /// </summary>
    private void Awake()
    {
        positon = transform.position;
      
    }
	// Use this for initialization
	void Start ()
	{
        GetComponent<Animation>().Play("fly");
	    transform.position = positon;
        gameObject.SetActive(true);
	}
	
}
