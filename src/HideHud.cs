using UnityEngine;

public class HideHud : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}

	/// <summary>
	/// Deactivates the first Hud-tagged object found.
	/// </summary>
	private void hidehud()
	{
		GameObject.FindWithTag("Hud").gameObject.SetActive(false);
	}
}
