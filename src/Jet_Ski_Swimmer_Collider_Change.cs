using UnityEngine;

public class Jet_Ski_Swimmer_Collider_Change : MonoBehaviour {

	private BoxCollider boxCollider;
	// Use this for initialization
	void Start () {
		boxCollider = gameObject.GetComponent<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Body for the Water tag is empty, so contact changes nothing yet.
	/// </summary>
	void OnCollisionEnter(Collision collide){

		if(collide.gameObject.CompareTag("Water")){
		}
	}
}
