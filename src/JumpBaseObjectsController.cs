/*
 * At start, hides every child except the one whose index equals UserPrefs.currentLevel, and hides
 * that one twenty seconds later.
 */
using System.Collections;
using UnityEngine;

public class JumpBaseObjectsController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // For example, with currentLevel 2 and four children, children 0, 1 and 3 go inactive
            // at once; if the index is out of range, every child is hidden.
            if (i != UserPrefs.currentLevel)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
            else
            {
                StartCoroutine(DisableCurrentObj(transform.GetChild(i).gameObject));
            }
        }
    }

    private IEnumerator DisableCurrentObj(GameObject currObj)
    {
        yield return new WaitForSeconds(20);
        currObj.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
