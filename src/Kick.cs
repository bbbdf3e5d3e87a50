using UnityEngine;

public class Kick : StateMachineBehaviour
{

    /// <summary>
    /// Clears the Kick bool as soon as this state is entered, so it must be set again to replay the
    /// kick.
    /// </summary>
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("Kick", false);
    }
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

}
