/*
 * Emits animation-driven footprints. Each method turns one foot's particle system to this object's
 * yaw, converted from degrees to radians for startRotation, then stops and replays it so every
 * step emits afresh.
 */
using UnityEngine;

public class FootPrint : MonoBehaviour
{
    

[SerializeField] private ParticleSystem RightFootPrint = null;
[SerializeField] private ParticleSystem LeftFootPrint = null;

 public void LeaveRightFootPrint()
 {      
      RightFootPrint.startRotation = transform.eulerAngles.y * Mathf.Deg2Rad;
      RightFootPrint.Stop();
      RightFootPrint.Play();
 }
 
 public void LeaveLeftFootPrint()
 {
      LeftFootPrint.startRotation = transform.eulerAngles.y * Mathf.Deg2Rad;
      LeftFootPrint.Stop();
      LeftFootPrint.Play();
 }
}
