/*
 * Asks whether the player wants to rate the game. On Awake it mutes whichever of sound and music
 * are enabled and pauses play through the Manager object. Yes opens the LevelRateUs menu from
 * Resources and removes this prompt. No saves the user as rated, restores the audio and moves to
 * LEVELCOMPLETE when the previous state was GAMEPLAY or LEVEL_END_SEQUENCE_COMPLETED.
 */
using UnityEngine;

public class RateUsConfirmationListener : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		if(UserPrefs.isSound){

			SingeltonBase<SoundManager>.Instance.MuteSound();

		}
		if(UserPrefs.isMusic){

			SingeltonBase<SoundManager>.Instance.MuteMusic();

		}
		
		if (GameObject.FindWithTag("Manager"))
		{
			GameObject.FindWithTag("Manager").GetComponent<PauseResume>().pauseGame();
		}
	}
	
	public void onBtnYes(){
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		
		// Audio stays muted here; the LevelRateUs buttons unmute it later.
		var gameObject = Instantiate (Resources.Load ("uGUIMenus/LevelRateUs")) as GameObject;
		Destroy (this.gameObject);
		
	}
	
	public void onBtnNo(){
		
		UserPrefs.isRatesUS = true;
		UserPrefs.Save();
		if(UserPrefs.isSound){
			
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
			
		}
		if(UserPrefs.isMusic){
			
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
			
		}
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		
		if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.GAMEPLAY) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.LEVELCOMPLETE);
		} else if (SingeltonBase<GameManager> .Instance.GetPreviousGameState () == GameManager.GameState.LEVEL_END_SEQUENCE_COMPLETED) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.LEVELCOMPLETE);
		}
		
		Destroy (this.gameObject);
		
	}

}
