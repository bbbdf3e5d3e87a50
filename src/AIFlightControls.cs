using System;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Drives the car at a fixed speed and steers it to and fro along the children of PathParent,
/// reversing at both ends.
/// </summary>
public class AIFlightControls : MonoBehaviour
{

	public Transform PathParent;// Reference Of  Parent  Object Contains Waypoints In For Of Child
    Transform[] NPCPath;// To Store Children's Reference From PathParent
	public int index;// To Track Current Waypoint

	Vector3 DifferenceResult; //To Store The Difference Between Our Target WayPoint And Current Car Position
	Quaternion LookTowardNextPoint; // To Store Calculated Rotation Towards Target Waypoint

	 Rigidbody _rigidbody;// Reference Of Car RigidBody
	 float VNE=20f;// Kind Of Print Velocity We Want Car To Be

	public float forwardInput =0.2f;
	float turnSpeed = 20f; // Turn Speed
    private int  increaseFactor = 1; // To Track moment Of Patrolling(Whether Going Forward or Reverse)  

	/// <summary>
	/// PathParent needs at least one child, because FixedUpdate indexes NPCPath from the first
	/// physics step.
	/// </summary>
	void Start ()
	{
        // Adding Path
        NPCPath = new Transform[PathParent.childCount];
        for (int i = 0; i < PathParent.childCount; i++)
        {
            NPCPath[i]= PathParent.GetChild(i);
        }

        //Getting RigidBody
        _rigidbody = GetComponent<Rigidbody>();

    }
    private void FixedUpdate()
    {
        // Forward Velocity To Car
        _rigidbody.velocity = transform.forward * VNE;

        RotationToPathWayPoints();

    }

    void RotationToPathWayPoints()
    {
        Vector3 distCheck = new Vector3(transform.position.x, 0, transform.position.z);//Distance Checking Will Be Only At 2 Vector Because Of Height Mismatch Waypoint and Car
        Vector3 distCheckToPoint = new Vector3(NPCPath[index].position.x, 0, NPCPath[index].position.z);//Distance Checking Will Be Only At 2 Vector Because Of Height


        //If Distance Between Waypoint and Car Is Less Than Some Distance , Mark Next Way Point As Target To Move Forward
        if (Vector3.Distance(distCheck, distCheckToPoint) < 7)
        {

            index = index + increaseFactor; // Updating Counter For Patrolling 
            //Whether Array Is  At Bond 
            if (index >= NPCPath.Length)
            {
                // Example with 5 waypoints: from 4 the index becomes 5, flips to -1 and lands on
                // 3. Going back from 1 it becomes 0, flips to +1 and lands on 1, so child 0 is
                // only targeted at the start.
                increaseFactor = -1; // Now We Move In Back Direction
                index = index + increaseFactor;
            }
            else if (index <= 0)
            {
                increaseFactor =  1; // Now We Move Forward 
                index = index + increaseFactor;
            }

        }

        DifferenceResult = NPCPath[index].position - transform.position; // Mark It DIrection 

        LookTowardNextPoint = Quaternion.LookRotation(DifferenceResult);  // Calculate Rotation To That Direction

        if (!UserPrefs.isTutorialFinished)
        {
            // Quaternion.Lerp normalizes its result, so this unnormalized yaw-only rotation can
            // still be used.
            LookTowardNextPoint.x = 0; // To Stop Car From Coming Tilt (Case Of height Diference)
            LookTowardNextPoint.z = 0;

        }
        
        // At the default 0.02 s physics step, t is 0.02 × 20 = 0.4, so each step closes 40% of the
        // remaining turn.
        transform.rotation = Quaternion.Lerp(transform.rotation, LookTowardNextPoint, Time.fixedDeltaTime * turnSpeed); //To Smooth Rotation Of Car 


    }




}
