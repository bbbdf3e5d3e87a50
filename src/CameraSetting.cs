/*
 * Adjusts the main camera's SmoothFollow distance and height by added offsets, and hides its own
 * object in any frame where SettingControls is off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public class CameraSetting : MonoBehaviour
{
    public Text distanceText;
    public Text heightText;

    private SmoothFollow smoothFollow;

    public bool SettingControls;


    void Start()
    {
        smoothFollow = Camera.main.GetComponent<SmoothFollow>();
    }

    void Update()
    {
        if (SettingControls == false)
        {
            this.gameObject.SetActive(false);
        }
    }

    public void Distance(float factor)
    {
       
            // The factor is added, so a negative value pulls the camera closer. Start must have
            // run first so that SmoothFollow has been found.
            smoothFollow.distance += factor;
        
        
    }

    public void Height(float factor)
    {
      
            smoothFollow.height += factor;
        

    }

}
