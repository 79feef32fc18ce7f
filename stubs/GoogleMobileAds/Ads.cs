// Stand-in for Google Mobile Ads' ad objects (ad service): loading raises OnAdLoaded, showing and hiding are logged.
#pragma warning disable CS0067
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        string _id;

        public BannerView(string adUnitId, AdSize size, AdPosition position) { _id = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
        }

        public void Show() { Debug.Log("Banner " + _id + " shown"); }

        public void Hide() { Debug.Log("Banner " + _id + " hidden"); }
    }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        string _id;
        bool _loaded;

        public InterstitialAd(string adUnitId) { _id = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            _loaded = true;
            if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return _loaded; }

        public void Show()
        {
            _loaded = false;
            Debug.Log("Interstitial " + _id + " shown");
        }
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        string _id;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            _id = adUnitId;
            if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return _id != null; }

        // Shows the loaded video, grants its reward and leaves it unloaded until the next LoadAd.
        public void Show()
        {
            Debug.Log("Rewarded video " + _id + " shown");
            _id = null;
            if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }
}
