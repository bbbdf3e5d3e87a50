/*
 * Pausing sets the HornAlert and Variables pause flags, hides any assigned HUD elements instantly
 * and disables their buttons. Resuming reverses this with a half-second fade-in. Freeze and
 * UnFreeze set Time.timeScale separately, so the pause flags and time scale change only when each
 * pair is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseResume : MonoBehaviour 
{
	[SerializeField] private GameObject btn_pause;
	[SerializeField] private GameObject lbl_PreyCount;
	[SerializeField] private GameObject txt_PreyCount;
	[SerializeField] private GameObject bar_PlayerHealth;
	[SerializeField] private GameObject bar_PlayerHealthFill;

	private float fadingTime,unFadingTime;

	void Awake()
	{
		fadingTime = 0f;
		// Zero hides the HUD at once on pause, while 0.5 fades it back in over half a second on
		// resume.
		unFadingTime = 0.5f;
	}

	void EnableRadar()
	{
		// Re-enables the first active Radar found in the scene.
		FindObjectOfType<Radar>().enabled = true;
	}
	
	public void Freeze()
	{
		Time.timeScale = 0;
	}
	
	public void UnFreeze()
	{
		Time.timeScale = 1;
	}

	public void pauseGame()
	{
		HornAlert.gamePaused = true;

		// Each HUD field is optional, and unassigned ones are skipped.
		if(btn_pause)
			HideHudOnPause(btn_pause,fadingTime);
		if(lbl_PreyCount)
			HideHudOnPause(lbl_PreyCount,fadingTime);
		if(txt_PreyCount)
			HideHudOnPause(txt_PreyCount,fadingTime);
		if(bar_PlayerHealth)
			HideHudOnPause(bar_PlayerHealth,fadingTime);
		if(bar_PlayerHealthFill)
			HideHudOnPause(bar_PlayerHealthFill,fadingTime);

		Variables.isPaused = true;
	}


	public void resumeGame()
	{
		HornAlert.gamePaused = false;

		if(btn_pause)
			ShowHudOnResume(btn_pause,unFadingTime);
		if(lbl_PreyCount)
			ShowHudOnResume(lbl_PreyCount,unFadingTime);
		if(txt_PreyCount)
			ShowHudOnResume(txt_PreyCount,unFadingTime);
		if(bar_PlayerHealth)
			ShowHudOnResume(bar_PlayerHealth,unFadingTime);
		if(bar_PlayerHealthFill)
			ShowHudOnResume(bar_PlayerHealthFill,unFadingTime);
		
		Variables.isPaused = false;
	}

	void ShowGameObject(GameObject go)
	{
		go.SetActive(true);
	}
	
	void HideGameObject(GameObject go)
	{
		go.SetActive(false);
	}

	void HideHudOnPause(GameObject hudButton,float time)
	{
		if(hudButton.GetComponent<Image>())
		{
			// Passing true ignores time scale, so the fade still runs while Time.timeScale is 0
			// after Freeze.
			hudButton.GetComponent<Image>().CrossFadeAlpha(0f, time, true);
		}
		
		if(hudButton.GetComponent<Text>())
		{
			hudButton.GetComponent<Text>().CrossFadeAlpha(0f, time, true);
		}
		
		if(hudButton.GetComponent<Button>())
		{
			// Fading only changes how the element is drawn, so the button is also made
			// non-interactable to block presses while hidden.
			hudButton.GetComponent<Button>().interactable = false;
		}
	}

	void ShowHudOnResume(GameObject hudButton, float time)
	{
		if(hudButton.GetComponent<Image>())
		{
			// Restores full alpha regardless of the alpha before the pause.
			hudButton.GetComponent<Image>().CrossFadeAlpha(1f, time, true);
		}
		
		if(hudButton.GetComponent<Text>())
		{
			hudButton.GetComponent<Text>().CrossFadeAlpha(1f, time, true);
		}
		
		if(hudButton.GetComponent<Button>())
		{
			hudButton.GetComponent<Button>().interactable = true;
		}
	}
}
