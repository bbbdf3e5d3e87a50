using UnityEngine;

/// <summary>
/// The HUD radar. The result and pause screens turn it off and on.
/// </summary>
public class Radar : MonoBehaviour
{
}
