/*
 * Receives animation events; the single-rocket event spawns the rocket prefab at the hand gun
 * point's position and rotation and schedules ShowMainMenu three seconds later.
 */
using UnityEngine;

public class EmptyAnimationEvent : MonoBehaviour
{
	public GameObject rocket;
	public Transform handGunPoint;
	public GameObject RobotModel;
	public void CarToRobotAnimationEvent()
	{
        
	}
	
	public void SingleRocketAnimationEvent()
	{
		Invoke("ShowMainMenu", 3);
		GameObject newRocket = Instantiate(rocket, handGunPoint.position, handGunPoint.rotation) as GameObject;
	}

	void ShowMainMenu()
	{
       
	}
}
