/*
 * Drives the menu scene through MenuKit's menu and game managers and checks the resulting state,
 * menu index and tagged panels. Each test first waits two seconds for the intro to pass, then
 * steps menus, starts a menu, changes state, presses back or reports a purchase, and lets a short
 * wait apply the change. AssertOnly checks that exactly one object has the shown tag and none has
 * the other.
 */
using UnityEngine;
using Xunit;
using GS = GameManager.GameState;

/// <summary>The rules of MenuManager the menu jobs rest on: menu stepping, menus by state, the back key by state, purchases.</summary>
public class MenuManagerTests : GameTest
{
	static void AssertOnly(string shownTag, string goneTag)
	{
		Assert.Equal(1, MenuKit.Count(shownTag));
		Assert.Equal(0, MenuKit.Count(goneTag));
	}

	/// <summary>
	/// Index 0 is the main menu and 1 is player selection; previous never goes below 0, and next
	/// from 2 gives index 1 while the main menu stays shown.
	/// </summary>
	[Theory]
	[InlineData(0, true, 1, GS.PLAYERSELECTIONMENU)]
	[InlineData(2, true, 1, GS.MAINMENU)]
	[InlineData(1, false, 0, GS.MAINMENU)]
	[InlineData(0, false, 0, GS.MAINMENU)]
	public void MenuIndexStepsWithinTheFirstThreeMenus(int from, bool next, int to, GS state)
	{
		Do("wait 2");
		// Index 1 is reached by stepping so that its menu is built; the other start indexes are
		// set directly.
		if (from == 1) MenuKit.Menus.SwitchNextMenu();
		else MenuKit.Menus.currentMenu = from;
		Do("wait 0.1");
		if (next) MenuKit.Menus.SwitchNextMenu();
		else MenuKit.Menus.SwitchPreviousMenu();
		Do("wait 0.1");
		Assert.Equal(to, MenuKit.Menus.currentMenu);
		Assert.Equal(state, State);
		if (state == GS.MAINMENU) AssertOnly("MainMenu", "PlayerSelectionMenu");
		else AssertOnly("PlayerSelectionMenu", "MainMenu");
	}

	/// <summary>
	/// StartMenu builds the menu of the current state; INTRO falls back to the main menu, and
	/// vehicle selection uses the player selection menu at index 2.
	/// </summary>
	[Theory]
	[InlineData(GS.INTRO, "MainMenu", 0, GS.MAINMENU)]
	[InlineData(GS.MAINMENU, "MainMenu", 0, GS.MAINMENU)]
	[InlineData(GS.LEVELSELECTIONMENU, "LevelSelectionMenu", 1, GS.LEVELSELECTIONMENU)]
	[InlineData(GS.VEHICLESELECTIONMENU, "PlayerSelectionMenu", 2, GS.VEHICLESELECTIONMENU)]
	[InlineData(GS.PLAYERSELECTIONMENU, "PlayerSelectionMenu", 1, GS.PLAYERSELECTIONMENU)]
	public void StartMenuBuildsOneMenuOfTheStateAndFallsBackToTheMainMenu(GS from, string tag, int index, GS state)
	{
		Do("wait 2");
		MenuKit.Game.ChangeState(from);
		MenuKit.Menus.StartMenu();
		Do("wait 0.1");
		Assert.Equal(1, MenuKit.Count(tag));
		Assert.Equal(index, MenuKit.Menus.currentMenu);
		Assert.Equal(state, State);
		if (from == GS.PLAYERSELECTIONMENU) Assert.Equal(GS.PLAYERSELECTIONMENU, MenuKit.Game.GetPreviousGameState());
	}

	[Theory]
	[InlineData(GS.THANKYOU, "LevelThankyou", GS.MAINMENU)]
	[InlineData(GS.EPISODEUNLOCK, "LevelUnlockEpisode", GS.MAINMENU)]
	[InlineData(GS.OUTOFCOINS, "LevelOutOfCoins", GS.MAINMENU)]
	[InlineData(GS.LEVELSETTINGS, "LevelSettings", GS.MAINMENU)]
	[InlineData(GS.REWARDMENU, "RewardMenu", GS.MAINMENU)]
	public void BackClosesThePanelOfTheState(GS state, string tag, GS? after)
	{
		Do("wait 2");
		MenuKit.Game.ChangeState(state);
		// An empty object with the reward tag is created so that back has a panel of this state to
		// remove.
		if (state == GS.REWARDMENU) new GameObject(tag).tag = tag;
		Do("wait 0.1");
		Assert.Equal(1, MenuKit.Count(tag));
		Do("back", "wait 0.1");
		Assert.Equal(0, MenuKit.Count(tag));
		if (after != null) Assert.Equal(after, State);
		// Back on these panels never requests a quit.
		Assert.False(Engine.quitRequested);
	}

	/// <summary>
	/// Opening a panel from player selection makes back return there rather than to the main menu.
	/// </summary>
	[Theory]
	[InlineData(GS.STORE)]
	[InlineData(GS.RATEUS)]
	[InlineData(GS.LOCKEDLEVELUNLOCK)]
	public void BackReturnsToTheMenuThePanelWasOpenedFrom(GS state)
	{
		Do("wait 2", "click btn_PlayMM", "wait 1");
		MenuKit.Game.ChangeState(state);
		Do("back", "wait 0.1");
		Assert.Equal(GS.PLAYERSELECTIONMENU, State);
		Assert.NotNull(Tagged("PlayerSelectionMenu"));
		Assert.Null(Tagged("StoreMenu"));
	}

	[Fact]
	public void BackInLevelSelectionFadesBackToTheMainMenu()
	{
		Do("wait 2");
		MenuKit.Game.ChangeState(GS.LEVELSELECTIONMENU);
		MenuKit.Menus.StartMenu();
		// Back starts a fade: the state stays LEVELSELECTIONMENU while the fading image shows,
		// then becomes MAINMENU with index 0 within half a second.
		Do("back", "wait 0.1");
		Assert.True(Shown("FadingImage"));
		Assert.Equal(GS.LEVELSELECTIONMENU, State);
		Do("wait 0.5");
		Assert.Equal(GS.MAINMENU, State);
		Assert.Equal(0, MenuKit.Menus.currentMenu);
	}

	[Theory]
	[InlineData("NoMoreAds")]
	[InlineData("TweetPopup")]
	public void BackOnTheMainMenuClosesAPopupBeforeItQuits(string tag)
	{
		Do("wait 2");
		// On the main menu, the first back removes an open popup, and only a second back asks the
		// engine to quit.
		if (tag == "NoMoreAds") MenuKit.Menus.DisplayAdFailPanel();
		else new GameObject(tag).tag = tag;
		Do("back", "wait 0.1");
		Assert.Null(Tagged(tag));
		Assert.False(Engine.quitRequested);
		Do("back");
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void BackIsIgnoredWhileGameplayIsStillStarting()
	{
		// A back one second after Play is ignored; once gameplay has run two more seconds, back
		// pauses.
		Do("wait 2", "click btn_PlayMM", "wait 1", "click btn_Play", "wait 1", "back", "wait 0.1");
		Assert.Equal(GS.GAMEPLAY, State);
		Do("wait 2", "back", "wait 0.1");
		Assert.Equal(GS.PAUSEMENU, State);
	}

	[Theory]
	[InlineData(true, 1)]
	[InlineData(false, 0)]
	public void OnlyAPaidPurchaseShowsAThankYouPanelAndOnlyOne(bool paid, int panels)
	{
		// The result is reported twice, yet a paid purchase leaves a single thank-you panel and an
		// unpaid one leaves none, with the state still MAINMENU.
		Do("wait 2");
		MenuKit.Menus.PurchaseProductResult("coins", paid);
		MenuKit.Menus.PurchaseProductResult("coins", paid);
		Do("wait 0.1");
		Assert.Equal(panels, MenuKit.Count("LevelThankyou"));
		Assert.Equal(GS.MAINMENU, State);
	}
}
