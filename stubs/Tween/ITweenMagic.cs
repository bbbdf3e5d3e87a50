// Stand-in for a UI tween asset: a component with nothing to draw.
using UnityEngine;

public class ITweenMagic : MonoBehaviour
{
}
