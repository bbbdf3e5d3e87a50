/*
 * Switches a character from animation to physics: every child rigidbody stops being kinematic, the
 * effect and fire objects appear, and the Animator is disabled so it no longer drives the pose.
 */
using UnityEngine;

public class AtciveRigidbody : MonoBehaviour {

    public GameObject Effect;
    public GameObject Fire;

    public void ActiveRigbody()
    {
        Rigidbody[] rbs = gameObject.GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody asd in rbs)
        {
            asd.isKinematic = false;
        }
        Effect.SetActive(true);
        Fire.SetActive(true);
        setAnimatorOff();
    }

    public void setAnimatorOff()
    {
        GetComponent<Animator>().enabled=false;
    }
} 
