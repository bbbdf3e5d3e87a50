/*
 * When the player collides with this fence, it marks the fence dropped and spawns the Sparks
 * prefab at the fence's position.
 */
using UnityEngine;

public class FenceController : MonoBehaviour
{
    private bool isDropped;
    void Awake()
    {
        isDropped = false;
    }

    void OnCollisionEnter(Collision obj)
    {
        if (obj.gameObject.CompareTag("Player"))
        {
            isDropped = true;
            Instantiate(Resources.Load("Sparks"), transform.position, Quaternion.identity);
        }
    }

}
