/*
 * Drives the in-game HUD. On Awake it switches the game manager to gameplay, clears the level fail
 * and complete flags, shows the loading image and applies the saved sound and music settings.
 * Start then finds or spawns the Referrer object, and 1.5 seconds later it hides the loading image
 * and starts the gameplay sounds. Button handlers pass their work to the weapon controller, the
 * transformation controller and the game manager, and health updates arrive as current and max
 * values.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EventHandlerHUD : MonoBehaviour
{
    //Player Health Bar
    public Image playerHealthBar;

    public GameObject LoadingImage;

    public RectTransform jumpButton;

    private ReferenceScript spriteReferences;


    void Awake()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);


        Variables.isLevelFail = false;
        Variables.isLevelComplete = false;
        LoadingImage.SetActive(true);
		AudioHandler ();
    }


    void Start()
    {
        ReferrerHandler();

        // StopEverything cancels this pending call, so if it runs within the first 1.5 seconds the
        // loading image stays up.
        Invoke("DisbaleAfter2Sec", 1.5f);
    }

    public void RefillHealth()
    {
        playerHealthBar.fillAmount = 1;
    }

    void DisbaleAfter2Sec()
    {
        
        MenuManager.loadingCalled = false;
        LoadingImage.SetActive(false);
        SingeltonBase<SoundManager>.Instance.setGameLevelSounds(GameManager.SoundState.GAMEPLAYSOUND);

    }

    public void StopEverything()
    {
        CancelInvoke();
    }


    public void UpdatePlayerHealth(float currentHealth, float maxHealth)
    {
        // The bar shows the share of health left, so 30 of 120 gives 0.25.
        float fillAmount = (currentHealth / maxHealth);
        playerHealthBar.fillAmount = fillAmount;
    }


    void Update()
    {

        // The jump button is put back at this fixed anchored position every frame, which overrides
        // any layout change.
        jumpButton.anchoredPosition = (new Vector2(-247.8f, 282.5f));
    }


    public void OnPauseClick()
    {

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND , GameManager.GameState.PAUSEMENU);

        GameObject.FindWithTag("Manager").GetComponent<TutorialManager>().HUD.SetActive(false);
    }

    public void OnFireBreathClick()
    {
        SingletonForScripts<References>.Instance._dragonWeopenController.FireBreathButton();
    }

    public void OnFireBallClick()
    {
        SingletonForScripts<References>.Instance._dragonWeopenController.FireBallButton();
    }

    public void ElectricCurrent()
    {
    }

    public void Switch()
    {
        FindObjectOfType<TransformationController>().Switch();
    }

    void AudioHandler()
    {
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
        else {
            SingeltonBase<SoundManager>.Instance.MuteMusic();
        }

    }


    void ReferrerHandler()
    {
        // A Referrer is spawned from Resources only when none tagged Referrer exists, so an
        // existing one is reused rather than duplicated.
        if (GameObject.FindWithTag("Referrer") == null)
        {
            GameObject referrer = Instantiate(Resources.Load("Referrer")) as GameObject;

            spriteReferences = referrer.GetComponent<ReferenceScript>();

        }
        else
        {
            spriteReferences = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
        }
    }


    public void setPreyCount() {

    }



    IEnumerator InvokeLevelComplete()
    {
        yield return new WaitForSeconds(0.01f);
    }

}
