// Stand-in for a cross-promotion ads service: never has a cross-promotion loaded; each request or show is printed.
using UnityEngine;
using UnityEngine.UI;

public enum AdTypes { CPCategory, CPOverAll }
public enum AdSizes { Small }
public enum TapdaqGAEvents { CPCategoryShow, CPOverallShow }

public class TapdaqManager : SingeltonBase<TapdaqManager>
{
    public bool IsCPLoaded(AdTypes type, AdSizes size) => false;

    public void LoadCrossPromotion(AdTypes type, AdSizes size)
    {
        Debug.Log("Ads: LoadCrossPromotion " + type + " " + size + " - nothing loaded");
    }

    public void ShowCrosspromotionAd(Image image, AdTypes type, AdSizes size, TapdaqGAEvents gaEvent)
    {
        Debug.Log("Ads: ShowCrosspromotionAd " + type + " " + size + " - no ad shown");
    }

    public void CrosspromotionAction(string action, AdTypes type)
    {
        Debug.Log("Ads: CrosspromotionAction " + action + " " + type + " - no ad shown");
    }
}
