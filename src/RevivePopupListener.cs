/*
 * Popup that silences enabled audio while open, and on cancel restores that audio, closes itself
 * and marks the game-over revive as failed.
 */
using UnityEngine;

public class RevivePopupListener : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (UserPrefs.isSound == true) SingeltonBase<SoundManager>.Instance.MuteSound();
        if (UserPrefs.isMusic == true) SingeltonBase<SoundManager>.Instance.MuteMusic();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnWatchAdBtnClick()
    {
        // Only records that the next video ad reward is a revive.
        Variables.videoAdRewardType = Variables.VideoAdReward.REVIVE;
    }

    public void OnCancelBtnClick()
    {
        // Unmutes only channels that preferences enable, mirroring Start.
        if (UserPrefs.isSound == true) SingeltonBase<SoundManager>.Instance.UnMuteSound();
        if (UserPrefs.isMusic == true) SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        Destroy(gameObject);
        // Destroy takes effect at frame end, so this still runs.
        FindObjectOfType<GameOverManager>().reviveFailed = true;
    }
}
