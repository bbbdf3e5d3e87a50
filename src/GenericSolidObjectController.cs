/*
 * Each player collision marks this object hit and spawns a Sparks prefab at its position.
 */
using UnityEngine;

public class GenericSolidObjectController : MonoBehaviour
{
    private bool isHit;
    void Awake()
    {
        isHit = false;
    }

    void OnCollisionEnter(Collision obj)
    {
        if (obj.gameObject.CompareTag("Player"))
        {
            isHit = true;
            Instantiate(Resources.Load("Sparks"), transform.position, Quaternion.identity);
        }
    }

}
