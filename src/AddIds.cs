/*
 * Holds the ad network identifiers as static fields that the other ad classes read when they start
 * or request ads: the AdMob banner, interstitial and rewarded unit ids, and the ironSource app
 * key.
 */
using UnityEngine;

public class AddIds : MonoBehaviour {

	//Google Admob

    public static string AdmobBannerId = "YOUR_ADMOB_BANNER_ID";
    public static string AdmobInterstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";
    public static string AdmobRewardedId = "YOUR_ADMOB_REWARDED_ID";

    //Facebook

    public static string FBBanner = "YOUR_FB_BANNER_PLACEMENT_ID";
    public static string FBInit = "YOUR_FB_INTERSTITIAL_PLACEMENT_ID";
    public static string FBNative = "YOUR_FB_NATIVE_PLACEMENT_ID";

    //ChartBoost

    public const string ChartbostApp = "YOUR_CHARTBOOST_APP_ID";
    public const string ChartboostSig = "YOUR_CHARTBOOST_APP_SIGNATURE";

    //Ironsource

    public static string Appkey = "YOUR_IRONSOURCE_APP_KEY";
}
