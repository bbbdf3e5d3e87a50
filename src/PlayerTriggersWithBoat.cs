using UnityEngine;

public class PlayerTriggersWithBoat : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collide) {

		if (collide.gameObject.CompareTag ("Player")) {
			// Destroy is deferred to the end of the frame, so the following spawn still runs.
			Destroy (this.gameObject);
			GameObject wood1 = (GameObject)Instantiate(Resources.Load("Props/wood_animation_for_boat_ 1"), collide.transform.position, Quaternion.identity);
			// Spawned debris effect is cleaned up after two seconds.
			Destroy (wood1,2.0f);
		}
	}
}
