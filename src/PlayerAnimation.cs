/*
 * Wraps an Animator and drives it through bool parameters. Each state method except SwimAnimation
 * writes all six flags in one call, so the previous state's flag is cleared. No method here sets
 * isAttack to true.
 */
using UnityEngine;

public class PlayerAnimation{

	private Animator playerAnim;


	public PlayerAnimation(Animator animator){
		playerAnim = animator;
	}

	/// <summary>
	/// This reads the bool parameter's current value, not the state the Animator is actually
	/// playing.
	/// </summary>
	public bool CurrentAnimationEquals(string animationState){
		return playerAnim.GetBool (animationState);
	}

	/// <summary>
	/// This returns the named float parameter, such as a blend value.
	/// </summary>
	public float CurrentAnimationBlendEquals(string animationState){
		return playerAnim.GetFloat (animationState);
	}

	public void IdleAnimation(){
		playerAnim.SetBool ("isIdle", true);
		playerAnim.SetBool ("isWalkBack", false);
		playerAnim.SetBool ("isRun", false);
		playerAnim.SetBool ("getHit", false);
		playerAnim.SetBool ("isDie", false);
		playerAnim.SetBool ("isAttack", false);
	}

	public void RunAnimation(){
		playerAnim.SetBool ("isWalkBack", false);
		playerAnim.SetBool ("isRun", true);
		playerAnim.SetBool ("getHit", false);
		playerAnim.SetBool ("isDie", false);
		// Unlike the other state methods, running leaves isIdle set to true alongside isRun.
		playerAnim.SetBool ("isIdle", true);
		playerAnim.SetBool ("isAttack", false);
	}

	public void WalkAnimation(){
		playerAnim.SetBool ("isWalkBack", true);
		playerAnim.SetBool ("isRun", false);
		playerAnim.SetBool ("getHit", false);
		playerAnim.SetBool ("isDie", false);
		playerAnim.SetBool ("isIdle", false);
		playerAnim.SetBool ("isAttack", false);
	}

	/// <summary>
	/// The body is empty, so this call leaves every flag unchanged.
	/// </summary>
	public void SwimAnimation(){
	}

	public void GetHitAnimation(){
		playerAnim.SetBool ("getHit", true);
		playerAnim.SetBool ("isWalkBack", false);
		playerAnim.SetBool ("isRun", false);
		playerAnim.SetBool ("isDie", false);
		playerAnim.SetBool ("isIdle", false);
		playerAnim.SetBool ("isAttack", false);
	}

	public void DeathAnimation(){
		playerAnim.SetBool ("isDie", true);
		playerAnim.SetBool ("isWalkBack", false);
		playerAnim.SetBool ("isRun", false);
		playerAnim.SetBool ("getHit", false);
		playerAnim.SetBool ("isIdle", false);
		playerAnim.SetBool ("isAttack", false);
	}
}
