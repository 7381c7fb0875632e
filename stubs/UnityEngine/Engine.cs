// Stand-in for the Unity engine (not Unity's code): the frame loop, messages, Invoke and coroutines,
// time, input, scenes, saved settings, resources and the application. Engine, at the top, is the
// small host-facing part that is not Unity's: the program that runs the game registers its scenes,
// runs frames, presses keys and moves the mouse through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> invokes = new List<Timer>();
		internal static readonly List<Timer> coroutines = new List<Timer>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<string> sceneNames = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, string[]> sheets = new Dictionary<string, string[]>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static float mouseX, mouseY, realTime;
		internal static Scene activeScene;
		static string sceneToLoad;
		static bool loading;

		/// <summary>Set by Application.Quit: the host then ends the run with Quit().</summary>
		public static bool QuitRequested { get; internal set; }

		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float wait;
		}

		/// <summary>Scenes take build indexes in the order they are registered.</summary>
		public static void RegisterScene(string name, Action build)
		{
			sceneNames.Add(name);
			builders[name] = build;
		}

		/// <summary>The placeholder slices that Resources.LoadAll gives for a sprite sheet.</summary>
		public static void DeclareSheet(string path, params string[] slices) { sheets[path] = slices; }

		public static void LoadFirstScene() { Load(sceneNames[0]); }

		/// <summary>The key is down during the next frame.</summary>
		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		public static void SetMouse(float x, float y) { mouseX = x; mouseY = y; }

		public static IEnumerable<string> Prefs() { return PlayerPrefs.values.OrderBy(p => p.Key).Select(p => p.Key + " = " + p.Value); }

		public static void Frame(float seconds)
		{
			realTime += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			foreach (var go in objects.ToArray())
				if (go.activeInHierarchy && go.GetComponent<Rigidbody>() is Rigidbody body && body.useGravity)
				{
					// Only gravity moves a body here. Each frame the velocity gains -9.81 on y per
					// second of scaled frame time, and the position follows it, with no
					// collisions, no drag and no fixed step. Unity steps its physics at a fixed
					// timestep and resolves collisions.
					body.velocity = body.velocity + new Vector3(0, -9.81f, 0) * Time.deltaTime;
					go.transform.position = go.transform.position + body.velocity * Time.deltaTime;
				}
			var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
			var timers = invokes.ToArray();
			var routines = coroutines.ToArray();
			foreach (var b in behaviours)
				if (!b.started && Alive(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (var b in behaviours)
				if (b.started && Alive(b)) Call(b, "Update");
			foreach (var t in timers)
			{
				if (t.owner.destroyed) invokes.Remove(t);
				else if ((t.wait -= Time.deltaTime) <= 0)
				{
					invokes.Remove(t);
					Call(t.owner, t.method);
				}
			}
			foreach (var t in routines)
			{
				if (t.owner.destroyed || !t.owner.gameObject.activeInHierarchy) coroutines.Remove(t);
				else if ((t.wait -= Time.deltaTime) <= 0 && !Resume(t)) coroutines.Remove(t);
			}
			foreach (var b in behaviours)
				if (b.started && Alive(b)) Call(b, "LateUpdate");
			foreach (var obj in destroyQueue.ToArray()) Remove(obj);
			destroyQueue.Clear();
			keysDown.Clear();
			if (sceneToLoad != null)
			{
				string name = sceneToLoad;
				sceneToLoad = null;
				Load(name);
			}
		}

		/// <summary>Ends the run: OnApplicationQuit, then the saved settings are written.</summary>
		public static void Quit()
		{
			foreach (var b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray())
				if (Alive(b)) Call(b, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		static bool Alive(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && !b.gameObject.pendingDestroy && b.gameObject.activeInHierarchy;
		}

		static void Call(MonoBehaviour b, string method)
		{
			string key = b.GetType().FullName + "." + method;
			if (!messages.TryGetValue(key, out var m))
				messages[key] = m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				// A Start that returns IEnumerator runs as a coroutine.
				if (m?.Invoke(b, null) is IEnumerator routine) b.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}

		internal static bool Resume(Timer t)
		{
			try
			{
				if (!t.routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return false;
			}
			t.wait = t.routine.Current is WaitForSeconds w ? w.seconds : 0;
			return true;
		}

		internal static void AwakeTree(GameObject go)
		{
			if (loading || !go.activeInHierarchy) return;
			foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			foreach (var child in go.transform.children.ToArray())
				AwakeTree(child.gameObject);
		}

		/// <summary>At the end of the frame; until then the object gets no messages.</summary>
		internal static void Destroy(Object obj)
		{
			if (obj is GameObject go) MarkPending(go);
			destroyQueue.Add(obj);
		}

		static void MarkPending(GameObject go)
		{
			go.pendingDestroy = true;
			foreach (var child in go.transform.children) MarkPending(child.gameObject);
		}

		static void Remove(Object obj)
		{
			if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			var go = (GameObject)obj;
			if (go.destroyed) return;
			foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject);
			go.destroyed = true;
			foreach (var comp in go.components) comp.destroyed = true;
			objects.Remove(go);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		/// <summary>Replaces every object not kept by DontDestroyOnLoad with the named scene.</summary>
		internal static void Load(string name)
		{
			if (!builders.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' is not in the build.");
				return;
			}
			foreach (var go in objects.Where(o => o.transform.parent == null && !o.keep).ToArray()) Remove(go);
			activeScene = new Scene { name = name, buildIndex = sceneNames.IndexOf(name) };
			loading = true;
			builders[name]();
			loading = false;
			foreach (var go in objects.Where(o => o.transform.parent == null).ToArray()) AwakeTree(go);
		}

		internal static void RequestLoad(string name) { sceneToLoad = name; }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		/// <summary>The frame's length times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode { Return, Escape, P, Insert, F12 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }

		public static float GetAxis(string axisName)
		{
			// The value is whatever SetMouse last gave, and it stays the same every frame until it
			// is changed; any other axis name gives 0. In Unity the mouse axes give the movement
			// during the frame, and an axis that is not set up throws.
			return axisName == "Mouse X" ? Engine.mouseX : axisName == "Mouse Y" ? Engine.mouseY : 0f;
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>
		/// Always the Linux player here, whatever machine runs it; Unity reports the platform that
		/// is actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Game_Data"); } }
		public static string persistentDataPath
		{
			// Taken from the PERSISTENT_DATA_PATH environment variable, or else a folder under the
			// working directory; Unity gives a fixed folder for each application.
			get { return Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Environment.CurrentDirectory, "PersistentData"); }
		}

		/// <summary>
		/// Only prints the address; Unity opens it in the browser or in the app that handles it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		/// <summary>
		/// Only sets the flag for the host to act on; a Unity player closes the application itself.
		/// </summary>
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>Kept in a plain text file under persistentDataPath: read at start, written by Save.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static PlayerPrefs()
		{
			if (!File.Exists(FilePath)) return;
			foreach (var line in File.ReadAllLines(FilePath))
			{
				var parts = line.Split('\t', 3);
				values[parts[1]] = parts[0] == "i" ? int.Parse(parts[2]) : (object)parts[2];
			}
		}

		public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out var v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, values.Select(p => (p.Value is int ? "i" : "s") + "\t" + p.Key + "\t" + p.Value));
		}
	}

	public class Sprite : Object
	{
	}

	/// <summary>There is no art: a sprite is a blank placeholder named after its path's last part.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			return typeof(T) == typeof(Sprite) ? (T)(Object)new Sprite { name = path.Substring(path.LastIndexOf('/') + 1) } : null;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			// A path not declared with DeclareSheet throws KeyNotFoundException here; Unity
			// returns an empty array when nothing is found.
			return Engine.sheets[path].Select(slice => Load<T>(path + "/" + slice)).ToArray();
		}
	}

	public static class WWW
	{
		/// <summary>Form encoding: a space becomes '+'.</summary>
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>The scene replaces the current one at the end of the frame.</summary>
		public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }

		public static Scene GetActiveScene() { return Engine.activeScene; }
	}
}
