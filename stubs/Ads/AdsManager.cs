// Stand-in for an ads service: never has an ad; each request or show is printed.
using UnityEngine;

public class AdsManager : SingeltonBase<AdsManager>
{
    public void RequestForAd() { Debug.Log("Ads: RequestForAd - no ad loaded"); }
    public void ShowAdOnLevelEnd() { Debug.Log("Ads: ShowAdOnLevelEnd - no ad shown"); }
    public void ShowLevelEndOrCategoryAd() { Debug.Log("Ads: ShowLevelEndOrCategoryAd - no ad shown"); }
    public void ShowLevelEndOrCategoryAdOnFail() { Debug.Log("Ads: ShowLevelEndOrCategoryAdOnFail - no ad shown"); }
}
