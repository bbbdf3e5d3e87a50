/*
 * Slides a camera body forward along its local z while this trigger overlaps a Building-tagged
 * collider, and back when the overlap ends. Awake stores the starting local position as the far
 * end and a point 7 units further along z as the near end. Each trigger event starts a coroutine
 * that lerps between them, one step per fixed update.
 */
using System.Collections;
using UnityEngine;

public class CameraCollisionController : MonoBehaviour {

	[SerializeField]
	private Transform cameraBodyTransform;

	private Vector3 cameraOriginalPosition;
    private Vector3 closeUpPos;

	// Use this for initialization
	void Awake () 
	{
		cameraOriginalPosition = cameraBodyTransform.localPosition;
        closeUpPos = new Vector3(cameraOriginalPosition.x, cameraOriginalPosition.y, cameraOriginalPosition.z+7);
    }
	
	private IEnumerator OnCollisionCameraSwitch()
	{
        Vector3 tempPos = Vector3.zero;
        int cameraSwitchSpeed = 200;
        float lerpPercentage = 0;
        float lerpRatio = 0;
        while (lerpPercentage < 100)
        {
            // This advances 200 percent per second, so the move takes about half a second: with a
            // 0.02 s step, each pass adds 4 and the loop ends after 25 passes.
            lerpPercentage += Time.deltaTime * cameraSwitchSpeed;
            lerpRatio = lerpPercentage / 100;
            // Vector3.Lerp clamps the ratio to 0..1, so overshooting 100 on the last pass still
            // lands exactly on closeUpPos.
            tempPos = Vector3.Lerp(cameraOriginalPosition, closeUpPos, lerpRatio);
            cameraBodyTransform.localPosition = tempPos;
            yield return new WaitForFixedUpdate();
        }
    }

    private IEnumerator OnNoCollisionCameraSwitch()
    {
        Vector3 tempPos = Vector3.zero;
        int cameraSwitchSpeed = 200;
        float lerpPercentage = 100;
        float lerpRatio = 0;
        while (lerpPercentage > 0)
        {
            // Counting down mirrors the forward move; a final negative ratio clamps to 0, which is
            // the original position.
            lerpPercentage -= Time.deltaTime * cameraSwitchSpeed;
            lerpRatio = lerpPercentage / 100;
            tempPos = Vector3.Lerp(cameraOriginalPosition, closeUpPos, lerpRatio);
            cameraBodyTransform.localPosition = tempPos;
            yield return new WaitForFixedUpdate();
        }
    }

    void OnTriggerEnter(Collider obj)
	{
		if(obj.CompareTag("Building")){
            
			StartCoroutine(OnCollisionCameraSwitch());
		}
	}

	void OnTriggerExit(Collider obj)
	{
        if (obj.CompareTag("Building"))
		{
			StartCoroutine(OnNoCollisionCameraSwitch());
		}
	}
}
