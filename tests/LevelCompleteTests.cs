/*
 * Checks the end of a won level: points added by object name or by amount fill the bar up to the
 * level's target, the end sequence runs, and the complete screen shows stars, keeps coins and
 * unlock progress across a reload, and leads on through its buttons. Each test enters a level
 * through Enter, then either plays to the target or calls Complete, which changes the state
 * without playing the end sequence.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelCompleteTests : InLevelTest
{
	[Fact]
	public void ReachingTheTargetEndsTheLevelWithStarsCoinsAndTheNextLevelUnlocked()
	{
		Enter(0);
		// A PoliceCar is worth 40 on level 0, so the text shows 40 of the 100 target and a
		// floating +40 clone appears.
		Refs._pointManager.PointsSystem("PoliceCar");
		Assert.Equal("40/100", Refs.pointsText.text);
		Assert.Equal("+40", TextOf("Points(Clone)"));
		// 40 plus 70 would be 110, yet the text reads 100/100 and the bar is full.
		Refs._pointManager.PointsSystem(70);
		Assert.Equal("100/100", Refs.pointsText.text);
		Assert.Equal(1f, Refs.GetComponent<PointsManager>().pointsBarForeground.fillAmount);
		// Reaching the target switches the robot to attack mode and hides the HUD at once, before
		// any wait.
		Assert.True(Refs._robotController.IsAttackMode && !Shown("Hud"));
		// By 6.1 s the camera follow is off, the robot plays its win or jump animation and the 100
		// coins are counted; the complete state arrives within six more seconds.
		Do("wait 6.1");
		Assert.False(Refs._followTarget.enabled);
		Animator robot = Refs.Robot.GetComponent<Animator>();
		Assert.True(robot.GetBool("win") || robot.GetBool("jump"));
		Assert.Equal(100, UserPrefs.totalCoins);
		Do("wait 6");
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, State);
		Assert.True(Shown("Star3"));
		// After the reload, level 0's win has unlocked up to 2, kept three stars and kept the 100
		// coins.
		Reload();
		Assert.Equal(new[] { 2, 3, 100 }, new[] { UserPrefs.unlockLevelsArrays[0], UserPrefs.LevelsStars[0], UserPrefs.totalCoins });
	}

	[Fact]
	public void TheTargetsTheLevelPlacesReachTheLastLevelsScore()
	{
		// Level 23 is the last, and its target of 1250 is reached only when every scored object is
		// destroyed.
		Enter(23);
		// A fireball on every scored object; enemy robots fall to the third.
		for (int i = 0; i < 3; i++)
		{
			// The first pass hits every scored tag; the two later passes hit only enemy robots,
			// which need three fireballs.
			foreach (string tag in i == 0 ? new[] { "Props", "TrafficCar", "PoliceCar", "NPC", "Heli", "Robot" } : new[] { "Robot" })
				foreach (GameObject target in GameObject.FindGameObjectsWithTag(tag))
					((GameObject)Object.Instantiate(Resources.Load("Prefabs/Fireball0"), target.transform.position, Quaternion.identity)).GetComponent<Fireball>().target = target.transform;
			Do("wait 0.1");
		}
		Assert.Equal("1250/1250", Refs.pointsText.text);
		Assert.True(Refs.isLevelEnded && !Shown("Hud"));
	}

	/// <summary>
	/// Points for a name depend on the level: a PoliceCar gives 40 on level 5 but 50 on level 6,
	/// and a name outside the table, such as Lamp, gives 0.
	/// </summary>
	[Theory]
	[InlineData(5, "PoliceCar", 40)]
	[InlineData(6, "PoliceCar", 50)]
	[InlineData(12, "Heli", 100)]
	[InlineData(18, "NPC", 30)]
	[InlineData(0, "Lamp", 0)]
	public void PointsComeFromTheColumnOfTheLevelBand(int level, string name, int points)
	{
		Enter(level);
		Refs._pointManager.PointsSystem(name);
		Assert.Equal(points, Variables.points);
	}

	/// <summary>
	/// The unlock count grows only when the won level is the furthest unlocked: winning level 0
	/// with 1 unlocked gives 2, with 3 unlocked it stays 3, and winning the last level with 24
	/// unlocked stays 24.
	/// </summary>
	[Theory]
	[InlineData(0, 1, 2)]
	[InlineData(0, 3, 3)]
	[InlineData(23, 24, 24)]
	public void AWinUnlocksTheNextLevelOnlyFromTheFurthest(int level, int unlocked, int after)
	{
		Enter(level);
		UserPrefs.unlockLevelsArrays[0] = unlocked;
		Complete();
		Reload();
		Assert.Equal(after, UserPrefs.unlockLevelsArrays[0]);
	}

	/// <summary>
	/// Stars follow the health left: 100 gives 3, 66 gives 2 and 33 gives 1, while a stored 3 is
	/// kept over a worse result.
	/// </summary>
	[Theory]
	[InlineData(100, 0, 3)]
	[InlineData(66, 0, 2)]
	[InlineData(33, 0, 1)]
	[InlineData(33, 3, 3)]
	public void StarsFollowTheHealthLeftAndTheBestIsKept(float health, int before, int stars)
	{
		Enter(0);
		UserPrefs.LevelsStars[0] = before;
		Level.GetComponent<HealthController>().health = health;
		Complete();
		Assert.Equal(stars, new[] { "Star1", "Star2", "Star3" }.Count(Shown));
		Reload();
		Assert.Equal(stars, UserPrefs.LevelsStars[0]);
	}

	[Theory]
	[InlineData("btn_Next", "GAMEPLAY", "Gameplay", 1)]
	[InlineData("btn_Retry", "GAMEPLAY", "Gameplay", 0)]
	[InlineData("btn_Home", "MAINMENU", "MenuScene", 0)]
	[InlineData("btn_Close", "LEVELCOMPLETE", "Gameplay", 0)]
	[InlineData("btn_Close", "LEVELCOMPLETE", "Gameplay", 0, false)]
	public void TheCompleteScreenButtonsGoOnReplayLeaveOrClose(string button, string state, string scene, int level, bool music = true)
	{
		UserPrefs.isMusic = music;
		Enter(0);
		Complete();
		// The complete screen mutes music whatever the setting, so each button must restore the
		// mute to match isMusic and set timeScale back to 1.
		Assert.True(Music.mute);
		// btn_Next moves currentLevel to 1; btn_Close keeps LEVELCOMPLETE in the Gameplay scene.
		Do("click " + button, "wait 2");
		Assert.Equal(state, State.ToString());
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(level, UserPrefs.currentLevel);
		Assert.Equal(!music, Music.mute);
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>Opens the level-complete screen as the end sequence does.</summary>
	static void Complete()
	{
		Manager.ChangeState(GameManager.GameState.LEVELCOMPLETE);
		// The short run lets the state change build the complete screen before the test asserts on
		// it.
		Engine.Run(0.1f);
	}
}
