using UnityEngine;

/// <summary>
/// Pauses its parent TrafficAI while another traffic or police car on the same path is inside this
/// trigger, and resumes it when the last such car leaves.
/// </summary>
public class CarInterDetection : MonoBehaviour {

	// The AI object this trigger is attached to.
	private TrafficAI trafficAI;

	// The same-path cars inside the trigger now.
	private int carsInside;

	// Use this for initialization.
	void Start () {

		// Searches this object first, then its parents.
		trafficAI = GetComponentInParent<TrafficAI>();
	}

	void OnTriggerEnter ( Collider collide ) {

		if (!trafficAI)
			return;

		// Only colliders carrying their own TrafficAI can pause this car, since their path is read
		// below.
		if (!collide.gameObject.GetComponent<TrafficAI>())
			return;

	
		if ( collide.CompareTag("TrafficCar") || collide.CompareTag("PoliceCar") )
		{

			// Cars on other paths never pause this one.
			if (trafficAI.path.Equals(collide.gameObject.GetComponent<TrafficAI>().path))
			{
				carsInside++;
				trafficAI.active = false;
			}
		}
		
	}

	void OnTriggerExit ( Collider collide ) {

		if (!trafficAI)
			return;

		if (!collide.gameObject.GetComponent<TrafficAI>())
			return;

		if (collide.gameObject.CompareTag("TrafficCar") || collide.gameObject.CompareTag("PoliceCar"))
		{
			if (trafficAI.path.Equals(collide.gameObject.GetComponent<TrafficAI>().path))
			{
				carsInside--;
				trafficAI.active = carsInside <= 0;
			}
		}
		
	}
}
