/*
 * Destroys its own object once its particle system has no live particles.
 */
using UnityEngine;

public class DestroyParticles : MonoBehaviour
{
	void LateUpdate ()
	{
		if (!GetComponent<ParticleSystem>().IsAlive())
		{
			Destroy(this.gameObject);
		}

	}
}
