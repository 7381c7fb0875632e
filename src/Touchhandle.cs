using UnityEngine;
using UnityEngine.EventSystems;

public class Touchhandle : MonoBehaviour, IPointerDownHandler,IPointerUpHandler {
    /// <summary>
    /// Static, so every instance shares one flag.
    /// </summary>
    public static bool allowrotation = false;
	// Use this for initialization
	void Start ()
    {
        
        allowrotation = false;
	}

    public void OnPointerUp(PointerEventData data)
    {
        // A release within 0.1 s of the press also drops the allow still waiting.
        CancelInvoke("allow");
        allowrotation = false;
    }

    public void OnPointerDown(PointerEventData data)
    {
        // Rotation is allowed 0.1 s after the press, not at once.
        Invoke("allow",0.1f);
    }

    void allow()
    {
        allowrotation = true;
    }
    

}
