/*
 * Tests GameManager, reached through MenuKit.Game. Most tests first run Do("wait 2") and then
 * drive ChangeState. They check the current and previous state, how many pop-ups carry a given
 * tag, the sound, log and event output, coin saving across Reload, and the physics helpers.
 */
using UnityEngine;
using Xunit;
using GS = GameManager.GameState;

/// <summary>GameManager's game state, the pop-up each state opens and closes, coins, log levels and physics helpers.</summary>
public class GameStateTests : GameTest
{
	static GameManager Game { get { return MenuKit.Game; } }

	[Fact]
	public void StatesAreTrackedWithTheirPopupsAndCoinsAreSaved()
	{
		Do("wait 2");
		// The first explicit change is expected to record MAINMENU as the previous state and open
		// the LevelSkip pop-up with a click sound.
		Game.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GS.LEVELSKIP);
		Assert.Equal(GS.LEVELSKIP, State);
		Assert.Equal(GS.MAINMENU, Game.GetPreviousGameState());
		Assert.NotNull(Tagged("LevelSkip"));
		Assert.Contains(MenuKit.Audio("sfxAudioSource").oneShots, c => c.name == "buttonClick");
		Game.ChangeState(GS.MAINMENU);
		Do("wait 0.1");
		Assert.Equal(GS.LEVELSKIP, Game.GetPreviousGameState());
		Assert.Null(Tagged("LevelSkip"));

		Game.AddCoins(250);
		Game.SubtractCoins(300);
		// 250 - 300 = -50, so the balance may go negative. Reading it back after Reload shows that
		// it was saved.
		Reload();
		Assert.Equal(-50, UserPrefs.totalCoins);
	}

	[Fact]
	public void ReenteringAStateMakesItThePreviousState()
	{
		Do("wait 2");
		Game.ChangeState(GS.EVOLVEMENU);
		// Entering the same state twice makes that state its own previous state.
		Game.ChangeState(GS.EVOLVEMENU);
		Assert.Equal(GS.EVOLVEMENU, Game.GetPreviousGameState());
	}

	[Theory]
	[InlineData(GS.CRASHED, "LevelCrash")]
	[InlineData(GS.OUTOFCOINS, "LevelOutOfCoins")]
	[InlineData(GS.TIMEOVER, "LevelOutOfFuel")]
	[InlineData(GS.LEVELSETTINGS, "LevelSettings")]
	[InlineData(GS.THANKYOU, "LevelThankyou")]
	[InlineData(GS.EPISODEUNLOCK, "LevelUnlockEpisode")]
	[InlineData(GS.STORE, "StoreMenu")]
	[InlineData(GS.UNLOCKALLLEVELS, "UnlockAllLevels")]
	public void AStateOpensItsPopupAndLeavingItClosesIt(GS state, string tag)
	{
		Do("wait 2");
		Game.ChangeState(state);
		Do("wait 0.1");
		Assert.Equal(1, MenuKit.Count(tag));
		Game.ChangeState(GS.MAINMENU);
		Do("wait 0.1");
		Assert.Equal(0, MenuKit.Count(tag));
	}

	[Theory]
	[InlineData(GS.RATEUS, "RateUsConfirmation")]
	[InlineData(GS.LOCKEDLEVELUNLOCK, "LockedLevelSkipCoinVideo")]
	[InlineData(GS.PAUSED, "ParkingAchieved")]
	[InlineData(GS.ATTACKINSTRUCTIONS, "AttackInstruction")]
	public void StatesWithoutALookupLeaveTheirPopupOpen(GS state, string tag)
	{
		Do("wait 2");
		Game.ChangeState(state);
		// These pop-ups must still be open after returning to MAINMENU.
		Game.ChangeState(GS.MAINMENU);
		Do("wait 0.1");
		Assert.Equal(1, MenuKit.Count(tag));
	}

	[Theory]
	[InlineData(false, 1)]
	[InlineData(true, 0)]
	public void TheRatePromptOpensOnlyUntilThePlayerHasAnswered(bool rated, int prompts)
	{
		Do("wait 2");
		UserPrefs.isRatesUS = rated;
		Game.ChangeState(GS.RATEUS);
		Assert.Equal(prompts, MenuKit.Count("RateUsConfirmation"));
	}

	[Fact]
	public void TheTutorialStateShowsTheInstructionOnceThenGoesToGameplay()
	{
		Do("wait 2");
		Game.ChangeState(GS.TUTORIAL);
		Assert.Equal(1, MenuKit.Count("AttackInstruction"));
		// A second TUTORIAL request goes straight to GAMEPLAY without opening another instruction.
		Game.ChangeState(GS.TUTORIAL);
		Assert.Equal(GS.GAMEPLAY, State);
		Assert.Equal(1, MenuKit.Count("AttackInstruction"));
	}

	[Fact]
	public void TheStoreEnteredFromAThankYouOpensNoStoreButIsLogged()
	{
		Do("wait 2");
		Game.ChangeState(GS.THANKYOU);
		Game.ChangeState(GS.STORE);
		// After THANKYOU, STORE must open no store menu yet still log "Store:Open".
		Assert.Equal(0, MenuKit.Count("StoreMenu"));
		Assert.Contains("Store:Open", Events);
	}

	[Theory]
	[InlineData(GameManager.GameDebug.ON, GameManager.DebugType.LOG, "note")]
	[InlineData(GameManager.GameDebug.ON, GameManager.DebugType.WARNING, "Warning: note")]
	[InlineData(GameManager.GameDebug.ON, GameManager.DebugType.ERROR, "Error: note")]
	[InlineData(GameManager.GameDebug.OFF, GameManager.DebugType.ERROR, null)]
	public void LogsPrintAtTheirLevelOnlyWhileTheGameLogIsOn(GameManager.GameDebug log, GameManager.DebugType type, string printed)
	{
		Game.gameLog = log;
		// Only text written after this point is compared. OFF must add nothing, which gives "".
		int before = Output.Length;
		Game.Print("note", type);
		string line = Output.Substring(before).Trim();
		Assert.Equal(printed ?? "", line);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AttachRigidbodyGivesAnObjectAFreeBody(bool hadKinematicBody)
	{
		GameObject prop = new GameObject("Prop");
		if (hadKinematicBody) prop.AddComponent<Rigidbody>().isKinematic = true;
		Game.AttachRigidbody(prop);
		Assert.False(prop.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void AttachBoxColliderEnablesAnExistingBoxWithoutABody()
	{
		GameObject prop = new GameObject("Prop");
		prop.AddComponent<BoxCollider>().enabled = false;
		Game.AttachBoxCollider(prop);
		Assert.True(prop.GetComponent<BoxCollider>().enabled);
		Assert.Null(prop.GetComponent<Rigidbody>());
	}

	[Fact]
	public void ImpulsesChangeVelocityByForceOverMassAndSkipMissingBodies()
	{
		GameObject car = new GameObject("Car");
		Rigidbody body = car.AddComponent<Rigidbody>();
		body.mass = 2;
		// With mass 2, each impulse is divided by the mass: 4 / 2 = 2 up, 10 / 2 = 5 along the
		// car's z, and 6 / 2 = 3 about x.
		Game.AddForceImpluse(body, car.transform, 10, 4, 6);
		Assert.Equal(new Vector3(0, 2, 5), body.velocity);
		Assert.Equal(new Vector3(3, 0, 0), body.angularVelocity);

		BoxCollider wall = new GameObject("Wall").AddComponent<BoxCollider>();
		// Passing a collider or a null body must neither throw nor add a Rigidbody.
		Game.AddForceImpluse(wall, car.transform, 10, 6);
		Game.AddForceImpluse((Rigidbody)null, car.transform, 10, 6);
		Assert.Null(wall.GetComponent<Rigidbody>());
	}
}
