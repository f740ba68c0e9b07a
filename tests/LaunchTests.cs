using UnityEngine;
using Xunit;

public class LaunchTests : Play
{
    [Fact]
    public void LaunchRelocksNightAndReachesMainMenuAfterFourSeconds()
    {
        PlayerPrefs.SetInt("IsNight", 1);
        Assert.DoesNotContain("scene: MainMenu", Run("wait 3.9"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsNight"));
        Assert.Contains("MainMenu", Run("wait 0.2", "show"));
        Assert.True(LoadingManager.instance && AdsLoader.instance && UnityAdsController.instance && OnRewardedComplete.instance && AdIds._instance);
    }
}
