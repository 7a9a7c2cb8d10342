// Stand-in for the game's ad service, its call to the ad network: no ad is shown, and the call is
// logged.
using UnityEngine;

public class AdsManager : SingeltonBase<AdsManager>
{
    public void ShowMopubAdOnLevelEnd()
    {
        Debug.Log("AdsManager.ShowMopubAdOnLevelEnd: no ad shown");
    }
}
