// The host: does the engine's part for the scripts. It builds the scenes, passes typed commands in as
// taps, drags and keys, runs game time and prints what the stand-ins report.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>World units the pointer moves in one frame.</summary>
	public const float Pace = 0.1f;

	public static int Main(string[] args)
	{
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--seed") Host.Seed(int.Parse(args[i + 1]));
			if (args[i] == "--platform") Application.platform = Enum.Parse<RuntimePlatform>(args[i + 1]);
		}
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "tailor-player");
		Directory.CreateDirectory(Application.persistentDataPath);
		Console.WriteLine("persistentDataPath: " + Application.persistentDataPath);
		Start();
		Flush();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Split('#')[0].Trim();
			if (line.Length == 0) continue;
			Console.WriteLine("> " + line);
			if (line == "quit") break;
			try { Run(line); }
			catch (Exception e) when (e is ArgumentException || e is FormatException) { Console.WriteLine("  ? " + e.Message); }
			Flush();
		}
		return 0;
	}

	/// <summary>Registers the scene builders and opens the loading scene.</summary>
	public static void Start()
	{
		Scenes.Register();
		Host.Load(Scenes.Loading);
	}

	/// <summary>Runs one command line.</summary>
	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			case "wait": Wait(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
			case "tap": Host.SetPointer(Where(w[1])); Host.Press(); Host.Step(); Host.Release(); Host.Step(); break;
			case "press": Host.SetPointer(Where(w[1])); Host.Press(); Host.Step(); break;
			case "move": Move(Where(w[1])); break;
			case "release": Host.Release(); Host.Step(); break;
			case "drag":
				Vector2[] path = w.Skip(1).Select(Where).ToArray();
				Host.SetPointer(path[0]);
				Host.Press();
				Host.Step();
				foreach (Vector2 to in path.Skip(1)) Move(to);
				Host.Release();
				Host.Step();
				break;
			case "key" when w.Length > 1 && w[1] == "escape": Host.PressKey(KeyCode.Escape); Host.Step(); break;
			case "look": Look(); break;
			default: throw new ArgumentException("unknown command: " + line);
		}
	}

	public static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Host.DeltaTime); i > 0 && !Host.QuitRequested; i--) Host.Step();
	}

	/// <summary>Moves the pointer at a fixed pace, a step a frame, so a drag passes through what lies between.</summary>
	public static void Move(Vector2 to)
	{
		Vector2 at = Host.Pointer;
		while (at != to)
		{
			at = Vector2.MoveTowards(at, to, Pace);
			Host.SetPointer(at);
			Host.Step();
		}
	}

	/// <summary>An active object's position (one with an enabled collider first), or x,y in world units.</summary>
	public static Vector2 Where(string a)
	{
		string[] xy = a.Split(',');
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x))
			return new Vector2(x, float.Parse(xy[1], CultureInfo.InvariantCulture));
		GameObject o = Host.Objects.Where(g => g.name == a && g.activeInHierarchy).OrderBy(g => Tappable(g) ? 0 : 1).FirstOrDefault();
		if (o == null) throw new ArgumentException("no active object named " + a);
		return o.transform.position;
	}

	static bool Tappable(GameObject g) => g.GetComponent<Collider2D>() is Collider2D c && c.enabled;

	static void Look()
	{
		Console.WriteLine("  scene: " + Host.SceneName);
		var tappable = Host.Objects.Where(g => g.activeInHierarchy && Tappable(g))
			.Select(g => $"{g.name} {g.transform.position.x.ToString("0.##", CultureInfo.InvariantCulture)},{g.transform.position.y.ToString("0.##", CultureInfo.InvariantCulture)}");
		Console.WriteLine("  tappable: " + string.Join(" | ", tappable));
		foreach (GameObject g in Host.Objects.Where(g => g.activeInHierarchy && g.GetComponent<Text>() != null))
			Console.WriteLine($"  text {g.name}: {g.GetComponent<Text>().text}");
	}

	/// <summary>Prints what the stand-ins reported since the last call, each line once with its count.</summary>
	static void Flush()
	{
		foreach (var g in Host.Reports.GroupBy(r => r))
			Console.WriteLine("  " + g.Key + (g.Count() > 1 ? " x" + g.Count() : ""));
		Host.Reports.Clear();
	}
}
