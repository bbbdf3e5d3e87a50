/*
 * On Awake, keeps the joystick popup only on level 0 and the chase popup only on level 1, where it
 * starts hidden and blank. On level 1 the first Enemy entering the trigger shows "Chase To Kill"
 * and logs one analytics design event.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialTrigger : MonoBehaviour {

	private bool check;

	private GameObject ChasePopup;
	void Awake(){
		if (UserPrefs.currentLevel != 0) {
			// GameObject.Find only finds active objects, so both popups must be active in the
			// scene at load.
			GameObject.Find("JoystickPopup").SetActive(false);	
		}

		if (UserPrefs.currentLevel != 1) {
			GameObject.Find("ChaseToKill").SetActive(false);	
		}

		if(UserPrefs.currentLevel == 1){
			ChasePopup = GameObject.Find("ChaseToKill");	
			// The popup object stays active and only its Image and text are cleared, so it can be
			// shown later.
			ChasePopup.GetComponent<Image>().enabled = false;
			ChasePopup.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
		}
	}
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		
		if(col.gameObject.CompareTag("Enemy") && UserPrefs.currentLevel == 1 && !check){
			check = true;
			ChasePopup.GetComponent<Image>().enabled = true;
			ChasePopup.transform.GetChild(0).GetComponent<Text>().text = "Chase To Kill";
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:ChaseEnabled");
		}	
	}
}
