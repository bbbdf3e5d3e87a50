/*
 * Opens and closes the popup menus that belong to each GameManager.GameState. SwitchMenu first
 * removes the menu of the state GameManager reports as previous, found by its tag, then
 * instantiates the new state's prefab from the Resources folder uGUIMenus. The previous state is
 * read from GameManager rather than passed in, so GameManager must already hold the state being
 * left when SwitchMenu is called. Menus are matched only by tag, so each prefab's root must carry
 * the tag DestoryPreviousMenu searches for, or the menu stays on screen.
 */
using UnityEngine;

public class SubMenuManager : SingeltonBase<SubMenuManager>
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Each Instantiate(Resources.Load(path)) needs a prefab at that path. A missing prefab makes
    /// Load return null, and Instantiate then throws.
    /// </summary>
    public void SwitchMenu(GameManager.GameState currentGameState)
    {
        // Runs on every switch, even when the new state creates nothing. Entering GAMEPLAY from
        // LEVELSETTINGS, for example, still removes the settings menu.
        DestoryPreviousMenu(SingeltonBase<GameManager>.Instance.GetPreviousGameState());
        switch (currentGameState)
        {
            // Only while no object with the matching tag exists: level complete opens its screen
            // and an ad, level fail only an ad (GameOverManager opens its screen).
            case GameManager.GameState.LEVELCOMPLETE:
                if (!GameObject.FindWithTag("LevelComplete"))
                {
                    Instantiate(Resources.Load("uGUIMenus/LevelComplete"));
                    SingeltonBase<AdsManager>.Instance.ShowLevelEndOrCategoryAd();
                }
                break;
            case GameManager.GameState.LEVELFAIL:
                if (!GameObject.FindWithTag("LevelFail"))
                {
                    SingeltonBase<AdsManager>.Instance.ShowLevelEndOrCategoryAdOnFail();
                }
                break;
            case GameManager.GameState.CRASHED:
                Instantiate(Resources.Load("uGUIMenus/LevelCrash"));
                break;
            case GameManager.GameState.LEVELSKIP:
                Instantiate(Resources.Load("uGUIMenus/LevelSkip"));
                break;
            case GameManager.GameState.OUTOFCOINS:
                Instantiate(Resources.Load("uGUIMenus/LevelOutOfCoins"));
                break;
            case GameManager.GameState.TIMEOVER:
                Instantiate(Resources.Load("uGUIMenus/LevelOutOfFuel"));
                break;
            case GameManager.GameState.RATEUS:
                // The rate-us prompt appears only while UserPrefs.isRatesUS is false, and
                // DestoryPreviousMenu never removes it.
                if (!UserPrefs.isRatesUS)
                {
                    Instantiate(Resources.Load("uGUIMenus/RateUsConfirmation"));
                }
                break;
            case GameManager.GameState.LEVELSETTINGS:
                Instantiate(Resources.Load("uGUIMenus/LevelSettings"));
                break;
            case GameManager.GameState.PAUSEMENU:
                Instantiate(Resources.Load("uGUIMenus/PauseMenu"));
                break;
            case GameManager.GameState.THANKYOU:
                Instantiate(Resources.Load("uGUIMenus/LevelThankyou"));
                break;
            case GameManager.GameState.EPISODEUNLOCK:
                Instantiate(Resources.Load("uGUIMenus/LevelUnlockEpisode"));
                break;
            case GameManager.GameState.STORE:
                // Coming from THANKYOU, the store is not instantiated again, yet the Store:Open
                // design event is logged on every entry.
                if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() != GameManager.GameState.THANKYOU)
                {
                    Instantiate(Resources.Load("uGUIMenus/StoreMenu"));
                }
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Store:Open");
                break;
            // GAMEPLAY and BUYMOREHINTS create no menu, so switching to them only removes the
            // previous one.
            case GameManager.GameState.GAMEPLAY:
                break;
            case GameManager.GameState.UNLOCKALLLEVELS:
                Instantiate(Resources.Load("uGUIMenus/UnlockAllLevels"));
                break;
            case GameManager.GameState.LOCKEDLEVELUNLOCK:
                Instantiate(Resources.Load("uGUIMenus/LockedLevelSkipCoinVideo"));
                break;
            // The PAUSED state opens the ParkingAchieved prefab. The PauseMenu prefab belongs to
            // PAUSEMENU.
            case GameManager.GameState.PAUSED:
                Instantiate(Resources.Load("uGUIMenus/ParkingAchieved"));
                break;
            case GameManager.GameState.TUTORIAL:
                // The first TUTORIAL entry shows the attack instructions. If that screen already
                // exists, GameManager is asked to move to GAMEPLAY with a button-click sound
                // instead of opening a second copy.
                if (GameObject.FindWithTag("AttackInstruction") == null)
                {
                    Instantiate(Resources.Load("uGUIMenus/AttackInstruction"));
                }
                else
                {
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
                }
                break;
            case GameManager.GameState.ATTACKINSTRUCTIONS:
                Instantiate(Resources.Load("uGUIMenus/AttackInstruction"));
                break;
            case GameManager.GameState.BUYMOREHINTS:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only the first object FindWithTag returns is destroyed. Unity's Destroy takes effect at the
    /// end of the frame, so the old menu can still be found for the rest of the current call.
    /// </summary>
    public void DestoryPreviousMenu(GameManager.GameState previousGameState)
    {
        switch (previousGameState)
        {
            // LEVELCOMPLETE, RATEUS, LOCKEDLEVELUNLOCK and LEVELFAIL (through default) remove
            // nothing here, so their screens stay until something else closes them.
            case GameManager.GameState.LEVELCOMPLETE:
                break;
            case GameManager.GameState.CRASHED:
                GameObject crashMenu = GameObject.FindWithTag("LevelCrash");
                if (crashMenu != null)
                {
                    Destroy(crashMenu);
                }
                break;
            case GameManager.GameState.LEVELSKIP:
                GameObject skipMenu = GameObject.FindWithTag("LevelSkip");
                if (skipMenu != null)
                {
                    Destroy(skipMenu);
                }
                break;
            case GameManager.GameState.OUTOFCOINS:
                GameObject coinsMenu = GameObject.FindWithTag("LevelOutOfCoins");
                if (coinsMenu != null)
                {
                    Destroy(coinsMenu);
                }
                break;
            case GameManager.GameState.TIMEOVER:
                GameObject fuelMenu = GameObject.FindWithTag("LevelOutOfFuel");
                if (fuelMenu != null)
                {
                    Destroy(fuelMenu);
                }
                break;
            case GameManager.GameState.RATEUS:
                break;
            case GameManager.GameState.LEVELSETTINGS:
                GameObject settingsMenu = GameObject.FindWithTag("LevelSettings");
                if (settingsMenu != null)
                {
                    Destroy(settingsMenu);
                }
                break;
            case GameManager.GameState.PAUSEMENU:
                // The pause menu is looked up by the LevelExit tag, so the PauseMenu prefab must
                // carry that tag to be removed.
                GameObject pauseMenu = GameObject.FindWithTag("LevelExit");
                if (pauseMenu != null)
                {
                    Destroy(pauseMenu);
                }
                break;
            case GameManager.GameState.THANKYOU:
                GameObject thankYou = GameObject.FindWithTag("LevelThankyou");
                if (thankYou != null)
                {
                    Destroy(thankYou);
                }
                break;
            case GameManager.GameState.EPISODEUNLOCK:
                GameObject unlockEpisode = GameObject.FindWithTag("LevelUnlockEpisode");
                if (unlockEpisode != null)
                {
                    Destroy(unlockEpisode);
                }
                break;
            case GameManager.GameState.STORE:
                GameObject store = GameObject.FindWithTag("StoreMenu");
                if (store != null)
                {
                    Destroy(store);
                }
                break;
            case GameManager.GameState.UNLOCKALLLEVELS:
                GameObject unclockAllLevels = GameObject.FindWithTag("UnlockAllLevels");
                Destroy(unclockAllLevels);
                break;
            case GameManager.GameState.LOCKEDLEVELUNLOCK:
              break;
            default:
                break;
        }
    }

    public void EnableBackground()
    {
        GameObject submenuBackground = GameObject.FindWithTag("SubMenuBackground");
        if (submenuBackground != null)
        {
        }
    }
}
