using UnityEngine;

public class RotateEffect : MonoBehaviour {

	private Transform particleTransform;
	private int rotationFactor;

	// Use this for initialization
	void Awake ()
	{
		particleTransform = transform;
		// Random.Range with int bounds excludes the upper value, so this picks 0 or 1.
		int val = Random.Range(0, 2);
		if (val == 0) {
			rotationFactor = 60;
		} else {
			rotationFactor = -60;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// 60 degrees per second about z, frame-rate independent.
		particleTransform.Rotate(0, 0, rotationFactor*Time.deltaTime);
	}
}
