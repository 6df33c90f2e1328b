/*
 * Starts the ad networks once at launch, keeps the screen awake, and stores the banner style under
 * "banner" for AddsCalling.Show_Ads to read.
 */
using UnityEngine;

public class Adds : MonoBehaviour
{
    public bool SmartBanner;
    public bool TopBanner;
	void Start ()
    {
        GameObject.DontDestroyOnLoad (gameObject);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
        //Chartboost-
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        //Admob-
        AdmobScript.instance.initAdmob();
        //Ironsource-
        IronSource.Agent.init(AddIds.Appkey);
        IronSource.Agent.loadInterstitial();

        // If both flags are set, the later write wins and "banner" ends as 2; with neither set,
        // the stored value stays as it was.
        if(SmartBanner)
        PlayerPrefs.SetInt("banner", 1);

        if (TopBanner)
            PlayerPrefs.SetInt("banner", 2);


    }
}
