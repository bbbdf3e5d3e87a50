/*
 * Gives the main camera per-layer cull distances; zero entries keep far-plane culling.
 */
using UnityEngine;

public class OcclusionController : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		float[] distances = new float [32];
		distances[8]  = 70f;
		distances[10] = 85f;
		distances[17] = 100f;
		
		Camera.main.layerCullDistances = distances;
	}
}
