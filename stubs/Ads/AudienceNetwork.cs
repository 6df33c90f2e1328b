// Stand-ins for the Audience Network sample ad scripts the game reaches through their instances. No
// ad network is reachable here, so no interstitial is loaded unless a test sets isLoaded; banner
// calls are logged.
using UnityEngine;

public class InterstitialAdTest : MonoBehaviour
{
    public static InterstitialAdTest instance;
    public bool isLoaded;

    void Awake()
    {
        instance = this;
    }

    public void LoadInterstitial()
    {
        Debug.Log("Audience Network interstitial requested");
    }

    public void ShowInterstitial()
    {
        Debug.Log(isLoaded ? "Audience Network interstitial shown" : "Audience Network interstitial not loaded");
        isLoaded = false;
    }
}

public class AdViewTest : MonoBehaviour
{
    public static AdViewTest instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowBannerTop()
    {
        Debug.Log("Audience Network banner at top");
    }

    public void ShowBannerBottom()
    {
        Debug.Log("Audience Network banner at bottom");
    }

    public void Hidee()
    {
        Debug.Log("Audience Network banner hidden");
    }
}
