/*
 * Handles the rate-us popup's buttons, and Start pauses play through the Manager object when one
 * exists. Never, Later and Cancel log an analytics event, destroy the RateUs popup, unmute the
 * audio the user left on and switch to LEVELCOMPLETE. Review and star buttons instead schedule
 * RateUs, which opens the store page and then does the same cleanup.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using System;

public class LevelRateUsListener : MonoBehaviour
{

	/// <summary>
	/// Found by tag in Start; star clicks look up its Image1, Image2 and further Toggle children,
	/// so it must exist when a star is clicked.
	/// </summary>
	GameObject starsPanel;
	// Use this for initialization
	void Start()
	{
		starsPanel = GameObject.FindWithTag("StarsPanel");

		if (this.gameObject.name.Equals("btn_Never"))
		{
			SingeltonBase<SubMenuManager>.Instance.EnableBackground();

		}

		// The first FindWithTag only guards the call; without a Manager object, GetComponent would
		// throw on null.
		if (GameObject.FindWithTag("Manager"))
		{
			GameObject.FindWithTag("Manager").GetComponent<PauseResume>().pauseGame();
		}

	}

	public void BtnOnClick(string name)
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		if (name.Equals("btn_Never"))
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("RateUS:Never");
			Destroy(GameObject.FindWithTag("RateUs"));
			Variables.neverRateUs = true;
			UserPrefs.isRatesUS = true;
			UserPrefs.Save();
			// Restores only the channels the user left enabled, undoing the muting done in
			// RateUsConfirmationListener.Awake.
			if (UserPrefs.isSound)
			{
				SingeltonBase<SoundManager>.Instance.UnMuteSound();
			}
			if (UserPrefs.isMusic)
			{
				SingeltonBase<SoundManager>.Instance.UnMuteMusic();
			}
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LEVELCOMPLETE);



		}
		else if (name.Equals("btn_Later"))
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("RateUS:Later");
			Destroy(GameObject.FindWithTag("RateUs"));

			if (UserPrefs.isSound)
			{

				SingeltonBase<SoundManager>.Instance.UnMuteSound();

			}
			if (UserPrefs.isMusic)
			{

				SingeltonBase<SoundManager>.Instance.UnMuteMusic();

			}

			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LEVELCOMPLETE);
		}
		else if (name.Equals("btn_Cancel"))
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("RateUS:Cancel");
			Destroy(GameObject.FindWithTag("RateUs"));
			if (UserPrefs.isSound)
			{
				SingeltonBase<SoundManager>.Instance.UnMuteSound();
			}
			if (UserPrefs.isMusic)
			{
				SingeltonBase<SoundManager>.Instance.UnMuteMusic();
			}

			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LEVELCOMPLETE);
		}
		else if (name.Equals("btn_Review"))
		{
			// Invoked by method name, so RateUs must keep that name; the rated flag is saved now,
			// before the delayed call runs.
			Invoke("RateUs", 0.5f);
			UserPrefs.isRatesUS = true;
			UserPrefs.Save();
		}
		else
		{
			// A name ending in '3' gives 3 and turns on toggles Image1 to Image3; a non-digit last
			// character gives -1, so no toggle changes.
			int number = (int)char.GetNumericValue(name[name.Length - 1]);
			for (int i = 1; i <= number; i++)
			{
				string starsName = "Image" + i.ToString();
				Toggle toggle = starsPanel.transform.FindChild(starsName).gameObject.GetComponent<Toggle>();
				toggle.isOn = true;
			}
			Invoke("RateUs", 0.5f);
			UserPrefs.isRatesUS = true;
			UserPrefs.Save();
		}
		
	}
	// For Review Use.
	void RateUs()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("RateUS:Rate");
		if (UserPrefs.isAmazonBuild)
			Application.OpenURL("amzn://apps/android?p=com.ralvilia.incredible.dragon.robot");
		else
			Application.OpenURL("market://details?id=com.ralvilia.incredible.dragon.robot");

		if (UserPrefs.isSound)
		{

			SingeltonBase<SoundManager>.Instance.UnMuteSound();

		}
		if (UserPrefs.isMusic)
		{

			SingeltonBase<SoundManager>.Instance.UnMuteMusic();

		}
		// Set again without saving, because the click path already saved it before scheduling this
		// call.
		UserPrefs.isRatesUS = true;
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LEVELCOMPLETE);
		Destroy(GameObject.FindWithTag("RateUs"));
	}
	/// <summary>
	/// Opens only the link used when isAmazonBuild is false and logs, skipping the analytics event,
	/// audio restore and popup cleanup done by RateUs.
	/// </summary>
	void sendRateUsCall()
	{
		Debug.Log("sendRateUsCall");
		Application.OpenURL("market://details?id=com.ralvilia.incredible.dragon.robot");
	}
}
