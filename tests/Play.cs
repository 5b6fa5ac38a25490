// Test helper: opens a scene of the player on the stand-in with a fixed seed and runs player commands.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static void Open(string scene, int seed = 1, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		GameSettings.score = 0;
		GameSettings.sound = 0;
		GameSettings.Level = 1;
		Application.platform = platform;
		Application.persistentDataPath = System.IO.Directory.CreateTempSubdirectory("tailor-test").FullName;
		Host.QuitRequested = false;
		Host.Seed(seed);
		Host.Reports.Clear();
		Host.Errors.Clear();
		Program.Start();
		if (scene != Scenes.Loading) Host.Load(scene);
	}

	/// <summary>Runs player command lines and fails on any script error.</summary>
	public static void Run(params string[] lines)
	{
		foreach (string line in lines) Program.Run(line);
		Assert.Empty(Host.Errors);
	}

	/// <summary>The shop on day 1 after cleaning and opening the door, with the four customers at their stands.</summary>
	public static GameManager OpenShop(int seed = 1)
	{
		Open("GameScene", seed);
		Run("drag vaccum -5,-2.5 6,-2.5 6,-4 -5,-4", "wait 1.5", "tap DoorOb", "wait 36");
		return World<GameManager>();
	}

	public static bool Reported(string line) => Host.Reports.Contains(line);
	public static GameObject Find(string name) => GameObject.Find(name);
	public static T World<T>() where T : Component => GameObject.Find("World").GetComponent<T>();
}
