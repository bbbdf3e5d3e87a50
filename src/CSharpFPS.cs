using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the average frame rate over each updateInterval in a Text component.
/// </summary>
public class CSharpFPS : MonoBehaviour
{
	public float updateInterval = .5f;
	
	private float accum;
	private float frames;
	private float timeleft;
	private Text fps;
	
	// Use this for initialization
	void Start ()
	{
		fps = GetComponent<Text>();
		// Without a Text the setup stops here, but Update still runs.
		if(!fps)
		{
			print("FramesPerSecond needs a GUIText component!");
			return;
		}
		//We need target 60 FPS to build game for Android and iOS
		Application.targetFrameRate = 60;
		timeleft = updateInterval;
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Summing timeScale over deltaTime per frame; at 60 fps with timeScale 1 each step adds
		// 60.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		if(timeleft <= 0.0)
		{
			// Average of the per-frame samples, e.g. 30 frames adding up to 1800 give 60.00.
			fps.text = "FPS = " + (accum/frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}
