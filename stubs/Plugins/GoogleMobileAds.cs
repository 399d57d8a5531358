// Stand-in for the Google Mobile Ads API (GoogleMobileAds.Api): there is no ad network here.
// Each call writes one line that says what would be shown; nothing is shown and nothing pays.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class BannerView
	{
		readonly AdPosition position;
		public BannerView(AdPosition position) { this.position = position; }
		public void LoadAd() => UnityEngine.Debug.Log("Ads: banner loaded");
		public void Show() => UnityEngine.Debug.Log("Ads: would show a banner at the " + position);
		public void Destroy() => UnityEngine.Debug.Log("Ads: banner destroyed");
	}

	// A full-screen ad: an interstitial or a video.
	public class InterstitialAd
	{
		readonly string kind;
		public InterstitialAd(string kind) { this.kind = kind; }
		public void LoadAd() => UnityEngine.Debug.Log("Ads: " + kind + " loaded");
		public void Show() => UnityEngine.Debug.Log("Ads: would show " + kind);
	}
}
