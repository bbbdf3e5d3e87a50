using System;
using UnityEngine;

/// <summary>
/// On the "Referrer" prefab: the sprites other scripts look up by name.
/// </summary>
public class ReferenceScript : MonoBehaviour
{
	public Sprite[] sprites;

	/// <summary>
	/// Null when no sprite has that name.
	/// </summary>
	public Sprite GetSprite(string name)
	{
		return Array.Find(sprites, sprite => sprite.name == name);
	}
}
