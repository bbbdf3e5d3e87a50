using UnityEngine;

/// <summary>
/// Turns the player from robot to dragon and back. The other form takes the current one's place,
/// and TransformationObject, the morph model, is shown there for the change.
/// </summary>
public class TransformationController : MonoBehaviour
{
	public GameObject TransformationObject;

	/// <summary>
	/// Shows the form References.isDragon names. References turns this object off and on a second
	/// after start.
	/// </summary>
	void OnEnable()
	{
		References references = SingletonForScripts<References>.Instance;
		references.Robot.SetActive(!references.isDragon);
		references.Dragon.SetActive(references.isDragon);
		references.currentPlayer = references.isDragon ? references.Dragon : references.Robot;
		TransformationObject.SetActive(false);
	}

	public void Switch()
	{
		References references = SingletonForScripts<References>.Instance;
		GameObject current = references.currentPlayer;
		GameObject other = references.isDragon ? references.Robot : references.Dragon;

		// The dragon appears 3 units up, so it takes off instead of landing at once.
		other.transform.position = current.transform.position + (references.isDragon ? Vector3.zero : Vector3.up * 3);
		other.transform.rotation = current.transform.rotation;
		references.isDragon = !references.isDragon;
		references.currentPlayer = other;
		current.SetActive(false);
		other.SetActive(true);

		SingeltonBase<SoundManager>.Instance.TransformationSound();
		TransformationObject.transform.position = current.transform.position;
		TransformationObject.transform.rotation = current.transform.rotation;
		TransformationObject.SetActive(true);
		Invoke("HideTransformationObject", 1f);

		// Third level's tutorial: the first switch to the dragon moves on to the fireball step, in
		// which taps throw fireballs.
		if (references.isDragon && references._tutorialManager._currentTutorialState == TutorialManager.Tutorial_Status.SwitchPlayer)
		{
			references._tutorialManager.ChangeTutorialState(TutorialManager.Tutorial_Status.FireballAttack);
			UserPrefs.tutorialStep = TUTORIAL_STEP.THIRD;
			UserPrefs.Save();
		}
	}

	/// <summary>
	/// Called by the dragon on every ground contact.
	/// </summary>
	public void TransfromToRobotWhenGrounded()
	{
		if (SingletonForScripts<References>.Instance.isDragon)
			Switch();
	}

	void HideTransformationObject()
	{
		TransformationObject.SetActive(false);
	}
}
