// Builders of the loading scene and the menu, as the editor would have laid them out.
using UnityEngine;

public static class Scenes
{
	public const string Loading = "LoadingScene";

	/// <summary>
	/// Host.Load runs the builder bound to a scene's name. Registering a name again replaces its
	/// builder, and loading a name that was never registered throws, because Load indexes the table
	/// directly.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene(Loading, BuildLoading);
		Host.RegisterScene("MenuScene", BuildMenu);
		Host.RegisterScene("GameScene", GameScene.Build);
	}

	static void BuildLoading()
	{
		GameObject loading = Make.Obj("loading");
		loading.AddComponent<AudioSource>().clip = Make.Clip("Mainsound");
		// GetComponent finds the AudioSource added on the line above, so Mainsound refers to the
		// source that holds the Mainsound clip.
		loading.AddComponent<newLaodScene>().Mainsound = loading.GetComponent<AudioSource>();
		Make.Obj("ads").AddComponent<AdScript>();
	}

	static void BuildMenu()
	{
		GameObject menuOb = Make.Obj("menu");
		MenuScene menu = menuOb.AddComponent<MenuScene>();
		menu.Music = menuOb.AddComponent<AudioSource>();
		menu.Music.clip = Make.Clip("Music");
		menu.Title = Make.Obj("title", null, 0, 2.5f);
		menu.Play1 = Make.Tap("play1", null, 0, -1);
		menu.Play2 = Make.Obj("play2", null, 0, -1, false);
		menu.soundOn = Make.Tap("sound_on", null, 7.5f, 4, false);
		menu.soundOff = Make.Tap("sound_off", null, 7.5f, 4, false);
		GameObject more = Make.Tap("moreapps", null, -7.5f, 4);
		// Play2 is not in this list, so of the two play objects only Play1 gets MenuButtonScript.
		foreach (GameObject b in new[] { menu.Play1, menu.soundOn, menu.soundOff, more }) b.AddComponent<MenuButtonScript>();
		menu.Shade = Make.Obj("shade", null, 0, 0, false);
		menu.LoadingBar = Make.Obj("loadingbar", null, 0, -3, false);
		menu.ExitMsg = Make.Obj("exitmessage", null, 0, 0, false);
		Make.Button("Yes", menu.ExitMsg, -1.5f, -1, menu.ExitClick);
		Make.Button("No", menu.ExitMsg, 1.5f, -1, menu.ExitNotClick);
		menu.CustArr = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject walker = Make.Obj("walker" + (i + 1));
			walker.AddComponent<Animator>();
			walker.AddComponent<MenuCharMoving>();
			// Host.Prefab takes each walker and its children out of the scene, so they get no
			// Awake, Update or other messages, and CustArr holds them only as assets.
			menu.CustArr[i] = Host.Prefab(walker);
		}
	}
}
