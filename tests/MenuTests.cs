/*
 * Drives the menu scene through the host's text commands, then checks game state, tagged menu
 * objects, logged output, analytics events and saved settings. MenuKit reaches the managers'
 * singletons and, by reflection, SoundManager's private audio sources, and Reload shows which
 * settings were saved.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using GS = GameManager.GameState;

/// <summary>Small helpers of the menu and game-state tests.</summary>
static class MenuKit
{
	/// <summary>One of SoundManager's sources: sfxAudioSource, bgmAudioSource or envAudioSource.</summary>
	public static AudioSource Audio(string field)
	{
		// Reads a private instance field by its exact name; a wrong name makes GetField return
		// null, so the GetValue call throws.
		return (AudioSource)typeof(SoundManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(SingeltonBase<SoundManager>.Instance);
	}
	public static string Icon(string name) { return GameObject.Find(name).GetComponent<Image>().sprite.name; }
	public static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }
	public static GameManager Game { get { return SingeltonBase<GameManager>.Instance; } }
	public static MenuManager Menus { get { return SingeltonBase<MenuManager>.Instance; } }
}

/// <summary>The menu scene's jobs, driven with the host's commands from the main menu.</summary>
public class MenuTests : GameTest
{
	[Fact]
	public void PlayFadesToPlayerSelectionThenLoadsGameplayWithProgress()
	{
		// The main menu gets 2 seconds before a click. The fade is up 0.1 s after the click, and
		// by 1.0 s the player selection menu has replaced the main menu.
		Do("wait 2", "click btn_PlayMM", "wait 0.1");
		Assert.True(Shown("FadingImage"));
		Do("wait 0.9");
		Assert.Equal(GS.PLAYERSELECTIONMENU, State);
		Assert.Null(Tagged("MainMenu"));
		Assert.NotNull(Tagged("PlayerSelectionMenu"));
		Assert.Contains("MainMenu:Play", Events);

		Do("click btn_Play", "wait 0.1");
		Assert.Equal(GS.LOADING, State);
		Image bar = GameObject.Find("ProgressBar").GetComponent<Image>();
		Assert.InRange(bar.fillAmount, 0.01f, 0.9f);
		// The label is the fill truncated to a whole percent, so a fill of 0.427 shows 42%.
		Assert.Equal((int)(bar.fillAmount * 100) + "%", GameObject.Find("Progress").GetComponent<Text>().text);
		// Three more seconds are enough for loading to reach the Gameplay level with no engine
		// errors logged.
		Do("wait 3");
		Assert.Equal(GS.GAMEPLAY, State);
		Assert.Equal("Gameplay", Application.loadedLevelName);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PlayerSelectionBackButtonReturnsToTheMainMenu()
	{
		Do("wait 2", "click btn_PlayMM", "wait 1", "click btn_Back", "wait 1");
		Assert.Equal(GS.MAINMENU, State);
		Assert.NotNull(Tagged("MainMenu"));
		Assert.Null(Tagged("PlayerSelectionMenu"));
	}

	[Fact]
	public void ASkinButtonDressesBothFormsIsSavedAndArmsTheDragon()
	{
		UserPrefs.isTutorialFinished = true;
		Do("wait 2", "click btn_Skin2");
		MainMenuListener menu = Tagged("MainMenu").GetComponent<MainMenuListener>();
		// Only the clicked second button shows its pressed sprite. Its zero-based index 1 is what
		// Reload shows was saved.
		Assert.Equal(new[] { "skin1_normal", "skin2_pressed", "skin3_normal" }, menu.SelectionButtons.Select(b => b.sprite.name));
		Reload();
		Assert.Equal(1, Variables.playerTextureIndex);

		Play();
		Assert.Equal("robot_skin2", GameObject.Find("Robot").GetComponent<MeshRenderer>().material.mainTexture.name);
		// The dragon climbs for 0.5 s before the tap, and 0.55 s later the skin's Fireball1
		// exists. The fire breath at index 1 is shown, not the one at 0.
		Do("click btn_Switch", "axis Vertical 1", "wait 0.5", "axis Vertical 0", "tap 640 360", "wait 0.55");
		Assert.Equal("dragon_skin2", GameObject.Find("Dragon").GetComponent<MeshRenderer>().material.mainTexture.name);
		Assert.True(Shown("Fireball1(Clone)"));
		Do("click btn_FireBreath", "wait 0.5");
		Assert.True(Shown("FireBreath1"));
		Assert.False(Shown("FireBreath0"));
	}

	[Fact]
	public void SettingsTogglesFlipTheirIconsMuteAndAreSavedThenCloseReturns()
	{
		Do("wait 2", "click btn_Settings", "wait 0.1");
		Assert.Equal(GS.LEVELSETTINGS, State);
		Assert.Equal("Sound_on", MenuKit.Icon("SoundToggle"));
		Assert.Equal("music_on", MenuKit.Icon("MusicToggle"));
		// Both toggles switch to their off icons and mute the effects and music sources. The
		// privacy button logs an OpenURL line ending in /privacy.
		Do("click SoundToggle", "click MusicToggle", "click btn_Privacy");
		Assert.Equal("Sound_off", MenuKit.Icon("SoundToggle"));
		Assert.Equal("music_off", MenuKit.Icon("MusicToggle"));
		Assert.True(MenuKit.Audio("sfxAudioSource").mute);
		Assert.True(MenuKit.Audio("bgmAudioSource").mute);
		Assert.Matches(@"OpenURL https?://\S+/privacy", Output);

		Do("click btn_Cancel", "wait 0.1");
		Assert.Equal(GS.MAINMENU, State);
		Assert.Null(Tagged("LevelSettings"));
		Reload();
		Assert.False(UserPrefs.isSound);
		Assert.False(UserPrefs.isMusic);
	}

	[Theory]
	[InlineData("btn_Facebook", "OpenURL https://www.facebook.com/", "MainMenu:Facebook")]
	[InlineData("btn_Twitter", "OpenURL https://twitter.com/", "MainMenu:Twitter")]
	public void SocialButtonsOpenTheirPages(string button, string url, string analytics)
	{
		// Each row pairs a button with the start of the URL it opens and the analytics event it
		// sends.
		Do("wait 2", "click " + button);
		Assert.Contains(url, Output);
		Assert.Contains(analytics, Events);
	}

	[Fact]
	public void BackKeyOnTheMenusGoesBackThenQuitsFromTheMainMenu()
	{
		// The back key on player selection fades back like the Back button: the fade is up at 0.1
		// s and the main menu returns by 1.0 s.
		Do("wait 2", "click btn_PlayMM", "wait 1", "back", "wait 0.1");
		Assert.True(Shown("FadingImage"));
		Do("wait 0.9");
		Assert.Equal(GS.MAINMENU, State);
		Assert.NotNull(Tagged("MainMenu"));
		Assert.Null(Tagged("PlayerSelectionMenu"));
		Assert.False(Engine.quitRequested);
		// The back key asks the engine to quit only on the main menu itself.
		Do("back");
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void BackKeyPausesGameplayAndResumesFromThePause()
	{
		Play();
		Do("back", "wait 0.1");
		Assert.Equal(GS.PAUSEMENU, State);
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Tagged("LevelExit"));
		Assert.Null(Tagged("Hud"));
		Do("back", "wait 0.1");
		Assert.Equal(GS.GAMEPLAY, State);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Tagged("LevelExit"));
		Assert.NotNull(Tagged("Hud"));
	}

	[Fact]
	public void StoreOpensAndBackReturnsToTheMainMenu()
	{
		Do("wait 2", "click btn_Store");
		Assert.Equal(GS.STORE, State);
		// Exactly one Store:Open event and one store menu object, so the click opens the store
		// once.
		Assert.Single(Events, "Store:Open");
		Assert.Single(GameObject.FindGameObjectsWithTag("StoreMenu"));
		Do("back", "wait 0.1");
		Assert.Equal(GS.MAINMENU, State);
		Assert.NotNull(Tagged("MainMenu"));
		Assert.Null(Tagged("StoreMenu"));
	}

	[Fact]
	public void MenuIntroCutsUnderFadesShootsTheHelicopterBreathesFireAndTransforms()
	{
		Transform camera = Camera.main.transform;
		Transform[] views = Object.FindObjectOfType<MainMenuSeqeunce>().cameraViews;
		// At 2.2 s the fade covers the cut while the camera is still away from the first view. By
		// 2.45 s the camera sits on view 0.
		Do("wait 2.2");
		Assert.True(Shown("FadingImage"));
		Assert.NotEqual(views[0].position, camera.position);
		Do("wait 0.25");
		Assert.True(Shown("FadingImage"));
		Assert.Equal(views[0].position, camera.position);

		// At 7.45 s the helicopter has been shot and handed to physics. At 8.95 s the menu dragon
		// breathes fire, and at 11.95 s it has been swapped for the transformation object with the
		// camera on view 4.
		Do("wait 5");
		Assert.True(Shown("Explosion(Clone)"));
		Assert.False(Tagged("Heli").GetComponent<Rigidbody>().isKinematic);
		Do("wait 1.5");
		Assert.True(Shown("FireBreath0"));
		Assert.Contains(MenuKit.Audio("sfxAudioSource").oneShots, c => c.name == "fireBreathAttack");

		Do("wait 3");
		Assert.False(Shown("MenuDragon"));
		Assert.True(Shown("TransformationObject"));
		Assert.Equal(views[4].position, camera.position);
		Assert.Contains(MenuKit.Audio("sfxAudioSource").oneShots, c => c.name == "transformation");
		Assert.Empty(Engine.errors);
	}
}
