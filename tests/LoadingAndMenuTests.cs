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
		Play.Run("wait 1.9");
		Assert.Equal(Scenes.Loading, Host.SceneName);
		Play.Run("wait 0.2");
		Assert.Equal("GameScene", Host.SceneName);
	}
}
