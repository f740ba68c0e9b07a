// Stand-in for the AdMob (Google Mobile Ads) script, an ad service that is not rebuilt: a component
// on the ads object that prints the interstitials and banners it would show.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowInterstitial() => Debug.Log("AdMob: interstitial");

    public void RequestBanner() => Debug.Log("AdMob: banner");

    public void DestroyBanner() => Debug.Log("AdMob: banner removed");
}
