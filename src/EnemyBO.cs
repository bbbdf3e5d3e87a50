/*
 * Serializable record of an enemy's type, position and rotation, defaulting to the origin with no
 * rotation.
 */
using UnityEngine;
using System;

[System.Serializable]
public class EnemyBO  {

	public enum Enemies
	{
		NONE
	};

	public Enemies enemyName;
	public Vector3 enemyPosition;
	public Quaternion enemyRotation;

	public EnemyBO()
	{
		enemyPosition = Vector3.zero;
		enemyRotation = Quaternion.identity;
	}

}
