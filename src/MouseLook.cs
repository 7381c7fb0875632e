/*
 * Turns the body and the camera from mouse movement in each LateUpdate. Each frame's axis deltas
 * are added to two stored angles, which are clamped and then applied relative to originalRotation.
 * Rotation runs only while Touchhandle.allowrotation is set and stop is clear. mouseEnter sets
 * stop, and mouseOut clears it through Temp 0.3 seconds later, so looking resumes shortly after
 * the pointer leaves.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour
{
	public float horizontsensitivity;
	public float verticalsensitivity;
	public float maxhorizontalangle= 90;
	public float maxverticalangle= 90;

	float horizontalangle;
	float verticalangle;
	public Transform fpscamera;
	/// <summary>
	/// The stand's own direction, which Player sets; the body turns relative to it.
	/// </summary>
	public Quaternion originalRotation = Quaternion.identity;

	bool stop;

	float x, y;

	public void mouseEnter()
	{
		stop = true;
	}

	public void mouseOut()
	{
		Invoke("Temp", 0.3f);
	}

	public void Temp()
	{
		stop = false;
	}

	void LateUpdate()
	{
		if (Touchhandle.allowrotation && !stop) 
		{
			x = Input.GetAxis ("Mouse X") * horizontsensitivity;
			y = Input.GetAxis ("Mouse Y") * verticalsensitivity;

			horizontalangle += x;
			verticalangle += y;

			horizontalangle = clampangle (horizontalangle, -maxhorizontalangle, maxhorizontalangle);
			verticalangle = clampangle (verticalangle, -maxverticalangle, maxverticalangle);

			// Yaw goes on this object's world rotation, applied after originalRotation. Pitch goes
			// on the camera's local rotation and is negated, so moving the mouse up tilts the view
			// up.
			transform.rotation = originalRotation * Quaternion.Euler (new Vector3 (0, horizontalangle, 0));
			fpscamera.transform.localRotation = Quaternion.Euler (new Vector3 (-verticalangle, 0, 0));
		}
	}
	/// <summary>
	/// Puts the view back to the stand's own direction.
	/// </summary>
	public void Reset()
	{
		horizontalangle = 0;
		verticalangle = 0;
	}

	float clampangle(float angle, float min, float max)
	{
		// The angle wraps by at most one turn before clamping. For example, 370 becomes 10, and
		// with limits of 90 it stays 10.
		if (angle > 360)			
			angle -= 360;		

		if (angle < -360)			
			angle += 360;		

		return Mathf.Clamp (angle, min, max);	
	}
}
