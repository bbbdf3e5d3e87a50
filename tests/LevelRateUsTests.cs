/*
 * Checks the rate prompt that can follow a win: only the third win of a player who has not rated
 * opens it in place of the complete screen, and each answer closes it back to LEVELCOMPLETE. Win
 * sets the count of earlier wins, plays level 0 to its target and waits out the end sequence.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelRateUsTests : InLevelTest
{
	[Fact]
	public void TheThirdWinAsksToRateAndAStarOpensTheStorePageAndStopsAsking()
	{
		Win(2);
		Assert.Equal(GameManager.GameState.RATEUS, State);
		Assert.NotNull(Tagged("RateUsConfirmation"));
		Assert.True(Music.mute && Effects.mute);
		// Choosing the fourth star turns on the first four toggles; the store opens only after a
		// further wait, then the prompt closes and the rated flag persists.
		Do("click btn_Yes", "click Star4", "wait 0.1");
		Assert.Equal(new[] { true, true, true, true, false }, Object.FindObjectsOfType<Toggle>().OrderBy(t => t.name).Select(t => t.isOn));
		Assert.DoesNotContain("OpenURL", Output);
		Do("wait 0.5");
		Assert.Contains("OpenURL market://details?id=", Output);
		Assert.Contains("RateUS:Rate", Events);
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, State);
		Assert.Null(Tagged("RateUs"));
		Assert.NotNull(Tagged("LevelComplete"));
		Reload();
		Assert.True(UserPrefs.isRatesUS);
	}

	/// <summary>
	/// A win adds one to rateCount; reaching the third win without a rating prompts and resets the
	/// count to 0, while a rated player keeps counting up to 3.
	/// </summary>
	[Theory]
	[InlineData(0, false, "LEVELCOMPLETE", 1)]
	[InlineData(2, false, "RATEUS", 0)]
	[InlineData(2, true, "LEVELCOMPLETE", 3)]
	public void OnlyTheThirdWinOfAPlayerWhoHasNotRatedAsks(int wins, bool rated, string state, int count)
	{
		UserPrefs.isRatesUS = rated;
		Win(wins);
		Assert.Equal(state, State.ToString());
		Assert.Equal(count, Variables.rateCount);
	}

	/// <summary>
	/// No closes the prompt directly and Never after Yes records the player as rated, while Later
	/// and Cancel leave the flag unset; none of them opens the store.
	/// </summary>
	[Theory]
	[InlineData("LEVELCOMPLETE", true, "btn_No")]
	[InlineData("LEVELCOMPLETE", true, "btn_Yes", "btn_Never")]
	[InlineData("LEVELCOMPLETE", false, "btn_Yes", "btn_Later")]
	[InlineData("LEVELCOMPLETE", false, "btn_Yes", "btn_Cancel")]
	public void NoNeverLaterAndCancelCloseThePromptWithoutTheStore(string state, bool rated, params string[] buttons)
	{
		Enter(0);
		// The prompt is opened by a direct state change, without playing to a win.
		Manager.ChangeState(GameManager.GameState.RATEUS);
		foreach (string button in buttons) Do("click " + button);
		Do("wait 1");
		Assert.Equal(state, State.ToString());
		Assert.NotNull(Tagged("LevelComplete"));
		Assert.Null(Tagged("RateUs") ?? Tagged("RateUsConfirmation"));
		Assert.False(Effects.mute);
		Reload();
		Assert.Equal(rated, UserPrefs.isRatesUS);
		Assert.DoesNotContain("OpenURL", Output);
	}

	/// <summary>Plays level 1 to its end after the given number of earlier wins.</summary>
	void Win(int earlierWins)
	{
		Enter(0);
		Variables.rateCount = earlierWins;
		Refs._pointManager.PointsSystem(100);
		Do("wait 12");
	}
}
