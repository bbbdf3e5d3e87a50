// Stand-in for a simple blob-shadow asset: a component with nothing to draw.
using UnityEngine;

public class FS_ShadowSimple : MonoBehaviour
{
}
