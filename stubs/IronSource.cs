// Stand-in for the ironSource ads SDK, an ad service that is not rebuilt: an interstitial is ready
// once loaded after init and is used up when shown; rewarded videos are there once initialized and
// are rewarded when watched to the end. Shows print what they show.
using System;
using UnityEngine;

public class IronSourcePlacement
{
}

public static class IronSourceEvents
{
    public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;

    internal static void Rewarded() => onRewardedVideoAdRewardedEvent?.Invoke(new IronSourcePlacement());
}

public class IronSource
{
    public static readonly IronSource Agent = new IronSource();
    bool initialized, interstitialLoaded;
    // Only a test sets it: the player closes the next rewarded video before its end.
    internal bool closedEarly;

    public void init(string appKey)
    {
        initialized = true;
    }

    public void loadInterstitial()
    {
        interstitialLoaded = initialized;
    }

    public bool isInterstitialReady() => interstitialLoaded;

    public void showInterstitial()
    {
        interstitialLoaded = false;
        Debug.Log("ironSource: interstitial");
    }

    public bool isRewardedVideoAvailable() => initialized;

    public void showRewardedVideo()
    {
        Debug.Log("ironSource: rewarded video");
        if (!closedEarly)
        {
            IronSourceEvents.Rewarded();
        }
        closedEarly = false;
    }
}
