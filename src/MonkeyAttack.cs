/*
 * Resets the MonkeyAttack trigger when the state exits, so a pending trigger cannot replay the
 * attack.
 */
using UnityEngine;

public class MonkeyAttack : StateMachineBehaviour {

	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.ResetTrigger ("MonkeyAttack");

	}
}
