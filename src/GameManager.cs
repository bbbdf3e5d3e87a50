/*
 * Keeps the game's current and previous GameState and current SoundState, and passes each change
 * on to the submenu manager or the sound manager. ChangeState(GameState) stores the old state as
 * previous before writing the new one, so any caller reading GetPreviousGameState after a
 * transition gets the state just left. The combined overload sets the sound first, so PlaySound
 * runs before the menu switch. Awake keeps this object alive across scene loads and loads
 * UserPrefs, which Start then reads to decide whether to mute music. It also offers coin helpers
 * that save after each change, a switchable log wrapper, and physics helpers for adding components
 * and applying impulses.
 */
using UnityEngine;

public class GameManager : SingeltonBase<GameManager>
{
    public     bool      isTapdaqEnabled;
    public enum DebugType { LOG, ERROR, WARNING }

    public enum GameDebug { ON, OFF }

    public delegate void StateHandler(GameState state);

    public event StateHandler OnStateChange;

    //Game State
    public enum GameState
    {
        INTRO,
        MAINMENU,
        EPISODEMENU,
        LEVELSELECTIONMENU,
        VEHICLESELECTIONMENU,

        LEVEL_END_SEQUENCE_COMPLETED,

        CRASHED,
        TIMEOVER,
        PAUSED,
        GAMEPLAY,

        RATEUS,
        OUTOFCOINS,
        STORE,
        LEVELCOMPLETE,
        LEVELFAIL,
        LEVELSKIP,
        LEVELSETTINGS,
        PAUSEMENU,
        THANKYOU,
        EPISODEUNLOCK,
        LOADING,
        REWARDMENU,
        UNLOCKALLLEVELS,
        LOCKEDLEVELUNLOCK,
        DOOROPENED,
        TUTORIAL,
        DOORCLOSED,
        ATTACKINSTRUCTIONS,
        Escape,
        EVOLVEMENU,
        FAMILYMENU,
        PLAYERSELECTIONMENU,
        BUYMOREHINTS,




    }

    public enum SoundState
    {
        HUMANKILLSOUND,
        
        BUTTONCLICKSOUND,
        MUTESOUND,
        UNMUTESOUND,
        MENUSOUND,
        LEVELCOMPLETIONSOUND,
        PREYEATSOUND,
        PLAYERDEATHSOUND,
        WATERSPLASHSOUND,
        PLAYERHEALTHDOWNSOUND,
        PREYATTACKSOUND,
        PREYDEATHSOUND,
        MUTEMUSIC,
        UNMUTEMUSIC,
        HITSOUND,
        GAMEPLAYSOUND,
        LEVELFAIL,
        GRABEATSOUND,
        PLAYEREATSOUND,
        PUNCHSOUND,
        STOMPSOUND,
        THUDSOUND,
        PLAYERHITSOUND,

        PLAYER_FIREBALL,
       
		NONE
    }


    //Default states
    [System.NonSerialized]
    private GameState previousGameState;
	public GameState currentGameState = GameState.INTRO;
    private SoundState currentSoundState;
       
    
    /// <summary>
    /// Counts entries into GAMEPLAY; ChangeState resets it only when it is exactly 2 and the state
    /// becomes MAINMENU while the game is not yet rated.
    /// </summary>
    private int RateUsCount;
    public GameDebug gameLog;

    // Use this for initialization
    void Awake()
    {
        // SystemInfo.systemMemorySize reports megabytes; the value is stored in the shared
        // Variables class.
        Variables.deviceMemorySize = SystemInfo.systemMemorySize;
         
        DontDestroyOnLoad(gameObject);
        // Loaded here in Awake so that Start can read UserPrefs.isSound.
        UserPrefs.Load();
    }

	/// <summary>
	/// Starts true and becomes false the first time MAINMENU is entered, since the MAINMENU check
	/// accepts it regardless of the previous state.
	/// </summary>
	private bool gameLaunch = true;

    void Start()
    {
        if (UserPrefs.isSound == false)
        {
            SingeltonBase<SoundManager>.Instance.MuteMusic();
        }
        
    }

    public GameState GetCurrentGameState()
    {
        return currentGameState;
    }

    public GameState GetPreviousGameState()
    {
        return previousGameState;
    }

    public SoundState GetSoundState()
    {
        return currentSoundState;
    }

    private void SetGameState(GameState state)
    {
        
        // The old state must be copied before the overwrite, or previous and current would be the
        // same.
        previousGameState = currentGameState;
        currentGameState = state;
    }

    private void SetSoundState(SoundState state)
    {
        currentSoundState = state;
        
    }

    private void InstRateUs()
    {
        Instantiate(Resources.Load("uGUIMenus/RateUsConfirmation"));
    }

    #region changeState

    public void ChangeState(GameState state)
    {
        SetGameState(state);
        // This runs before the switch below increments the count. For example, two GAMEPLAY
        // entries bring it to 2, and the next MAINMENU entry resets it to 0 if isRatesUS is false;
        // a count of 3 or more does not match and keeps growing.
        if (RateUsCount == 2 && state == GameState.MAINMENU && UserPrefs.isRatesUS == false)
		{
			RateUsCount=0;
		}

        // Called after the new state is stored, so current and previous already reflect this
        // transition.
        SingeltonBase<SubMenuManager>.Instance.SwitchMenu(state);
        switch (currentGameState)
        {
            case GameState.INTRO:
            break;
            case GameState.MAINMENU:
				// Previous state was set by SetGameState above, so this compares against the state
				// just left.
				if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameState.PLAYERSELECTIONMENU ||			   
				    SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameState.PAUSEMENU || gameLaunch || 
			       SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameState.GAMEPLAY ) {

				    gameLaunch = false;
					
				}
            break;
            case GameState.TIMEOVER:
            break;
            case GameState.PAUSED:
            break;
            case GameState.LEVELCOMPLETE:
            break;
            case GameState.GAMEPLAY:
                // Each entry into gameplay counts toward the reset check at the top of this
                // method.
                RateUsCount++;
			 break;
            case GameState.CRASHED:
            break;


        }
    }

    public void ChangeState(SoundState soundState)
    {
        SetSoundState(soundState);
        SingeltonBase<SoundManager>.Instance.PlaySound();
    }

    public void ChangeState(SoundState soundState, GameState gameState)
    {
        // Sound first, then game state, so PlaySound sees the new SoundState before the menu
        // switch.
        ChangeState(soundState);
        ChangeState(gameState);
    }
 
    #endregion

    public void AddCoins(int coins)
    {
        // Saved at once, so every call writes the preferences.
        UserPrefs.totalCoins += coins;
        UserPrefs.Save();
    }

    public void SubtractCoins(int coins)
    {
        // No check against the current total is made here.
        UserPrefs.totalCoins -= coins;
        UserPrefs.Save();
    }

    // Function to Control logs in game
    public void Print(string text, DebugType type)
    {
        // gameLog defaults to ON, the enum's first value, unless changed on the serialized field.
        if (gameLog.Equals(GameDebug.ON))
        {
            switch (type)
            {
                case DebugType.LOG:
                    Debug.Log(text);
                    break;

                case DebugType.ERROR:
                    Debug.LogError(text);
                    break;

                case DebugType.WARNING:
                    Debug.LogWarning(text);
                    break;
            }
        }

    }

    public void AttachRigidbody(Collision collide)
    {
        // The Unity object bool test is false when the component is missing, so the Rigidbody is
        // added; otherwise the existing one is made non-kinematic so physics moves it.
        if (!collide.gameObject.GetComponent<Rigidbody>())
        {
            collide.gameObject.AddComponent<Rigidbody>();
        }
        else
        {
            collide.gameObject.GetComponent<Rigidbody>().isKinematic = false;

        }
    }

    public void AttachRigidbody(Collider collide)
    {
        if (!collide.gameObject.GetComponent<Rigidbody>())
        {
            collide.gameObject.AddComponent<Rigidbody>();
        }
        else
        {
            collide.gameObject.GetComponent<Rigidbody>().isKinematic = false;

        }
    }

    public void AttachRigidbody(GameObject obj)
    {
        if (!obj.gameObject.GetComponent<Rigidbody>())
        {
            obj.gameObject.AddComponent<Rigidbody>();
        }
        else
        {
            obj.GetComponent<Rigidbody>().isKinematic = false;


        }
    }

    public void AttachBoxCollider(GameObject obj)
    {
        if (!obj.gameObject.GetComponent<BoxCollider>())
        {
            obj.gameObject.AddComponent<BoxCollider>();
        }
        else
        {
            obj.GetComponent<BoxCollider>().enabled = true;
        }
    }
    /// <summary>
    /// Applies a forward impulse and a torque about the transform's right axis. For example,
    /// forceFactor 10 with forward (0,0,1) gives an impulse of (0,0,10); objects without a
    /// Rigidbody are skipped.
    /// </summary>
    public void AddForceImpluse(Collision collide, Transform directionTransform, int forceFactor, int torqueFactor)
    {
        if (!collide.gameObject.GetComponent<Rigidbody>())
        {
            return;
        }
        collide.gameObject.GetComponent<Rigidbody>().AddForce(directionTransform.forward * forceFactor, ForceMode.Impulse);
        collide.gameObject.GetComponent<Rigidbody>().AddTorque(directionTransform.right * torqueFactor, ForceMode.Impulse);
    }

    public void AddForceImpluse(Collider collide, Transform directionTransform, int forceFactor, int torqueFactor)
    {
        if (!collide.gameObject.GetComponent<Rigidbody>())
        {
            return;
        }
        collide.gameObject.GetComponent<Rigidbody>().AddForce(directionTransform.forward * forceFactor, ForceMode.Impulse);
        collide.gameObject.GetComponent<Rigidbody>().AddTorque(directionTransform.right * torqueFactor, ForceMode.Impulse);
    }

    /// <summary>
    /// Requires a Rigidbody on the collider's object, since this overload does not check for one
    /// before calling AddForce.
    /// </summary>
    public void AddForceImpluse(Collider collide, Transform directionTransform, int forceFactorForward, int forceFactorUp, int torqueFactor)
    {
        collide.gameObject.GetComponent<Rigidbody>().AddForce(directionTransform.forward * forceFactorForward, ForceMode.Impulse);
        collide.gameObject.GetComponent<Rigidbody>().AddForce(directionTransform.up * forceFactorUp, ForceMode.Impulse);
        collide.gameObject.GetComponent<Rigidbody>().AddTorque(directionTransform.right * torqueFactor, ForceMode.Impulse);
    }
    public void AddForceImpluse(Rigidbody rigidbody, Transform directionTransform, int forceFactor, int torqueFactor)
    {
        // The Rigidbody overloads return early on null instead of adding forces.
        if (rigidbody == null)
        {
            return;
        }
        rigidbody.AddForce(directionTransform.forward * forceFactor, ForceMode.Impulse);
        rigidbody.AddTorque(directionTransform.right * torqueFactor, ForceMode.Impulse);
    }
    public void AddForceImpluse(Rigidbody rigidbody, Transform directionTransform, int forceFactorForward, int forceFactorUp, int torqueFactor)
    {
        if (rigidbody == null)
        {
            return;
        }
        rigidbody.AddForce(directionTransform.forward * forceFactorForward, ForceMode.Impulse);
        rigidbody.AddForce(directionTransform.up * forceFactorUp, ForceMode.Impulse);
        rigidbody.AddTorque(directionTransform.right * torqueFactor, ForceMode.Impulse);
    }
}
