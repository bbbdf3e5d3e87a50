/*
 * Checks which clips the sound sources play in each scene and that each sound state plays one
 * matching one-shot. Also checks that the music, effects and environment sources mute
 * independently.
 */
using UnityEngine;
using Xunit;
using static EffectsKit;

public class SoundTests : GameTest
{
	[Theory]
	[InlineData("SoundToggle", "True False")]
	[InlineData("MusicToggle", "False True")]
	public void MusicFollowsTheSceneAndTheSavedSettingHoldsInGameplay(string toggle, string sfxAndMusicMuted)
	{
		Do("wait 2");
		Assert.Equal("mainMenuMusic", Src("bgm").clip.name);
		Assert.True(Src("bgm").isPlaying);
		Do("click btn_Settings", "click " + toggle, "click btn_Cancel");
		Assert.Contains(Src("sfx").oneShots, c => c.name == "buttonClick");
		Play();
		Assert.Equal("gameplayMusic", Src("bgm").clip.name);
		Assert.True(Src("bgm").isPlaying);
		// Each toggle mutes only its own source. The choice holds after the move to gameplay,
		// where the music keeps playing while muted.
		Assert.Equal(sfxAndMusicMuted, Src("sfx").mute + " " + Src("bgm").mute);
	}

	[Theory]
	[InlineData(GameManager.SoundState.BUTTONCLICKSOUND, "buttonClick")]
	[InlineData(GameManager.SoundState.LEVELCOMPLETIONSOUND, "levelSuccess")]
	[InlineData(GameManager.SoundState.LEVELFAIL, "levelFail")]
	[InlineData(GameManager.SoundState.PLAYEREATSOUND, "playerEat")]
	[InlineData(GameManager.SoundState.WATERSPLASHSOUND, "waterSplash")]
	[InlineData(GameManager.SoundState.THUDSOUND, "thud")]
	[InlineData(GameManager.SoundState.NONE, null)]
	public void EachSoundStatePlaysItsOneShot(GameManager.SoundState state, string clip)
	{
		SingeltonBase<GameManager>.Instance.ChangeState(state);
		// Exactly one one-shot of the named clip, or none for NONE.
		Assert.Equal(clip == null ? new string[0] : new[] { clip }, Src("sfx").oneShots.ConvertAll(c => c.name));
	}

	[Fact]
	public void MusicAndEffectsMuteApart()
	{
		SoundManager s = SoundManager.Instance;
		s.MuteMusic();
		// Flags read bgm, sfx, env. Muting music touches only bgm, and muting sound covers effects
		// and environment. The last call mutes music and environment but leaves effects.
		Assert.Equal("True False False", Muted());
		s.MuteSound();
		s.UnMuteMusic();
		Assert.Equal("False True True", Muted());
		s.UnMuteSound();
		s.muteMusicExceptEffectSource();
		Assert.Equal("True False True", Muted());
	}

	static string Muted() { return Src("bgm").mute + " " + Src("sfx").mute + " " + Src("env").mute; }
}
