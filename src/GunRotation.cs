/*
 * Exposes a gun, an aim rect and rotation bounds to the inspector; each frame it only checks the
 * shared dragon flag.
 */
using UnityEngine;
using UnityEngine.UI;
public class GunRotation : MonoBehaviour {
	public GameObject Gun;
	public RectTransform Aim;
	public float MaxRotation;
	public float MinRotation;
	private Vector3 localRotation;

	// Update is called once per frame
	void Update () {
		if(SingletonForScripts<References> .Instance.isDragon){
		}
	}
}
