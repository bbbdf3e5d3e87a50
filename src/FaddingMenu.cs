/*
 * FadeInOutEffect shows FadingImage, fades it to opaque over Variables.fadding_time, schedules a
 * fade back out over the same time, then deactivates the image.
 */
using UnityEngine;
using UnityEngine.UI;

public class FaddingMenu :SingletonForScripts<FaddingMenu> {

	public GameObject FadingImage;

	void Start () {
	}

	public void FadeInOutEffect(){
		FadeIn();
		Invoke("FadeOut",Variables.fadding_time);
	}

	void FadeIn(){
		FadingImage.SetActive(true);
		// Snaps alpha to zero instantly so the fade-in always starts from transparent.
		FadingImage.GetComponent<Image>().CrossFadeAlpha(0.0f,0.0f,true);
		FadingImage.GetComponent<Image>().CrossFadeAlpha(1.0f, Variables.fadding_time, true);
	}

	void FadeOut(){
		FadingImage.GetComponent<Image>().CrossFadeAlpha(0.0f, Variables.fadding_time, true);
		// The extra 0.1 seconds lets the fade-out finish before the image is deactivated.
		Invoke("Disable",Variables.fadding_time+0.1f);
	}

	void Disable(){
		FadingImage.SetActive (false);
	}
}
