/*
 * Static entry points the menus call to show ads, banners and the store rating page; every ad call
 * except the rewarded one is skipped while the "adspur" preference is nonzero.
 */
using UnityEngine;

public class AddsCalling : MonoBehaviour {

	public static void Show_Ads()
	{
        if (PlayerPrefs.GetInt("adspur") == 0)
        {
            InterstitialAdTest.instance.ShowInterstitial();
            // Only when Adds stored banner style 1 is the current AdViewTest banner hidden and a
            // top banner shown in its place.
            if (PlayerPrefs.GetInt("banner") == 1)
            {
                AdViewTest.instance.Hidee();
                AdViewTest.instance.ShowBannerTop();
            }
        }
    }
	public static void Show_Rewarded_Ads()
	{
        // Tries the ironSource rewarded video first and falls back to a cached Chartboost
        // interstitial; if neither is ready, nothing is shown.
        if (IronSource.Agent.isRewardedVideoAvailable())
        {
            IronSource.Agent.showRewardedVideo();
        }
        else if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
        }
    }

    public static void Show_Rating()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.Nanny");
		GoogleAnalyticsV4.instance.LogScreen("RU");
    }

    public static void Top_Banner()
    {
        if (PlayerPrefs.GetInt("adspur") == 0)
        {
            AdmobScript.BannerTC();
        }
    }
    public static void Pannels_Banner()
    {
        if (PlayerPrefs.GetInt("adspur") == 0)
        {
            AdmobScript.BannerBL();
        }
    }

    public static void Remove_Banner()
    {
        AdViewTest.instance.Hidee();
    }
}
