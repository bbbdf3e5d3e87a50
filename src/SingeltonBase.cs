using UnityEngine;

/// <summary>
/// Base of the managers on the menu scene's persistent object. Instance is the live T of the
/// loaded scenes, found once and kept until it is destroyed; none is ever created here.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			// A destroyed instance counts as missing, so the next live one is found.
			if (!instance)
				instance = FindObjectOfType<T>();
			return instance;
		}
	}
}
