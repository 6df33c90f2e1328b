/*
 * Wraps AdMob for the game. It keeps one persistent instance and holds the current banner,
 * interstitial and rewarded ad in static fields. When no AdMob interstitial is loaded, it falls
 * back to ironSource and Chartboost. Banners are placed through the Banner methods, which use the
 * "PAK" preference as a flag for whether a banner exists, so a new banner first destroys the old
 * one through Hidee. Start must run before the rewarded methods, because it fetches the shared
 * rewarded ad object.
 */
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;
using UnityEngine;

public class AdmobScript : MonoBehaviour {

	/// <summary>
	/// Set by the first Awake; any later copy destroys its own GameObject, so static callers reach
	/// the surviving instance.
	/// </summary>
	public static AdmobScript instance;

	/// <summary>
	/// Replaced by each InitBanner method; only Hidee destroys it, and only while "PAK" is 1.
	/// </summary>
	public static BannerView bannerView;
	public static InterstitialAd interstitial;
    public static RewardBasedVideoAd reward;

    void Awake()
	{
		if(instance)
		{
			DestroyImmediate (this.gameObject);
		}
		else
		{
			DontDestroyOnLoad (this.gameObject);
			instance = this;
		}
	}

	void Start()
	{
		this.initAdmob ();

        reward= RewardBasedVideoAd.Instance;

        // PlayerPrefs persist between runs, so the banner flag is cleared here; otherwise a 1 left
        // from the last session would make Hidee call Destroy on a bannerView that is still null.
        PlayerPrefs.SetInt("PAK", 0);
       

    }

	public void initAdmob()
	{
		// Sets up Admob Intertitials 
		RequestInterstitial ();
	}
	/// <summary>
	/// Shows the first ad that is ready, in this order: AdMob interstitial, ironSource
	/// interstitial, ironSource rewarded video, then Chartboost interstitial. When none is ready,
	/// it caches a Chartboost ad for later and turns on child 1 of the "Big" object and that
	/// child's first grandchild; Splash.LoadNext turns child 1 off again.
	/// </summary>
	public void showInterstitial()
    {
      
        if (interstitial.IsLoaded()) 
		{
			interstitial.Show ();
            // An AdMob interstitial object can be shown only once, so the next one is requested
            // straight away.
            RequestInterstitial();
		} 
		else if (!interstitial.IsLoaded()) 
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
                else if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
                {
                    ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
                }
                else
                {
                    ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);

                    // GameObject.Find returns null when no active object named "Big" exists, so
                    // this branch needs that object in the scene.
                    GameObject.Find("Big").transform.GetChild(1).gameObject.SetActive(true);
                    GameObject.Find("Big").transform.GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(true);
                }
        }
        // Runs after every branch, so InterstitialAdTest is asked to load even when an AdMob ad
        // was just shown.
        InterstitialAdTest.instance.LoadInterstitial();

    }

	/// <summary>
	/// Each InitBanner method creates a new banner with the stored unit id, requests it and shows
	/// it at once. They differ only in size and anchor: top-left uses SmartBanner, top-right and
	/// top-center use the standard Banner, and bottom-left uses a MediumRectangle.
	/// </summary>
	public static void InitBannerTopLeft()
	{
		string adUnitId = AddIds.AdmobBannerId;
		bannerView = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.TopLeft);
		AdRequest request = new AdRequest.Builder ().Build ();
		bannerView.LoadAd(request);
		bannerView.Show ();
	}
	public static void InitBannerTopRight()
	{
		string adUnitId = AddIds.AdmobBannerId;
		bannerView = new BannerView (adUnitId, AdSize.Banner, AdPosition.TopRight);
		AdRequest request = new AdRequest.Builder ().Build ();
		bannerView.LoadAd(request);
		bannerView.Show ();
	}
	public static void InitBannerTopCenter()
	{
		string adUnitId = AddIds.AdmobBannerId;
		bannerView = new BannerView (adUnitId, AdSize.Banner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder ().Build ();
		bannerView.LoadAd(request);
		bannerView.Show ();
	}
	public static void InitBannerBottomLeft()
	{
		string adUnitId = AddIds.AdmobBannerId;
		bannerView = new BannerView (adUnitId, AdSize.MediumRectangle, AdPosition.BottomLeft);
		AdRequest request = new AdRequest.Builder ().Build ();
		bannerView.LoadAd(request);
		bannerView.Show ();
	}
	public static void InitBannerBottomRight()
	{
		string adUnitId = AddIds.AdmobBannerId;
		bannerView = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.BottomRight);
		AdRequest request = new AdRequest.Builder ().Build ();
		bannerView.LoadAd(request);
		bannerView.Show ();
	}
	public static void InitBannerBottomCenter()
	{
		string adUnitId = AddIds.AdmobBannerId;
		bannerView = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder ().Build ();
		bannerView.LoadAd(request);
		bannerView.Show ();
	}



	/*------------ Banner ------------*/

	public static void BannerTL()
	{
												// Every Banner method follows the same steps. If a
												// banner is up, remove it first. Hidee clears "PAK",
												// and it is set back to 1 once the new banner is
												// shown.
												if(PlayerPrefs.GetInt("PAK") == 1){
								Hidee();
								PlayerPrefs.SetInt("PAK", 1);
				}
				AdmobScript.InitBannerTopLeft();	
                PlayerPrefs.SetInt("PAK", 1);
    }
		public static void BannerTR()
	{
												if(PlayerPrefs.GetInt("PAK") == 1){
								Hidee();
								PlayerPrefs.SetInt("PAK", 1);
				}
				AdmobScript.InitBannerTopRight();

                PlayerPrefs.SetInt("PAK", 1);
    }
	public static void BannerTC()
	{
												if(PlayerPrefs.GetInt("PAK") == 1){
								Hidee();
								PlayerPrefs.SetInt("PAK", 1);
				}
				AdmobScript.InitBannerTopCenter();

                PlayerPrefs.SetInt("PAK", 1);
    }
	public static void BannerBL()
	{

        if (PlayerPrefs.GetInt("PAK") == 1){
								Hidee();
								PlayerPrefs.SetInt("PAK", 1);
				}
				AdmobScript.InitBannerBottomLeft();

                PlayerPrefs.SetInt("PAK", 1);
    }
	public static void BannerBR()
	{
		
				if(PlayerPrefs.GetInt("PAK") == 1){
								Hidee();
								PlayerPrefs.SetInt("PAK", 1);
				}
				AdmobScript.InitBannerBottomRight();

                PlayerPrefs.SetInt("PAK", 1);
    }
	public static void BannerBC()
	{
		
				if(PlayerPrefs.GetInt("PAK") == 1){
								Hidee();
								PlayerPrefs.SetInt("PAK", 1);
				}
				AdmobScript.InitBannerBottomCenter();

                PlayerPrefs.SetInt("PAK", 1);
    }
	/// <summary>
	/// Removes the banner only when "PAK" says one is up, then clears the flag.
	/// </summary>
	public static void Hidee(){
		if(PlayerPrefs.GetInt("PAK") == 1){
		bannerView.Destroy();
		PlayerPrefs.SetInt("PAK", 0);
			}
	}
		
	// Sets up Interstitials
	public void RequestInterstitial()
	{
		string adUnitId = AddIds.AdmobInterstitialId;
		// Overwrites the static field with a new ad object, so the handlers attached below belong
		// to this object only and each request gets its own set.
		interstitial = new InterstitialAd (adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd (request);

		// These handlers only write to the Unity log; none of them requests a new ad or changes
		// state.
		interstitial.OnAdClosed += _interstitial_OnAdClosed;
		interstitial.OnAdFailedToLoad += _interstitial_OnAdFailedToLoad;
		interstitial.OnAdLeavingApplication += _interstitial_OnAdLeavingApplication;
		interstitial.OnAdLoaded += _interstitial_OnAdLoaded;
		interstitial.OnAdOpening += _interstitial_OnAdOpening;
	}

	// Sets up Reward Videos
	public void RequestRewardBasedVideo()
	{
		string adUnitId = AddIds.AdmobRewardedId;
		// Uses createAdRequest, so unlike the banner and interstitial requests this one carries
		// the test devices and targeting values; reward must already be set by Start.
		reward.LoadAd (createAdRequest (), adUnitId);
	}

	// Shows 
	public static void ShowRewardBasedVideo(){
		// Shows Ad for Reward Video for Admob
		if (reward.IsLoaded ()) {
			// No new video is requested afterwards; RequestRewardBasedVideo has to be called again
			// before the next show.
			reward.Show ();
		} else {
			print ("Reward based video ad is not ready yet.");
		}
	}
	// Used for Test 
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice (AdRequest.TestDeviceSimulator)    					// Simulator.
			.AddTestDevice ("YOUR_TEST_DEVICE_ID")     						// My test device.
			.AddKeyword ("game")                                      // Keyword for better targeting 
		.SetGender(Gender.Male)                                // Gender for Targeting Ad         
		.SetBirthday (new DateTime(1985, 1, 1))                 // Birthday
		.TagForChildDirectedTreatment(false)                      // False for all audiences
		.AddExtra("color_bg", "9B30FF")                           // Extra Parameter
		.Build();
	}

	// Admob Event Handlers
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		// These HandleAd methods only print the event name; in the failure handler, args.Message
		// carries the load error text.
		print("HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}

	private void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}

	private void _interstitial_OnAdOpening(object sender, EventArgs e)
	{
		// GetType().ToString() prefixes each log line with the runtime class name.
		Debug.Log(this.GetType().ToString() + "- OnAdOpening() was fired ");
	}

	private void _interstitial_OnAdLoaded(object sender, EventArgs e)
	{
		Debug.Log(this.GetType().ToString() + "- OnAdLoaded() was fired ");
	}

	private void _interstitial_OnAdLeavingApplication(object sender, EventArgs e)
    {
		Debug.Log(this.GetType().ToString() + "- OnAdLeavingApplication() was fired ");
	}

	private void _interstitial_OnAdClosed(object sender, EventArgs e)
	{
		Debug.Log(this.GetType().ToString() + "- OnCloseAd() was fired ");
	}

	private void _interstitial_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
	{
		Debug.Log(this.GetType().ToString() + "- OnAdFailedToLoad() was fired ");
	}
}
