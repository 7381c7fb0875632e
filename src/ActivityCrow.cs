using UnityEngine;

/// <summary>
/// A crow in the endless round. WarningCounter is the round's warning count, which ResetInfinity
/// clears; Reset puts the crow back where it started.
/// </summary>
public class ActivityCrow : MonoBehaviour
{
	public static int WarningCounter;
	Vector3 startPosition;
	Quaternion startRotation;

	void Awake()
	{
		startPosition = transform.position;
		startRotation = transform.rotation;
	}

	public void Reset()
	{
		transform.position = startPosition;
		transform.rotation = startRotation;
	}
}
