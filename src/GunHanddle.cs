using UnityEngine;
using System;

/// <summary>
/// Carries a live duck to DuckAlert subscribers.
/// </summary>
public class DuckAlertEventArgs : EventArgs
{
	public GameObject Duck { get; set; }
	public DuckAlertEventArgs(GameObject Duck)
	{
		this.Duck = Duck;
	}
}

/// <summary>
/// Holds the player's guns. The static target is the duck that bullets home on.
/// </summary>
public class GunHanddle : MonoBehaviour
{
	public static GameObject target;
	public Gun[] Guns;
	public Gun CurrentGun;
	public event DuckAlertEventHandler DuckAlert;

	void Awake()
	{
		SwapGun(PlayerPrefs.GetInt("CurrentWeapon"));
	}

	/// <summary>
	/// Raises DuckAlert for each live duck every frame.
	/// </summary>
	void Update()
	{
		foreach (GameObject duck in GameObject.FindGameObjectsWithTag("Duck"))
		{
			if (Gun.IsAlive(duck) && DuckAlert != null)
				DuckAlert(this, new DuckAlertEventArgs(duck));
		}
	}

	public void SwapGun(int index)
	{
		for (int i = 0; i < Guns.Length; ++i)
			Guns[i].gameObject.SetActive(i == index);
		CurrentGun = Guns[index];
	}
}
