/*
 * Forwards each clicked object to a submenu listener that this component creates and keeps.
 */
using UnityEngine;

public class OnClickHandlerScript : MonoBehaviour {
	SubMenusListener sml = new SubMenusListener();
	public void OnClick(GameObject obj){
		sml.myOnClick (obj);
	}
}
