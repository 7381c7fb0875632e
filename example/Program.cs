// The start: a console host that does the engine's part for the game's scripts. It registers the
// scenes that Scenes.cs builds, loads the first, runs frames of 1/30 s and takes typed commands,
// one a line, from standard input (see README).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	const float FrameLength = 1f / 30;

	static void Main()
	{
		Setup();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Execute(line);
		Engine.Quit();
	}

	/// <summary>Registers the scenes in build order, loads the first and runs its first frame.</summary>
	public static void Setup()
	{
		Engine.RegisterScene("S0_MainMenu", Scenes.MainMenu);
		Engine.RegisterScene("S1_WaveMode", () => Scenes.Round(true));
		Engine.RegisterScene("S2_InfinityMode", () => Scenes.Round(false));
		Engine.DeclareSheet("Sprite/Main", "MapLocked", "MapOpen", "MapPressed", "WeaponLocked", "WeaponOpen", "WeaponPressed");
		Engine.LoadFirstScene();
		Engine.Frame(FrameLength);
	}

	public static void Execute(string line)
	{
		Console.WriteLine("> " + line);
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "wait": Wait(float.Parse(argument)); break;
			case "click": Click(argument); break;
			case "key":
				Engine.PressKey(Enum.Parse<KeyCode>(argument));
				Wait(FrameLength);
				break;
			case "drag": Drag(argument.Split(' ').Select(float.Parse).ToArray()); break;
			case "show": Show(); break;
			case "prefs":
				foreach (var pref in Engine.Prefs()) Console.WriteLine(pref);
				break;
			case "": break;
			default: Console.WriteLine("Unknown command: " + words[0]); break;
		}
	}

	static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / FrameLength) && !Engine.QuitRequested; i++)
			Engine.Frame(FrameLength);
	}

	/// <summary>A touch on the active button: through its onClick, unless it is not interactable.</summary>
	static void Click(string name)
	{
		GameObject target = GameObject.Find(name);
		Button button = target ? target.GetComponent<Button>() : null;
		if (!button) Console.WriteLine("No active button " + name);
		else if (button.interactable) button.onClick.Invoke();
	}

	/// <summary>A press on the touch area, the mouse axes spread over ten frames, then a release.</summary>
	static void Drag(float[] axes)
	{
		var touch = UnityEngine.Object.FindObjectOfType<Touchhandle>();
		if (!touch)
		{
			Console.WriteLine("No active touch area");
			return;
		}
		touch.OnPointerDown(new PointerEventData());
		Wait(0.2f);
		Engine.SetMouse(axes[0] / 10, axes[1] / 10);
		Wait(10 * FrameLength);
		Engine.SetMouse(0, 0);
		touch.OnPointerUp(new PointerEventData());
	}

	static void Show()
	{
		Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
		Console.WriteLine("screen: " + TransitionManager.CurrentScreen);
		Transform canvas = GameObject.Find("Canvas").transform;
		var panels = Enumerable.Range(0, canvas.childCount).Select(canvas.GetChild).Where(p => p.gameObject.activeSelf);
		Console.WriteLine("panels: " + string.Join(", ", panels.Select(p => p.name)));
		ShowTree(canvas);
		Console.WriteLine("volume: " + AudioListener.volume + ", time scale: " + Time.timeScale);
		GameObject player = GameObject.FindWithTag("Player");
		if (player)
		{
			Vector3 body = player.transform.forward;
			Vector3 view = player.transform.Find("FPSCamera").forward;
			Console.WriteLine("view: yaw " + Degrees(body.x, body.z) + ", pitch " + Degrees(view.y, Math.Sqrt(view.x * view.x + view.z * view.z)));
			foreach (GameObject duck in GameObject.FindGameObjectsWithTag("Duck"))
			{
				Vector3 p = duck.transform.position;
				Console.WriteLine("duck " + duck.name + " at " + p.x.ToString("F0") + " " + p.y.ToString("F0") + " " + p.z.ToString("F0") + (Gun.IsAlive(duck) ? "" : " falling"));
			}
		}
	}

	static string Degrees(double y, double x) { return (Math.Atan2(y, x) * 180 / Math.PI).ToString("F0"); }

	/// <summary>Each active button with its sprite, each visible text with its text.</summary>
	static void ShowTree(Transform parent)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			GameObject child = parent.GetChild(i).gameObject;
			if (!child.activeSelf) continue;
			if (child.GetComponent<Button>()) Console.WriteLine("button " + child.name + ": " + child.GetComponent<Image>().sprite?.name);
			if (child.GetComponent<Text>() is Text text && text.color.a > 0) Console.WriteLine("text " + child.name + ": " + text.text);
			ShowTree(child.transform);
		}
	}
}
