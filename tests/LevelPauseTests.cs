/*
 * Checks the pause menu: pausing by button or by back key sets PAUSEMENU, opens the exit panel,
 * stops time, mutes both audio sources and hides the HUD, and resuming reverses all of them.
 * AssertPaused checks these five effects together.
 */
using UnityEngine;
using Xunit;

public class LevelPauseTests : InLevelTest
{
	[Fact]
	public void PauseFreezesMutesAndHidesTheHudUntilResume()
	{
		Enter(0);
		Do("click btn_Pause", "wait 0.5");
		AssertPaused(true);
		Assert.Contains("Gameplay:Pause", Events);
		Do("click btn_Resume", "wait 0.5");
		AssertPaused(false);
		// The back key toggles pause both ways, just as the buttons do.
		Do("back", "wait 0.5");
		AssertPaused(true);
		Do("back", "wait 0.5");
		AssertPaused(false);
	}

	static void AssertPaused(bool paused)
	{
		Assert.Equal(paused ? GameManager.GameState.PAUSEMENU : GameManager.GameState.GAMEPLAY, State);
		Assert.Equal(paused, Tagged("LevelExit") != null);
		Assert.Equal(paused ? 0f : 1f, Time.timeScale);
		Assert.Equal(paused, Music.mute && Effects.mute);
		Assert.Equal(!paused, Shown("Hud"));
	}

	[Theory]
	[InlineData("btn_Restart", "GAMEPLAY", "Gameplay")]
	[InlineData("btn_Home", "MAINMENU", "MenuScene")]
	[InlineData("btn_Resume", "GAMEPLAY", "Gameplay", false)]
	public void ThePauseMenuRestartsOrGoesHome(string button, string state, string scene, bool music = true)
	{
		// With music off, leaving the pause menu must keep music muted rather than simply unmuting
		// it; restart also resets the 30 points to 0.
		UserPrefs.isMusic = music;
		Enter(0);
		Refs._pointManager.PointsSystem(30);
		Do("click btn_Pause", "click " + button, "wait 2");
		Assert.Equal(state, State.ToString());
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(!music, Music.mute);
		if (button == "btn_Restart") Assert.Equal("0/100", Refs.pointsText.text);
	}
}
