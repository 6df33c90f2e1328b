/*
 * Draws a column of test buttons with immediate-mode GUI, used to try each ad network by hand and
 * to switch between test scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class admobdemo : MonoBehaviour {


	void OnGUI()
	{
        // The first three buttons are drawn only in the "Test" scene; the rest appear in every
        // scene. Each is 500 by 70 pixels, spaced 100 pixels apart.
        if (Application.loadedLevelName == "Test")
        {
            if (GUI.Button(new Rect(0, 0, 500, 70), "AdmobInit"))
            {
                {
                    AdmobScript.instance.showInterstitial();
                }
            }
            if (GUI.Button(new Rect(0, 100, 500, 70), "FBInit"))
            {
                {
                    InterstitialAdTest.instance.ShowInterstitial();
                }
            }
            if (GUI.Button(new Rect(0, 200, 500, 70), "CB"))
            {
                {
                    ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
                }
            }


           

        }
        if (GUI.Button(new Rect(0, 300, 500, 70), "IS"))
        {
            if (IronSource.Agent.isInterstitialReady())
            {
                IronSource.Agent.loadInterstitial();
                IronSource.Agent.showInterstitial();
            }
            else if (IronSource.Agent.isRewardedVideoAvailable())
            {
                IronSource.Agent.showRewardedVideo();
                IronSource.Agent.loadInterstitial();
            }
        }

        // Each banner button places an AdMob banner through AddsCalling, which does nothing while
        // "adspur" is nonzero, then shows the AdViewTest banner at the opposite edge.
        if (GUI.Button(new Rect(0, 400, 500, 70), "Admob Pannles / FB Top"))
        {
            AddsCalling.Pannels_Banner();
            AdViewTest.instance.ShowBannerTop();
        }
        if (GUI.Button(new Rect(0, 500, 500, 70), "Admob Top / FB Bottom"))
        {
            AddsCalling.Top_Banner();
            AdViewTest.instance.ShowBannerBottom();
        }
             if (GUI.Button(new Rect(0, 600, 500, 70), "Load FB Native Scene"))
        {
            // Cycles scenes: Test and NativeAdScene swap, RewardedVideoAdScene goes to
            // NativeAdScene, and any other scene ignores the press.
            if (Application.loadedLevelName == "NativeAdScene")
            {
                Application.LoadLevel("Test");
            }
            else if (Application.loadedLevelName == "Test")
            {
                Application.LoadLevel("NativeAdScene");
            }
            else if (Application.loadedLevelName == "RewardedVideoAdScene")
            {
                Application.LoadLevel("NativeAdScene");
            }
        }


    }
}
