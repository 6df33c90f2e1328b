// Stand-in for the ironSource SDK: only the members the game calls. No ad network is reachable
// here, so nothing is ready unless a test sets interstitialReady or rewardedVideoAvailable.
using UnityEngine;

public class IronSource
{
    public static IronSource Agent = new IronSource();
    public bool interstitialReady, rewardedVideoAvailable;

    public void init(string appKey)
    {
        Debug.Log("ironSource started with " + appKey);
    }

    public void loadInterstitial()
    {
        Debug.Log("ironSource interstitial requested");
    }

    public bool isInterstitialReady()
    {
        return interstitialReady;
    }

    public void showInterstitial()
    {
        Debug.Log("ironSource interstitial shown");
        interstitialReady = false;
    }

    public bool isRewardedVideoAvailable()
    {
        return rewardedVideoAvailable;
    }

    public void showRewardedVideo()
    {
        Debug.Log("ironSource rewarded video shown");
        rewardedVideoAvailable = false;
    }
}
