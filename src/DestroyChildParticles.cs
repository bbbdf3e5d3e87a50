/*
 * Destroys the parent object once this object's particle system has finished.
 */
using UnityEngine;

public class DestroyChildParticles : MonoBehaviour {
	void LateUpdate () {
		if (!GetComponent<ParticleSystem>().IsAlive())
		{
            GameObject temp = this.transform.parent.gameObject;
            Destroy(temp);
		}
	}
}
