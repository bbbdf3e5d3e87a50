using UnityEngine;

/// <summary>
/// The robot form's component. IsAttackMode is set when the level's target is reached.
/// </summary>
public class RobotController : MonoBehaviour
{
	public bool IsAttackMode;
}
