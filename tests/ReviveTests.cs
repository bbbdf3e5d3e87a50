/*
 * Forces a level failure into a hand-built revive popup whose two buttons call the
 * RevivePopupListener methods they are named after. Checks that the popup mutes sound, records the
 * ad reward and, on cancel, lets the fail screen appear.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static EffectsKit;

public class ReviveTests : GameTest
{
	[Fact]
	public void PopupMutesWatchAdRecordsTheRewardAndCancelLetsTheFailScreenFollow()
	{
		Play();
		Do("wait 0.1");
		Tagged("Manager").GetComponent<GameOverManager>().LevelFail();
		GameObject popup = Go("RevivePopup", null, 640, 360);
		RevivePopupListener listener = popup.AddComponent<RevivePopupListener>();
		foreach (string click in new[] { "OnWatchAdBtnClick", "OnCancelBtnClick" })
			Go(click, null, 0, 0, 0, popup).AddComponent<Button>().onClick.AddPersistentListener(listener, click);
		Do("wait 0.1");
		Assert.True(Src("sfx").mute && Src("bgm").mute);
		// An out-of-range reward value, so only the click can leave REVIVE in it.
		Variables.videoAdRewardType = (Variables.VideoAdReward)(-1);
		Do("click OnWatchAdBtnClick");
		Assert.Equal(Variables.VideoAdReward.REVIVE, Variables.videoAdRewardType);
		Do("click OnCancelBtnClick", "wait 0.1");
		Assert.False(Src("sfx").mute || Src("bgm").mute || Shown("RevivePopup"));
		Assert.Equal(GameManager.GameState.LEVELFAIL, State);
		Assert.Contains("ShowLevelEndOrCategoryAdOnFail", Output);
		Do("wait 2");
		Assert.True(Shown("LevelFail(Clone)"));
	}
}
