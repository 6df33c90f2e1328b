// Stand-in for the Google Mobile Ads (AdMob) plug-in: only the members the game calls. No ad network
// is reachable here, so nothing loads unless a test sets loaded; requests, shows and hides are logged.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner");
        public static readonly AdSize MediumRectangle = new AdSize("MediumRectangle");
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");
        readonly string name;

        AdSize(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";
        internal readonly List<string> testDevices = new List<string>();

        public override string ToString()
        {
            return testDevices.Count == 0 ? "request" : "test request for " + string.Join(", ", testDevices);
        }

        /// <summary>
        /// Targeting values are taken and not used, since nothing is served here.
        /// </summary>
        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                request.testDevices.Add(deviceId);
                return this;
            }

            public Builder AddKeyword(string keyword) => this;
            public Builder SetGender(Gender gender) => this;
            public Builder SetBirthday(DateTime birthday) => this;
            public Builder TagForChildDirectedTreatment(bool tag) => this;
            public Builder AddExtra(string key, string value) => this;

            public AdRequest Build()
            {
                return request;
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class BannerView
    {
        readonly string where;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            where = "AdMob banner " + adSize + " at " + position;
        }

        /// <summary>
        /// This stub only logs the size, the position and the request, while the plug-in's LoadAd
        /// sends the request to AdMob to fetch a banner.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Debug.Log(where + ": " + request);
        }

        public void Show()
        {
            Debug.Log(where + " shown");
        }

        public void Destroy()
        {
            Debug.Log(where + " destroyed");
        }
    }

    public class InterstitialAd
    {
        public bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        /// <summary>
        /// This stub never raises these events, while the plug-in raises them as an interstitial
        /// loads, fails, opens, closes or leaves the app.
        /// </summary>
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request)
        {
            Debug.Log("AdMob interstitial: " + request);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Debug.Log("AdMob interstitial shown");
            loaded = false;
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        public bool loaded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Debug.Log("AdMob reward video " + adUnitId + ": " + request);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Debug.Log("AdMob reward video shown");
            loaded = false;
        }
    }
}
