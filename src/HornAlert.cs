using UnityEngine;

/// <summary>
/// Car horn alerts. gamePaused is set while the game is paused.
/// </summary>
public class HornAlert : MonoBehaviour
{
	public static bool gamePaused;
}
