/*
 * The first time this car enters an Obstacle trigger, it plays the transformation sound, asks the
 * menu manager to start the menu and deactivates itself.
 */
using UnityEngine;

public class MainMenuPlayerCar : MonoBehaviour {


    public GameObject transformationObject;
    bool transformationDone;
    EmptyAnimationEvent emptyEvent;
    // Use this for initialization
    void Start () {
	
	}

    void OnTriggerEnter(Collider collide)
    {
        if (collide.CompareTag("Obstacle") && !transformationDone)
        {
            // Setting the flag first makes any later obstacle hit a no-op.
            transformationDone = true;
            Transformation();
        }
    }

    public void Transformation()
    {
        SingeltonBase<SoundManager>.Instance.TransformationSound();
        MainMenu();
        gameObject.SetActive(false);
    }

    void MainMenu()
    {
        SingeltonBase<MenuManager>.Instance.StartMenu();
    }

}
