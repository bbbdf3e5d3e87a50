/*
 * Runs a staged controls tutorial. When it is unfinished, all control buttons are hidden and the
 * current level picks the first step, which is saved to prefs. ChangeTutorialState then reveals
 * one button and its popup at a time, and hides the previous pair on the follow-on steps (joystick
 * to fire, punch to stomp, fireball to fire breath). Apart from TutorialStart, nothing here
 * advances the state; ChangeTutorialState is public for that.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour {
    /// <summary>
    /// Pause and None are accepted by ChangeTutorialState but change nothing on screen.
    /// </summary>
    public enum Tutorial_Status {
        None,
        Joystick,
        FireButton,
        PunchAttack,
        StompAttack,
        SwitchPlayer,
        FireballAttack,
        FireBreathAttack,
        Pause
    };

    public Tutorial_Status _currentTutorialState;

    public GameObject HUD;

    [Header("Popups References")]
    public GameObject JoystickPopup;
    public GameObject FireButtonPopup;
    public GameObject PunchAttackPopup;
    public GameObject StompAttackPopup;
    public GameObject SwitchPlayer;
    public GameObject FireBallButtonPopup;
    public GameObject FireBreathButtonPopup;
    public GameObject Pause;


    [Header("Buttons References")]
    public GameObject _joystick;
    public GameObject _fireButton;
    public GameObject _punchButton;
    public GameObject _stompButton;
    public GameObject _switchButton;
    public GameObject _fireBreathButton;

    void Awake()
    {
        // A finished tutorial leaves the buttons as they are.
        if(UserPrefs.isTutorialFinished)
        {
            
        }
        else
        {
            // Hiding every button first lets each step reveal only its own button.
            EnableAllButtons(false);
            TutorialStart();
        }
    }

    /// <summary>
    /// Level 0 starts at step 0 (joystick), level 1 at step 2 (punch) and level 2 at step 4 (switch
    /// player). Any other level ends the tutorial and shows all buttons. The step is saved before
    /// the state changes.
    /// </summary>
    private void TutorialStart()
    {
        switch (UserPrefs.currentLevel)
        {
            case 0:
                UserPrefs.tutorialStep = 0;
                UserPrefs.Save();
                ChangeTutorialState(Tutorial_Status.Joystick);
                break;

            case 1:
                UserPrefs.tutorialStep = 2;
                UserPrefs.Save();
                ChangeTutorialState(Tutorial_Status.PunchAttack);
                break;

            case 2:
                UserPrefs.tutorialStep = 4;
                UserPrefs.Save();
                ChangeTutorialState(Tutorial_Status.SwitchPlayer);
                break;

            default:
                UserPrefs.isTutorialFinished = true;
                UserPrefs.Save();
                EnableAllButtons(true);
                break;
        }
    }
   public void ChangeTutorialState(Tutorial_Status status)
    {
        // The state is recorded even for values the switch ignores.
        _currentTutorialState = status;

        switch (_currentTutorialState)
        {
            case Tutorial_Status.None:

                break;

            case Tutorial_Status.Joystick:
                _joystick.SetActive(true);
                JoystickPopup.SetActive(true);
                break;

            case Tutorial_Status.FireButton:
                // Disable popup and Joystick
                _joystick.SetActive(false);
                JoystickPopup.SetActive(false);
                // Enable popup and Fire Button
                _fireButton.SetActive(true);
                FireButtonPopup.SetActive(true);
                break;

            case Tutorial_Status.PunchAttack:
                // Enable popup and Punch Button
                _punchButton.SetActive(true);
                PunchAttackPopup.SetActive(true);
                break;

            case Tutorial_Status.StompAttack:
                // Disable popup and Punch Button
                _punchButton.SetActive(false);
                PunchAttackPopup.SetActive(false);
                // Enable popup and Stomp Button
                _stompButton.SetActive(true);
                StompAttackPopup.SetActive(true);
                break;

            case Tutorial_Status.SwitchPlayer:
                // Enable popup and Switch Button
                _switchButton.SetActive(true);
                SwitchPlayer.SetActive(true);
                break;

            // Only the popup appears here; this class holds no fireball button reference.
            case Tutorial_Status.FireballAttack:               
                FireBallButtonPopup.SetActive(true);
                break;

            case Tutorial_Status.FireBreathAttack:
                // Disable Fireball popup
                FireBallButtonPopup.SetActive(false);
                // Enable popup and Fire Breath Button
                _fireBreathButton.SetActive(true);
                FireBreathButtonPopup.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Covers all six button references and leaves the popups alone.
    /// </summary>
    private void EnableAllButtons(bool value)
    {
        _joystick.SetActive(value);
        _fireButton.SetActive(value);
        _punchButton.SetActive(value);
        _stompButton.SetActive(value);
        _switchButton.SetActive(value);
        _fireBreathButton.SetActive(value);
    }

    /// <summary>
    /// Hides every popup except JoystickPopup, which only the FireButton step turns off.
    /// </summary>
    public void DisablePopups()
    {
        FireButtonPopup.SetActive(false);
        PunchAttackPopup.SetActive(false);
        StompAttackPopup.SetActive(false);
        SwitchPlayer.SetActive(false);
        FireBallButtonPopup.SetActive(false);
        FireBreathButtonPopup.SetActive(false);
        Pause.SetActive(false);
    }
}
