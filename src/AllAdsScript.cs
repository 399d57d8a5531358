using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Persistent singleton that shows the ads the other scripts ask for; each flag of
/// ShowAllAdsFunc is one kind of ad.
/// </summary>
public class AllAdsScript : MonoBehaviour {

    public static AllAdsScript Instance;
    BannerView bannerView;

    void Awake()
    {
        DontDestroyOnLoad(this);
        Instance = this;
    }

    /// <summary>
    /// DestroyBanner removes the banner; ShowBanner puts a new one at Position; Interstitial,
    /// RewardVideo and Video each show that full-screen ad. No caller sets Unused.
    /// </summary>
    public void ShowAllAdsFunc(AdPosition Position, bool DestroyBanner, bool ShowBanner, bool Interstitial, bool RewardVideo, bool Unused, bool Video)
    {
        if (DestroyBanner || ShowBanner)
        {
            if (bannerView != null)
            {
                bannerView.Destroy();
                bannerView = null;
            }
        }
        if (ShowBanner)
        {
            bannerView = new BannerView(Position);
            bannerView.LoadAd();
            bannerView.Show();
        }
        if (Interstitial)
        {
            ShowFullScreenAd("an interstitial");
        }
        if (RewardVideo)
        {
            ShowFullScreenAd("a rewarded video");
        }
        if (Video)
        {
            ShowFullScreenAd("a video");
        }
    }

    void ShowFullScreenAd(string Kind)
    {
        InterstitialAd FullScreenAd = new InterstitialAd(Kind);
        FullScreenAd.LoadAd();
        FullScreenAd.Show();
    }

    public bool IsInternetConnection()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}
