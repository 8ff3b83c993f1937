// Stand-in for Google's AdMob plug-in for Unity (GoogleMobileAds.Api), an ad service that is not
// rebuilt here: only the members that AdManager calls; it prints what it loads, shows and removes.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            Engine.Print("AdMob initialised: " + appId);
        }
    }

    public class AdRequest
    {
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Engine.Print("interstitial loaded: " + adUnitId);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            loaded = false;
            Engine.Print("interstitial shown: " + adUnitId);
        }
    }

    public class BannerView
    {
        private readonly string adUnitId;

        public BannerView(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Engine.Print("banner shown: " + adUnitId);
        }

        public void Destroy()
        {
            Engine.Print("banner removed: " + adUnitId);
        }
    }
}
