/*
 * Counts down 2.5 seconds once another script sets ParentNull, then destroys this GameObject
 * unless Variables.points is negative.
 */
using UnityEngine;

public class DeAttachParent : MonoBehaviour
{
	[HideInInspector]
	public bool ParentNull;
	float
		timer;

	void Awake ()
	{
		ParentNull = false;
		timer=2.5f;			
	}

	void Update ()
	{
		if (ParentNull) {
			timer -= Time.deltaTime;
			if (timer < 0) {
				ParentNull = false;
				if (Variables.points >= 0)
					Destroy (this.gameObject);								
			}
		}
	}
}
