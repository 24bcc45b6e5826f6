/*
 * Shows ads from the Google Mobile Ads SDK and Unity Ads, reachable through the static current
 * reference. Awake starts the Google SDK. Start then attaches the rewarded-video handlers, loads a
 * banner, a rewarded video and an interstitial, and starts Unity Ads where supported. Each Google
 * request picks its unit ID through a counter property that alternates between two IDs. Closing an
 * interstitial or rewarded video sends EventEnum.Revive with AdResult.Skipped through EventManager,
 * and earning a reward sends it with AdResult.Finished.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public partial class AdManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds the most recently awoken instance and is null before any has
    /// woken.
    /// </summary>
    [HideInInspector]
    public static AdManager current;

	private int mUnityAdCount;

    #region UnityAds
    private string mUnityAds_GameID = "YOUR_UNITY_ADS_GAME_ID";
    private string mUnityAds_PlacementId = "rewardedVideo";
    #endregion

    #region GoogleAds
    /// <summary>
    /// The SDK's shared rewarded-video object, taken in InitGoogleVedioAd; methods using it assume
    /// Start has already run.
    /// </summary>
    private RewardBasedVideoAd mGoogleVideoAd;
    private BannerView mGoogleBannerView;
    private InterstitialAd mGoogleInterstitial;

    private string mGoogleAds_GameID = "YOUR_ADMOB_APP_ID";
    
    private string mGoogleAds_BannerID_1 = "YOUR_ADMOB_BANNER_UNIT_ID_1";
    private string mGoogleAds_BannerID_2 = "YOUR_ADMOB_BANNER_UNIT_ID_2";
    private int mGoogleBannerAdCount;
    
    private string mGoogleAds_RewardID_1 = "YOUR_ADMOB_REWARD_UNIT_ID_1";
    private string mGoogleAds_RewardID_2 = "YOUR_ADMOB_REWARD_UNIT_ID_2";
    private int mGoogleRewardAdCount;
    
    private string mGoogleAds_FullScreenAdID_1 = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID_1";
    private string mGoogleAds_FullScreenAdID_2 = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID_2";
    private int mGoogleFullScreenAdCount;
    #endregion

    void Awake()
    {
        current = this;
        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(mGoogleAds_GameID);
    }
    // Use this for initialization
    void Start () {
        // Handlers must be attached before the first load, so InitGoogleVedioAd runs ahead of
        // RequestGoogleVedioAd.
        InitGoogleVedioAd();
        RequestGoogleBanner();
        RequestGoogleVedioAd();
        RequestGoogleFullSreenAd();

        // Unity Ads is only started on platforms that report support.
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(mUnityAds_GameID);
        }
    }

    #region VedioAd
    /// <summary>
    /// Prefers Google. When no Google video is loaded, each call starts a new load and so switches
    /// reward units, then falls back to asking Unity Ads about its placement.
    /// </summary>
    public bool IsReadyVedioAd()
    {
        if (mGoogleVideoAd.IsLoaded())
        {
            return true;
        }

        RequestGoogleVedioAd();
        if (Advertisement.IsReady(mUnityAds_PlacementId))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Shows the Google video if loaded, else the Unity Ads placement, whose outcome goes to
    /// OnUnityAdsResult; with neither ready it does nothing.
    /// </summary>
    public void ShowVedioAd()
    {
        if (mGoogleVideoAd.IsLoaded())
        {
            mGoogleVideoAd.Show();
        }
        else if (Advertisement.IsReady(mUnityAds_PlacementId))
        {
            var options = new ShowOptions();
            options.resultCallback = OnUnityAdsResult;
            Advertisement.Show(mUnityAds_PlacementId, options);
        }
    }
    #endregion

    #region FullScreenAd
    /// <summary>
    /// Returns true only for a loaded Google interstitial; otherwise it destroys the current one
    /// and requests a fresh one, so calling it during a pending load restarts that load.
    /// </summary>
    public bool IsReadyFullScreenAd()
    {
        if (mGoogleInterstitial.IsLoaded())
        {
            return true;
        }
        RequestGoogleFullSreenAd();
        return false;
    }

    /// <summary>
    /// Does nothing without a loaded interstitial. After showing, it rebuilds the banner; the next
    /// interstitial is only requested through IsReadyFullScreenAd.
    /// </summary>
    public void ShowFullScreenAd()
    {
        if (mGoogleInterstitial.IsLoaded())
        {
            mGoogleInterstitial.Show();
            RequestGoogleBanner();
        }
    }
    #endregion

    #region Banner
    /// <summary>
    /// Handlers are removed before Destroy so the discarded view's events no longer reach this
    /// class; each rebuild reads GoogleAds_BannerAdID once, alternating units.
    /// </summary>
    private void RequestGoogleBanner()
    {
        if (mGoogleBannerView != null)
        {
            mGoogleBannerView.OnAdLoaded -= OnGoogleBannerLoaded;
            mGoogleBannerView.OnAdFailedToLoad -= OnGoogleBannerLoadFailed;

            mGoogleBannerView.Destroy();
            mGoogleBannerView = null;
        }
        mGoogleBannerView = new BannerView(GoogleAds_BannerAdID, AdSize.Banner, AdPosition.Bottom);
        mGoogleBannerView.OnAdLoaded += OnGoogleBannerLoaded;
        mGoogleBannerView.OnAdFailedToLoad += OnGoogleBannerLoadFailed;

        AdRequest request = new AdRequest.Builder().Build();
        mGoogleBannerView.LoadAd(request);
    }

    void OnGoogleBannerLoaded(object sender, System.EventArgs args)
    {
        if (mGoogleBannerView != null)
        {
            mGoogleBannerView.Show();
        }
        else
        {
            RequestGoogleBanner();
        }
    }

    /// <summary>
    /// Retries at once with the other banner unit, with no delay or attempt limit, so repeated
    /// failures keep issuing requests.
    /// </summary>
    void OnGoogleBannerLoadFailed(object sender, AdFailedToLoadEventArgs args)
    {
        RequestGoogleBanner();
    }

    /// <summary>
    /// Each read advances the counter: reads 1, 3 and 5 return unit 1, reads 2 and 4 return unit 2,
    /// so it must be read exactly once per request.
    /// </summary>
    private string GoogleAds_BannerAdID
    {
        get{
            mGoogleBannerAdCount++;
            if (mGoogleBannerAdCount % 2 == 1)
            {
                return mGoogleAds_BannerID_1;
            }
            return mGoogleAds_BannerID_2;
        }
    }
    #endregion

    #region FullScreenAd
    private void RequestGoogleFullSreenAd()
    {
        if (mGoogleInterstitial != null)
        {
            mGoogleInterstitial.OnAdLoaded -= OnGoogleFullScreenAdLoaded;
            mGoogleInterstitial.OnAdFailedToLoad -= OnGoogleFullScreenAdLoadFailed;
            mGoogleInterstitial.OnAdClosed -= OnGoogleFullScreenAdClosed;
            mGoogleInterstitial.Destroy();
            mGoogleInterstitial = null;
        }
        mGoogleInterstitial = new InterstitialAd(GoogleAds_FullScreenAdID);
        // Called when an ad request has successfully loaded.
        mGoogleInterstitial.OnAdLoaded += OnGoogleFullScreenAdLoaded;
        // Called when an ad request failed to load.
        mGoogleInterstitial.OnAdFailedToLoad += OnGoogleFullScreenAdLoadFailed;
        // Called when the ad is closed.
        mGoogleInterstitial.OnAdClosed += OnGoogleFullScreenAdClosed;

        AdRequest request = new AdRequest.Builder().Build();
        mGoogleInterstitial.LoadAd(request);
    }

    /// <summary>
    /// The loaded and failed handlers take no action, so a failed interstitial is only retried when
    /// IsReadyFullScreenAd is next called.
    /// </summary>
    public void OnGoogleFullScreenAdLoaded(object sender, System.EventArgs args)
    {
    }

    public void OnGoogleFullScreenAdLoadFailed(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void OnGoogleFullScreenAdClosed(object sender, System.EventArgs args)
    {
        EventParams param = new EventParams();
        param.Add(AdResult.Skipped);
        XSingleton<EventManager>.Instance.SendListening(EventEnum.Revive, param);
    }

    private string GoogleAds_FullScreenAdID
    {
        get{
            mGoogleFullScreenAdCount++;
            if (mGoogleFullScreenAdCount % 2 == 1)
            {
                return mGoogleAds_FullScreenAdID_1;
            }
            return mGoogleAds_FullScreenAdID_2;
        }
    }
    #endregion

    #region RewardAdMob
    private void InitGoogleVedioAd()
    {
        // Get singleton reward based video ad reference.
        this.mGoogleVideoAd = RewardBasedVideoAd.Instance;
        // Called when the ad is closed.
        this.mGoogleVideoAd.OnAdClosed += OnGoogleVedioAdClosed;
        // Called when an ad request failed to load.
        this.mGoogleVideoAd.OnAdFailedToLoad += OnGoogleVedioAdLoadFailed;
        // Called when an ad request has successfully loaded.
        this.mGoogleVideoAd.OnAdLoaded += OnGoogleVedioAdLoaded;
        // Called when the user should be rewarded for watching a video.
        this.mGoogleVideoAd.OnAdRewarded += OnGoogleVedioAdRewarded;
    }

    /// <summary>
    /// Loads into the shared object with the next alternating reward unit, so every call, including
    /// those from IsReadyVedioAd, switches units.
    /// </summary>
    private void RequestGoogleVedioAd()
    {
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the rewarded video ad with the request.
        this.mGoogleVideoAd.LoadAd(request, GoogleAds_RewardAdID);
    }

    public void OnGoogleVedioAdLoaded(object sender, System.EventArgs args)
    {
    }

    public void OnGoogleVedioAdLoadFailed(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void OnGoogleVedioAdClosed(object sender, System.EventArgs args)
    {
        EventParams param = new EventParams();
        param.Add(AdResult.Skipped);
        XSingleton<EventManager>.Instance.SendListening(EventEnum.Revive, param);
    }

    /// <summary>
    /// The video was watched to its end, so it sends Revive with AdResult.Finished.
    /// </summary>
    public void OnGoogleVedioAdRewarded(object sender, Reward args)
    {
        EventParams param = new EventParams();
        param.Add(AdResult.Finished);
        XSingleton<EventManager>.Instance.SendListening(EventEnum.Revive, param);
    }

    private string GoogleAds_RewardAdID
    {
        get{
            mGoogleRewardAdCount++;
            if (mGoogleRewardAdCount % 2 == 1)
            {
                return mGoogleAds_RewardID_1;
            }
            return mGoogleAds_RewardID_2;
        }
    }
    #endregion
}

public partial class AdManager
{
    /// <summary>
    /// Unity Ads' outcome: sends EventEnum.Revive with the AdResult of the same name.
    /// </summary>
    void OnUnityAdsResult(ShowResult result)
    {
        EventParams param = new EventParams();
        param.Add((AdResult)System.Enum.Parse(typeof(AdResult), result.ToString()));
        XSingleton<EventManager>.Instance.SendListening(EventEnum.Revive, param);
    }
}
