using UnityEngine;

/// <summary>
/// Drives the right hand toward a target through Animator IK.
/// </summary>
[RequireComponent(typeof(Animator))]
public class IKCtrl : MonoBehaviour
{
    private Animator animator;

    [SerializeField]
    private bool ikActive;

    [SerializeField]
    private Transform rightHandObj = null;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    /// <summary>
    /// Called only when the Animator layer has IK Pass enabled.
    /// </summary>
    void OnAnimatorIK()
    {
        // Without an Animator on this object no IK is applied.
        if (!animator)
        {
            return;
        }

        //if the IK is active, set the position and rotation directly to the goal. 
        if (ikActive)
        {
            // Weight 1 hands the right hand's position and rotation fully to the IK goal.
            animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 1);
			animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 1);
            // Set the right hand target position and rotation, if one has been assigned
            if (rightHandObj)
            {
                animator.SetIKPosition(AvatarIKGoal.RightHand, rightHandObj.position);
                animator.SetIKRotation(AvatarIKGoal.RightHand, rightHandObj.rotation);
            }
        }
        //if the IK is not active, release the right hand
        else
        {
            // Weight 0 gives the hand back to the animation.
            animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 0);
            animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 0);
        }
	}
}
