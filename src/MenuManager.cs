/*
 * Runs the menu scene: Start sets the game state to MAINMENU and spawns the matching menu, and
 * Update sends Escape to BackButtonHandling unless a scene load has started. StartMenu spawns a
 * Resources prefab chosen by the current GameState. The Switch methods step through MenusArray by
 * currentMenu; each prefab's name must parse as a GameState and match the tag used to find and
 * destroy the previous instance. ChangeState() turns the array entry into a state change with a
 * click sound, and its LOADING entry starts LoadScene. BackButtonHandling closes popups or steps
 * back depending on the state.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuManager : SingeltonBase<MenuManager>
{
	public GameObject bullPos;

    private GameObject mainMenuPlayer; 

	public GameObject[] MenusArray;
	/// <summary>
	/// Index into MenusArray; ChangeState() only acts on values 0 to 2.
	/// </summary>
	public int currentMenu = 0;
    public bool isVehicleMenuPresent = false;
	private GameObject bullObj;
	private Transform main_menu_camera_position;
	private Transform selection_menu_camera_position;
	private Transform main_camera;

	public AsyncOperation async;
    /// <summary>
    /// Static, so it keeps its value across scene loads; Start clears it so a fresh menu scene
    /// accepts Escape again.
    /// </summary>
    static public bool loadingCalled;
	void Start ()
	{
		main_camera = Camera.main.transform;
		// Must come before StartMenu, which picks the prefab from the current state, so the main
		// menu is what gets spawned.
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.MAINMENU);
		StartMenu ();		
        loadingCalled = false;

	}

	private void GoToGamePlay(){
		async = Application.LoadLevelAsync("Gameplay");
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape) && loadingCalled==false) {
			BackButtonHandling ();
		}
	}

	#region changetest

	public void StartMenu ()
	{
        
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.MAINMENU) {
            // Only the main and level selection branches check for an existing instance by tag;
            // the other branches always instantiate.
            if (!GameObject.FindWithTag("MainMenu"))
            {
			Instantiate (Resources.Load ("uGUIMenus/MainMenu"));
            }
			currentMenu = 0;

		} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.LEVELSELECTIONMENU) {
            if (!GameObject.FindWithTag("LevelSelectionMenu"))
            {
			Instantiate (Resources.Load ("uGUIMenus/LevelSelectionMenu"));
            }
			currentMenu = 1;

	} 
			else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.VEHICLESELECTIONMENU)
				                
					       {

			Instantiate (Resources.Load ("uGUIMenus/PlayerSelectionMenu"));
			currentMenu = 2;

	} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.STORE) {

		Instantiate (Resources.Load ("uGUIMenus/StoreMenu"));
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("Store:Open");

	}
	else 	if(SingeltonBase<GameManager>.Instance.GetCurrentGameState()==GameManager.GameState.EVOLVEMENU) {

			Instantiate(Resources.Load("uGUIMenus/EvolveMenu"));
			
	}
	else 	if(SingeltonBase<GameManager>.Instance.GetCurrentGameState()==GameManager.GameState.FAMILYMENU) {
			
			Instantiate(Resources.Load("uGUIMenus/FamilyMenu"));
						
		}
        else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.PLAYERSELECTIONMENU)
        {
			currentMenu = 1;
            Instantiate(Resources.Load("uGUIMenus/PlayerSelectionMenu"));
            // Re-entering the same state makes previous equal to PLAYERSELECTIONMENU as well and
            // calls SwitchMenu again.
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.PLAYERSELECTIONMENU);
	
		}
	else {
			{
			
			// Any state not matched above falls back to the main menu and resets the game state to
			// match.
			currentMenu = 0;
			Instantiate (Resources.Load ("uGUIMenus/MainMenu"));
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.MAINMENU);
		}
	}

    }

	public void SwitchNextMenu ()
	{
		
        currentMenu++;
        Debug.Log("currentMenu:" + currentMenu);
        // Stepping past index 2 wraps to 1 and returns before anything is spawned or destroyed.
        // For example, from 2 the increment gives 3, which becomes 1 with the scene left
        // unchanged.
        if (currentMenu == 3)
        {
            currentMenu = 1;
            return;
        }
		// The state change runs before the swap, so the game state matches the new menu when it
		// appears.
		ChangeState ();

		Instantiate (MenusArray [currentMenu]);
        // The old menu is found by a tag equal to the previous array entry's name, so prefab names
        // and tags must agree.
        Destroy(GameObject.FindWithTag(MenusArray[(currentMenu) - 1].name));
        

    }

	public void SwitchPreviousMenu ()
	{
		// At 0 the index stays 0, so the main menu entry is spawned again and the object tagged
		// with entry 1's name is destroyed.
		if (currentMenu > 0) {
			currentMenu--;
		}
		ChangeState ();
        
		Instantiate (MenusArray [currentMenu]);
        // For example, from 2 the index becomes 1, MenusArray[1] is spawned and the object tagged
        // with MenusArray[2]'s name is destroyed.
        Destroy(GameObject.FindWithTag(MenusArray[(currentMenu) + 1].name));
    }

	public void ReloadCurrentMenu(){
		// Indexes currentMenu - 1, so currentMenu must be at least 1 here.
		Destroy(GameObject.FindWithTag(MenusArray[(currentMenu) - 1].name));
		Instantiate (MenusArray [currentMenu]);


	}


	public void ChangeState ()
	{
        
		if (currentMenu < 0 || currentMenu > 2) {
			return;
		}


		// Uppercases the prefab name to match the enum, for example "MainMenu" becomes MAINMENU;
		// Enum.Parse throws if the name is not a GameState member, and parsed states without a
		// case below do nothing.
		GameManager.GameState gameState = (GameManager.GameState)Enum.Parse (typeof(GameManager.GameState), MenusArray [currentMenu].name.ToUpper ());

       
			switch (gameState) {

			case GameManager.GameState.MAINMENU:
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
			
				break;

		case GameManager.GameState.PLAYERSELECTIONMENU:
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PLAYERSELECTIONMENU);
			
			break;


			case GameManager.GameState.EPISODEMENU:

				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.EPISODEMENU);
				
				break;

			case GameManager.GameState.VEHICLESELECTIONMENU:

				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
				
				break;


			case GameManager.GameState.LEVELSELECTIONMENU:

				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);
				break;

		case GameManager.GameState.LOADING:


			
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
		
			// Starts the asynchronous load into gameplay after the LOADING state is set.
			StartCoroutine (LoadScene ((float)0.2));

			break;

		}
	}

	public void ChangeState (GameManager.GameState state)
	{
		SingeltonBase<GameManager>.Instance.ChangeState (state);
	}


	public void OpenStore ()
	{
		// Only changes state; StartMenu is the method that spawns the store prefab for STORE.
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);

	 
	}

	#endregion


	public void PurchaseProductResult (string package, bool result)
	{
         if(result){

			switch (SingeltonBase<GameManager>.Instance.GetCurrentGameState()) {
			case GameManager.GameState.VEHICLESELECTIONMENU:
			Debug.Log("enter in purchase vehic");
			
			break;
			case GameManager.GameState.EPISODEMENU:


			Debug.Log("enter in purchase episdoe");
			

			break;


			case GameManager.GameState.GAMEPLAY:



			break;

			


		}

            // Shows the thank-you popup at most once, and only when the purchase succeeded; a
            // failed result does nothing.
            if (!GameObject.FindGameObjectWithTag("LevelThankyou"))
			Instantiate(Resources.Load("uGUIMenus/LevelThankyou"));
			Debug.Log("enter in purchase thank you called.");
		}



	}

    public IEnumerator LoadScene(float waitTime)
	{
        // Set first so Update ignores Escape while the scene loads.
        loadingCalled = true;
        // Only episodes 1 to 3 assign async; for any other value async keeps its old value, and if
        // that is null the yield waits a single frame.
        switch(UserPrefs.currentEpisode){

            case 1:
                async = Application.LoadLevelAsync("Gameplay");
                break;
            case 2:
                async = Application.LoadLevelAsync("Gameplay");
                break;
            case 3:
                async = Application.LoadLevelAsync("Gameplay");
                break;
        }
        
		yield return async;


		// Runs after the load completes, so GAMEPLAY is set in the loaded scene.
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.NONE, GameManager.GameState.GAMEPLAY);
	}



	public void DisplayAdFailPanel()
	{
		Instantiate (Resources.Load ("uGUIMenus/NoMoreAds"));
	}
	
	public void DisplaySuccessfullyPurchased()
	{
		Instantiate (Resources.Load ("uGUIMenus/Sucessfully Unlocked"));
	}
	
	public void BackButtonHandling ()
	{
		GameObject obj = GameObject.FindWithTag ("LevelThankyou");
		
		if (obj != null) {
			Destroy (obj);
		}

        // Closing this popup uses up the whole press because of the return; the thank-you popup
        // above is closed without stopping.
        if (GameObject.FindWithTag("NoMoreAds"))
        {
            Destroy(GameObject.FindWithTag("NoMoreAds"));
            return;
        }


		switch (SingeltonBase<GameManager>.Instance.GetCurrentGameState ()) {

		// Escape is ignored while loading.
		case GameManager.GameState.LOADING:
            break;
			           


		case GameManager.GameState.LEVELSETTINGS:

			obj = GameObject.FindWithTag ("LevelSettings");
			if (obj != null) {
				Destroy (obj);
			}
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.MAINMENU);

			break;

		case GameManager.GameState.OUTOFCOINS:

            obj = GameObject.FindWithTag("LevelOutOfCoins");


            // The state changes only if the out-of-coins popup is actually found.
            if (obj != null)
            {
                Destroy(obj);
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.MAINMENU);
            }

            break;

        case GameManager.GameState.PLAYERSELECTIONMENU:
           

           if (GameObject.FindWithTag("NoMoreAds"))
            {
                Destroy(GameObject.FindWithTag("NoMoreAds"));
            }

           else{
            // The menu swap is delayed by the fade time while FadeInOutEffect plays; Invoke calls
            // the method by name.
            Invoke("SwitchPreviousMenuInvoke", Variables.fadding_time);
			SingletonForScripts<FaddingMenu>.Instance.FadeInOutEffect();	
            break;
           }

			break;

			
		case GameManager.GameState.EPISODEMENU:
			
            
            // Unlike level selection, this goes back at once with no fade.
            SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
			

			break;

		case GameManager.GameState.LEVELSELECTIONMENU:


			Invoke("SwitchPreviousMenuInvoke", Variables.fadding_time);
			SingletonForScripts<FaddingMenu>.Instance.FadeInOutEffect();			
			break;

		case GameManager.GameState.MAINMENU:

			// Escape first closes the tweet popup; with none open it quits the application.
			if (GameObject.FindGameObjectWithTag ("TweetPopup")) {
			
				Destroy(GameObject.FindGameObjectWithTag("TweetPopup"));
			} else {
			
				Application.Quit ();
			}
			break;
		
		case GameManager.GameState.REWARDMENU:

			Destroy (GameObject.FindWithTag ("RewardMenu"));
			// GetPreviousGameState is read before the call, so this returns to the state that
			// opened the reward menu.
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
			break;

		case GameManager.GameState.STORE:

			Destroy (GameObject.FindWithTag ("StoreMenu"));

			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());

			// After returning to the previous state, StartMenu spawns the prefab for that state,
			// since the store replaced it.
			SingeltonBase<MenuManager>.Instance.StartMenu ();
		
			break;


		case GameManager.GameState.GAMEPLAY:
			
			// Escape during gameplay pauses and hides the HUD; from PAUSEMENU it shows the HUD
			// again and resumes through the LevelExit listener, if present.
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSEMENU);
            SingletonForScripts<References>.Instance._tutorialManager.HUD.SetActive(false);

			
			
			break;
		case GameManager.GameState.PAUSEMENU:


            SingletonForScripts<References>.Instance._tutorialManager.HUD.SetActive(true);
			if (GameObject.FindWithTag ("LevelExit")) {

				GameObject.FindWithTag ("LevelExit").GetComponentInChildren<LevelExitListener> ().OnResumeClick ();
			}
				
			break;

		case GameManager.GameState.THANKYOU:

			Destroy (GameObject.FindWithTag ("LevelThankyou"));
			
			// This path returns to the previous state without playing the click sound.
			SingeltonBase<GameManager>.Instance.ChangeState (SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
			
			break;

		case GameManager.GameState.EPISODEUNLOCK:
			
			
			
			Destroy (GameObject.FindWithTag ("LevelUnlockEpisode"));
			
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
			
			break;

		case GameManager.GameState.RATEUS:
		
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
			
			break;		

		case GameManager.GameState.LOCKEDLEVELUNLOCK:
			
		
			Destroy (GameObject.FindWithTag ("LockedLevelScriptCoinVideo"));
			// Frees assets no longer referenced after the unlock popup is destroyed.
			Resources.UnloadUnusedAssets();
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
			
			break;
		
		default:

			break;

	
		}
	
	}

    /// <summary>
    /// Kept as a named method so Invoke can call it by string after the fade delay.
    /// </summary>
    private void SwitchPreviousMenuInvoke(){
    
        SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
    }


}
