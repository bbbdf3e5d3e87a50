using UnityEngine;

/// <summary>
/// Clears the movement flags when the hit state is entered, leaving getHit as it is.
/// </summary>
public class Hit : StateMachineBehaviour
{
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Leaves getHit set so the hit state is not left straight away.
		animator.SetBool ("isIdle", false);
		animator.SetBool ("isWalkBack", false);
		animator.SetBool ("isRun", false);
		animator.SetBool ("isDie", false);
		animator.SetBool ("isAttack", false);
	}
}
