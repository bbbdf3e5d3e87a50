/*
 * Destroys its GameObject time seconds after it starts, two by default.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {

	public int time=2;

	void Start () {
		Destroy(gameObject,time);
	}
}
