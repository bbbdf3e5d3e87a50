/*
 * Offers running and skidding effect methods whose bodies are empty, so calling them does nothing.
 */
using UnityEngine;

public class PlayerRunningEffectController : MonoBehaviour
{
    public void playRunEffect()
    {
    }

    public void stopRunEffect()
    {
    }

    public void playSkidEffect()
    {
    }

    public void stopSkidEffect()
    {
    }
}
