/*
 * Decides which ad network serves each interstitial or rewarded request, and keeps one instance
 * alive across scenes. The public *_Ads entry points each drive one of three private rotations
 * through AdMob, IronSource and Unity Ads, in a fixed order per rotation. Each rotation has its
 * own counter, which several screens advance together. Every show method first reads the
 * PlayerPrefs key Purchasing and does nothing unless it is 0.
 */
using UnityEngine;

public class AdsLoader : MonoBehaviour
{
    public static AdsLoader instance;

    private int mainMenuCounter;
    private int pauseCounter;
    private int pauseRestartCounter;
    private int pauseHomeCounter;
    private int GONextCounter;
    private int GOrestartCounter;
    private int GOhomeCounter;
    private int freeCashCounter;

    private int iOS_mainmenuCounter;
    private int iOS_pauseCounter;
    private int iOS_pauseRestartCounter;
    private int iOS_pauseHomeCounter;
    private int iOS_GONextCounter;
    private int iOS_GOrestartCounter;
    private int iOS_GOhomeCounter;
    private int iOS_freeCash;

    private void Awake()
    {
        // The first instance keeps itself across scene loads. Any later copy is destroyed inside
        // Awake, so it never reaches Start and never initializes IronSource or subscribes to the
        // reward event a second time.
        if (instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
    }

    void Start()
    {
        // Keeps the device screen from dimming while the game runs. The counter resets repeat the
        // field defaults, so each rotation starts at its first network.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        mainMenuCounter = 0;
        pauseCounter = 0;
        pauseRestartCounter = 0;
        pauseHomeCounter = 0;
        GONextCounter = 0;
        GOrestartCounter = 0;
        GOhomeCounter = 0;
        freeCashCounter = 0;

        // Requests the first IronSource interstitial right after init, so one can be ready by the
        // first IronInterstitialAds call.
        IronSource.Agent.init(AdIds._instance.ironSourceID);
        IronSource.Agent.loadInterstitial();
        IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
    }

    void OnDestroy()
    {
        IronSourceEvents.onRewardedVideoAdRewardedEvent -= RewardedVideoAdRewardedEvent;
    }

    // The rewarded video was watched to the end.
    void RewardedVideoAdRewardedEvent(IronSourcePlacement placement)
    {
        // Adds 100 to the stored TotalEarning, the same key that OnRewardedComplete credits for
        // purchases and Unity rewarded ads.
        PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + 100);
    }

    public void ShowUnity_VideoAd()
    {
        if (PlayerPrefs.GetInt("Purchasing") == 0)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                UnityAdsController.instance.ShowNonRewardedAd();
            }
        }
    }

    public void ShowUnity_RewardedVideo()
    {
        if (PlayerPrefs.GetInt("Purchasing") == 0)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                UnityAdsController.instance.ShowRewardedAd();
            }
        }
    }

    public void ShowAdmob_Onnly()
    {
        if (PlayerPrefs.GetInt("Purchasing") == 0)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                GoogleMobileAdsDemoScript.instance.ShowInterstitial();
            }
        }
    }

    public void ShowAdmob_Banner()
    {
        if (PlayerPrefs.GetInt("Purchasing") == 0)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                GoogleMobileAdsDemoScript.instance.RequestBanner();
            }
        }
    }

    public void IronInterstitialAds()
    {
        if (PlayerPrefs.GetInt("Purchasing") == 0)
        {
            // After showing, or after falling back to AdMob when nothing is ready, another
            // interstitial is requested so a later call may find one loaded.
            if (IronSource.Agent.isInterstitialReady())
            {
                IronSource.Agent.showInterstitial();
                IronSource.Agent.loadInterstitial();
            }
            else
            {
                ShowAdmob_Onnly();
                IronSource.Agent.loadInterstitial();
            }
        }
    }

    public void IronRewardedAds()
    {
        if (PlayerPrefs.GetInt("Purchasing") == 0)
        {
            // With no IronSource rewarded video available, the Unity Ads rewarded placement is
            // tried instead, which rewards through OnRewardedComplete rather than the handler
            // above.
            if (IronSource.Agent.isRewardedVideoAvailable())
            {
                IronSource.Agent.showRewardedVideo();
                IronSource.Agent.loadInterstitial();
            }
            else
            {
                IronSource.Agent.loadInterstitial();
                ShowUnity_RewardedVideo();
            }
        }
    }

    public void DestroyBanners()
    {
        GoogleMobileAdsDemoScript.instance.DestroyBanner();
    }

    /// <summary>
    /// Rotation shared by PauseMenu_Ads and PauseMenuRestart_Ads: AdMob, then IronSource, then
    /// Unity Ads, after which the counter returns to 0.
    /// </summary>
    void First_Iteration()
    {
        if (mainMenuCounter == 0)
        {
            ShowAdmob_Onnly();
            mainMenuCounter++;
        }
        else if (mainMenuCounter == 1)
        {
            IronInterstitialAds();
            mainMenuCounter++;
        }
        else if (mainMenuCounter == 2)
        {
            ShowUnity_VideoAd();
            mainMenuCounter = 0;
        }
    }

    /// <summary>
    /// Rotation shared by MainMenuStart_Ads, GameOverRestart_Ads and GameOverHome_Ads: Unity Ads,
    /// AdMob, IronSource. Calls from these screens interleave, so a main menu call followed by a
    /// game-over restart call shows Unity then AdMob.
    /// </summary>
    void Second_Iteration()
    {
        if (pauseCounter == 0)
        {
            ShowUnity_VideoAd();
            pauseCounter++;
        }
        else if (pauseCounter == 1)
        {
            ShowAdmob_Onnly();
            pauseCounter++;
        }
        else if (pauseCounter == 2)
        {
            IronInterstitialAds();
            pauseCounter = 0;
        }
    }

    /// <summary>
    /// Rotation shared by PauseMenuHome_Ads and GameOverNext_Ads: IronSource, Unity Ads, AdMob.
    /// </summary>
    void Third_Iteration()
    {
        if (GOhomeCounter == 0)
        {
            IronInterstitialAds();
            GOhomeCounter++;
        }
        else if (GOhomeCounter == 1)
        {
            ShowUnity_VideoAd();
            GOhomeCounter++;
        }
        else if (GOhomeCounter == 2)
        {
            ShowAdmob_Onnly();
            GOhomeCounter = 0;
        }
    }

    /// <summary>
    /// Unlike the other entry points, this skips the Purchasing check. The FreeCash flag is set
    /// before the ad so that a finished Unity rewarded video lets GiveReward grant the cash and
    /// clear the flag.
    /// </summary>
    public void FreeCash()
    {
        try
        {
            PlayerPrefs.SetInt("FreeCash", 1);
            UnityAdsController.instance.ShowRewardedAd();
        }
        catch (System.Exception error)
        {
            Debug.Log(error);
        }
    }

    public void MainMenuStart_Ads()
    {
        // Each entry point logs and swallows exceptions, so a failing ad call never interrupts the
        // caller.
        try
        {
            Second_Iteration();
        }
        catch (System.Exception error)
        {
            Debug.Log(error);
        }
    }

    public void PauseMenu_Ads()
    {
        try
        {
            First_Iteration();
        }
        catch (System.Exception error)
        {
            Debug.Log(error);
        }
    }

    public void PauseMenuHome_Ads()
    {
        try
        {
            Third_Iteration();
        }
        catch (System.Exception error)
        {
            Debug.Log(error);
        }
    }

    public void PauseMenuRestart_Ads()
    {
        try
        {
            First_Iteration();
        }
        catch (System.Exception error)
        {
            Debug.Log(error);
        }
    }

    public void GameOverRestart_Ads()
    {
        try
        {
            Second_Iteration();
        }
        catch (System.Exception error)
        {
            Debug.Log(error);
        }
    }
    public void GameOverHome_Ads()
    {
        try
        {
            Second_Iteration();
        }
        catch (System.Exception error)
        {
            Debug.Log(error);
        }
    }
    public void GameOverNext_Ads()
    {
        try
        {
            Third_Iteration();
        }
        catch (System.Exception error)
        {
            Debug.Log(error);
        }
    }
}
