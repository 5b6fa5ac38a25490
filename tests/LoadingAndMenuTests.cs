/*
 * Plays the loading scene and the menu scene through player commands and checks what follows: the
 * music and ad reports, the timed change to GameScene, the play button's press and release, the
 * sound buttons swapping, the Escape exit message and the menu customers walking in turn.
 */
using UnityEngine;
using Xunit;

public class LoadingAndMenuTests
{
	[Fact]
	public void LoadingScreenPlaysMusicAndOpensTheGameAfterTwoSeconds()
	{
		Play.Open(Scenes.Loading);
		Assert.True(Play.Reported("music played: Mainsound"));
		Assert.Contains(Host.Reports, r => r.StartsWith("ad: admob init"));
		// After 1.9 s the loading scene is still open, and 0.2 s more makes 2.1 s, so the change
		// to GameScene is pinned between the two.
		Play.Run("wait 1.9");
		Assert.Equal(Scenes.Loading, Host.SceneName);
		Play.Run("wait 0.2");
		Assert.Equal("GameScene", Host.SceneName);
	}
}

public class MenuTests
{
	[Fact]
	public void PressingAndReleasingPlayShowsTheLoadingBarThenOpensTheGame()
	{
		Play.Open("MenuScene");
		Play.Run("press play1");
		Assert.NotNull(Play.Find("play2"));
		Play.Run("release");
		Assert.NotNull(Play.Find("loadingbar"));
		Assert.Null(Play.Find("play1"));
		Play.Run("wait 1");
		Assert.Equal("GameScene", Host.SceneName);
	}

	[Fact]
	public void SoundButtonsStopAndStartTheMusicAndSwapEachOther()
	{
		Play.Open("MenuScene");
		Play.Run("tap sound_off");
		Assert.True(Play.Reported("music stopped: Music"));
		// After sound_off the setting reads 1, the value that goes with the stopped music.
		Assert.Equal(1, GameSettings.sound);
		Assert.Null(Play.Find("sound_off"));
		Play.Run("tap sound_on", "tap moreapps");
		Assert.True(Play.Reported("music played: Music"));
		Assert.NotNull(Play.Find("sound_off"));
		Assert.Contains(Host.Reports, r => r.StartsWith("url opened: market://"));
	}

	[Fact]
	public void EscapeShowsTheExitMessageWhoseNoRestoresAndYesQuits()
	{
		Play.Open("MenuScene");
		Play.Run("key escape");
		Assert.NotNull(Play.Find("exitmessage"));
		Assert.Null(Play.Find("play1"));
		Play.Run("tap No");
		Assert.Null(Play.Find("exitmessage"));
		Assert.NotNull(Play.Find("play1"));
		Play.Run("key escape", "tap Yes");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void ACustomerWalksAcrossAndTheNextOneFollows()
	{
		Play.Open("MenuScene");
		Play.Run("wait 1.1");
		GameObject first = GameObject.Find("menu").GetComponent<MenuScene>().CustMain;
		Assert.NotNull(first);
		Play.Run("wait 13.1");
		GameObject next = GameObject.Find("menu").GetComponent<MenuScene>().CustMain;
		// The test compares with == null, the stub's fake-null operator, which holds once the
		// first customer is destroyed; Assert.Null would still see the live reference.
		Assert.True(first == null);
		Assert.NotNull(next);
	}
}
