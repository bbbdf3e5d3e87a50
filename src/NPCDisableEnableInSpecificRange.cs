/*
 * Works as an activation zone: objects entering get Animator and DeAttachParent enabled and legacy
 * Animation disabled; objects leaving get DeAttachParent and Animator disabled and any Rigidbody
 * made kinematic.
 */
using UnityEngine;

public class NPCDisableEnableInSpecificRange : MonoBehaviour {

	void OnTriggerEnter(Collider collide){
		if (collide.gameObject.GetComponent<Animation> ()) {	
			collide.gameObject.GetComponent<Animation>().enabled = false;
		}

		// Enabling DeAttachParent resumes its Update countdown; disabling it on exit freezes the
		// timer where it stands.
		if (collide.gameObject.GetComponent<DeAttachParent> ()) {
			collide.gameObject.GetComponent<DeAttachParent>().enabled = true;
		}

		if (collide.gameObject.GetComponent<Rigidbody> ()) {
		}
		 
		if (collide.gameObject.GetComponent<Animator> ()) {
			collide.gameObject.GetComponent<Animator>().enabled = true;
		}
	}

	void OnTriggerExit(Collider collide){
		
		if (collide.gameObject.GetComponent<DeAttachParent> ()) {
			collide.gameObject.GetComponent<DeAttachParent>().enabled = false;
		}

		if (collide.gameObject.GetComponent<Rigidbody> ()) {
			collide.gameObject.GetComponent<Rigidbody>().isKinematic = true;
		}
		if (collide.gameObject.GetComponent<Animator> ()) {
			collide.gameObject.GetComponent<Animator>().enabled = false;
		}
	}
}
