/*
 * Backs the pause popup. Start finds the Manager object, branches on its own GameObject name, sets
 * Variables.isPaused, freezes and pauses through PauseResume, logs a pause design event and mutes
 * all audio. The click handlers reset Time.timeScale to 1, unmute only what UserPrefs enables,
 * clear isPaused and unfreeze, then resume play, restart the level or load MenuScene. Several of
 * them destroy the popup through its LevelExit tag. BtnOnClick serves multiple buttons by matching
 * the component's name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelExitListener : MonoBehaviour {
	/// <summary>
	/// Set in Start and read by the handlers to reach PauseResume.
	/// </summary>
	GameObject manager;

	void Start () {
        manager = GameObject.FindWithTag("Manager");

		// Start branches on this GameObject's name: btnCancel enables the SubMenuManager
		// background, and btn_Restart mutes music at once.
		if (name.Equals ("btnCancel")) {
			SingeltonBase<SubMenuManager>.Instance.EnableBackground();
		}
		if (name.Equals ("btn_Restart")) {
			SingeltonBase<SoundManager>.Instance.MuteMusic ();
		}

		Variables.isPaused = true;
		manager.GetComponent<PauseResume> ().Freeze ();
		manager.GetComponent<PauseResume>().pauseGame();
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Gameplay:Pause");
        // Music and sound are muted here regardless of the settings. Each handler later unmutes
        // only what UserPrefs enables.
        SingeltonBase<SoundManager>.Instance.MuteMusic();
        SingeltonBase<SoundManager>.Instance.MuteSound();
    }

    /// <summary>
    /// Clears the ETCInput Vertical axis before time resumes. It shows the HUD again, unfreezes and
    /// resumes, then destroys this component's own GameObject rather than one found by tag.
    /// </summary>
    public void OnResumeClick()
    {
        ETCInput.ResetAxis("Vertical");
        Time.timeScale = 1;
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        Variables.isPaused = false;

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
        GameObject.FindWithTag("Manager").GetComponent<TutorialManager>().HUD.SetActive(true);
        manager.GetComponent<PauseResume>().UnFreeze();
        manager.GetComponent<PauseResume>().resumeGame();
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Changes only the game state to GAMEPLAY and passes no sound state.
    /// </summary>
    void SetGameplayState()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
    }
    /// <summary>
    /// Re-enables Radar and returns to GAMEPLAY without loading a scene or showing an ad.
    /// </summary>
    public void OnCancelClick()
    {
        Time.timeScale = 1;
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        FindObjectOfType<Radar>().enabled = true;

        Variables.isPaused = false;
        Destroy(GameObject.FindWithTag("LevelExit"));
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);

        manager.GetComponent<PauseResume>().UnFreeze();
        manager.GetComponent<PauseResume>().resumeGame();
	}

	/// <summary>
	/// ChangeState is called twice: first with the click sound only, then with GAMEPLAY after the
	/// Loading prefab is spawned and MenuManager.LoadScene(1f) is started on this component.
	/// </summary>
	public void OnRestartClick()
    {
        Time.timeScale = 1;
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        manager.GetComponent<PauseResume>().UnFreeze();
        Variables.isPaused = false;
        Destroy(GameObject.FindWithTag("LevelExit"));
        Instantiate(Resources.Load("uGUIMenus/Loading"));
        StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(1f));
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);

        setMissionType();
		
	}

	/// <summary>
	/// Unfreezes and clears isPaused, then loads MenuScene and sets MAINMENU. This handler neither
	/// destroys the popup nor calls resumeGame.
	/// </summary>
	public void OnHomeClick()
    {
        Time.timeScale = 1;
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        if (UserPrefs.isMusic)
        {
            Debug.Log("Musicoff");
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();

        Variables.isPaused = false;

        manager.GetComponent<PauseResume>().UnFreeze();
        Application.LoadLevel("MenuScene");
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
    }

	/// <summary>
	/// Dispatches on the button name: btn_Resume or btn_Cancel resumes, btn_Restart reloads
	/// "Gameplay", and btn_Home returns to the menu. Music and sound are unmuted here where the
	/// user's settings have them on.
	/// </summary>
	public void BtnOnClick()
    {
        Time.timeScale = 1;
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        // btn_Resume and btn_Cancel share one path: destroy the popup by tag, switch to GAMEPLAY,
        // show the HUD again, then unfreeze and resume.
        if (name.Equals ("btn_Resume") || name.Equals ("btn_Cancel")) {
			
			Variables.isPaused = false;
			Destroy (GameObject.FindWithTag ("LevelExit"));
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
            GameObject.FindWithTag("Manager").GetComponent<TutorialManager>().HUD.SetActive(true);
            manager.GetComponent<PauseResume> ().UnFreeze ();
			manager.GetComponent<PauseResume> ().resumeGame ();
		}

		// Reloads the scene named "Gameplay" directly, instead of going through MenuManager's
		// coroutine as OnRestartClick does.
		if (name.Equals ("btn_Restart")) {
            FindObjectOfType<Radar>().enabled = false;
            SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();

            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			manager.GetComponent<PauseResume> ().UnFreeze ();
			manager.GetComponent<PauseResume> ().resumeGame ();
			Variables.isPaused = false;
			Destroy (GameObject.FindWithTag ("LevelExit"));
			Application.LoadLevel ("Gameplay");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);

            setMissionType();
        }

		if (name.Equals ("btn_Home")) {
            FindObjectOfType<Radar>().enabled = false;
            SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();

            Variables.isPaused = false;
            manager.GetComponent<PauseResume>().UnFreeze();
            // The Home branch re-applies the sound and music settings, muting where they are off.
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);

            if (UserPrefs.isSound)
            {
                SingeltonBase<SoundManager>.Instance.UnMuteSound();
            }
            else
            {
                SingeltonBase<SoundManager>.Instance.MuteSound();
            }
            if (UserPrefs.isMusic)
            {
                SingeltonBase<SoundManager>.Instance.UnMuteMusic();
            }
            else
            {
                SingeltonBase<SoundManager>.Instance.MuteMusic();
            }

            // StopEverything on the HUD event handler runs before the popup is destroyed and
            // MenuScene is loaded.
            SingletonForScripts<References>.Instance._eventHandlerHUD.StopEverything();
            Destroy(GameObject.FindWithTag("LevelExit"));
            Application.LoadLevel("MenuScene");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
        }
	}

	void setMissionType()
	{
	}

}
