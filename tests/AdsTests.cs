/*
 * Checks what the game's end screens print for ads and cross-promotion, and the analytics events
 * recorded along a failed first level.
 */
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	[Fact]
	public void FailScreenAsksForThePromotionAndTheEndAdAndEventsAreRecorded()
	{
		Play();
		Tagged("Manager").GetComponent<HealthController>().Death();
		Do("wait 2.5");
		Assert.True(Shown("LevelFail(Clone)"));
		Assert.False(Shown("PromotionPanel"));
		Assert.Contains("LoadCrossPromotion CPCategory Small", Output);
		Do("click btn_Home", "wait 1");
		Assert.Contains("Ads: ShowAdOnLevelEnd", Output);
		Assert.Contains("Ads: RequestForAd", Output);
		Assert.Equal(3, Events.Length);
		Assert.Equal("MainMenu:Play", Events[0]);
		Assert.StartsWith("Start:", Events[1]);
		// The fail event must carry the level as 1 and a score of 0 at its end.
		Assert.Matches("^Fail:.*:1 score=0$", Events[2]);
	}

	[Theory]
	[InlineData("LevelComplete", 0, "CPCategory")]
	[InlineData("LevelComplete", 1, "CPOverAll")]
	[InlineData("LevelFail", 2, "CPCategory")]
	[InlineData("LevelFail", 3, "CPOverAll")]
	public void ThePromotionTypeFollowsTheLevelParity(string screen, int level, string type)
	{
		// The level's parity picks the promotion type on both screens: even levels give CPCategory
		// and odd levels give CPOverAll.
		UserPrefs.currentLevel = level;
		GameObject shown = (GameObject)Object.Instantiate(Resources.Load("uGUIMenus/" + screen));
		Assert.Contains("LoadCrossPromotion " + type + " Small", Output);
		Assert.False(shown.transform.Find("PromotionPanel").gameObject.activeInHierarchy);
		// The promotion panel stays hidden, so its handler is reached through SendMessage instead
		// of a click.
		shown.transform.SendMessage("OnPromotionButtonClick");
		Assert.Contains("CrosspromotionAction GetItNow " + type, Output);
	}
}
