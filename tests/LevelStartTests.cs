/*
 * Supplies the helpers every level test uses and checks how a level begins. Enter sets the level
 * index and the tutorial flag, then plays from the main menu; the properties reach the shared
 * References and GameManager singletons, the object tagged Manager that holds health, and the two
 * audio sources. The start tests follow the load through player placement, skybox, NPCs and enemy
 * robots appearing behind the loading image, music and the briefing texts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Helpers of the level tests: a level played from the main menu as the game does.</summary>
public abstract class InLevelTest : GameTest
{
	protected static References Refs { get { return References.Instance; } }
	protected static GameManager Manager { get { return SingeltonBase<GameManager>.Instance; } }
	protected static GameObject Level { get { return GameObject.FindWithTag("Manager"); } }
	/// <summary>The music source: the sound manager's second AudioSource, as MenuScene adds them.</summary>
	protected static AudioSource Music { get { return Manager.gameObject.GetComponents<AudioSource>()[1]; } }
	/// <summary>
	/// The effects source is the first AudioSource on the same object.
	/// </summary>
	protected static AudioSource Effects { get { return Manager.gameObject.GetComponents<AudioSource>()[0]; } }

	/// <summary>Plays the level of the given index from the main menu.</summary>
	protected void Enter(int level, bool tutorialDone = true)
	{
		UserPrefs.currentLevel = level;
		UserPrefs.isTutorialFinished = tutorialDone;
		Play();
	}

	/// <summary>
	/// GameObject.Find returns null when no active object has the name, so this throws rather than
	/// returning empty text.
	/// </summary>
	protected static string TextOf(string name) { return GameObject.Find(name).GetComponentInChildren<Text>().text; }
}

public class LevelStartTests : InLevelTest
{
	[Fact]
	public void TheLevelStartsAtItsPointWithItsSkyNpcsRobotsBriefingAndMusic()
	{
		UserPrefs.currentLevel = 3;
		Do("wait 2", "click btn_PlayMM", "wait 1", "click btn_Play");
		// Waits frame by frame, at most 300 steps, for the Gameplay scene to finish loading.
		for (int i = 0; i < 300 && Application.loadedLevelName != "Gameplay"; i++) Do("wait 0");
		// Moves the fourth start point, which is level index 3's, before the player is placed; the
		// robot showing up there proves placement uses the level's own point.
		GameObject.Find("StartPoints").transform.GetChild(3).position = new Vector3(5, 0, 7);
		Do("wait 0.5");
		Assert.True(Vector3.Distance(new Vector3(5, 0, 7), Refs.Robot.transform.position) < 0.1f);
		Assert.Equal("DustSkyBox", RenderSettings.skybox.name);
		Assert.True(Shown("LoadingImage"));
		Assert.False(Shown("NPC"));
		// NPCs and enemy robots appear between 0.5 and 1.1 s while the loading image still covers
		// them, and the image is gone by 1.6 s.
		Do("wait 0.6");
		Assert.True(Shown("NPC") && Shown("EnemyRobot") && Shown("LoadingImage"));
		Do("wait 0.5");
		Assert.False(Shown("LoadingImage"));
		Assert.Equal("gameplayMusic", Music.clip.name);
		Assert.True(Music.isPlaying);
		Do("wait 2");
		// The briefing states level 3's target of 250 score.
		Assert.Equal("Achieve 250 score to complete\nthis level.", TextOf("MissionBriefing"));
		Assert.EndsWith(" left", TextOf("MissionObjective"));
		Assert.Contains(Events, e => e.StartsWith("Start:") && e.EndsWith(":4 score=0"));
		Do("wait 1.65");
		Assert.InRange(GameObject.Find("MissionObjective").GetComponent<CanvasGroup>().alpha, 0.5f, 0.9f); // a quarter second into the 6 s fade
	}

	/// <summary>
	/// Index 3 uses DustSkyBox while 0, 2 and 8 use DawnSkyBox; enemy robots appear on 3 and 8 but
	/// not on 0 or 2, and NPCs appear on every level.
	/// </summary>
	[Theory]
	[InlineData(0, "DawnSkyBox", false)]
	[InlineData(2, "DawnSkyBox", false)]
	[InlineData(3, "DustSkyBox", true)]
	[InlineData(8, "DawnSkyBox", true)]
	public void TheSkyAndTheEnemyRobotsFollowTheLevel(int level, string sky, bool robots)
	{
		Enter(level);
		Assert.Equal(sky, RenderSettings.skybox.name);
		Assert.True(Shown("NPC"));
		Assert.Equal(robots, Shown("EnemyRobot"));
	}
}
