using UnityEngine;

/// <summary>
/// Sends the endless round's duck groups. While instantiate is on and delay seconds have passed
/// since ResetTime, it copies the duck group at the current stand's spawn point and turns
/// instantiate off; SelfDestruction turns it on again when the group goes.
/// </summary>
public class DuckManager : MonoBehaviour
{
	public static bool instantiate = true;
	public GameObject duckGroup;
	public Transform[] spawnPoints;
	public float delay = 2f;
	public GameObject CurrentDuckGroup;
	int spawn;
	float elapsed;

	void Awake()
	{
		Reset();
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (instantiate && elapsed > delay)
		{
			CurrentDuckGroup = (GameObject)Instantiate(duckGroup, spawnPoints[spawn].position, spawnPoints[spawn].rotation);
			CurrentDuckGroup.SetActive(true);
			instantiate = false;
		}
	}

	public void ChangeSpawn(int index)
	{
		spawn = index;
	}

	public void ResetTime()
	{
		elapsed = 0;
	}

	public void Reset()
	{
		instantiate = true;
		ResetTime();
	}
}
