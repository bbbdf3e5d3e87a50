using UnityEngine;
/// <summary>
/// Collision handler is empty, so attaching this component changes no behaviour.
/// </summary>
public class CheckCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collisionInfo) {

	}
}
