// Stand-in for the rewarded-ad network behind the game's AdManager: an ad is ready once Initialize
// has run, and an ad shown is watched to the end at once (so isShowingAd stays false).
using System;
using UnityEngine;

public class AdManager : Singleton<AdManager>
{
    public bool isShowingAd;
    public event Action onAdsAreReady;
    private bool initialized;

    public void Initialize()
    {
        initialized = true;
        if (onAdsAreReady != null)
        {
            onAdsAreReady();
        }
    }

    public bool IsReady()
    {
        return initialized;
    }

    /// <summary>Shows a rewarded ad and reports once whether it was watched to the end.</summary>
    public void RewardWithAd(Action<bool> onResult)
    {
        bool watched = IsReady();
        Debug.Log(watched ? "Ads: rewarded ad watched" : "Ads: no ad ready");
        onResult(watched);
    }
}
