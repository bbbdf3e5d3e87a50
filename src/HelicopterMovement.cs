using UnityEngine;

/// <summary>
/// A helicopter, held in the air by its kinematic Rigidbody until it is destroyed.
/// </summary>
public class HelicopterMovement : MonoBehaviour
{
	private bool isDestroyed;

	/// <summary>
	/// The helicopter falls under physics and is removed 5 s later. Later calls do nothing.
	/// </summary>
	public void DestroyHelicopter()
	{
		if (isDestroyed)
			return;
		isDestroyed = true;
		GetComponent<Rigidbody>().isKinematic = false;
		Destroy(gameObject, 5f);
	}
}
