/*
 * Plays the game as a player would, from launch and the main menu through the truck shop, level
 * and mode choice, driving and the game-over screen, then ads and purchases. Each test inherits
 * the Play constructor, so it starts with PlayerPrefs cleared and a fresh launch. It then feeds
 * text commands through Run and checks the printed lines or PlayerPrefs values. Prefs set at the
 * top of a test are already in place before the first wait, so the loading and later scenes read
 * them. Commands act on shared static game state, so their order within a test matters.
 */
using UnityEngine;
using Xunit;

// One test for each thing a player does, in the order of play.
public class JobTests : Play
{
    [Fact]
    public void LaunchRelocksNightAndReachesMainMenuAfterFourSeconds()
    {
        // IsNight is set before any wait so the test can see the loading phase put it back to 0.
        // The menu must not appear by 3.9 s but must appear by 4.1 s (3.9 + 0.2).
        PlayerPrefs.SetInt("IsNight", 1);
        Assert.DoesNotContain("scene: MainMenu", Run("wait 3.9"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsNight"));
        Assert.Contains("MainMenu", Run("wait 0.2", "show"));
        // The && chain relies on Unity's object-to-bool conversion, so a missing or destroyed
        // singleton makes the assertion false.
        Assert.True(LoadingManager.instance && AdsLoader.instance && UnityAdsController.instance && OnRewardedComplete.instance && AdIds._instance);
    }

    [Fact]
    public void MainMenuShowsEarningKeepsConsentRatesAndPlays()
    {
        // Earning saved before the splash ends is shown by the menu as $300.
        PlayerPrefs.SetInt("TotalEarning", 300);
        string[] first = Run("wait 4.1", "show");
        Assert.Contains("EarningText: $300", first);
        Assert.Contains("PrivacyPolicy", first);
        // Accepting hides the privacy panel, and PrivacyPolicyOpen brings it back, so the panel
        // can be reopened after consent.
        Assert.DoesNotContain("PrivacyPolicy", Run("click MainMenu.AcceptFunc", "show"));
        Assert.Contains("PrivacyPolicy", Run("click MainMenu.PrivacyPolicyOpen", "show"));
        // RateUs opens the store page built from Application.identifier.
        Assert.Contains("open URL: https://play.google.com/store/apps/details?id=" + Application.identifier, Run("click MainMenu.RateUs"));
        // One Play click both shows a Unity video ad and loads Truck Selection.
        string[] play = Run("click MainMenu.Play");
        Assert.Contains("Unity Ads: video", play);
        Assert.Contains("scene: Truck Selection", play);

        // Relaunching without clearing prefs shows that accepted consent is kept: neither the
        // privacy panel nor UnlockDialoge appears.
        Player.Launch();
        string[] second = Run("wait 4.1", "show");
        Assert.DoesNotContain("PrivacyPolicy", second);
        Assert.DoesNotContain("UnlockDialoge", second);
    }

    [Fact]
    public void MenuPopupsCloseOnEscapeAndFreeCashPaysOrSaysOffline()
    {
        // Consent is accepted first so the privacy panel does not sit over the menu popups.
        Run("wait 4.1", "click MainMenu.AcceptFunc");
        Assert.Contains("SettingDialoge", Run("click CashText.SettingFunc", "show"));
        // The first Escape only closes the settings popup; the next one, with nothing open, brings
        // up ExitDialoge.
        Assert.DoesNotContain("SettingDialoge", Run("key Escape", "show"));
        Assert.Contains("ExitDialoge", Run("key Escape", "show"));
        Assert.DoesNotContain("ExitDialoge", Run("click CashText.ExitNo", "show"));

        // Offline, FreeCashAd shows the no-internet message for under 2.1 s and pays nothing.
        Assert.Contains("Nointernet: No internet connection", Run("offline", "click CashText.FreeCashAd", "show"));
        Assert.DoesNotContain("Nointernet: No internet connection", Run("wait 2.1", "show"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalEarning"));
        Run("online", "click CashText.FreeCashAd");
        // Online, one rewarded ad adds 100, taking TotalEarning from 0 to 100.
        Assert.Equal(100, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Contains("quit", Run("click CashText.ExitYes"));
    }

    [Fact]
    public void TruckShopBrowsesBuysAndPlays()
    {
        // With 1200 cash the second truck (1000) can be bought and the last ($1500) cannot.
        PlayerPrefs.SetInt("TotalEarning", 1200);
        string[] first = Run("wait 4.1", "click MainMenu.Play", "wait 0.1", "show");
        Assert.Contains("PriceTxt: $0", first);
        Assert.DoesNotContain("leftButton", first);
        // Two RightFun clicks reach the last truck, which has no rightButton, just as the first
        // has no leftButton.
        string[] last = Run("click CarChange.RightFun", "click CarChange.RightFun", "show");
        Assert.Contains("PriceTxt: $1500", last);
        Assert.Contains("details1Value: 90", last);
        Assert.Contains("selectButtonText: Buy", last);
        Assert.DoesNotContain("rightButton", last);

        // Buying the middle truck costs 1000: 1200 - 1000 = 200, and its button then reads Select.
        Assert.Contains("selectButtonText: Select", Run("click CarChange.LeftFun", "click CarChange.Buy", "show"));
        Assert.Equal(200, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Contains("scene: Level Selection", Run("click CarChange.Play"));
        // The bought second truck is saved as Vehicle 2.
        Assert.Equal(2, PlayerPrefs.GetInt("Vehicle"));
        // SelectBtn, then Back twice, walks Level Selection back to MainMenu.
        Assert.Contains("scene: MainMenu", Run("click CarChange.SelectBtn", "click LevelSelection.Back", "click CarChange.Back"));
    }

    [Fact]
    public void LevelSelectionPagesLocksAndChoosesALevel()
    {
        // The one-second waits let the chapter panels finish sliding before they are shown.
        Run("wait 4.1", "click MainMenu.Play", "click CarChange.SelectBtn", "wait 1");
        // Paging right moves chapters1 out to -2000 and shows chapters2 and the left button.
        string[] paged = Run("click LevelSelection.RightFun", "wait 1", "show");
        Assert.Contains("chapters1 @-2000", paged);
        Assert.Contains("chapters2", paged);
        Assert.Contains("Leftbtn", paged);
        // With cleared prefs level 6 is locked, so choosing it opens LockDialoge.
        Assert.Contains("LockDialoge", Run("click LevelSelection.LevelNo 6", "show"));
        // After closing the dialog and paging back, level 1 shows its mission text and play button
        // once 2 s have passed.
        string[] chosen = Run("click LevelSelection.LockOk", "click LevelSelection.LeftFun", "click LevelSelection.LevelNo 1", "wait 2", "show");
        Assert.Contains("MissionDescription: Deliver the load to parking 1", chosen);
        Assert.Contains("play", chosen);
        Assert.Contains("chapters1", chosen);
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        // Playbtn carries the chosen level on to Mode Selection.
        Assert.Contains("scene: Mode Selection", Run("click LevelSelection.Playbtn"));
    }

    [Fact]
    public void NightUnlocksForARewardedAdAndSelectLoadsIt()
    {
        Run("wait 4.1", "click MainMenu.Play", "click CarChange.SelectBtn", "click LevelSelection.LevelNo 1", "click LevelSelection.Playbtn");
        // Offline, Night shows the no-internet message and IsNight stays 0.
        Assert.Contains("Nointernet: No internet connection", Run("offline", "click ModeSelection.Night", "show"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsNight"));
        // Online, a rewarded ad unlocks night mode: the lock image goes, IsNight becomes 1 and the
        // reward also adds 100 cash.
        Assert.DoesNotContain("lockImage", Run("online", "click ModeSelection.Night", "show"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsNight"));
        Assert.Equal(100, PlayerPrefs.GetInt("TotalEarning"));
        // Once night mode is unlocked, clicking it selects it instead of showing an ad.
        Assert.Contains("selectionImages2", Run("click ModeSelection.Night", "show"));
        // Select loads the Night scene and saves Mode 1.
        Assert.Contains("scene: Night", Run("click ModeSelection.Select"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mode"));
    }

    [Fact]
    public void DrivingPicksUpCashPassesCavesAndCompletes()
    {
        // UnlockedLevel 3 makes level 3 choosable from cleared prefs.
        PlayerPrefs.SetInt("UnlockedLevel", 3);
        Drive(3);
        string[] start = Run("show");
        Assert.Contains("Spawn3", start);
        Assert.Contains("Parking3", start);
        Assert.DoesNotContain("Parking1", start);
        // The truck starts at Spawn3, x 300, and only that level's parking is shown.
        Assert.Equal(300, GamePlayManager.instance.active_Vehicle.position.x);

        // Two cash pickups show $ 100, 50 each, the same rate as the single $ 50 pickup in the
        // game-over test. Collected cash and patrol objects disappear, and the cave hides rain and
        // lowers the camera to TPSHeight 5.
        string[] picked = Run("hit Cash1", "hit Cash2", "hit Patrol1", "hit IsCave", "show");
        Assert.Contains("earningText: $ 100", picked);
        Assert.DoesNotContain("Cash1", picked);
        Assert.DoesNotContain("Patrol1", picked);
        Assert.DoesNotContain("rainList1", picked);
        Assert.Equal(5, Object.FindObjectOfType<RCC_Camera>().TPSHeight);
        // A collected pickup is gone, so hitting it again prints "no Cash1".
        Assert.Contains("no Cash1", Run("hit Cash1"));
        // Leaving the cave brings the rain back and restores TPSHeight 7.
        Assert.Contains("rainList1", Run("hit IsCaveOut", "show"));
        Assert.Equal(7, Object.FindObjectOfType<RCC_Camera>().TPSHeight);

        // At speed 0, holding TruckButton leaves truckImage at -300. At speed 10, a press and
        // release move it to -238.
        Assert.Contains("truckImage @-300", Run("speed 0", "press TruckButton", "wait 1", "show"));
        Assert.Contains("truckImage @-238", Run("release TruckButton", "speed 10", "press TruckButton", "wait 1", "release TruckButton", "wait 1", "show"));

        // Two seconds after EndPoint the complete panel and flag show and the truck's Rigidbody is
        // kinematic. Another 2.5 s loads GameOver.
        string[] done = Run("hit EndPoint", "wait 2", "show");
        Assert.Contains("gameCompleted", done);
        Assert.Contains("EndPointFlag", done);
        Assert.True(GamePlayManager.instance.active_Vehicle.GetComponent<Rigidbody>().isKinematic);
        Assert.Contains("scene: GameOver", Run("wait 2.5"));
        Assert.Equal("LevelCompleted", PlayerPrefs.GetString("GameOver"));
        // The level's $100 is credited to TotalEarning, which started at 0.
        Assert.Equal(100, PlayerPrefs.GetInt("TotalEarning"));
    }

    [Fact]
    public void TheFourthLuggageHitFailsTheRun()
    {
        Drive(1);
        // Three luggage hits keep gameFailed off-screen at -2000, and the fourth brings it on.
        Assert.Contains("gameFailed @-2000", Run("hit Lugage1", "hit Lugage2", "hit Lugage3", "wait 1", "show"));
        string[] failed = Run("hit Lugage4", "wait 1", "show");
        Assert.Contains("gameFailed", failed);
        // Cash picked up after the failure is not paid: TotalEarning stays 0 and the result is
        // Crash.
        Assert.Contains("scene: GameOver", Run("hit Cash1", "wait 2"));
        Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalEarning"));
    }

    [Fact]
    public void GameOverShowsTheResultAddsTheEarningAndGoesNext()
    {
        // 500 saved + 50 from one pickup = 550, and finishing level 1 raises UnlockedLevel to 2.
        PlayerPrefs.SetInt("TotalEarning", 500);
        Drive(1);
        string[] over = Run("hit Cash1", "hit EndPoint", "wait 4.5", "show");
        Assert.Contains("levelComplete", over);
        Assert.Contains("nextButton", over);
        Assert.Contains("totalEarningTxt: $ 50", over);
        Assert.Contains("timeTxt: 4 Sec", over);
        Assert.Equal(550, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));

        // Next goes to Level Selection with UnlockDialoge shown and level 2's lock gone.
        string[] next = Run("click GameOver.NextBtnFun", "show");
        Assert.Contains("scene: Level Selection", next);
        Assert.Contains("UnlockDialoge", next);
        Assert.DoesNotContain("LevelBtns2Lock", next);
    }

    [Fact]
    public void RewardedVideosGiveTheirRewardsAndBannersShow()
    {
        PlayerPrefs.SetInt("LockedVehicle2", 1);
        // The Unity video gives no truck, so LockedVehicle2 stays 1.
        Run("wait 4.1", "click AdsLoader.ShowUnity_VideoAd");
        Assert.Equal(1, PlayerPrefs.GetInt("LockedVehicle2"));
        // FreeCash unlocks truck 2, clears its lock flag and adds 100.
        Run("click AdsLoader.FreeCash");
        Assert.Equal(1, PlayerPrefs.GetInt("Vehicle2"));
        Assert.Equal(0, PlayerPrefs.GetInt("LockedVehicle2"));
        Assert.Equal(100, PlayerPrefs.GetInt("TotalEarning"));
        // A rewarded video closed early pays nothing. The next full one pays 100, taking
        // TotalEarning to 200.
        IronSource.Agent.closedEarly = true;
        Run("click AdsLoader.IronRewardedAds");
        Assert.Equal(100, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Contains("ironSource: rewarded video", Run("click AdsLoader.IronRewardedAds"));
        Assert.Equal(200, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Contains("AdMob: banner", Run("click AdsLoader.ShowAdmob_Banner"));
    }

    [Fact]
    public void UnpaidPurchasesGrantNothing()
    {
        // Purchases that come back unpaid grant nothing: cash, Purchasing and UnlockedLevel all
        // stay 0.
        Run("wait 4.1", "click CashText.ShopShow");
        Assert.Contains("store: purchase of Unlock All failed", Run("click CashText.PurchaseDone Unlock All"));
        Run("click CashText.PurchaseDone Remove Ads", "click CashText.PurchaseDone Get Coins");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Equal(0, PlayerPrefs.GetInt("Purchasing"));
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevel"));
    }
}
