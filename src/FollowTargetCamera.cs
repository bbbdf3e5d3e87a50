using UnityEngine;

/// <summary>
/// Moves onto the target's position and turns to face its flattened heading. Both are eased each
/// physics step.
/// </summary>
public class FollowTargetCamera : MonoBehaviour
{

    public Transform target;            //What to follow 

    public float PositionFolowForce = 5;        //higher the value the faster the position will lock.
    public float RotationFolowForce = 5;        //higher the value the faster the rotation will lock.
    // Use this for initialization
    void Start()
    {
    }

    void FixedUpdate()
    {
        //Calculating the "Forward" direction of our dragon controller based on the target's
        // rotation and position. It also makes sure the camera remains straight on y axis.
        Vector3 Forward = Vector3.forward;
        Vector3 heading = target.rotation * Vector3.forward;
        // Dropping y keeps the camera level. A target pointing straight up or down gives a zero
        // heading, and world forward is used instead.
        heading.y = 0;
        if (heading.magnitude > 0)
        {
            Forward = heading / heading.magnitude;
        }

        //set the camera position 

        transform.position = Vector3.Lerp(transform.position, target.position, PositionFolowForce * Time.deltaTime);
        // In FixedUpdate, Time.deltaTime equals the fixed step. With a 0.02 s step, a force of 5
        // closes 10% of the gap per step.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(Forward), RotationFolowForce * Time.deltaTime);
    }
}
