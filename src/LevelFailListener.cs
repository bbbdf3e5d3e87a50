/*
 * Runs the level-failed screen. Awake chooses a cross-promotion from level parity and shows or
 * requests it. Start silences the police cars, sets Variables.isLevelFail, logs a fail progression
 * event, mutes audio and hides the HUD. The handlers restore enabled audio and then go home,
 * retry, close or skip. Skip advances if the next level is already unlocked; otherwise it removes
 * the screen and opens LEVELSKIP or OUTOFCOINS depending on a 200-coin balance.
 */
using UnityEngine;
using UnityEngine.UI;



public class LevelFailListener : MonoBehaviour {

	public GameObject Tapdaq;
	public GameObject Robo;
	public Image AdSprite;

	/// <summary>
	/// Set in Start and used by the handlers that unfreeze and resume through PauseResume.
	/// </summary>
	GameObject manager;
    public GameObject promotionPanel;
    public Image promotionImage;

    void Awake()
    {
        promotionPanel.SetActive(false);
        // Odd one-based level numbers use CPCategory and even ones use CPOverAll. For example,
        // index 7 gives 8 % 2 = 0, so CPOverAll is used.
        if (((UserPrefs.currentLevel + 1) % 2) == 1)
        {
            if (SingeltonBase<TapdaqManager>.Instance.IsCPLoaded(AdTypes.CPCategory, AdSizes.Small))
            {
                SingeltonBase<TapdaqManager>.Instance.ShowCrosspromotionAd(promotionImage, AdTypes.CPCategory, AdSizes.Small, TapdaqGAEvents.CPCategoryShow);
                promotionPanel.SetActive(true);
                promotionPanel.GetComponent<ITweenMagic>().enabled = true;
            }
            else
                SingeltonBase<TapdaqManager>.Instance.LoadCrossPromotion(AdTypes.CPCategory, AdSizes.Small);
        }

        else if ((UserPrefs.currentLevel + 1) % 2 == 0)
        {
            if (SingeltonBase<TapdaqManager>.Instance.IsCPLoaded(AdTypes.CPOverAll, AdSizes.Small))
            {
                SingeltonBase<TapdaqManager>.Instance.ShowCrosspromotionAd(promotionImage, AdTypes.CPOverAll, AdSizes.Small, TapdaqGAEvents.CPOverallShow);
                promotionPanel.SetActive(true);
                promotionPanel.GetComponent<ITweenMagic>().enabled = true;
            }
            else
                SingeltonBase<TapdaqManager>.Instance.LoadCrossPromotion(AdTypes.CPOverAll, AdSizes.Small);
        }
    }

    /// <summary>
    /// Uses the same parity rule as Awake to pick which category the "GetItNow" action applies to.
    /// </summary>
    public void OnPromotionButtonClick()
    {
        if(((UserPrefs.currentLevel + 1) %2) == 1)
        {            
            SingeltonBase<TapdaqManager>.Instance.CrosspromotionAction("GetItNow", AdTypes.CPCategory);
        }

        else if(((UserPrefs.currentLevel + 1) % 2) == 0)
        {
            SingeltonBase<TapdaqManager>.Instance.CrosspromotionAction("GetItNow", AdTypes.CPOverAll);
        }
    }

    void Start () {

        GameObject.FindWithTag("Manager").GetComponent<LoadingObjects>().policeCars.SetActive(false);
        SingeltonBase<SoundManager>.Instance.policeCarAudioSource.mute = true;
        SingeltonBase<SoundManager>.Instance.policeCarAudioSource.clip = null;

        manager = GameObject.FindWithTag("Manager");
		Variables.isLevelFail = true;

		SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "Incredible Dragon Robot 3D", "Incredible Dragon Robot 3D", (UserPrefs.currentLevel + 1).ToString(), 0);
        // Mutes music and sound before setting LEVELFAIL. Afterwards, only when sound is enabled,
        // muteMusicExceptEffectSource is called.
        SingeltonBase<SoundManager>.Instance.MuteMusic();
            SingeltonBase<SoundManager>.Instance.MuteSound();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELFAIL);
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.muteMusicExceptEffectSource();
        }
        // Hides the gameplay HUD behind the fail screen.
        GameObject.FindWithTag("Manager").GetComponent<TutorialManager>().HUD.SetActive(false);
    }

    /// <summary>
    /// LoadLevelAsync loads MenuScene in the background, so the MAINMENU state change below runs
    /// straight away. The screen is first destroyed through its LevelFail tag.
    /// </summary>
    public void onHomeBtnClick()
    {
       if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        manager.GetComponent<PauseResume>().UnFreeze();
        manager.GetComponent<PauseResume>().resumeGame();
        Time.timeScale = 1;
		SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();
        Destroy(GameObject.FindWithTag("LevelFail"));
		Application.LoadLevelAsync ("MenuScene");
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
    }

	public void TapdaqAdClick()
	{
	}

	/// <summary>
	/// Keeps currentLevel as it is. It destroys the screen, spawns the Loading prefab, sets LOADING
	/// and starts MenuManager.LoadScene(1f) as a coroutine on this component.
	/// </summary>
	public void onRetryBtnClick()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();

        Destroy(GameObject.FindWithTag("LevelFail"));
		Instantiate (Resources.Load ("uGUIMenus/Loading"));
		setMissionType ();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
        StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(1f));
    }

    /// <summary>
    /// Restores audio, unfreezes, resumes and resets timeScale first. ShowSkipMenu then chooses
    /// between advancing, a skip offer and the menu.
    /// </summary>
    public void onSkipBtnClick()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        manager.GetComponent<PauseResume>().UnFreeze();
        manager.GetComponent<PauseResume>().resumeGame();
        Time.timeScale = 1;
        ShowSkipMenu();
    }

    /// <summary>
    /// Restores audio and time and destroys the LevelFail-tagged screen, with no state change or
    /// scene load.
    /// </summary>
    public void onCloseBtnClick()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        Time.timeScale = 1;
        Destroy(GameObject.FindWithTag("LevelFail"));
    }

    void ShowSkipMenu()
    {
        // Past level number 24, LEVELSKIP is offered only when currentEpisode is in range and that
        // episode's flag is still false. Otherwise the game returns to MenuScene.
        if (UserPrefs.currentLevel + 1 > 24)
        {
            if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length && UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] == false)
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSKIP);
            }
            else
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
                Application.LoadLevel("MenuScene");
            }
        }
        else
        {
            // A next level number at or below the episode's unlock slot is already open, so the
            // game advances. For example, currentLevel 4 with a slot of 8 gives 5 <= 8. Otherwise,
            // 200 or more coins opens LEVELSKIP and fewer opens OUTOFCOINS. The index needs
            // currentEpisode to be at least 1.
            if (UserPrefs.currentLevel + 1 <= UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1])
            {
                NextLevel();
            }
            else
            {
                Destroy(GameObject.FindGameObjectWithTag("LevelFail"));
                if (UserPrefs.totalCoins >= 200)
                {
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSKIP);
                }
                else
                {
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.OUTOFCOINS);
                }
            }
        }
    }

    /// <summary>
    /// Past level number 24, with currentEpisode in range, it sets that episode's flag, increments
    /// currentEpisode, resets currentLevel to 0, saves and hands off to LevelOfNextEp. Out of
    /// range, it goes to MenuScene. Otherwise it increments currentLevel and loads gameplay with
    /// 0f.
    /// </summary>
    void NextLevel()
    {
        if (UserPrefs.currentLevel + 1 > 24)
        {
            if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length)
            {
                UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] = true;
                UserPrefs.currentEpisode++;
                // LevelOfNextEp increments currentLevel again after this reset, so play resumes at
                // index 1.
                UserPrefs.currentLevel = 0;
                UserPrefs.Save();
                LevelOfNextEp();
            }
            else
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
                Application.LoadLevel("MenuScene");
            }
        }
        else
        {
            UserPrefs.currentLevel++;
            setMissionType();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
            StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0f));
        }
    }

    /// <summary>
    /// Increments currentLevel, then opens vehicle selection in MenuScene if MenuManager reports it
    /// present, and otherwise loads gameplay through the LoadScene(0f) coroutine.
    /// </summary>
    void LevelOfNextEp()
    {
        UserPrefs.currentLevel++;
        if (SingeltonBase<MenuManager>.Instance.isVehicleMenuPresent)
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
            Application.LoadLevel("MenuScene");
        }
        else
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
            StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0f));
        }

    }

    /// <summary>
    /// Acts only when currentLevel is 24 or more and currentEpisode is below the length of
    /// unlockLevelsArrays. It sets the episode flag, writes 6 to slot currentEpisode - 1 and 1 to
    /// slot currentEpisode, then saves. The index currentEpisode - 1 needs currentEpisode to be at
    /// least 1.
    /// </summary>
    void UnlockNextEpisode()
    {
        if (UserPrefs.currentLevel >= 24)
        {
            Debug.Log("Next Episode Unlocked");
            if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length)
            {
                UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] = true;
                UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] = 6;
                UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode] = 1;
                UserPrefs.Save();
            }
        }
    }

    void setMissionType()
    {
    }
}
