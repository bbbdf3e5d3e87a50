/*
 * Fades a CanvasGroup in from a small alpha, then destroys the LevelComplete-tagged object once it
 * is fully opaque.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteFade : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Alpha must start above zero: growth is proportional to the current alpha, so from zero
        // it would never rise.
        GetComponent<CanvasGroup>().alpha = 0.078f;
    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<CanvasGroup>().alpha < 1.0f)
        {
            // This grows roughly as e^(2.5t), so alpha goes from 0.078 to 1 in about one second.
            GetComponent<CanvasGroup>().alpha += GetComponent<CanvasGroup>().alpha * Time.deltaTime * 2.5f;
        }
        else
        {
            Destroy(GameObject.FindWithTag("LevelComplete"));
        }
    }
}
