/*
 * Checks that MenuScene opens on the main menu without logged errors, and that saved settings and
 * progress survive a restart with the audio sources muted to match.
 */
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

	[Theory]
	[InlineData(false, true)]
	[InlineData(true, false)]
	public void SavedSettingsAndProgressLoadAndTheAudioFollowsThem(bool sound, bool music)
	{
		UserPrefs.isSound = sound;
		UserPrefs.isMusic = music;
		UserPrefs.totalCoins = 250;
		UserPrefs.currentLevel = 5;
		UserPrefs.Save();
		// Rerunning the static initializer puts UserPrefs back to its defaults, so the asserted
		// values can only come from the file that the new start reads.
		typeof(UserPrefs).TypeInitializer.Invoke(null, null);
		GameHost.Start(dataPath);
		Do("wait 2");
		Assert.Equal(sound, UserPrefs.isSound);
		Assert.Equal(music, UserPrefs.isMusic);
		Assert.Equal(250, UserPrefs.totalCoins);
		Assert.Equal(5, UserPrefs.currentLevel);
		Assert.Equal(!sound, MenuKit.Audio("sfxAudioSource").mute);
		Assert.Equal(!music, MenuKit.Audio("bgmAudioSource").mute);
		Assert.Equal("mainMenuMusic", MenuKit.Audio("bgmAudioSource").clip.name);
		Assert.True(MenuKit.Audio("bgmAudioSource").isPlaying);
	}
}
