using UnityEngine;

/// <summary>
/// Plays bubbles and fogs the view in the water's colour, with no skybox, while the camera is below
/// underwaterLevel, and puts back the render settings saved at start above it.
/// </summary>
public class UnderWater : MonoBehaviour
{
	public int underwaterLevel = 0;

	private ParticleSystem bubbles;

	private Transform cameraTransform;

	private bool defaultFog;

	private Color defaultFogColor;

	private float defaultFogDensity;

	private Material defaultSkybox;

	private Material noSkybox;

	// Use this for initialization
	void Start()
	{
		// Expects a child at index 0 that carries a ParticleSystem.
		bubbles = transform.GetChild(0).GetComponent<ParticleSystem>();
		defaultFog = RenderSettings.fog;
		defaultFogColor = RenderSettings.fogColor;
		defaultFogDensity = RenderSettings.fogDensity;
		defaultSkybox = RenderSettings.skybox;
		// Sets the main camera background once, whatever the camera height.
		Camera.main.backgroundColor = new Color(0.1f, 0.3f, 0.4f, 0.7f);
		cameraTransform = transform;
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		// Compares world y against an int threshold.
		if (cameraTransform.position.y < underwaterLevel) 
		{
			if (!bubbles.isPlaying)
			{
				bubbles.Play();
			}
			// Below the water line the fog takes the water's colour and the skybox is left out.
			RenderSettings.fog = true;
			RenderSettings.fogColor = new Color(0.1f, 0.3f, 0.4f, 0.7f);
			RenderSettings.fogDensity = 0.04f;
			RenderSettings.skybox = noSkybox;
			
		}
		else 
		{
			// Settings are restored only on the frame the bubbles are stopped, not every frame.
			if (!bubbles.isStopped) 
			{
				bubbles.Stop();
				RenderSettings.fog = defaultFog;
				RenderSettings.fogColor = defaultFogColor;
				RenderSettings.fogDensity = defaultFogDensity;
				RenderSettings.skybox = defaultSkybox;
			}

		}
	}
}
