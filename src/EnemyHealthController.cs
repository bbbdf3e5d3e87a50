using UnityEngine;

/// <summary>
/// An enemy robot's health, set per enemy. Each fireball takes a fixed amount off.
/// </summary>
public class EnemyHealthController : MonoBehaviour
{
	public float health;

	public void ReduceHealthEnemy()
	{
		health -= 25f;
	}
}
