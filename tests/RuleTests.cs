/*
 * Checks rules that cut across scenes, grouped by subject: Escape handling, ad rotation, buying
 * trucks, crashes and the clock, level unlocks and replay, and paid purchases. Each test starts
 * from the Play base's cleared prefs and fresh launch. A test that needs several runs calls
 * Player.Launch again without clearing prefs, so earlier progress carries over. Prefs and flags
 * changed mid-test, such as Purchasing, Mode or answersPaid, change what later commands do.
 */
using UnityEngine;
using Xunit;

// The rules that play rests on, related cases together.
public class RuleTests : Play
{
    /// <summary>
    /// Matches output from any of the three ad networks by prefix, so a single assertion can show
    /// that no ad of any kind was printed.
    /// </summary>
    static bool IsAd(string line) => line.StartsWith("Unity Ads") || line.StartsWith("AdMob") || line.StartsWith("ironSource");

    [Fact]
    public void EscapeClosesAPopupOverTheShopBeforeTheShopThenLeaves()
    {
        // The watch-video popup is opened over the shop so that two layers are open.
        Run("wait 4.1", "click MainMenu.AcceptFunc", "click MainMenu.Play", "click CashText.ShopShow", "click CashText.WatchVideoFuncShow");
        // Escape closes only the top popup and leaves the shop open.
        string[] first = Run("key Escape", "show");
        Assert.DoesNotContain("WatchVideo", first);
        Assert.Contains("ShopPanel", first);
        string[] second = Run("click CashText.SettingFunc", "key Escape", "show");
        Assert.DoesNotContain("SettingDialoge", second);
        Assert.Contains("ShopPanel", second);
        // Once the shop is the top layer, Escape closes it. Only the Escape after that leaves the
        // scene.
        Assert.DoesNotContain("ShopPanel", Run("key Escape", "show"));
        Assert.Contains("scene: MainMenu", Run("key Escape"));
    }

    [Fact]
    public void EscapeStepsBackOneMenuSceneAfterClosingTheLockDialog()
    {
        Run("wait 4.1", "click MainMenu.AcceptFunc", "click MainMenu.Play", "click CarChange.SelectBtn", "click LevelSelection.LevelNo 1",
            "click LevelSelection.Playbtn");
        // Escape from Mode Selection steps back exactly one scene.
        Assert.Contains("scene: Level Selection", Run("key Escape"));
        // Level 2 is locked with cleared prefs. While its dialog is open, Escape closes the dialog
        // and stays on Level Selection.
        string[] locked = Run("click LevelSelection.LevelNo 2", "key Escape", "show");
        Assert.Contains("Level Selection", locked);
        Assert.DoesNotContain("LockDialoge", locked);
        Assert.Contains("scene: Truck Selection", Run("key Escape"));
        Assert.Contains("scene: MainMenu", Run("key Escape"));
        // Stepping back to MainMenu saves GamePlay as NotGame.
        Assert.Equal("NotGame", PlayerPrefs.GetString("GamePlay"));
    }

    [Fact]
    public void MainMenuEscapeOpensTheExitDialogButClosesAReopenedPrivacyPanelFirst()
    {
        // Without consent, Escape opens ExitDialoge with the privacy panel still up, and a second
        // Escape closes only the exit dialog.
        string[] noConsent = Run("wait 4.1", "key Escape", "show");
        Assert.Contains("ExitDialoge", noConsent);
        Assert.Contains("PrivacyPolicy", noConsent);
        Assert.DoesNotContain("ExitDialoge", Run("key Escape", "show"));

        // VisitWeb opens the policy page and saves Privacy 1.
        Assert.Contains("open URL: https://privacy.example/policy", Run("click MainMenu.VisitWeb"));
        Assert.Equal(1, PlayerPrefs.GetInt("Privacy"));
        // Once the privacy panel is reopened, Escape closes it before the exit dialog can open.
        string[] consent = Run("key Escape", "show");
        Assert.DoesNotContain("PrivacyPolicy", consent);
        Assert.DoesNotContain("ExitDialoge", consent);
        Assert.Contains("ExitDialoge", Run("key Escape", "show"));
    }

    [Fact]
    public void PlayAdsRotateAcrossTheNetworksUntilPurchased()
    {
        // Successive Play clicks rotate through Unity, AdMob and ironSource in that order.
        Run("wait 4.1", "click MainMenu.AcceptFunc");
        Assert.Contains("Unity Ads: video", Run("click MainMenu.Play", "click CarChange.Back"));
        Assert.Contains("AdMob: interstitial", Run("click MainMenu.Play", "click CarChange.Back"));
        Assert.Contains("ironSource: interstitial", Run("click MainMenu.Play", "click CarChange.Back"));
        // With Purchasing set to 1, neither Play nor the banner call prints any ad.
        PlayerPrefs.SetInt("Purchasing", 1);
        Assert.DoesNotContain(Run("click MainMenu.Play", "click CarChange.Back", "click MainMenu.Play", "click AdsLoader.ShowAdmob_Banner"), IsAd);
    }

    [Fact]
    public void ALockedTruckIsBoughtOnConfirmOnlyWithEnoughCash()
    {
        // 999 is one short of the second truck's 1000, so the insufficient-cash panel shows and
        // nothing is charged.
        PlayerPrefs.SetInt("TotalEarning", 999);
        Run("wait 4.1", "click MainMenu.Play", "click CarChange.RightFun");
        Assert.Contains("insuficientCash", Run("click CarChange.SelectBtn", "show"));
        Assert.Equal(999, PlayerPrefs.GetInt("TotalEarning"));

        PlayerPrefs.SetInt("TotalEarning", 2500);
        // With enough cash, SelectBtn only opens the unlock dialog, and no money is taken yet.
        Assert.Contains("UnlockDialoge", Run("click CarChange.InsufficientCashOk", "click CarChange.SelectBtn", "show"));
        Assert.Equal(2500, PlayerPrefs.GetInt("TotalEarning"));
        // Confirming charges the price: 2500 - 1000 = 1500.
        Run("click CarChange.UnlockOk");
        Assert.Equal(1500, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Contains("scene: Level Selection", Run("click CarChange.SelectBtn"));
        Assert.Equal(2, PlayerPrefs.GetInt("Vehicle"));
    }

    [Fact]
    public void LeavingTheGroundOrDrivingIntoWaterCrashesAndTheClockRunsOut()
    {
        Drive(1);
        // The truck is lifted 10 units off the ground, and half a second later time is slowed to
        // 0.2.
        Run("move 100 10 0", "wait 0.5");
        Assert.Equal(0.2f, Time.timeScale);
        // The fail panel shows after 1.1 s in all, and GameOver loads 1.9 s after that, with the
        // result Crash.
        Assert.Contains("gameFailed", Run("wait 0.6", "show"));
        Assert.Contains("scene: GameOver", Run("wait 1.9"));
        Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));

        Player.Launch();
        Drive(1);
        Run("hit Water");
        // Water turns off the RCC_Camera, and GameOver follows within 3 s.
        Assert.False(Object.FindObjectOfType<RCC_Camera>().enabled);
        Assert.Contains("scene: GameOver", Run("wait 3"));
        Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));

        Player.Launch();
        Drive(1);
        // The level clock allows 120 s: nothing happens by 119 s, timeUp shows by 120.1 s, and
        // Time is saved as 120.
        Assert.DoesNotContain("scene: GameOver", Run("wait 119"));
        Assert.Contains("timeUp", Run("wait 1.1", "show"));
        Assert.Equal(120, PlayerPrefs.GetInt("Time"));
    }

    [Fact]
    public void ReplayingAnEarlierLevelUnlocksNothingAndRestartFollowsTheMode()
    {
        PlayerPrefs.SetInt("UnlockedLevel", 3);
        // Finishing level 1 with three levels open leaves UnlockedLevel at 3.
        Finish(1);
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Contains("scene: Day", Run("click GameOver.RestartBtnFun"));
        PlayerPrefs.SetInt("Mode", 1);
        // Restart reads Mode when clicked: with 0 it loads Day, and after Mode is set to 1
        // mid-level it loads Night.
        Assert.Contains("scene: Night", Run("hit EndPoint", "wait 4.5", "click GameOver.RestartBtnFun"));
    }

    [Fact]
    public void TheLastLevelHasNoNextAndLevelsStayChoosable()
    {
        PlayerPrefs.SetInt("UnlockedLevel", 10);
        // Level 10 is the last, so the next button is off and UnlockedLevel stays 10.
        Assert.Contains("nextButton [off]", Finish(10));
        Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevel"));
        // With no next level, NextBtnFun does not change the scene.
        Assert.DoesNotContain("scene: Level Selection", Run("click GameOver.NextBtnFun"));

        Assert.Contains("UnlockDialoge", Run("click GameOver.HomeBtnFun", "show"));
        // Any unlocked level can still be chosen after the last one is finished.
        Run("click MainMenu.Play", "click CarChange.SelectBtn", "click LevelSelection.LevelNo 3");
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void PaidPurchasesGrantWhatTheyName()
    {
        // Purchases are answered as paid from here on.
        PurchasingScript.Instance.answersPaid = true;
        Run("wait 4.1", "click CashText.PurchaseDone Get Coins");
        // Get Coins adds 2000 and leaves ads on.
        Assert.Equal(2000, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Equal(0, PlayerPrefs.GetInt("Purchasing"));
        Run("click CashText.PurchaseDone Remove Ads");
        // Remove Ads adds 4000 (2000 + 4000 = 6000) and sets Purchasing to 1.
        Assert.Equal(6000, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Equal(1, PlayerPrefs.GetInt("Purchasing"));

        string[] levels = Run("click CashText.PurchaseDone Unlock All", "click MainMenu.Play", "click CarChange.RightFun", "click CarChange.RightFun",
            "click CarChange.SelectBtn", "show");
        // Unlock All adds 20000 (26000 in all), makes the third truck selectable without buying
        // it, and leaves no level button locked.
        Assert.Equal(26000, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Equal(3, PlayerPrefs.GetInt("Vehicle"));
        Assert.Contains("LevelBtns10", levels);
        Assert.DoesNotContain(levels, line => line.EndsWith("Lock"));
    }
}
