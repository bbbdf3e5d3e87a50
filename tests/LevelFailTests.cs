/*
 * Checks losing a level: health falls with damage until it reaches zero, the fail screen opens
 * after a delay, and its buttons retry, go home, close or skip. Fail enters a level, calls Death
 * directly and waits past the delay, so each button test starts on the open fail screen.
 */
using UnityEngine;
using Xunit;

public class LevelFailTests : InLevelTest
{
	[Fact]
	public void AnEnemyRobotsAttackLowersHealthUntilDeathOpensTheFailScreen()
	{
		Enter(3);
		// Moving the enemy robot close to the player makes it attack; one second of attacks costs
		// 10 health, so the bar reads 0.9.
		GameObject.Find("EnemyRobot").transform.position = new Vector3(0, 0, 2);
		HealthController health = Level.GetComponent<HealthController>();
		Do("wait 1");
		Assert.Equal(90f, health.health);
		Assert.Equal(0.9f, Refs._eventHandlerHUD.playerHealthBar.fillAmount, 3);
		// Waits in half-second steps, up to ten seconds, until death hides the HUD.
		for (int i = 0; i < 20 && Shown("Hud"); i++) Do("wait 0.5");
		Assert.Equal(GameManager.GameState.LEVEL_END_SEQUENCE_COMPLETED, State);
		// The fail screen is still absent 1.5 s after death and present by 2.5 s; the failure
		// event reports level 4 for index 3 and a score of 0.
		Do("wait 1.5");
		Assert.Null(Tagged("LevelFail"));
		Do("wait 1");
		Assert.NotNull(Tagged("LevelFail"));
		Assert.Contains(Events, e => e.StartsWith("Fail:") && e.EndsWith(":4 score=0"));
	}

	[Theory]
	[InlineData(9, false)]
	[InlineData(10, true)]
	public void TheHitThatTakesHealthToZeroIsDeath(int hits, bool dead)
	{
		Enter(0);
		// Nine hits of 10 leave 10 health and keep the HUD; the tenth hit reaches exactly 0 and
		// counts as death.
		for (int i = 0; i < hits; i++) Refs.ReducePlayerHealth(10);
		Do("wait 2.1");
		Assert.Equal(100f - 10 * hits, Level.GetComponent<HealthController>().health);
		Assert.Equal(dead, Tagged("LevelFail") != null);
		Assert.Equal(!dead, Shown("Hud"));
	}

	[Theory]
	[InlineData(4, 0, "GAMEPLAY", 4)]
	[InlineData(3, 200, "LEVELSKIP", 3)]
	[InlineData(3, 199, "OUTOFCOINS", 3)]
	public void SkipIsFreeWithinTheUnlockedCountElseCostsCoinsElseAsksForThem(int unlocked, int coins, string state, int level)
	{
		// Skipping level 3 is free with 4 levels unlocked and moves on to level 4; otherwise 200
		// coins opens the skip offer and 199 opens the out-of-coins panel, both staying on level
		// 3.
		Fail(3);
		UserPrefs.unlockLevelsArrays[0] = unlocked;
		UserPrefs.totalCoins = coins;
		Do("click btn_Skip", "wait 1");
		Assert.Equal(state, State.ToString());
		Assert.Equal(level, UserPrefs.currentLevel);
		Assert.Null(Tagged("LevelFail"));
		if (level == 3) Assert.NotNull(Tagged(state == "LEVELSKIP" ? "LevelSkip" : "LevelOutOfCoins"));
	}

	/// <summary>
	/// Close leaves the state at LEVEL_END_SEQUENCE_COMPLETED; every button removes the fail screen
	/// and leaves music unmuted.
	/// </summary>
	[Theory]
	[InlineData("btn_Retry", "GAMEPLAY", "Gameplay")]
	[InlineData("btn_Home", "MAINMENU", "MenuScene")]
	[InlineData("btn_Close", "LEVEL_END_SEQUENCE_COMPLETED", "Gameplay")]
	public void TheFailScreenRetriesOrGoesHome(string button, string state, string scene)
	{
		Fail();
		Do("click " + button, "wait 2");
		Assert.Equal(state, State.ToString());
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Null(Tagged("LevelFail"));
		Assert.False(Music.mute);
	}

	void Fail(int level = 0)
	{
		Enter(level);
		Level.GetComponent<HealthController>().Death();
		Do("wait 2.1");
	}
}
