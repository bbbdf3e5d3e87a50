/*
 * While a Player-tagged collider stays in this trigger outside dragon mode, the parent
 * RobotEnemyAI attacks and looks at it; when it leaves, the AI's animation is toggled.
 */
using UnityEngine;

public class AttackTriggerOn : MonoBehaviour {

	void OnTriggerStay(Collider col)
	{	if (!SingletonForScripts<References>.Instance.isDragon)
		{
		if(col.CompareTag("Player")){
				this.GetComponentInParent<RobotEnemyAI>().Attack ();
			this.GetComponentInParent<RobotEnemyAI>().isLookat = true;
		}
	}
	}
	void OnTriggerExit(Collider col)
	{
		if (!SingletonForScripts<References> .Instance.isDragon)
		{
		if(col.CompareTag("Player")){
			this.GetComponentInParent<RobotEnemyAI>().AnimationToggle();
		}
	}
	}
}
