/*
 * Keeps a single persistent Chartboost helper: the first instance survives scene loads and later
 * copies destroy themselves. Its methods cache and show an interstitial at the default location.
 */
using UnityEngine;

public class ChartboostScript : MonoBehaviour 
{
    public static ChartboostScript instance;

    void Awake()
    {
        if (instance)
        {
            DestroyImmediate(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        }
    }

    // Use this for initialization
    void Start ()
    {
		
	}
    public void cacheChartboost()
    {
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
    }
	
    public void showInterstitial()
    {
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
    }

}
