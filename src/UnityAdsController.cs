/*
 * Wraps Unity Ads for one rewarded and one plain video placement, initialized once with the ID
 * from AdIds. Only a finished rewarded video reaches OnRewardedComplete.GiveReward; skips and
 * failures are just logged.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using ToastPlugin;

public class UnityAdsController : MonoBehaviour
{
    public static UnityAdsController instance;
    public bool testMode = false;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        Advertisement.Initialize(AdIds._instance.UnityAdId, testMode);
    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            // Rewarded video has no fallback network; the player only sees a toast.
            ToastHelper.ShowToast("No Video Available", false);
        }
    }

    public void ShowNonRewardedAd()
    {
        // Check if UnityAds ready before calling Show method:
        if (Advertisement.IsReady("video"))
        {
            var options = new ShowOptions();
            Advertisement.Show("video", options);
        }
        else
        {
            // Falls back to an AdMob interstitial, which rechecks Purchasing and the platform
            // itself.
            AdsLoader.instance.ShowAdmob_Onnly();
        }
    }

    /// <summary>
    /// Runs only for rewarded shows, since the plain video passes no callback.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                OnRewardedComplete.instance.GiveReward();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
