/*
 * Plays a timed intro cutscene. A coroutine jumps the camera between six view transforms and hides
 * each cut behind a short fade-image overlay. Along the way it triggers the dragon's attack
 * animations and swaps the dragon for the transformation object. FadeIn, FadeOut and Disable chain
 * through Invoke to raise the overlay, drop it and then hide it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenuSeqeunce : MonoBehaviour {
    
    public Transform[] cameraViews;
    public Transform camera;
    public GameObject TransformationObject;
    public GameObject menuDragon;
    public GameObject faddingImage;

    Image FadingImage;
    
    int index;
    float moveSpeed = 5f;
    float turnSpeed = 10f;

    // Use this for initialization
    void Start () {
        FadingImage = faddingImage.GetComponent<Image>();
        StartCoroutine(CameraSequence());
    }
	
	/// <summary>
	/// Each cut follows one pattern: start the fade, wait 0.3 s (the same delay after which FadeOut
	/// is invoked), then move the camera. Summing the waits, the final view is reached about 18.1 s
	/// after Start.
	/// </summary>
	IEnumerator CameraSequence()
    {
        
        yield return new WaitForSeconds(2);
        FadeIn();
        yield return new WaitForSeconds(0.3f);
        SetCameraPoistion(0);
        yield return new WaitForSeconds(1.3f);
        FadeIn();
        yield return new WaitForSeconds(0.3f);
        SetCameraPoistion(1);
        yield return new WaitForSeconds(1f);
        FadeIn();
        yield return new WaitForSeconds(0.3f);
        SetCameraPoistion(2);
        yield return new WaitForSeconds(0.2f);
        menuDragon.GetComponent<Rigidbody>().isKinematic = true;
        yield return new WaitForSeconds(0.3f);
        menuDragon.GetComponent<Animator>().SetBool("FireBall", true);
        
        yield return new WaitForSeconds(2f);
        FadeIn();
        yield return new WaitForSeconds(0.3f);
        SetCameraPoistion(3);
        menuDragon.GetComponent<Animator>().SetBool("FireBreath", true);
        yield return new WaitForSeconds(3f);
        FadeIn();
        yield return new WaitForSeconds(0.3f);
        SetCameraPoistion(4);
        // The transformation object takes the dragon's pose before the dragon is hidden, so it
        // appears where the dragon stood.
        TransformationObject.transform.position = menuDragon.transform.position;
        TransformationObject.transform.rotation = menuDragon.transform.rotation;
        menuDragon.SetActive(false);
        TransformationObject.SetActive(true);
        yield return new WaitForSeconds(6.5f);
        FadeIn();
        yield return new WaitForSeconds(0.3f);
        // Keeps x and z but sets a fixed height before the last view.
        TransformationObject.transform.position = new Vector3(TransformationObject.transform.position.x, 0.07246006f, TransformationObject.transform.position.z);
        SetCameraPoistion(5);
    }

   

    /// <summary>
    /// cameraViews needs at least six entries, because the coroutine uses indices 0 to 5.
    /// </summary>
    void SetCameraPoistion(int index)
    {
        camera.transform.position = cameraViews[index].transform.position;
        camera.transform.rotation = cameraViews[index].transform.rotation;
    }

    void FadeIn()
    {
        faddingImage.SetActive(true);
        // Snapping alpha to 0 first makes every fade start from transparent; the fades ignore time
        // scale.
        FadingImage.GetComponent<Image>().CrossFadeAlpha(0f, 0f, true);
        FadingImage.GetComponent<Image>().CrossFadeAlpha(1f, Variables.fadding_time, true);
        Invoke("FadeOut", 0.3f);
    }

    void FadeOut()
    {
        FadingImage.GetComponent<Image>().CrossFadeAlpha(0f, Variables.fadding_time, true);
        Invoke("Disable", Variables.fadding_time);
    }

    void Disable()
    {
        faddingImage.SetActive(false);
    }
}
