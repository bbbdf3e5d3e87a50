/*
 * Disables its own game object at Awake when Variables.deviceMemorySize is below 1500.
 */
using UnityEngine;

public class DeviceSpecificationCheck : MonoBehaviour
{
    void Awake()
    {
        if (Variables.deviceMemorySize < 1500)
        {
            gameObject.SetActive(false);
        }
    } 
}
