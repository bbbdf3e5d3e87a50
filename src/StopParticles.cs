/*
 * Stops its particle system three seconds after the object loads, using a delayed call looked up
 * by method name.
 */
using UnityEngine;

public class StopParticles : MonoBehaviour
{
	private const float stopTime = 3f;
	private ParticleSystem successEffect;
	
	// Use this for initialization
	void Awake ()
	{
		successEffect = GetComponent<ParticleSystem>();
		// Invoke finds the method by its name, so renaming stopParticles would silently stop the
		// call.
		Invoke("stopParticles", stopTime);	
	}

	void stopParticles()
	{
		successEffect.Stop();
	}
}
