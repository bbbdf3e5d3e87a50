/*
 * Handles a star button whose prompt has FilledStars and EmptyStars panels, found by name in
 * Start. A click reads the star count from the last character of the button's name and swaps that
 * many stars from empty to filled. Half a second later it opens the store page, marks the user as
 * rated, destroys the RateUs popup and moves to LEVELCOMPLETE.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RateUsContoller : MonoBehaviour {

	GameObject filledStarsPanel;
	GameObject emptyStarsPanel;

	// Use this for initialization
	void Start () {

		filledStarsPanel = GameObject.Find ("FilledStars");
		emptyStarsPanel = GameObject.Find ("EmptyStars");
	
	}
	
	 public void BtnOnClick()
	{
		

		string name = this.name;
		// A name ending in '4' swaps Image1 to Image4 from empty to filled; a non-digit last
		// character gives -1, so no star changes.
		int number = (int)char.GetNumericValue (name[name.Length-1]);
		for (int i = 1; i <= number; i++) {
			string starsName = "Image"+i.ToString();
			filledStarsPanel.transform.FindChild (starsName).gameObject.SetActive (true);
		}
		for (int i = 1; i <= number; i++) {
			string starsName = "Image" + i.ToString();
			emptyStarsPanel.transform.FindChild(starsName).gameObject.SetActive (false);
		}
		Invoke("RateUs", 0.5f);
		Variables.neverRateUs = true;
	}
	// For Review Use.
	void RateUs()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("RateUS:Rate");
		if (UserPrefs.isAmazonBuild)
			Application.OpenURL("amzn://apps/android?p=com.ralvilia.incredible.dragon.robot");
		else
			Application.OpenURL("market://details?id=com.ralvilia.incredible.dragon.robot");
		UserPrefs.isRatesUS = true;
		
		
		Destroy(GameObject.FindWithTag("RateUs"));
		
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LEVELCOMPLETE);
	}
	
	/// <summary>
	/// Opens only the link used when isAmazonBuild is false and logs, without the analytics event,
	/// rated flag or popup cleanup done by RateUs.
	/// </summary>
	void sendRateUsCall()
	{
		
		Debug.Log("sendRateUsCall");
		Application.OpenURL("market://details?id=com.ralvilia.incredible.dragon.robot");
	}
}
