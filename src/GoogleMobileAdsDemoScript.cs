/*
 * Wraps the mobile ads SDK. Start initializes it, registers logging handlers on the shared
 * rewarded-video instance, and requests a bottom banner. Static fields hold the banner, the
 * interstitial, the video and the panel named PanelHoldAllElements, so menu scripts can call
 * RequestBanner, RequestInterstitial and ShowInterstitial without a reference to this object.
 * While a banner exists, the panel's bottom offset is raised to 150 to make room for it, and it
 * drops back to 0 when a banner is replaced or fails to load. Every handler prints its event; only
 * the banner failure handler also changes the layout.
 */
using System;
using UnityEngine;

using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    /// <summary>
    /// Static, so every copy of this component, including ones kept across scene loads, shares one
    /// banner, which RequestBanner destroys before it creates the next.
    /// </summary>
    private static BannerView bannerView;
    private static InterstitialAd interstitial;
    /// <summary>
    /// Stays null until the first Start assigns the shared SDK instance; RequestRewardBasedVideo
    /// and ShowRewardBasedVideo need that to have happened.
    /// </summary>
    private static RewardBasedVideoAd rewardBasedVideo;

    private float deltaTime = 0.0f;

    /// <summary>
    /// Panel whose bottom offset makes room for the banner; RequestBanner looks it up by name again
    /// on every call, replacing the one cached in Start.
    /// </summary>
    private static RectTransform panelRectTransform;

    void Awake()
    {
        // Keeps this object across scene loads. Each load of the menu scene brings one more, whose
        // Start registers the video handlers only if no earlier one has.
        DontDestroyOnLoad(this);
    }

    public void Start()
    {
        string appId = "YOUR_ADMOB_APP_ID";
        panelRectTransform = GameObject.Find("PanelHoldAllElements").GetComponent<RectTransform>();

        // Initialize the Google Mobile Ads SDK.
        MobileAds.SetiOSAppPauseOnBackground(true);
        MobileAds.Initialize(appId);

        if (rewardBasedVideo == null)
        {
            // Get singleton reward based video ad reference.
            rewardBasedVideo = RewardBasedVideoAd.Instance;
            // RewardBasedVideoAd is a singleton, so handlers should only be registered once.
            rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
            rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
        }

        // Every Start requests a banner, so each copy of this object, one per menu-scene load,
        // puts up a fresh banner.
        RequestBanner();
    }

    public void Update()
    {
        // Exponential smoothing of frame time: each frame moves 10% of the way toward the latest
        // delta, e.g. a value of 0.02 followed by a 0.03 s frame becomes 0.021.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    /// <summary>
    /// Every load uses a new request built with no extra options.
    /// </summary>
    private static AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
            .Build();
    }

    /// <summary>
    /// Destroys any existing banner, then creates a SmartBanner at the bottom, wires the logging
    /// handlers and starts loading; the panel offset drops to 0 when the old banner is removed and
    /// is raised to 150 after the load starts.
    /// </summary>
    internal static void RequestBanner()
    {
        panelRectTransform = GameObject.Find("PanelHoldAllElements").GetComponent<RectTransform>();
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        if (bannerView != null)
        {
            panelRectTransform.offsetMin = new Vector2(panelRectTransform.offsetMin.x, 0);
            bannerView.Destroy();
        }

        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        // Register for ad events.
        bannerView.OnAdLoaded += HandleAdLoaded;
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdOpening += HandleAdOpened;
        bannerView.OnAdClosed += HandleAdClosed;
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
        // Load a banner ad.
        bannerView.LoadAd(CreateAdRequest());
        // bannerView was assigned just above, so the offset is always set to 150 before the load
        // outcome is known; HandleAdFailedToLoad returns it to 0 on failure.
        if (bannerView != null)
        {
            panelRectTransform.offsetMin = new Vector2(panelRectTransform.offsetMin.x, 150);
        }
    }

    /// <summary>
    /// Replaces any previous interstitial with a new one and starts loading it; loading is
    /// asynchronous, so if ShowInterstitial is called too soon it finds IsLoaded false and shows
    /// nothing.
    /// </summary>
    public static void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-3940256099942544/1033173712";

        // Clean up interstitial ad before creating a new one.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }

        // Create an interstitial.
        interstitial = new InterstitialAd(adUnitId);
        // Register for ad events.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
        // Load an interstitial ad.
        interstitial.LoadAd(CreateAdRequest());
    }

    /// <summary>
    /// Loads into the shared instance set in Start, so Start must have run first.
    /// </summary>
    private void RequestRewardBasedVideo()
    {
        string adUnitId = "ca-app-pub-3940256099942544/5224354917";

        rewardBasedVideo.LoadAd(CreateAdRequest(), adUnitId);
    }

    /// <summary>
    /// Shows the interstitial only if it has fully loaded; otherwise it logs and returns, and
    /// nothing here shows the ad later.
    /// </summary>
    internal static void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            print("Interstitial is not ready yet");
        }
    }

    static void ShowRewardBasedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            print("Reward based video ad is not ready yet");
        }
    }

    #region Banner callback handlers

    public static void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received");
    }

    /// <summary>
    /// Undoes the 150 offset that RequestBanner applied, so the panel returns to full height when
    /// no banner arrives.
    /// </summary>
    public static void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        panelRectTransform.offsetMin = new Vector2(panelRectTransform.offsetMin.x, 0);
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public static void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public static void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public static void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    #endregion

    #region Interstitial callback handlers

    public static void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received");
    }

    public static void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public static void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    public static void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
    }

    public static void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }

    #endregion

    #region RewardBasedVideo callback handlers

    public static void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received");
    }

    public static void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
    }

    public static void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    public static void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }

    public static void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoClosed event received");
    }

    /// <summary>
    /// Only logs the reward's type and amount; no reward is granted in this handler.
    /// </summary>
    public static void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        print("HandleRewardBasedVideoRewarded event received for " + amount.ToString() + " " + type);
    }

    public static void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }

    #endregion
}
