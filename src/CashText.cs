/*
 * Routes the Escape key on each menu scene either to closing whichever overlay is on top or to
 * backing out to the previous scene, and supplies the button handlers that open and close those
 * same overlays. Four private flags record which overlay is open. Update reads these flags
 * together with flags on the LevelSelection, CarChange and MainMenu singletons and picks at most
 * one action per press. Update trusts the flags rather than panel visibility, so every handler
 * that shows or hides a panel also sets its flag. The free-cash button checks network reachability
 * before asking AdsLoader for an ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CashText : MonoBehaviour
{

    #region Variables

    /// <summary>
    /// Each flag marks one overlay as open. Escape closes an overlay only when its flag is true and
    /// the flags of everything above it are false.
    /// </summary>
    bool isexit;
    bool issetting;
    bool isfreecash;
    bool isshop;

    /// <summary>
    /// Read only on MainMenu when the Privacy pref is 1. Escape closes the privacy policy only
    /// while this is true, every other flag is false and the policy panel is active.
    /// </summary>
    public bool Privacy;

    public GameObject ExitDialoge;
    public GameObject SettingDialoge;
    public GameObject WatchVideo;
    public GameObject ShopPanel;

    public Text Nointernet;

    /// <summary>
    /// Set in Awake, so the most recently awakened instance is the one other scripts reach.
    /// </summary>
    public static CashText instance;
    #endregion

    private void Awake()
    {
        instance = this;
    }
    #region Update method
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape closes the free-cash overlay first, then the lock dialog or the shop. With
            // nothing open it leaves for Truck Selection. The shop branch here also needs IsLocked
            // to be true.
            if (SceneManager.GetActiveScene().name == "Level Selection")
            {
                if (Input.GetKeyDown(KeyCode.Escape) && isfreecash && !LevelSelection.instance.IsLocked && !isshop)
                {
                    isfreecash = false;
                    WatchVideo.SetActive(false);
                }

                else if (Input.GetKeyDown(KeyCode.Escape) && !isfreecash && LevelSelection.instance.IsLocked && !isshop)
                {
                    LevelSelection.instance.IsLocked = false;
                    LevelSelection.instance.LockDialoge.SetActive(false);
                }

                else if (Input.GetKeyDown(KeyCode.Escape) && isfreecash && LevelSelection.instance.IsLocked && !isshop)
                {
                    isfreecash = false;
                    // WatchVideoFuncShow and SettingFunc clear isshop while the shop may stay
                    // visible. Closing the top overlay restores isshop from the shop's real
                    // visibility, so the next Escape closes the shop.
                    if(ShopPanel.active)
                    {
                        isshop = true;
                    }
                    WatchVideo.SetActive(false);
                }

                else if (Input.GetKeyDown(KeyCode.Escape) && !isfreecash && LevelSelection.instance.IsLocked && isshop)
                {
                    isshop = false;
                    ShopPanel.SetActive(false);
                }

                else if (Input.GetKeyDown(KeyCode.Escape) && !isfreecash && !LevelSelection.instance.IsLocked && !isshop)
                {
                    // Menu exits write "NotGame" under GamePlay, while GameOver's buttons write
                    // "Game" on the way out of a level.
                    PlayerPrefs.SetString("GamePlay", "NotGame");
                    LevelSelection.instance.Loading.SetActive(true);
                    LoadingManager.instance.LoadLevel("Truck Selection");
                }
            }

            // Only the free-cash overlay can sit above this scene, so Escape either closes it or
            // goes back to Level Selection.
            if (SceneManager.GetActiveScene().name == "Mode Selection")
            {
                if (Input.GetKeyDown(KeyCode.Escape) && isfreecash)
                {
                    isfreecash = false;
                    WatchVideo.SetActive(false);
                }

                else if (Input.GetKeyDown(KeyCode.Escape) && !isfreecash)
                {
                    PlayerPrefs.SetString("GamePlay", "NotGame");
                    ModeSelection.instance.Loading.SetActive(true);
                    LoadingManager.instance.LoadLevel("Level Selection");
                }
            }

            // Escape closes settings, free cash and the shop before the insufficient-cash or
            // unlock dialogs beneath them. The shop closes whether or not the insufficient-cash
            // dialog is also up. With everything closed, Escape returns to MainMenu.
            if (SceneManager.GetActiveScene().name == "Truck Selection")
            {
                if (Input.GetKeyDown(KeyCode.Escape) && issetting & !isfreecash && !isshop && !CarChange.instance.IsInsufficient && !CarChange.instance.IsUnlock)
                {
                    issetting = false;
                    if (ShopPanel.active)
                    {
                        isshop = true;
                    }
                    SettingDialoge.SetActive(false);
                }

                else if (Input.GetKeyDown(KeyCode.Escape) && !issetting && isfreecash && !isshop && !CarChange.instance.IsInsufficient && !CarChange.instance.IsUnlock)
                {
                    isfreecash = false;
                    if (ShopPanel.active)
                    {
                        isshop = true;
                    }
                    WatchVideo.SetActive(false);
                }

                else if (Input.GetKeyDown(KeyCode.Escape) && !issetting && !isfreecash && isshop && !CarChange.instance.IsInsufficient && !CarChange.instance.IsUnlock)
                {
                    isshop = false;
                    ShopPanel.SetActive(false);
                }

                else if (Input.GetKeyDown(KeyCode.Escape) && !issetting && !isfreecash && isshop && CarChange.instance.IsInsufficient && !CarChange.instance.IsUnlock)
                {
                    isshop = false;
                    ShopPanel.SetActive(false);
                }

                else if (Input.GetKeyDown(KeyCode.Escape) && !issetting && isfreecash && !isshop && CarChange.instance.IsInsufficient && !CarChange.instance.IsUnlock)
                {
                    isfreecash = false;
                    if (ShopPanel.active)
                    {
                        isshop = true;
                    }
                    WatchVideo.SetActive(false);
                }

                else if (Input.GetKeyDown(KeyCode.Escape) && !issetting && !isfreecash && !isshop && CarChange.instance.IsInsufficient && !CarChange.instance.IsUnlock)
                {
                    CarChange.instance.IsInsufficient = false;
                    CarChange.instance.insuficientCash.SetActive(false);
                }

                else if (Input.GetKeyDown(KeyCode.Escape) && !issetting && !isfreecash && !isshop && !CarChange.instance.IsInsufficient && CarChange.instance.IsUnlock)
                {
                    CarChange.instance.IsUnlock = false;
                    CarChange.instance.UnlockDialoge.SetActive(false);
                }

                else if (Input.GetKeyDown(KeyCode.Escape) && !issetting && !isfreecash && !isshop && !CarChange.instance.IsInsufficient && !CarChange.instance.IsUnlock)
                {
                    PlayerPrefs.SetString("GamePlay", "NotGame");
                    CarChange.instance.Loading.SetActive(true);
                    LoadingManager.instance.LoadLevel("MainMenu");
                }
            }

            if (SceneManager.GetActiveScene().name == "MainMenu")
            {
                // With the Privacy pref at 1, all overlays take part. At 0, Escape only toggles
                // the exit dialog. Any other value makes Escape do nothing on this scene.
                if (PlayerPrefs.GetInt("Privacy") == 1)
                {
                    if (Input.GetKeyDown(KeyCode.Escape) && !isexit && !issetting & !isfreecash && !isshop && !Privacy)
                    {
                        isexit = true;
                        ExitDialoge.SetActive(true);
                        // Punches the dialog's first child by 1.5 on x and y over one second, so
                        // each panel needs its visible body as child 0.
                        iTween.PunchScale(ExitDialoge.transform.GetChild(0).gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 1f));
                    }

                    else if (Input.GetKeyDown(KeyCode.Escape) && isexit)
                    {
                        isexit = false;
                        ExitDialoge.SetActive(false);
                    }

                    else if (Input.GetKeyDown(KeyCode.Escape) && issetting && !isexit & !isfreecash && !isshop && !Privacy)
                    {
                        issetting = false;
                        if (ShopPanel.active)
                        {
                            isshop = true;
                        }
                        SettingDialoge.SetActive(false);
                    }

                    else if (Input.GetKeyDown(KeyCode.Escape) && !issetting && !isexit && isfreecash && !isshop && !Privacy)
                    {
                        isfreecash = false;
                        if (ShopPanel.active)
                        {
                            isshop = true;
                        }
                        WatchVideo.SetActive(false);
                    }

                    else if (Input.GetKeyDown(KeyCode.Escape) && !issetting && !isexit && !isfreecash && isshop && !Privacy)
                    {
                        isshop = false;
                        ShopPanel.SetActive(false);
                    }

                    else if (Input.GetKeyDown(KeyCode.Escape) && !issetting && !isexit && !isfreecash && !isshop && Privacy && MainMenu.instance.PrivacyPolicy.active)
                    {
                        Privacy = false;
                        MainMenu.instance.PrivacyPolicy.SetActive(false);
                    }
                }

                else if (PlayerPrefs.GetInt("Privacy") == 0)
                {
                    if (Input.GetKeyDown(KeyCode.Escape) && !isexit)
                    {
                        isexit = true;
                        ExitDialoge.SetActive(true);
                        iTween.PunchScale(ExitDialoge.transform.GetChild(0).gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 1f));
                    }

                    else if (Input.GetKeyDown(KeyCode.Escape) && isexit)
                    {
                        isexit = false;
                        ExitDialoge.SetActive(false);
                    }
                }
            }
        }
    }
    #endregion

    #region Exit Dialoge
    /// <summary>
    /// Application.Quit ends the player but is ignored in the editor.
    /// </summary>
    public void ExitYes()
    {
        Application.Quit();
    }

    public void ExitNo()
    {
        ExitDialoge.SetActive(false);
        isexit = false;
    }

    /// <summary>
    /// Same effect as opening the dialog with Escape, so the Escape branch can close it afterwards.
    /// </summary>
    public void ExitFunc()
    {
        ExitDialoge.SetActive(true);
        iTween.PunchScale(ExitDialoge.transform.GetChild(0).gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 1f));
        isexit = true;
    }
    #endregion

    #region Setting Method Dialoge
    /// <summary>
    /// Clearing isshop while the shop stays visible makes Escape close settings first. The Escape
    /// branch then puts isshop back.
    /// </summary>
    public void SettingFunc()
    {
        SettingDialoge.SetActive(true);
        iTween.PunchScale(SettingDialoge.transform.GetChild(0).gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 1f));
        issetting = true;
        isshop = false;
    }

    public void SettingFuncBack()
    {
        SettingDialoge.SetActive(false);
        issetting = false;
    }
    #endregion

    #region Watch Video Method Dialoge
    /// <summary>
    /// Mirrors the Escape branch: it hides the overlay and restores isshop if the shop is still
    /// showing behind it.
    /// </summary>
    public void WatchVideoFunc()
    {
        WatchVideo.SetActive(false);
        isfreecash = false;
        if (ShopPanel.active)
        {
            isshop = true;
        }
    }

    public void WatchVideoFuncShow()
    {
        WatchVideo.SetActive(true);
        iTween.PunchScale(WatchVideo.transform.GetChild(0).gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 1f));
        isfreecash = true;
        isshop = false;
    }
    #endregion

    #region Shop Method Dialoge
    public void ShopShow()
    {
        ShopPanel.SetActive(true);
        isshop = true;
    }

    public void ShopClose()
    {
        ShopPanel.SetActive(false);
        isshop = false;
    }
    #endregion

    #region Purchase Button Method

    /// <summary>
    /// Hands the product id straight to PurchasingScript; nothing is checked here.
    /// </summary>
    public void PurchaseDone(string id)
    {
        PurchasingScript.Instance.BuyProductID(id);
    }

    #endregion

    #region Free Cash Button
    public void FreeCashAd()
    {
        PlayerPrefs.SetString("Mode", "NotNight");
        // NotReachable means no network at all. In that case the message shows for two seconds and
        // no ad is requested.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Nointernet.gameObject.SetActive(true);
            StartCoroutine(waitfortext());
        }
        else
        {
            Nointernet.gameObject.SetActive(false);
            AdsLoader.instance.FreeCash();
        }
    }

    IEnumerator waitfortext()
    {
        // Uses real time, so the message still hides while Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(2);
        Nointernet.gameObject.SetActive(false);
    }

    #endregion
}
