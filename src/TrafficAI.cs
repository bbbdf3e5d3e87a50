using UnityEngine;

/// <summary>
/// A road car. While active it drives at a fixed speed toward the children of path in turn,
/// starting again from the first after the last.
/// </summary>
public class TrafficAI : MonoBehaviour
{
	public Transform path;
	public bool active = true;

	private int waypoint;

	void Update()
	{
		if (!active)
			return;
		Transform target = path.GetChild(waypoint);
		transform.LookAt(target);
		transform.Translate(Vector3.forward * 8f * Time.deltaTime);
		if (Vector3.Distance(transform.position, target.position) < 1f)
			waypoint = (waypoint + 1) % path.childCount;
	}
}
