using UnityEngine;

/// <summary>
/// An enemy robot. Its AttackTriggerOn child calls Attack while the player is in reach and
/// AnimationToggle when the player leaves.
/// </summary>
public class RobotEnemyAI : MonoBehaviour
{
	public bool isLookat;

	private float nextHitTime;

	void Update()
	{
		if (isLookat)
			transform.LookAt(SingletonForScripts<References>.Instance.currentPlayer.transform);
	}

	/// <summary>
	/// Plays the attack and takes 10 health off the player at most once a second.
	/// </summary>
	public void Attack()
	{
		Animator anim = GetComponent<Animator>();
		anim.SetBool("isIdle", false);
		anim.SetBool("isAttack", true);
		if (Time.time >= nextHitTime)
		{
			nextHitTime = Time.time + 1f;
			SingletonForScripts<References>.Instance.ReducePlayerHealth(10f);
		}
	}

	public void AnimationToggle()
	{
		Animator anim = GetComponent<Animator>();
		anim.SetBool("isAttack", false);
		anim.SetBool("isIdle", true);
		isLookat = false;
	}
}
