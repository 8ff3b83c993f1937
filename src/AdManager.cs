/*
 * Chooses one of two sets of ad IDs at random on start, initializes Unity Ads and AdMob with that
 * set, and preloads an interstitial. Other code reaches the instance through the static field.
 * Interstitials are reloaded after each showing, and banners are created and destroyed on demand.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour
{
    // ユニティ広告
    private string UnityAdId;

    // AdMob広告
    private string AdMobInAdId;
    private string AdMobBnAdId;
    private string AdMobAppId;
    private InterstitialAd interstitial;
    private BannerView banner;

    // 自身
    public static AdManager ad;
	
    void Start()
    {
        // 広告IDの設定
        if (UnityEngine.Random.Range(0, 10) < 5)
        {
            // 広告A
            UnityAdId = "YOUR_UNITY_GAME_ID_A";
            AdMobAppId = "YOUR_ADMOB_APP_ID_A";
            AdMobInAdId = "YOUR_ADMOB_INTERSTITIAL_ID_A";
            AdMobBnAdId = "YOUR_ADMOB_BANNER_ID_A";
        }
        else
        {
            // 広告B
            UnityAdId = "YOUR_UNITY_GAME_ID_B";
            AdMobAppId = "YOUR_ADMOB_APP_ID_B";
            AdMobInAdId = "YOUR_ADMOB_INTERSTITIAL_ID_B";
            AdMobBnAdId = "YOUR_ADMOB_BANNER_ID_B";
        }

        // ユニティ広告の初期化
        Advertisement.Initialize(UnityAdId);
        MobileAds.Initialize(AdMobAppId);
        
        // インタ絵は初期化の時にとっておく
        RequestInAds();

        // Set last, so the static field only exposes an initialized instance.
        ad = this;
    }

    public void RequestInAds()
    {
        interstitial = new InterstitialAd(AdMobInAdId);
        interstitial.LoadAd(new AdRequest());
    }

    public void RequestBanner()
    {
        // Each call replaces the field, and DeleteBanner only destroys the banner held here.
        banner = new BannerView(AdMobBnAdId);
        banner.LoadAd(new AdRequest());
    }
    
    public void DeleteBanner()
    {
        if (banner != null)
        {
            banner.Destroy();
            banner = null;
        }
    }

    public void ShowInAds()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            // Requests a fresh interstitial so the next call has one loading.
            RequestInAds();
        }
    }
}
