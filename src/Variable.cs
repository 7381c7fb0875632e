/*
 * Holds game-wide counters and tuning values in static fields, and moves coins and gun ammunition
 * between those fields and PlayerPrefs. Save adds one to the stored Coins, and GetScore reads that
 * stored count back rather than the static Score. Reset zeroes only the scene and kill counts.
 */
using UnityEngine;

public class Variable
{
	public static int Coins;
	public static int ReturnPoint;
	public static int Score;

	public static float EnemyGreenSpeed;
	public static float EnemyOrangeSpeed;
	public static float EnemyRedSpeed;
	public static float EnemyYellowSpeed;
	public static float EnemySpawnDelay;

	public static float PlayerSpeed;
	public static float BulletSpeed;

	public static int DucksInScene;
	public static int CrowsInScene;

	public static int InfinityDucksKilled;
	public static int WaveKilled;
	public static int KillLimit = 50;

	public static void Save()
	{
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 1);
		PlayerPrefs.Save ();
	}

	public static int GetScore()
	{
		return PlayerPrefs.GetInt ("Coins");
	}

	public static void Reset()
	{
		DucksInScene = 0;
		CrowsInScene = 0;
		InfinityDucksKilled = 0;
		WaveKilled = 0;
	}

	public static void SaveBullets()
	{
		if (PlayerPrefs.GetInt("CurrentWeapon") == 1) 
		{
			// Runs only when the saved current weapon is 1. It reads the gun at index 1 of the
			// GunHanddle on the object tagged Player.
			Gun gun = GameObject.FindWithTag ("Player").GetComponent<GunHanddle> ().Guns [1];

			// Rounds the saved clip down to a multiple of 5, for example 13 becomes 10. The gun
			// keeps its own rounds.
			int clip = gun.Clip;
			while (clip % 5 != 0)
			{
				--clip;
			}

			PlayerPrefs.SetInt ("GunClip", clip);
			PlayerPrefs.SetInt ("GunAmmoIn", gun.AmmoIn);
			PlayerPrefs.Save ();
		}
	}

	public static void LoadBullets()
	{
		// Unlike SaveBullets, this loads regardless of the current weapon. A key that was never
		// saved reads as 0.
		Gun gun = GameObject.FindWithTag ("Player").GetComponent<GunHanddle> ().Guns [1];
		gun.AmmoIn = PlayerPrefs.GetInt ("GunAmmoIn");
		gun.Clip = PlayerPrefs.GetInt ("GunClip");
	}
}
