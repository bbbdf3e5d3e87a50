/*
 * Spins this object about its local Y axis at 20 degrees per second, independent of frame rate.
 */
using UnityEngine;

public class ExclamationMarkController : MonoBehaviour
{
    private float rotateSpeed;

    private Transform exclamationTransform;
    // Use this for initialization
    void Awake()
    {
        exclamationTransform = transform;
        rotateSpeed = 20.0f;
    }



    void LateUpdate()
    {
        exclamationTransform.Rotate(0, rotateSpeed * Time.deltaTime, 0);
    }


}
