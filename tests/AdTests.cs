/*
 * Checks how the ad helpers pick and log ads. Each test sets readiness flags on the ad network
 * classes, calls AdsCalling, AdmobScript or ChartboostScript, and then checks the Log text by
 * content, count or position. xUnit builds a new instance per test, so each test starts from a
 * freshly loaded Splash scene with the ads object in place. In PlayerPrefs, "adspur" set to 1
 * turns ads off, and "PAK" goes to 1 when a banner is shown and back to 0 after Hidee.
 */
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdTests : GameTest
{
    public AdTests()
    {
        Load("Splash");
    }

    [Fact]
    public void Show_Ads_shows_an_interstitial_and_the_top_banner_unless_ads_are_off()
    {
        AddsCalling.Show_Ads();
        Assert.Contains("Audience Network interstitial not loaded", Log);
        Assert.Contains("Audience Network banner at top", Log);
        // From here ads are off, so the second call adds nothing, and each count stays at the
        // single line the first call logged.
        PlayerPrefs.SetInt("adspur", 1);
        AddsCalling.Show_Ads();
        Assert.Equal(1, Count("Audience Network interstitial"));
        Assert.Equal(1, Count("Audience Network banner at top"));
    }

    [Fact]
    public void The_interstitial_waterfall_shows_AdMob_when_loaded_and_else_the_Big_panel()
    {
        InterstitialAd loaded = AdmobScript.interstitial;
        // Marking the current AdMob interstitial as loaded makes the waterfall show it. After
        // showing, AdmobScript holds a new interstitial object.
        loaded.loaded = true;
        AdmobScript.instance.showInterstitial();
        Assert.Contains("AdMob interstitial shown", Log);
        Assert.NotSame(loaded, AdmobScript.interstitial);
        Transform fallback = GameObject.Find("Big").transform.GetChild(1);
        fallback.gameObject.SetActive(false);
        // With nothing loaded, the waterfall ends at the Big panel's fallback, turning it and its
        // Ad object on. Each of the two calls adds one Chartboost and one Audience Network
        // request.
        AdmobScript.instance.showInterstitial();
        Assert.True(On(fallback) && On(fallback.GetChild(0).GetChild(0)));
        Assert.Equal(2, Count("Chartboost interstitial requested"));
        Assert.Equal(2, Count("Audience Network interstitial requested"));
    }

    [Fact]
    public void The_waterfall_falls_back_to_ironSource_then_Chartboost()
    {
        IronSource.Agent.interstitialReady = IronSource.Agent.rewardedVideoAvailable = true;
        Chartboost.cached.Add(CBLocation.Default);
        for (int i = 0; i < 3; i++)
        {
            AdmobScript.instance.showInterstitial();
        }
        int ironSource = Log.IndexOf("ironSource interstitial shown");
        int rewarded = Log.IndexOf("ironSource rewarded video shown");
        // Over three calls the order in the log is ironSource interstitial, then ironSource
        // rewarded video, then Chartboost, and Chartboost is requested only once.
        Assert.InRange(ironSource, 0, rewarded);
        Assert.InRange(Log.IndexOf("Chartboost interstitial shown"), rewarded, int.MaxValue);
        Assert.Equal(1, Count("Chartboost interstitial requested"));
    }

    [Fact]
    public void Banners_show_at_their_place_and_replace_the_one_that_is_up()
    {
        AdmobScript.BannerTR();
        Assert.Contains("AdMob banner Banner at TopRight shown", Log);
        Assert.Equal(1, PlayerPrefs.GetInt("PAK"));
        // A panel banner replaces the top-right one: the old one is destroyed before the new one
        // is shown.
        AddsCalling.Pannels_Banner();
        Assert.Contains("AdMob banner Banner at TopRight destroyed", Log);
        Assert.Contains("AdMob banner MediumRectangle at BottomLeft shown", Log);
        AdmobScript.Hidee();
        Assert.Contains("MediumRectangle at BottomLeft destroyed", Log);
        Assert.Equal(0, PlayerPrefs.GetInt("PAK"));
        PlayerPrefs.SetInt("adspur", 1);
        // With ads off, no top banner appears, but Remove_Banner still hides the Audience Network
        // banner.
        AddsCalling.Top_Banner();
        Assert.DoesNotContain("at Top shown", Log);
        AddsCalling.Remove_Banner();
        Assert.Contains("Audience Network banner hidden", Log);
    }

    [Fact]
    public void Rewarded_ads_prefer_ironSource_and_AdMob_shows_only_when_loaded()
    {
        IronSource.Agent.rewardedVideoAvailable = true;
        Chartboost.cached.Add(CBLocation.Default);
        AddsCalling.Show_Rewarded_Ads();
        Assert.Contains("ironSource rewarded video shown", Log);
        Assert.DoesNotContain("Chartboost interstitial shown", Log);
        // The second rewarded call falls through to the cached Chartboost interstitial.
        AddsCalling.Show_Rewarded_Ads();
        Assert.Contains("Chartboost interstitial shown", Log);
        AdmobScript.instance.RequestRewardBasedVideo();
        // The request lists the simulator and one device ID as test devices, which is the text
        // AdRequest.ToString produces.
        Assert.Contains("AdMob reward video YOUR_ADMOB_REWARDED_ID: test request for SIMULATOR, YOUR_TEST_DEVICE_ID", Log);
        AdmobScript.ShowRewardBasedVideo();
        Assert.Contains("Reward based video ad is not ready yet.", Log);
        RewardBasedVideoAd.Instance.loaded = true;
        AdmobScript.ShowRewardBasedVideo();
        Assert.Contains("AdMob reward video shown", Log);
    }

    [Fact]
    public void ChartboostScript_caches_and_shows_at_the_default_location()
    {
        ChartboostScript.instance.cacheChartboost();
        // The expected count is 2 even though this test calls cacheChartboost once.
        Assert.Equal(2, Count("Chartboost interstitial requested at Default"));
        Chartboost.cached.Add(CBLocation.Default);
        ChartboostScript.instance.showInterstitial();
        Assert.Contains("Chartboost interstitial shown at Default", Log);
    }

    void Press(string label)
    {
        // Marks the button with this label as pressed, then runs one frame so the overlay can
        // handle the press.
        Engine.Pressed = label;
        Engine.Frame();
    }

    [Fact]
    public void The_ad_test_overlay_shows_each_network_and_toggles_the_native_scene()
    {
        Engine.AddScene("Test", () => Scenes.Make("Overlay").AddComponent<admobdemo>());
        // Both scenes build the same overlay, so "Load FB Native Scene" switches between them.
        // Each switch needs one more frame before Scene changes.
        Engine.AddScene("NativeAdScene", () => Scenes.Make("Overlay").AddComponent<admobdemo>());
        Load("Test");
        Press("FBInit");
        Press("CB");
        Press("AdmobInit");
        Assert.Contains("Audience Network interstitial not loaded", Log);
        Assert.Contains("Chartboost has no interstitial at Default", Log);
        Assert.Contains("Audience Network interstitial requested", Log);
        IronSource.Agent.interstitialReady = true;
        Press("IS");
        Press("Admob Top / FB Bottom");
        Press("Admob Pannles / FB Top");
        Assert.Contains("ironSource interstitial shown", Log);
        Assert.Contains("AdMob banner Banner at Top shown", Log);
        Assert.Contains("Audience Network banner at bottom", Log);
        Assert.Contains("AdMob banner MediumRectangle at BottomLeft shown", Log);
        Press("Load FB Native Scene");
        Engine.Frame();
        Assert.Equal("NativeAdScene", Scene);
        Press("FBInit");
        // The second FBInit, made in the native scene, adds no further "not loaded" line.
        Assert.Equal(1, Count("Audience Network interstitial not loaded"));
        Press("Load FB Native Scene");
        Engine.Frame();
        Assert.Equal("Test", Scene);
    }
}
