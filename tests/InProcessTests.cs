using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The game run inside the test process through the host's own setup and commands, for what no
/// command reaches: an ad closing with ReturnCode 2, which nothing in the game stores, a tap on the
/// touch area, and TransitionManager's helpers.
/// </summary>
public class InProcessTests
{
	static InProcessTests()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory("game").FullName);
		Program.Setup();
		Program.Execute("wait 3.5");
	}

	static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Execute(command);
	}

	static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Do("wait 0.5");
	}

	[Fact]
	public void AdReturnCodeTwoEndsTheRound()
	{
		Load("S1_WaveMode");
		PlayerPrefs.SetInt("ReturnCode", 2);
		SimpleGoogleAdmobScript.Instance.LoadInterstitial();
		SimpleGoogleAdmobScript.Instance.ShowInterstitial();
		Do("wait 0.1");
		Assert.Equal(GameScreen.GameOver, TransitionManager.CurrentScreen);
	}

	[Fact]
	public void ATapShorterThanTheRotationDelayLeavesRotationOff()
	{
		Load("S1_WaveMode");
		var touch = UnityEngine.Object.FindObjectOfType<Touchhandle>();
		touch.OnPointerDown(new PointerEventData());
		Do("wait 0.05");
		touch.OnPointerUp(new PointerEventData());
		Do("wait 0.2");
		Assert.False(Touchhandle.allowrotation);
	}

	[Fact]
	public void SavePathVolumeLookupPelletSpreadAndEffect()
	{
		Assert.Equal(Path.Combine(Path.GetDirectoryName(Application.dataPath), "save.dat"), TransitionManager.GetSavePath("save.dat"));
		TransitionManager.UpdateVolume(0.25f);
		Assert.Equal(0.25f, AudioListener.volume);
		TransitionManager.UpdateVolume(1);
		Load("S1_WaveMode");
		Assert.Same(GameObject.Find("Canvas").GetComponent<Transition>(), TransitionManager.Get<Transition>("Canvas"));
		Gun gun = GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Guns[1];
		gun.AmmoIn = 1;
		gun.Shoot();
		Do("wait 0.1");
		// Spread tilts pellet 1 up by spreadXA, once.
		Transform pellet = GameObject.Find("Gun2Bullet(Clone)").transform.Find("AS_Bullet (1)");
		Assert.InRange((pellet.localRotation * Vector3.forward).y, 0.034f, 0.036f);
		Transform effect = GameObject.Find("Effect").transform;
		Vector3 toCamera = (GameObject.Find("FPSCamera").transform.position - effect.position).normalized;
		Assert.InRange(Vector3.Dot(effect.forward, toCamera), 0.999f, 1.001f);
	}
}
