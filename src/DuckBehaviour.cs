using UnityEngine;

/// <summary>
/// Flies its duck group on along its heading. Land brings the group down to the ground, where it
/// stays.
/// </summary>
public class DuckBehaviour : MonoBehaviour
{
	public float speed = 20f;
	public float ground = 0f;
	bool landing;

	void Update()
	{
		if (!landing)
			transform.Translate(0, 0, speed * Time.deltaTime);
		else if (transform.position.y > ground)
			transform.Translate(0, -Mathf.Min(speed * Time.deltaTime, transform.position.y - ground), 0);
	}

	/// <summary>
	/// True when one live duck is left in the group.
	/// </summary>
	public bool IsLastDuck()
	{
		int live = 0;
		for (int i = 0; i < transform.childCount; ++i)
		{
			GameObject duck = transform.GetChild(i).gameObject;
			if (duck.activeSelf && Gun.IsAlive(duck))
				++live;
		}
		return live == 1;
	}

	public void Land()
	{
		landing = true;
	}
}
