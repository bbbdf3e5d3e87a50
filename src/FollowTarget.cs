/*
 * After each frame's updates, places this object at the current player's position plus offset and
 * copies the player's rotation.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour {

	public Vector3 offset = new Vector3( 0.0f, 0.0f, 0.0f );

	void LateUpdate()
	{
		this.transform.position = SingletonForScripts<References> .Instance.currentPlayer.transform.position + offset;
		this.transform.rotation = SingletonForScripts<References> .Instance.currentPlayer.transform.rotation;
	} 
}
