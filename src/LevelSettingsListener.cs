/*
 * Drives the level settings popup. Start finds the sound and music buttons by tag and gets a
 * ReferenceScript sprite source, instantiating the Referrer prefab from Resources when none is in
 * the scene. The btn_Cancel instance also enables the submenu background and shows on or off icons
 * that match the saved preferences. Clicks dispatch on this object's name: the sound and music
 * toggles flip the UserPrefs flag, swap the icon, mute or unmute through SoundManager and save,
 * while cancel destroys the popup and returns to the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Soomla.Store;

public class LevelSettingsListener : MonoBehaviour {

	GameObject btnMusic;
	/// <summary>
	/// Cached in Start; SetSound uses the cached btnSound, while SetMusic looks btnMusic up again
	/// on every call.
	/// </summary>
	GameObject btnSound,tempObj;
	ReferenceScript references;

	// Use this for initialization
	void Start () {
		btnMusic = GameObject.FindWithTag("btnMusic");
		btnSound = GameObject.FindWithTag("btnSound");

		if(GameObject.FindWithTag("Referrer")==null){
			// Only this branch fills tempObj, so tempObj stays null when a Referrer already
			// existed.
			tempObj= (GameObject)Instantiate(Resources.Load("Referrer"));
			references = tempObj.GetComponent<ReferenceScript>();
		}
		else{
			references = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
		}


		if(this.gameObject.name.Equals("btn_Cancel")){
			SingeltonBase<SubMenuManager>.Instance.EnableBackground();
			if(!UserPrefs.isSound){
				// SetNativeSize runs only here, so icons swapped later by SetSound and SetMusic
				// keep the size set at Start.
				btnSound.GetComponent<Image>().sprite = references.GetSprite("Sound_off");
				btnSound.GetComponent<Image>().SetNativeSize();
			}
			else{
				btnSound.GetComponent<Image>().sprite = references.GetSprite("Sound_on");
				btnSound.GetComponent<Image>().SetNativeSize();
			}

			if(!UserPrefs.isMusic){
				btnMusic.GetComponent<Image>().sprite = references.GetSprite("music_off");
				btnMusic.GetComponent<Image>().SetNativeSize();
			}
			else{
				btnMusic.GetComponent<Image>().sprite = references.GetSprite("music_on");
				btnMusic.GetComponent<Image>().SetNativeSize();
			}
		}
	}

	public void BtnOnClick()
	{
		// Unity treats null and destroyed objects as false, so a missing ReferenceScript is
		// replaced by a fresh Referrer copy before any toggle runs.
		if(!tempObj && !references){
			tempObj= (GameObject)Instantiate(Resources.Load("Referrer"));
		}
		if(!references){
			references = tempObj.GetComponent<ReferenceScript>();
		}


		// btn_Cancel plays no click sound in this branch because Close plays it.
		if (this.name.Equals("SoundToggle"))
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SetSound();
		}
		else if (this.name.Equals("MusicToggle"))
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SetMusic();
		}
		else if (this.name.Equals("RecordingToggle"))
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SetRecording();
		}
		else if (this.name.Equals("btn_Cancel"))
		{
			Close();
		}

	}
	public void SetSound(){
		if(UserPrefs.isSound){
			UserPrefs.isSound=false;
			Sprite soundImage =references.GetSprite("Sound_off");

			btnSound.GetComponent<Image>().sprite=soundImage;
			SingeltonBase<SoundManager>.Instance.MuteSound();
		}else{
			UserPrefs.isSound=true;
			Sprite soundImage =references.GetSprite("Sound_on");

			btnSound.GetComponent<Image>().sprite=soundImage;
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		// Persists the flipped flag, which the rate-us listeners read when deciding whether to
		// unmute sound.
		UserPrefs.Save();
	}

	public void SetMusic(){
		btnMusic = GameObject.FindWithTag("btnMusic");
		if(UserPrefs.isMusic){
			UserPrefs.isMusic=false;
			UserPrefs.Save();
			btnMusic.GetComponent<Image>().sprite=references.GetSprite("music_off");
			SingeltonBase<SoundManager>.Instance.MuteMusic();
		}else{
			UserPrefs.isMusic=true;
			UserPrefs.Save();
			btnMusic.GetComponent<Image>().sprite=references.GetSprite("music_on");
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
		UserPrefs.Save();
	}

	public void SetRecording(){
		
	}

	public void Close(){
		// Destroy is deferred to the end of the frame, so this script keeps running through the
		// state changes below.
		Destroy (GameObject.FindWithTag("LevelSettings"));
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.MAINMENU);
	}

	public void privacyPolicy(){	
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		Application.OpenURL("http://www.brilaro.com/privacy");
	}

}
