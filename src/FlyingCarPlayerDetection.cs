/*
 * Until the tutorial is finished, a player entering this trigger stops the parent's AI flight
 * control and makes its rigidbody kinematic.
 */
using UnityEngine;

public class FlyingCarPlayerDetection : MonoBehaviour {

	// Use this for initialization.
	void Start () {
	
	}

	void OnTriggerEnter ( Collider collide ) {

		if (UserPrefs.isTutorialFinished) {
						return;
		}

		if ( collide.gameObject.CompareTag("Player") ) {
			GetComponentInParent<AIFlightControls>().enabled = false;
			GetComponentInParent<AIFlightControls>().GetComponent<Rigidbody>().isKinematic = true;
		}
	}
}
