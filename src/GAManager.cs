using GameAnalyticsSDK;
using UnityEngine;

/// <summary>
/// Hands the game's analytics events to GameAnalytics.
/// </summary>
public class GAManager : SingeltonBase<GAManager>
{
    public void LogDesignEvent(string eventName)
    {
        GameAnalytics.NewDesignEvent(eventName);
    }

    /// <summary>
    /// isSink false is currency earned, as the coins of a completed level; true is currency spent.
    /// </summary>
    public void LogResourceEvent(bool isSink, string currency, float amount, string itemType, string itemId)
    {
        GameAnalytics.NewResourceEvent(isSink ? GAResourceFlowType.Sink : GAResourceFlowType.Source, currency, amount, itemType, itemId);
    }

    public void LogProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
    {
        GameAnalytics.NewProgressionEvent(status, progression01, progression02, progression03, score);
    }
}
