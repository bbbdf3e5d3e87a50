// Stand-in for a touch-controls asset: an on-screen button; while not activated it reports no press.
using UnityEngine;

public class ETCButton : MonoBehaviour
{
    public bool activated = true;
}
