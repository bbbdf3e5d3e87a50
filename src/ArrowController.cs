/*
 * Points this object each late frame at the current target, which EnableHintArrow(List<int>) picks
 * as the Hud-tagged object nearest the Player-tagged object. Until a pick is made, LateUpdate
 * leaves the arrow's rotation alone.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArrowController : MonoBehaviour
{
	private GameObject arrow;
	private GameObject currTarget;
	private GameObject player;
	private Rigidbody[] animals;
	private Dictionary<int, string> targets;
	
	// Use this for initialization
	void Start ()
	{
		arrow = this.gameObject;
		animals = Object.FindObjectsOfType<Rigidbody>();
		player = GameObject.FindWithTag("Player");
		targets = new Dictionary<int, string>();
		populateObjectiveDictionary();
	}

	void LateUpdate()
	{
		if (arrow != null && currTarget != null)
		{
			arrow.transform.LookAt(currTarget.transform.position);
		}
	}

	/// <summary>
	/// The objectives list is not read; every Hud-tagged object is a candidate.
	/// </summary>
	public void EnableHintArrow(List<int> objectives)
	{
		// The starting distance caps the search: objects 1000 or more units away are never picked,
		// and if none is closer, currTarget stays as it was.
		float dist = 1000;
		GameObject[] missionTargets = GameObject.FindGameObjectsWithTag("Hud");
		for (int i = 0; i < missionTargets.Length; i++)
		{
			if (!player)
			{
				player = GameObject.FindWithTag("Player");
			}
			float distToObj = Vector3.Distance(player.transform.position, missionTargets[i].transform.position);
			if (distToObj < dist)
			{
				currTarget = missionTargets[i];
				dist = distToObj;
			}
		}
	}

	public void UpdateArrowTarget()
	{
	}

	public void EnableHintArrow()
	{
	}

	private void populateObjectiveDictionary()
	{
	}

	private string getObjectiveName(int key)
	{
		return targets[key];
	}
}
