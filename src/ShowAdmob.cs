/*
 * Keeps one ad manager alive across scenes. Awake keeps the first instance, destroys later copies
 * and starts the Facebook SDK. Start reads the remove-ads pref and requests a banner, an
 * interstitial and a rewarded video. The banner shows as soon as it loads, and interstitials are
 * rate-limited by timecallshowinter. Every show, or failed show, requests the next ad at once. A
 * rewarded video fires the UnityEvent passed to ShowAd and also resets the interstitial timer.
 */
using UnityEngine;
using System;
using UnityEngine.Events;
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation;
public class ShowAdmob : MonoBehaviour
{
    private static ShowAdmob mInstance = null;
    private BannerView bannerView;
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardAd;
    /// <summary>
    /// Time.time of the last interstitial attempt or reward; a value of 0 disables the rate limit.
    /// </summary>
    float timecallshowinter;
    bool rewardBasedEventHandlersSet = false;
    private UnityEvent onSuccessEvent;
    public void settimeshowad(float time)
    {
        timecallshowinter = time;
    }
    /// <summary>
    /// Falls back to a scene search when used before Awake runs, and returns null if no ShowAdmob
    /// exists.
    /// </summary>
    public static ShowAdmob Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType(typeof(ShowAdmob)) as ShowAdmob;
            }
            return mInstance;
        }
    }
    private void Awake()
    {
        // A second copy arriving with a new scene destroys itself, so the first instance and its
        // loaded ads survive.
        if (mInstance)
        {
            Destroy(gameObject);
        }
        else
        {
            mInstance = this;
            DontDestroyOnLoad(gameObject);
            // Stamped at startup so the first interstitial also waits GlobalVariable.timerad
            // seconds, unless Time.time is still 0 here.
            timecallshowinter = Time.time;
            if (!Facebook.Unity.FB.IsInitialized)
            {
                // Initialize the Facebook SDK
                Facebook.Unity.FB.Init(OnInitComplete, OnHideUnity);
            }
            else
            {
                // Already initialized, signal an app activation App Event
                Facebook.Unity.FB.ActivateApp();
            }
        }
    }
    private void OnInitComplete()
    {
    }
    private void OnHideUnity(bool isGameShown)
    {
        Debug.Log("OnHideUnity");
    }
    public void SetAdmobGoogle()
    {
        // A saved ADS value of 1 marks ads as removed. Banner and interstitial requests then
        // return early, but the rewarded video is still requested.
        GlobalVariable.isremoveads = PlayerPrefs.GetInt("ADS", 0) == 1;
        RequestBanner();
        RequestInterstitial();
        RequestRewardVideoAds();
    }
    void Start()
    {
        SetAdmobGoogle();
    }
    void Update()
    {
    }
    #region Loadbanner
    private void RequestBanner()
    {
        if (GlobalVariable.isremoveads)
        {
            return;
        }
        // A smart banner at the top; HandleAdLoaded shows it once it loads.
        bannerView = new BannerView(GlobalVariable.banneradmob, AdSize.SmartBanner, AdPosition.Top);
        // Called when an ad request has successfully loaded.
        bannerView.OnAdLoaded += HandleAdLoaded;
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }
    #endregion
    public void RequestInterstitial()
    {
        if (GlobalVariable.isremoveads)
        {
            return;
        }
        // Initialize an InterstitialAd.
        if (GlobalVariable.mediationadmob)
        {
            interstitial = new InterstitialAd(GlobalVariable.mediationinteradmob);
        }
        else
        {
            interstitial = new InterstitialAd(GlobalVariable.interadmob);
        }
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.LoadAd(createAdRequest());
    }
    public void RequestRewardVideoAds()
    {
        rewardAd = RewardBasedVideoAd.Instance;
        rewardAd.OnAdLoaded += (sender, args) =>
        {
            print("OnAdLoaded");
        };
        rewardAd.OnAdFailedToLoad += (sender, args) =>
        {
            print("OnAdFailedToLoad");
        };
        rewardAd.OnAdOpening += (sender, args) =>
        {
            print(" OnAdOpening ");
        };
        rewardAd.OnAdStarted += (sender, args) =>
        {
            print(" OnAdStarted ");
        };
        rewardAd.OnAdClosed += (sender, args) =>
        {
            print("OnAdClosed  ");
        };
        rewardAd.OnAdLeavingApplication += (sender, args) =>
        {
            print(" OnAdLeavingApplication ");
        };
        rewardAd.OnAdRewarded += HandleRewardBasedVideoRewarded;
        initmobvistarewarded();
    }
    private void HandleRewardBasedVideoRewarded(object sender, Reward e)
    {
        // Resetting the timer here keeps an interstitial from following a reward within timerad
        // seconds.
        settimeshowad(Time.time);
        onSuccessEvent.Invoke();
    }
    public void ShowAd(UnityEvent onSuccessEvent)
    {
        this.onSuccessEvent = onSuccessEvent;
        // Either way a new rewarded video is requested at once. When none was loaded, nothing is
        // shown and onSuccessEvent does not fire now.
        if (this.rewardAd.IsLoaded())
        {
            this.rewardAd.Show();
            initmobvistarewarded();
        }
        else
        {
            initmobvistarewarded();
        }
    }
    private void initmobvistarewarded()
    {
        MobvistaMediationExtras extras = new MobvistaMediationExtras();
        AdRequest request =
            new AdRequest.Builder()
            .AddMediationExtras(extras)
            .Build();
        // The rewarded video loads through the mediation unit with Mobvista extras attached.
        this.rewardAd.LoadAd(request, GlobalVariable.mediationrewardedvideoadmob);
    }
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
            .Build();
    }
    public void hideBanner()
    {
        if (bannerView != null)
            if (!GlobalVariable.isremoveads) {
                bannerView.Hide();
        }
    }
    public void showBanner()
    {
        if (bannerView != null)
            if (!GlobalVariable.isremoveads) {
                bannerView.Show();
        }
    }
    public void ShowInterstitial()
    {
        if (GlobalVariable.isremoveads)
        {
            return;
        }
        // Example: with timerad 30, a last stamp of 100 and a call at 120, the gap is 20, which is
        // under 30, so the method returns without showing or reloading.
        if (timecallshowinter > 0 && Time.time - timecallshowinter < GlobalVariable.timerad)
        {
            return;
        }
        // The stamp is updated even when no ad is ready, so a failed attempt also starts a new
        // wait.
        timecallshowinter = Time.time;
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
        else
        {
            MonoBehaviour.print("Interstitial is not ready yet.");
            RequestInterstitial();
        }
    }
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        if (GlobalVariable.isremoveads)
        {
            return;
        }
        // Shows the banner on every load unless ads were removed after the request.
        bannerView.Show();
        MonoBehaviour.print("HandleAdLoaded event received.");
    }
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received.");
    }
}
