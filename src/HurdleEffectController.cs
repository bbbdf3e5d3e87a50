/*
 * Spawns the Sparks resource at the hurdle's position on each collision with the Player-tagged
 * object.
 */
using UnityEngine;


public class HurdleEffectController : MonoBehaviour
{
	private void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.CompareTag("Player"))
		{
			Instantiate(Resources.Load("Sparks"), this.transform.position, Quaternion.identity);
		}
	}
}
