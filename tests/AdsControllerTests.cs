/*
 * Tests the ad controller against a local rate server and the native library's record of its last
 * ad call. StartWithRates is the shared setup: it starts a controller and runs frames until the
 * fetched reward insert rate appears. MenuWithGold and AssertRewardSaved cover the reward path: a
 * video reward must add gold, update the menu's gold text and survive a scene reload through saved
 * player data. The engine state is static, so the scene-dependent tests start with Scene.Fresh.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using welvabex;
using Xunit;

public class AdsControllerTests
{
    /// <summary>
    /// Starts a YAdsController whose rate request the stand-in server answers (null: nothing
    /// listens, so the request fails), and runs frames until the reward insert rate is the one given.
    /// </summary>
    static void StartWithRates(string answer, int rewardInsertRate, string name = "Ads")
    {
        // A null answer still builds a server so that its port is known, then disposes it at once,
        // leaving the proxy pointed at a port with no listener so the fetch fails.
        using (var server = new RateServer(answer ?? ""))
        {
            if (answer == null)
                server.Dispose();
            // Every HttpClient goes through the local port, which is how the controller's rate
            // request reaches this server.
            HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Port);
            Scene.Add<YAdsController>(name);
            // Polls for up to 250 frames, 20 ms apart (about five seconds), and stops early once
            // the rate arrives; a timeout surfaces as the mismatch in the assert below.
            for (int i = 0; i < 250 && YAdsController.RewardInsertRate != rewardInsertRate; i++)
            {
                Host.Frame();
                Thread.Sleep(20);
            }
        }
        Assert.Equal(rewardInsertRate, YAdsController.RewardInsertRate);
    }

    static MainMenuManager MenuWithGold(int gold)
    {
        Scene.Add<PlayerDataController>().playerData.PlayerGold = gold;
        var menu = Scene.Add<MainMenuManager>();
        menu.goldText = Scene.Add<Text>();
        return menu;
    }

    static void AssertRewardSaved(int goldBefore, MainMenuManager menu)
    {
        int gold = PlayerDataController.Instance.playerData.PlayerGold;
        Assert.InRange(gold - goldBefore, 400, 599);
        Assert.Equal(gold.ToString(), menu.goldText.text);
        // Reloading the scene and adding a new PlayerDataController shows that the gold was saved,
        // not just held in memory.
        Host.NewScene();
        Assert.Equal(gold, Scene.Add<PlayerDataController>().playerData.PlayerGold);
    }

    [Fact]
    public void StartSetsUpTheSdkAndFetchesTheRates()
    {
        Scene.Fresh();
        // The reward insert rate is taken from the fourth field: "30,40,50,60,70" gives 60, just
        // as the fourth value 99 or 7 is expected in the later tests.
        StartWithRates("30,40,50,60,70", 60);
        Host.NewScene();
        Assert.Null(GameObject.Find("Ads"));

        // Once an object named AndroidCallUnity exists, the controller is expected to survive the
        // scene change, while the default-named one above did not. An answer of -1 is expected to
        // give a rate of 100.
        new GameObject("AndroidCallUnity");
        StartWithRates("-1", 100, "KeptAds");
        Host.NewScene();
        Assert.NotNull(GameObject.Find("KeptAds"));

        StartWithRates("30,40,50,60,70", 60);
        // A failed request is expected to put the rate back to 100 rather than keep the 60 from
        // the call before.
        StartWithRates(null, 100);

        GC.Collect();
        GC.WaitForPendingFinalizers();
        float volumeWhilePlaying = -1;
        // The open callback records the volume while the ad is up: the test expects 0 during the
        // ad and 1 afterwards.
        LyAds.openAd("test", isOpenSuccess => volumeWhilePlaying = AudioListener.volume, isReward => { });
        Assert.Equal(0f, volumeWhilePlaying);
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void ShowInsertOpensThePlacementOfItsType()
    {
        Scene.Fresh();
        StartWithRates("100,100,100,99,100", 99);
        // Types 1 to 5 map to fixed placements in this order; type 6 is expected to use the
        // placement name the caller passes.
        string[] placements = { "yysc_cp_gameover", "yysc_cp_setting", "yysc_cp_pause", "yysc_cp_2min", "yysc_cp_changeview", "own_placement" };
        for (int type = 1; type <= 6; type++)
        {
            YAdsController.ShowInsert(type, "own_placement");
            Assert.Equal("openAd " + placements[type - 1], StandIn.LastAdCall());
        }

        Host.NewScene();
        StartWithRates("-5,100,100,7,100", 7);
        // The close call is recorded first. It is still the last call after ShowInsert(1, ""), so
        // with these rates that insert is expected to open no ad.
        LyAds.closeAd("marker");
        YAdsController.ShowInsert(1, "");
        Assert.Equal("closeAd marker", StandIn.LastAdCall());
    }

    [Fact]
    public void ShowVideoRewardsGoldAndShowsIt()
    {
        Scene.Fresh();
        StartWithRates("100,100,100,99,100", 99);
        var menu = MenuWithGold(100);

        YAdsController.ShowVideo(0, "");

        Assert.Equal("openAd yysc_sp_getcoin", StandIn.LastAdCall());
        AssertRewardSaved(100, menu);
    }

    [Fact]
    public void BannerOpensAndCloses()
    {
        YAdsController.ShowBanner();
        Assert.Equal("openAd yysc_banner", StandIn.LastAdCall());
        YAdsController.CloseBanner();
        Assert.Equal("closeAd yysc_banner", StandIn.LastAdCall());
    }

    [Fact]
    public void ExitQuitsWhenThePlayerConfirms()
    {
        Host.QuitCalled = false;
        YAdsController.Exit();
        Assert.True(Host.QuitCalled);
    }

    [Fact]
    public void AndroidCallsReachTheDevice()
    {
        // Console output and error are replaced by writers so the printed Android calls can be
        // checked; the finally restores both even if a call throws.
        var output = new StringWriter();
        var errors = new StringWriter();
        var (standardOutput, standardError) = (Console.Out, Console.Error);
        Console.SetOut(output);
        Console.SetError(errors);
        try
        {
            YAdsController.ShowToast("hello");
            YAdsController.IsShowAdButton();
            YAdsController.GetPackageName();
        }
        finally
        {
            Console.SetOut(standardOutput);
            Console.SetError(standardError);
        }
        Assert.Contains("com.yy.yy.UnityActivity.ShowToast(hello)", output.ToString());
        Assert.Contains("currentActivity.isShowAdButton()", output.ToString());
        Assert.Contains("getApplicationContext.getPackageName()", output.ToString());
        Assert.Equal("", errors.ToString());
    }

    [Theory]
    [InlineData("REWARD_VIDEO:success", true)]
    [InlineData("REWARD_VIDEO:failed", false)]
    [InlineData("INTERSTITIAL:success", false)]
    public void AndroidSdkResultRewardsOnlyAWatchedVideo(string message, bool rewarded)
    {
        Scene.Fresh();
        var menu = MenuWithGold(20);
        var ads = Scene.Add<YAdsController>();
        ads.gameObject.AddComponent<VehicleMenuManagerOffRoad>().menuManger = menu;

        // Only REWARD_VIDEO:success is expected to pay out; a failed video or an interstitial
        // result leaves the 20 gold unchanged.
        ads.AndroidSdkResult(message);

        if (rewarded)
            AssertRewardSaved(20, menu);
        else
            Assert.Equal(20, PlayerDataController.Instance.playerData.PlayerGold);
    }
}
