using UnityEngine;

/// <summary>
/// On props and cars. isHit marks one already hit, which scores nothing again.
/// </summary>
public class ObjectProperties : MonoBehaviour
{
	public bool isHit;

	/// <summary>
	/// Sparks at the prop, which is thrown along the player's facing.
	/// </summary>
	public void PropsHitEffect()
	{
		isHit = true;
		Instantiate(SingletonForScripts<References>.Instance.sparks, transform.position, Quaternion.identity);
		SingeltonBase<GameManager>.Instance.AttachRigidbody(gameObject);
		SingeltonBase<GameManager>.Instance.AddForceImpluse(GetComponent<Rigidbody>(), SingletonForScripts<References>.Instance.currentPlayer.transform, 10, 5);
	}

	/// <summary>
	/// The car stops driving, explodes and is thrown up and away from the player.
	/// </summary>
	public void AICarBehaviourOnCollision()
	{
		isHit = true;
		// Disabled rather than paused, so CarInterDetection cannot set it going again.
		GetComponent<TrafficAI>().enabled = false;
		Instantiate(SingletonForScripts<References>.Instance.carExplodeExplosion, transform.position, Quaternion.identity);
		SingeltonBase<GameManager>.Instance.AttachRigidbody(gameObject);
		SingeltonBase<GameManager>.Instance.AddForceImpluse(GetComponent<Rigidbody>(), SingletonForScripts<References>.Instance.currentPlayer.transform, 10, 15, 5);
	}
}
