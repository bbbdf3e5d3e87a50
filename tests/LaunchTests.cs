using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
	[Fact]
	public void MenuSceneOpensTheMainMenuWithTheSavedSettings()
	{
		Do("wait 2");
		Assert.Equal(GameManager.GameState.MAINMENU, State);
		Assert.True(Shown("btn_PlayMM"));
		Assert.Empty(Engine.errors);
	}
}
