/*
 * On the first player collision the hydrant plays a splash sound and spawns a copy of the water
 * effect at its position, then hides that copy three seconds later.
 */
using UnityEngine;

public class HydrantWaterController : MonoBehaviour
{
    public GameObject waterEffect;

    private bool alreadyRun;


    void Start()
    {
        alreadyRun = false;
    }

    void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject.CompareTag("Player") && !alreadyRun)
        {
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.WATERSPLASHSOUND);

			alreadyRun = true;
            // The field now holds the spawned copy, which is what StopWater hides.
            waterEffect = (GameObject)Instantiate(waterEffect, transform.position, Quaternion.identity);
            waterEffect.SetActive(true);
            // After 3 seconds StopWater deactivates the water spawned at the hydrant.
            Invoke("StopWater", 3f);
        }
    }

    void StopWater()
    {
        waterEffect.SetActive(false);
    }


}
