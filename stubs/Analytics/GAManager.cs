// Stand-in for an analytics service: keeps each event it is given and prints it.
using System.Collections.Generic;
using GameAnalyticsSDK;
using UnityEngine;

public class GAManager : SingeltonBase<GAManager>
{
    // Design events as given ("MainMenu:Play"); progression events as "Complete:p1:p2:p3 score=50".
    public readonly List<string> events = new List<string>();

    public void LogDesignEvent(string eventName) { Record(eventName); }

    public void LogProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
    {
        Record(status + ":" + progression01 + ":" + progression02 + ":" + progression03 + " score=" + score);
    }

    void Record(string e)
    {
        events.Add(e);
        Debug.Log("Analytics event: " + e);
    }
}
