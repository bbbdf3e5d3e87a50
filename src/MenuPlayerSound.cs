/*
 * Passes player animation moments on the menu to GameManager as sound-state changes. The thud
 * plays only while the player selection menu is the current game state.
 */
using UnityEngine;

public class MenuPlayerSound : MonoBehaviour 
{
	// Use this for initialization
	
	void Start () 
	{
	
	}

	void Update () 
	{

	}

	void PlayEatSound()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYEREATSOUND);
	}

	public void playFightIdleEffect()
	{

	}

	public void playThudSound()
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState().Equals (GameManager.GameState .PLAYERSELECTIONMENU) ) {
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.THUDSOUND);
		}
	}
}
