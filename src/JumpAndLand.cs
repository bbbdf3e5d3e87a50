using UnityEngine;

/// <summary>
/// Turns off isIdle when the jump state is entered.
/// </summary>
public class JumpAndLand : StateMachineBehaviour
{
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool ("isIdle", false);
	}
}
