/*
 * Shows the remaining points and unmutes music if the user enabled it. After five seconds it fades
 * the attached CanvasGroup out over roughly six seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MissionObjectiveController : MonoBehaviour 
{
	public Text mission_objective_text;

	bool startFade;

	private CanvasGroup canvasGroup;

	// Use this for initialization

	void Start()
	{
		if(UserPrefs.isMusic == true)
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();

		mission_objective_text.text =  Variables.points.ToString() + " left";

		canvasGroup = GetComponent<CanvasGroup> ();
		// After five seconds setStartFade raises the flag, and Update starts the fade coroutine
		// once and clears the flag.
		Invoke ("setStartFade", 5f);
	}

	// Update is called once per frame
	void Update()
	{
		if(startFade)
		{
			startFade = false;
			StartCoroutine(FadeTo(0.0f, 6.0f));
		}
	}

	void setStartFade()
	{
		this.startFade = true;
	}

	// Fading Coroutine
	IEnumerator FadeTo(float aValue, float aTime)
	{
		float t = 0.0f;
		while (t < 1.0f)
		{
			float alpha = canvasGroup.alpha;
			// Lerping from the current alpha with a growing t eases the fade: each frame covers a
			// larger share of what remains, and the target is reached as t nears 1.
			alpha = Mathf.Lerp(alpha, aValue, t);
			canvasGroup.alpha = alpha;
			yield return null;
			t += Time.deltaTime / aTime;
		}
	}



}
