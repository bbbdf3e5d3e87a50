/*
 * Spawns the Single Joystick resource at the first touch's screen position when that touch begins,
 * and destroys one Single Joystick-tagged object when it ends.
 */
using UnityEngine;

public class JoyStickInsantiate : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				Instantiate ( Resources.Load("Single Joystick"), new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0.0f), Quaternion.identity);
			}
		}

		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				// FindWithTag returns a single object, so each ended touch removes at most one
				// joystick.
				GameObject touchField = GameObject.FindWithTag("Single Joystick");
				if (touchField != null)
				{
					Destroy(touchField.gameObject);
				}
			}
		}
	}
}
