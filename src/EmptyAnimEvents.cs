/*
 * On wake it starts the dragon-to-robot animation and plays the transformation sound; the
 * animation event later activates the main-menu dragon and hides this object.
 */
using UnityEngine;

public class EmptyAnimEvents : MonoBehaviour {

    public GameObject dragonMainMenuAI;

    void Awake()
    {
        GetComponent<Animator>().SetBool("DragonToRobot", true);
        SingeltonBase<SoundManager>.Instance.TransformationSound();
    }

    public void RobotToDragonAnimationEvent()
    {
        dragonMainMenuAI.SetActive(true);
        gameObject.SetActive(false);
    }

    public void DragonToRobotAnimationEvent() { }

    public void MoveCameraDown() { }




}
