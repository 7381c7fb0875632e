// Stand-in for the ad service (not the plugin's code), behind src's IBannerClient and
// IInterstitialClient: an ad with an ad unit id loads at once, an interstitial shows and closes at
// once and is used up, and the banner view shows and hides. It prints what a player would see.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds
{
	public class BannerClient : IBannerClient
	{
		string adUnitId;
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
		public void CreateBannerView(string adUnitId, AdSize adSize, int x, int y) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			if (string.IsNullOrEmpty(adUnitId)) OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad unit id" });
			else OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public void ShowBannerView() { Console.WriteLine("Ads: banner shown"); }
		public void HideBannerView() { Console.WriteLine("Ads: banner hidden"); }
		public void DestroyBannerView() { }
	}

	public class InterstitialClient : IInterstitialClient
	{
		string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public void CreateInterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = !string.IsNullOrEmpty(adUnitId);
			if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
			else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad unit id" });
		}

		public bool IsLoaded() { return loaded; }

		public void ShowInterstitial()
		{
			if (!loaded) return;
			loaded = false;
			Console.WriteLine("Ads: interstitial shown");
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void DestroyInterstitial() { loaded = false; }
	}
}
