using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

/// <summary>
/// Launches of the built example as a player would run it, each with commands on standard input
/// and sharing one data folder, so that PlayerPrefs carry over from one launch to the next.
/// </summary>
public class Launch
{
	public const string Menu = "wait 3.5;";
	public const string ToWaves = Menu + "click StartButton;wait 0.5;click LakeUnlocked;wait 0.5;click Weapon1Button;wait 0.5;";
	public const string ToStates = Menu + "click LoginButton;wait 0.5;click JungleLocked;wait 0.5;click Weapon1Button;wait 0.5;";
	public static readonly string[] Quiet = { "RateUS=1", "Social=1" };
	public readonly string Folder = Directory.CreateTempSubdirectory("game").FullName;

	/// <summary>Integer PlayerPrefs stored before the first launch, e.g. "TotalCash=120".</summary>
	public Launch(params string[] prefs)
	{
		File.WriteAllLines(Path.Combine(Folder, "PlayerPrefs.txt"), prefs.Select(p => "i\t" + p.Replace('=', '\t')));
	}

	/// <summary>
	/// Runs the commands, separated by ';', and returns what the game printed. At "sleep" the game
	/// gets two seconds of real time, for what it does off the main thread.
	/// </summary>
	public string Run(string commands, params string[] environment)
	{
		var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		start.Environment["PERSISTENT_DATA_PATH"] = Folder;
		start.Environment.Remove("http_proxy");
		start.Environment.Remove("HTTP_PROXY");
		foreach (var pair in environment)
			start.Environment[pair.Split('=')[0]] = pair.Split('=', 2)[1];
		using var process = Process.Start(start);
		string[] parts = commands.Split("sleep;");
		for (int i = 0; i < parts.Length; i++)
		{
			if (i > 0) Thread.Sleep(2000);
			process.StandardInput.Write(parts[i].Replace(";", "\n") + "\n");
		}
		process.StandardInput.Close();
		string output = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		return output;
	}

	/// <summary>What each `show` printed, in order.</summary>
	public static string[] Shows(string output)
	{
		return Regex.Matches(output, @"^> show\n((?:(?!> ).*\n)*)", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();
	}

	/// <summary>Where a duck stood at a show: x, y, z.</summary>
	public static float[] Duck(string show, string name)
	{
		return Regex.Match(show, "duck " + name + " at (\\S+) (\\S+) (\\S+)").Groups.Values.Skip(1).Select(g => float.Parse(g.Value)).ToArray();
	}

	/// <summary>The stored value of a PlayerPrefs key after the last launch.</summary>
	public string Pref(string key)
	{
		var line = File.ReadAllLines(Path.Combine(Folder, "PlayerPrefs.txt")).FirstOrDefault(l => l.Split('\t')[1] == key);
		return line?.Split('\t')[2];
	}
}
