using UnityEngine;

/// <summary>
/// Base of the scene's own singletons (References, FaddingMenu). Instance is found and kept as in
/// SingeltonBase.
/// </summary>
public class SingletonForScripts<T> : SingeltonBase<T> where T : MonoBehaviour
{
}
