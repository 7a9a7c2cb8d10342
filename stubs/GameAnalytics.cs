// Stand-in for the GameAnalytics SDK: each event that GAManager hands it is logged, and nothing is
// sent.
using UnityEngine;

namespace GameAnalyticsSDK
{
    /// <summary>
    /// Unlike the SDK, which also has Undefined and Start, this enum holds only Complete and Fail.
    /// </summary>
    public enum GAProgressionStatus
    {
        Complete,
        Fail
    }

    public enum GAResourceFlowType
    {
        Source,
        Sink
    }

    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName)
        {
            Debug.Log("GameAnalytics design " + eventName);
        }

        public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
        {
            Debug.Log("GameAnalytics resource " + flowType + " " + amount + " " + currency + " " + itemType + " " + itemId);
        }

        public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
        {
            Debug.Log("GameAnalytics progression " + status + " " + progression01 + ":" + progression02 + ":" + progression03 + " " + score);
        }
    }
}
