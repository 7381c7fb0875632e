using UnityEngine;

/// <summary>
/// AmmoIn is loaded, Clip is in reserve. An unlimited gun never uses its rounds up.
/// </summary>
public class Gun : MonoBehaviour
{
	public int AmmoIn;
	public int Clip;
	public GunState gunState;
	public bool unlimited;
	public GameObject bullet;
	public Transform aim;

	/// <summary>
	/// Loads from the clip, five at a time, when nothing is loaded.
	/// </summary>
	public void Ready()
	{
		if (AmmoIn <= 0 && Clip > 0)
		{
			int rounds = Clip < 5 ? Clip : 5;
			AmmoIn += rounds;
			Clip -= rounds;
		}
	}

	/// <summary>
	/// Spends a round and aims at the live duck nearest the aim in front of it; a bullet is fired
	/// when there is one.
	/// </summary>
	public void Shoot()
	{
		if (AmmoIn <= 0)
			return;
		if (!unlimited)
			--AmmoIn;
		GunHanddle.target = null;
		float nearest = 0;
		foreach (GameObject duck in GameObject.FindGameObjectsWithTag("Duck"))
		{
			float facing = Vector3.Dot(aim.forward, (duck.transform.position - aim.position).normalized);
			if (IsAlive(duck) && facing > nearest)
			{
				nearest = facing;
				GunHanddle.target = duck;
			}
		}
		if (GunHanddle.target)
			((GameObject)Instantiate(bullet, aim.position, aim.rotation)).SetActive(true);
	}

	/// <summary>
	/// A hit duck falls under gravity, so a duck is alive while its gravity is off.
	/// </summary>
	public static bool IsAlive(GameObject duck)
	{
		return !duck.GetComponent<Rigidbody>().useGravity;
	}
}
