/*
 * Makes an NPC chase the player: while the player stays in the trigger it faces them, runs forward
 * until within 2 units, then attacks; on exit it idles and its Animator is switched off 2 seconds
 * later. The three Set*Anim methods keep just one of IsRun, IsIdle and IsAttack true.
 */
using UnityEngine;

public class NPCAttackController : MonoBehaviour {

	private Animator anim;
	private float runSpeed = 0.0075f;
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animator>();
	}

	/// <summary>
	/// The guard skips redundant parameter writes, since this runs on every trigger-stay step.
	/// </summary>
	void SetRunAnim(){
		if (!anim.GetBool ("IsRun")) {
			anim.SetBool ("IsRun", true);
			anim.SetBool ("IsIdle", false);
			anim.SetBool ("IsAttack", false);

		}
	}

	void SetIdleAnim(){
		if (!anim.GetBool ("IsIdle")) {
			anim.SetBool ("IsIdle", true);
			anim.SetBool ("IsRun", false);
			anim.SetBool ("IsAttack", false);
		}
	}

	void SetAttackAnim(){
		if (!anim.GetBool ("IsAttack")) {
			anim.SetBool ("IsAttack", true);
			anim.SetBool ("IsRun", false);
			anim.SetBool ("IsIdle", false);
		}
	}
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider collide){
		// Any collider entering wakes the Animator, not only the player.
		anim.enabled = true;
	}

	void OnTriggerStay(Collider collide){

		if (collide.gameObject.CompareTag ("Player")) {
			
			anim.enabled = true;
			
			gameObject.transform.LookAt(collide.gameObject.transform);

			if (Vector3.Distance (gameObject.transform.position, collide.gameObject.transform.position) > 2.0f) {
				SetRunAnim();
				// Moves 0.015 units per trigger-stay call, so speed follows the physics step rate
				// rather than frame time.
				gameObject.transform.Translate(Vector3.forward * runSpeed * 2.0f);
			}else{
				SetAttackAnim();
			}
		}
	}

	void OnTriggerExit(Collider collide){
		if (collide.gameObject.CompareTag ("Player")) {
			SetIdleAnim ();
			// If the player re-enters within 2 seconds the pending call still fires, but
			// OnTriggerStay re-enables the Animator on the next step.
			Invoke("SetAnimOff",2.0f);
		}
	}

	void SetAnimOff(){
		anim.enabled = false;
	}
}
