/*
 * Runs the level-complete screen. Awake picks a cross-promotion from the parity of the one-based
 * level number: it shows the promotion if it is already loaded and otherwise asks for it to load.
 * Start silences the police cars, lights one to three star objects, advances the unlock counter,
 * logs completion and pauses the game. On level index 23 it also hides the Next button. Home,
 * Retry and Next each restore the user's enabled audio, unfreeze through the Manager object's
 * PauseResume, reset Time.timeScale to 1 and call the level-end ad before changing state and
 * loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteListener : MonoBehaviour {

	public GameObject Tapdaq;
	public GameObject Robo;
	public Sprite Image;
	public Image AdSprite;
    /// <summary>
    /// Set in Start from the object tagged Manager, and read by every button handler to reach
    /// PauseResume, so the handlers rely on Start having run.
    /// </summary>
    GameObject manager;
	public Button btnNext;
	public Button btn_Home;
	public Button btn_retry;
    public GameObject Star1;
    public GameObject Star2;
    public GameObject Star3;
    public GameObject promotionPanel;
    public Image promotionImage;

    void Awake()
    {       
        // The panel starts hidden. It is turned on, with its ITweenMagic component enabled, only
        // when the chosen promotion is already loaded. Otherwise a load is requested and the panel
        // stays hidden on this screen.
        promotionPanel.SetActive(false);
    
        // Odd one-based level numbers (indices 0, 2, 4…) use CPCategory and even ones use
        // CPOverAll. For example, currentLevel 4 gives 5 % 2 = 1, so CPCategory is used.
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
    /// Recomputes the same parity rule as Awake, so it targets the same category as long as
    /// currentLevel has not changed in between. Both branches pass the "GetItNow" action.
    /// </summary>
    public void OnPromotionButtonClick()
    {
        if (((UserPrefs.currentLevel + 1) % 2) == 1)
        {
            SingeltonBase<TapdaqManager>.Instance.CrosspromotionAction("GetItNow", AdTypes.CPCategory);
        }

        else if (((UserPrefs.currentLevel + 1) % 2) == 0)
        {
            SingeltonBase<TapdaqManager>.Instance.CrosspromotionAction("GetItNow", AdTypes.CPOverAll);
        }
    }

    void Start()
    {
        // Hides the police cars and mutes and clears their audio source before the result screen
        // takes over.
        GameObject.FindWithTag("Manager").GetComponent<LoadingObjects>().policeCars.SetActive(false);
        SingeltonBase<SoundManager>.Instance.policeCarAudioSource.mute = true;
        SingeltonBase<SoundManager>.Instance.policeCarAudioSource.clip = null;
        // AssignStars is called before LevelsStars[currentLevel] is read. A stored count of 1, 2
        // or 3 lights that many stars, and any other value, such as 0, lights none.
        GameObject.FindWithTag("Manager").GetComponent<StarsLogic>().AssignStars();
        if (UserPrefs.LevelsStars[UserPrefs.currentLevel] == 1)
        {
            Star1.SetActive(true);
           
        }
        if (UserPrefs.LevelsStars[UserPrefs.currentLevel] == 2)
        {
            Star1.SetActive(true);
            Star2.SetActive(true);

        }
        if (UserPrefs.LevelsStars[UserPrefs.currentLevel] == 3)
        {
            Star1.SetActive(true);
            Star2.SetActive(true);
            Star3.SetActive(true);

        }
        manager = GameObject.FindWithTag("Manager");
        Variables.isLevelComplete = true;
        // Slot 0 advances only when the one-based number of the finished level equals it and the
        // index is below 23. For example, slot 5 with currentLevel 4 gives 5 == 5, so the slot
        // becomes 6 and is saved. Replaying index 2 leaves it at 5.
        if (UserPrefs.unlockLevelsArrays[0] == UserPrefs.currentLevel + 1 && UserPrefs.currentLevel < 23)
        {
            UserPrefs.unlockLevelsArrays[0] = UserPrefs.unlockLevelsArrays[0] + 1;
            UserPrefs.Save();
        }
        // The level is logged one-based, so index 4 is logged as "5".
        SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "Incredible Dragon Robot 3D", "Incredible Dragon Robot 3D", (UserPrefs.currentLevel + 1).ToString(), 50);
        manager.GetComponent<PauseResume>().pauseGame();
        // Index 23 is treated as the last level. Next is hidden and made non-interactable, and
        // Home and Retry are moved to fixed anchored positions.
        if (UserPrefs.currentLevel == 23)
        {
            btnNext.GetComponent<Image>().enabled = false;
            btnNext.interactable = false;
            btn_Home.GetComponent<RectTransform>().anchoredPosition = new Vector2(-160f, 140f);
            btn_retry.GetComponent<RectTransform>().anchoredPosition = new Vector2(151f, 140f);
        }

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND);

        // muteMusicExceptEffectSource is called only when the sound setting is on, and only after
        // the state has been switched to LEVELCOMPLETIONSOUND.
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.muteMusicExceptEffectSource();
        }
    }

    /// <summary>
    /// Unmutes sound and music only where UserPrefs enables them, undoes the pause, resets
    /// timeScale and shows the level-end ad. It then switches to MAINMENU and loads MenuScene by
    /// name.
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
        Time.timeScale = 1;
        SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
        Application.LoadLevel("MenuScene");
    }

    /// <summary>
    /// Leaves currentLevel unchanged, spawns the Loading prefab from Resources, sets LOADING and
    /// starts MenuManager.LoadScene with 1f. The coroutine runs on this component, so disabling or
    /// destroying this object stops it.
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
        manager.GetComponent<PauseResume>().UnFreeze();
        Time.timeScale = 1;
        SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();

        Instantiate(Resources.Load("uGUIMenus/Loading"));
        setMissionType();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
        StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(1f));
    }

    /// <summary>
    /// Performs the same restore steps as Retry, then lets NextLevel decide which level or menu
    /// comes next.
    /// </summary>
    public void onNextBtnClick()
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
        Time.timeScale = 1;
        SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();

        Instantiate(Resources.Load("uGUIMenus/Loading"));
        NextLevel();
    }

    /// <summary>
    /// Returns straight to play. It disables the scene's Radar, unfreezes, resumes and resets
    /// timeScale, with no ad, state change or scene load.
    /// </summary>
    public void onCloseBtnClick()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        FindObjectOfType<Radar>().enabled = false;

        manager.GetComponent<PauseResume>().UnFreeze();
        manager.GetComponent<PauseResume>().resumeGame();
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        Time.timeScale = 1;
    }

    /// <summary>
    /// When currentLevel + 1 &gt;= 24 (index 23), it checks currentEpisode against the length of
    /// unlockLevelsArrays. If currentEpisode is smaller, it sets that episode's flag, resets
    /// currentLevel to 0, saves and loads gameplay; otherwise it returns to MenuScene. Lower
    /// indices advance by one, capped at 23, and then load gameplay with 0f passed to LoadScene.
    /// </summary>
    void NextLevel()
    {
        if (UserPrefs.currentLevel + 1 >= 24)
        {
            if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length)
            {
                UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] = true;
                UserPrefs.currentLevel = 0;
                UserPrefs.Save();
                setMissionType();
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
                StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0f));
            }
            else
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
                Application.LoadLevel("MenuScene");
            }
        }
        else
        {
            if (UserPrefs.currentLevel < 23)
            {
                UserPrefs.currentLevel++;
            }
            setMissionType();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
            StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0f));
        }
    }

    /// <summary>
    /// Advances currentLevel, capped at 23. It then opens vehicle selection in MenuScene when
    /// MenuManager reports that menu as present, and otherwise loads gameplay directly.
    /// </summary>
    void LevelOfNextEp()
    {
        if (UserPrefs.currentLevel < 23)
        {
            UserPrefs.currentLevel++;
        }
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
    /// unlockLevelsArrays. It sets that episode's flag, writes 6 to slot currentEpisode - 1 and 1
    /// to slot currentEpisode, then saves. The index currentEpisode - 1 needs currentEpisode to be
    /// at least 1.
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
