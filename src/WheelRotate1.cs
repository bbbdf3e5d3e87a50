/*
 * Spins a wheel mesh to match its WheelCollider and, for objects tagged FW, applies the collider's
 * steer angle as yaw.
 */
using UnityEngine;

public class WheelRotate1 : MonoBehaviour {
	public WheelCollider wheel;

	private bool CheckIfFront;

	// Use this for initialization
	void Start () {
		if (this.CompareTag("FW"))
			CheckIfFront = true;
		else
			CheckIfFront = false;
	}
	
	// Update is called once per frame
	void Update () {
		// rpm/60 gives revolutions per second; times 360 and deltaTime gives degrees this frame,
		// e.g. 120 rpm at 0.02 s turns 14.4 degrees.
		transform.Rotate(
			(wheel.rpm / 60.0f) * 360.0f * Time.deltaTime, 0.0f, 0.0f);
		if (CheckIfFront)
		transform.localEulerAngles =
			new Vector3(transform.localEulerAngles.x,
			            wheel.steerAngle - transform.localEulerAngles.z,
			            transform.localEulerAngles.z);
	}
}
