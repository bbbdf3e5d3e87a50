/*
 * Sets toggle once, the first time an object tagged Player enters this trigger while the current
 * level is 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class CarTutorial : MonoBehaviour
{
    bool toggle;

	void Start ()
	{



	}

    private void OnTriggerEnter(Collider collide)
    {
        if (collide.CompareTag("Player") && UserPrefs.currentLevel.Equals(1) && toggle==false)
        {
            toggle = true;
        }

    }


}
