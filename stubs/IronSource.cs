// Stand-in for the ironSource ads SDK, an ad service that is not rebuilt: an interstitial is ready
// once loaded after init and is used up when shown; rewarded videos are there once initialized.
// Shows print what they show.
using UnityEngine;

public class IronSource
{
    public static readonly IronSource Agent = new IronSource();
    bool initialized, interstitialLoaded;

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
    }
}
