using UnityEngine;

public class MyEffect : MonoBehaviour {
    public GameObject target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns to face target every frame, so target must be assigned.
        transform.LookAt(target.transform);
	}
}
