/*
 * Copies the menu manager's async load progress onto a fill bar and a percentage label every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class LoadingScreen : MonoBehaviour {

    public Image loadingProgressBar;
    public Text loadingTextLabel;
    
    private void Awake()
    {
        loadingTextLabel.text = "0%";
        loadingProgressBar.fillAmount = 0;
    }

    private void Update()
    {
        loadingProgressBar.fillAmount = SingeltonBase<MenuManager>.Instance.async.progress;
        // The cast truncates, so progress 0.456 shows "45%".
        loadingTextLabel.text = (int)(SingeltonBase<MenuManager>.Instance.async.progress * 100) + "%".ToString();
    }
}
