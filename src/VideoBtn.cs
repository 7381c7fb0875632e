using UnityEngine;

/// <summary>
/// Keeps the video button hidden from the first frame.
/// </summary>
public class VideoBtn : MonoBehaviour {

	public GameObject videobutton;
	// Use this for initialization

	void Start () 
	{
		videobutton.SetActive (false);
	}
}
