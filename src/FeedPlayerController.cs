/*
 * While startFade is true, pulses the CanvasGroup alpha up and down between roughly 0.2 and 0.8 at
 * 0.8 per second; otherwise holds it at zero.
 */
using UnityEngine;

public class FeedPlayerController : MonoBehaviour {
	
	private float fadeFactor = 0.8f;
	private CanvasGroup canvas_group;
	private bool fadein = false , fadeout = false;
	public bool startFade = false;

	void Start () {
		canvas_group = GetComponent<CanvasGroup> ();
		fadein = true;
	}

	void Update () {
		
		if (startFade) {
			// fadeout alone picks the direction for this frame.
			if (fadeout)
			{
				canvas_group.alpha -= Time.deltaTime* fadeFactor;
				fadein = false;
				if (canvas_group.alpha < 0.2f)
				{
					fadein = true;
					fadeout = false;
				}
			}
			else
			{
				canvas_group.alpha += Time.deltaTime * fadeFactor;
				fadeout = false;
				// Crossing 0.8 flips to fading out; alpha can overshoot by one frame's step.
				if (canvas_group.alpha > 0.8f)
				{
					fadeout = true;
					fadein = false;
				}
			}		
		} 
		else {
			canvas_group.alpha = 0;
		}
	}
}
