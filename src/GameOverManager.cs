/*
 * Runs the end of a level. LevelComplete and LevelFail act only during GAMEPLAY. A win records its
 * outcome, awards the challenge reward and orbits the camera around the player while a random
 * celebration plays, then moves the game to LEVEL_END_SEQUENCE_COMPLETED; a fail moves there at
 * once and shows a popup two seconds later. Update waits for that state with reviveFailed set,
 * then after a short Invoke delay hands off to the rate-us, level-complete or level-fail state.
 * The private state field and randomNumber carry the outcome and the chosen dance between these
 * steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Script for manage player death ,level complete, sequence etc.
/// </summary>
public class GameOverManager: MonoBehaviour {

    /// <summary>
    /// Set by LevelComplete in this class and cleared in Start; Update ignores the end state until
    /// it is true.
    /// </summary>
    public bool reviveFailed;//checking for win conditions based on click action
    /// <summary>
    /// 0 or 1, drawn once per win and read by both the coroutine and LevelCompleteEffect, so the
    /// camera offset matches the animation.
    /// </summary>
    private int randomNumber;//Random win number
  
    /// <summary>
    /// Raised by the delayed setIsLevelCompletion and consumed by Update on a later frame.
    /// </summary>
    private bool isLevelCompletion;//Check for win condition
    private LevelState state;

    void Start()
    {
        Variables.isLevelFail = false;
        Variables.isLevelComplete = false;
        reviveFailed = false;
        
    }
    void Update()
    {

        // This runs every frame while the condition holds, so an Invoke is queued each frame;
        // isLevelCompletion is cleared on first use, so each pending call drives at most one
        // hand-off pass.
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.LEVEL_END_SEQUENCE_COMPLETED && reviveFailed)//waiting for player to revive
        {
            Variables.isLevelComplete = true;
            if (state == LevelState.LEVELCOMPLETE)
            {
                // A win waits 0.5 seconds before the flag is raised; a fail raises it with no
                // delay.
                Invoke("setIsLevelCompletion", 0.5f);
            }
            else if (state == LevelState.LEVELFAIL)
            {
                Invoke("setIsLevelCompletion", 0.0f);
            }

            if (isLevelCompletion)
            {
                isLevelCompletion = false;

                if (state == LevelState.LEVELCOMPLETE)
                {
                    Variables.rateCount++;
                    // Example: with rateCount at 2 and no rating given yet, this win makes it 3,
                    // opens RATEUS instead of the level-complete screen and resets the count to 0.
                    if (Variables.rateCount >= 3 && !UserPrefs.isRatesUS)
                    {
                        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.RATEUS);
                        Variables.rateCount = 0;
                    }
                    else
                        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);

                }
                else if (state == LevelState.LEVELFAIL)
                        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELFAIL, GameManager.GameState.LEVELFAIL);
            }

        }
    }
    /// <summary>
    /// Checking for fail Condition
    /// </summary>
    public void LevelFail()
    {
        // Only GAMEPLAY is accepted, so a fail that arrives while another state is current does
        // nothing.
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE, GameManager.GameState.LEVEL_END_SEQUENCE_COMPLETED);

            state = LevelState.LEVELFAIL;
            // The popup is delayed two seconds after the state change.
            Invoke("LevelFailPopup", 2);
        }
        
    
    }
    /// <summary>
    /// Showing Level Fail Popup
    /// </summary>
    void LevelFailPopup() // Level Fail Canvas
    {
        // Only Instantiate If Its Not Been Instantiated Before
        if (!GameObject.FindGameObjectWithTag("LevelFail"))
        {
            // Loaded from Resources by path; skipped when an object tagged LevelFail already
            // exists, so repeated calls show one popup.
            Instantiate(Resources.Load("uGUIMenus/LevelFail"));
        }
    } 

/// <summary>
/// Checking for win conditions
/// </summary>
    public void LevelComplete()
    {
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
        {
            reviveFailed = true;
            state = LevelState.LEVELCOMPLETE;
            LevelCompleteSequence();
            // The reward is added after the sequence starts, while the coroutine and the delayed
            // effect are still pending.
            SingeltonBase<GameManager>.Instance.AddCoins(Constants.CHALLENGE_REWARD);
        }
    }

    /// <summary>
    /// Starting win sequence coroutine
    /// </summary>
    private void LevelCompleteSequence()
    {
        // The integer Range excludes its upper bound, so this yields 0 (win animation) or 1
        // (jump).
        randomNumber = Random.Range(0, 2);
        StartCoroutine(LevelCompleteSequenceCoroutine());
        // The celebration animation starts three seconds in, while the camera is still orbiting.
        Invoke("LevelCompleteEffect", 3f);
    }

    private void LevelCompleteEffect()
    {
        // Dragon form breathes fire; otherwise randomNumber picks the win or the jump animation.
        if (SingletonForScripts<References>.Instance.isDragon)//checking for dragon form
        {
            SingletonForScripts<References>.Instance.currentPlayer.GetComponent<Animator>().SetBool("FireBreath", true);
        }
        else
        {
            if (randomNumber == 0)//checking for random dance
                SingletonForScripts<References>.Instance.currentPlayer.GetComponent<Animator>().SetBool("win", true);
            else
                SingletonForScripts<References>.Instance.currentPlayer.GetComponent<Animator>().SetBool("jump", true);
        }

    }

    /// <summary>
    /// Effect animation for win sequence
    /// </summary>
    IEnumerator LevelCompleteSequenceCoroutine()
    {
        float timer;
        float speed;
        float afterWait;

        // Dragon orbit: 50 degrees per second for 2 seconds, then a 4 second hold; otherwise 20
        // degrees per second for 5 seconds, then 3 seconds.
        if (SingletonForScripts<References>.Instance.isDragon)//checking for dragon form
        {
            timer = 2.0f;
            speed = 50;
            afterWait = 4;
        }
        else
        {
            timer = 5;
            speed = 20f;
            afterWait = 3;
        }
       
        //Track towards player in Level Complete
        SingletonForScripts<References>.Instance._followTarget.enabled = false;
        // The follow script is disabled just before this so it does not pull the camera back while
        // it orbits the player's LevelCompletePosition child.
        Transform LevelCompleteTransform = SingletonForScripts<References>.Instance.currentPlayer.transform.FindChild("LevelCompletePosition").transform;
        if (randomNumber == 1 && !SingletonForScripts<References>.Instance.isDragon)//checking for random dance
        {
            // The jump variant moves the orbit centre to a fixed local offset and shortens the
            // orbit to 4 seconds.
            LevelCompleteTransform.localPosition = new Vector3(4.02f, 0, -0.36f);
            timer = 4;
        }

        while (true)
        {
            // Each pass turns by speed times deltaTime around the vertical axis; at one pass per
            // frame, 20 degrees per second for 5 seconds gives about 100 degrees.
            SingletonForScripts<References>.Instance._followTarget.transform.RotateAround(LevelCompleteTransform.position, Vector3.up, speed * Time.deltaTime);
            yield return new WaitForSeconds(0.01f);
            // The timer drops by the frame's deltaTime after the wait, not by the 0.01 seconds
            // requested.
            timer -= Time.deltaTime;
            if (timer < 0)
            {
                break;
            }
        }
        yield return new WaitForSeconds(afterWait);

        // Entering this state is what lets Update finish the win once reviveFailed is set.
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE, GameManager.GameState.LEVEL_END_SEQUENCE_COMPLETED);
    }

    void setIsLevelCompletion()
    {
        isLevelCompletion = true;
        // Also resets the time scale to 1 together with raising the flag.
        Time.timeScale = 1;
    }

    /// <summary>
    /// Outcome set by LevelComplete or LevelFail and read by Update.
    /// </summary>
    private enum LevelState
    {
        LEVELCOMPLETE = 0,
        LEVELFAIL = 1,
    }
}
