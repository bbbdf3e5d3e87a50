/*
 * Runs the main menu. Button clicks are routed by name to analytics, game-state changes and
 * external pages. At start it applies the saved sound and music mute flags. It also keeps a row of
 * selection buttons and two shared materials in step with the chosen player texture index, and
 * Start re-applies the stored index so the highlight and textures match the saved choice.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuListener : MonoBehaviour
{
    
    public Image[] SelectionButtons;
    public Sprite[] normalStates;
    public Sprite[] pressedStates;
    public Material robotMaterial;
    public Texture[] RobotTextures;
    public Material dragonMaterial;
    public Texture[] DragonTextures;

	/// <summary>
	/// Destroys this menu whenever more than one MainMenu-tagged object exists in the scene.
	/// </summary>
	void Awake () {
        if (GameObject.FindGameObjectsWithTag("MainMenu").Length > 1)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        AudioHandler();
        OnSelectionButtonPress(Variables.playerTextureIndex);
    }
 

    /// <summary>
    /// A name that matches none of the four branches does nothing.
    /// </summary>
    public void BtnOnClick(string name)
    {
        if (name.Equals("btn_PlayMM"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Play");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.VEHICLESELECTIONMENU);
            SingletonForScripts<FaddingMenu>.Instance.FadeInOutEffect();
            // The menu switch waits for the fade time, so it happens behind the fade.
            Invoke("SwitchNextMenuInvoke", Variables.fadding_time);
            
        }
        else if (name.Equals("btn_Settings"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Settings");
            ShowSettingMenu();
        }
        else if (name.Equals("btn_Facebook"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Mainmenu");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Facebook");
            ShowFacebook();
        }
        else if (name.Equals("btn_Twitter"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Twitter");
            ShowTwitter();
        }
        
    }
    public void ShowFacebook()
    {
        Application.OpenURL("https://www.facebook.com/ExampleGameStudio/");
    }

    public void ShowTwitter()
    {
        Application.OpenURL("https://twitter.com/ExampleGameStudio");
    }

    

    public void ShowSettingMenu()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSETTINGS);
    }

    /// <summary>
    /// Maps each saved preference flag onto the sound manager; sound and music are handled
    /// independently.
    /// </summary>
    private void AudioHandler()
    {
        //============= AUDIO SETTINGS ================================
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

    }

    void SwitchNextMenuInvoke()
    {
        SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
    }

    /// <summary>
    /// SelectionButtons, normalStates and pressedStates are parallel arrays: the matching index
    /// gets the pressed sprite and the rest get the normal one. For example, index 1 of three
    /// leaves 0 and 2 normal, stores 1, saves prefs and applies texture 1. An index out of range
    /// saves nothing and leaves the materials unchanged.
    /// </summary>
    public void OnSelectionButtonPress(int buttonIndex)
    {
        for (int i =0; i < SelectionButtons.Length; i++)
        {
            if (i == buttonIndex)
            {
                Variables.playerTextureIndex = i;
                UserPrefs.Save();
                SelectionButtons[i].sprite = pressedStates[i];
                AssignMaterial();
            }
            else
            {
                SelectionButtons[i].sprite = normalStates[i];
            }
        }
    }

    /// <summary>
    /// Writes to the material assets themselves, so every renderer sharing them picks up the new
    /// texture; both texture arrays need an entry at the stored index.
    /// </summary>
    void AssignMaterial()
    {
        robotMaterial.mainTexture = RobotTextures[Variables.playerTextureIndex];
        dragonMaterial.mainTexture = DragonTextures[Variables.playerTextureIndex];
    }
}
