using UnityEngine;

/// <summary>
/// On the Manager object: the level's objects other scripts switch on and off.
/// </summary>
public class LoadingObjects : MonoBehaviour
{
	// Turned off by the result screens.
	public GameObject policeCars;
	// Turned on at the tutorial's fire-breath step.
	public GameObject tutorial_Space_Car;
}
