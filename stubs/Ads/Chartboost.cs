// Stand-in for the Chartboost SDK: only the members the game calls. No ad network is reachable
// here, so no interstitial is cached unless a test adds its location to cached.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;

        CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public static class Chartboost
    {
        public static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location)
        {
            Debug.Log("Chartboost interstitial requested at " + location);
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return cached.Contains(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            Debug.Log(cached.Remove(location) ? "Chartboost interstitial shown at " + location : "Chartboost has no interstitial at " + location);
        }
    }
}
