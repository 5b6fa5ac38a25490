// Stand-in for Unity's static services: Time, Input, Screen, Camera, Application, Random, SceneManager.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, Escape }
	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android, IPhonePlayer }

	public static class Time
	{
		public static float deltaTime => Host.DeltaTime;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool buttonUp;
		internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		internal static void BeginFrame()
		{
			buttonUp = false;
			keysDown.Clear();
			keysDown.UnionWith(pendingKeys);
			pendingKeys.Clear();
		}

		public static bool GetMouseButtonUp(int b) => b == 0 && buttonUp;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 here whatever the display, unlike Unity, which reports the actual
		/// screen size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public class Camera : Behaviour
	{
		static Camera mainCamera;
		const float HalfHeight = 5f;

		/// <summary>
		/// Unity returns an enabled camera tagged MainCamera, or null if there is none. This stub
		/// always creates one at (0,0,-10) showing ten world units of height.
		/// </summary>
		public static Camera main
		{
			get
			{
				if (mainCamera is null)
				{
					var go = new GameObject("Main Camera", false) { tag = "MainCamera" };
					go.transform.position = new Vector3(0, 0, -10);
					mainCamera = new Camera { go = go };
					go.components.Add(mainCamera);
				}
				return mainCamera;
			}
		}

		static float PixelsPerUnit => Screen.height / (2 * HalfHeight);

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 c = transform.position;
			var origin = new Vector3(c.x + (p.x - Screen.width / 2f) / PixelsPerUnit, c.y + (p.y - Screen.height / 2f) / PixelsPerUnit, c.z);
			return new Ray(origin, new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) * PixelsPerUnit + Screen.width / 2f, (w.y - c.y) * PixelsPerUnit + Screen.height / 2f, w.z - c.z);
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string persistentDataPath = System.IO.Path.GetTempPath();

		public static void OpenURL(string url) => Host.Report("url opened: " + url);

		public static void Quit()
		{
			Host.Report("quit");
			Host.QuitRequested = true;
		}
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random();

		public static int Range(int min, int max)
		{
			if (min > max) (min, max) = (max, min);
			return min == max ? min : generator.Next(min, max);
		}

		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Host.RequestScene(sceneName);
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform { }
}
