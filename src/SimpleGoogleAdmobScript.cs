/*
 * Keeps one ad object across scene loads. The first one to wake creates a bottom banner and loads
 * it, creates the interstitial, and forwards the interstitial's close as AdCompleted; later copies
 * destroy themselves. Callers then load, check and show the interstitial.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// The one ad manager, kept across scenes: a banner and an interstitial through the ad clients.
/// AdCompleted is raised when an interstitial closes.
/// </summary>
public class SimpleGoogleAdmobScript : MonoBehaviour
{
	public static SimpleGoogleAdmobScript Instance = null;
	public string bannerAdUnitId;
	public string interstitialAdUnitId;
	public event AdCompletionEventHandler AdCompleted;
	IBannerClient banner;
	IInterstitialClient interstitial;

	void Awake()
	{
		if(Instance)
		{
			// Destroy takes effect at the end of the frame, so the return keeps the duplicate from
			// making its own ad clients.
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		Instance = this;
		banner = new BannerClient();
		banner.CreateBannerView(bannerAdUnitId, AdSize.Banner, AdPosition.Bottom);
		banner.LoadAd(new AdRequest());
		interstitial = new InterstitialClient();
		interstitial.CreateInterstitialAd(interstitialAdUnitId);
		interstitial.OnAdClosed += (sender, e) =>
		{
			if(AdCompleted != null)
				AdCompleted(this, e);
		};
	}

	public void ShowBanner()
	{
		banner.ShowBannerView();
	}

	public void HideBanner()
	{
		banner.HideBannerView();
	}

	public void LoadInterstitial()
	{
		interstitial.LoadAd(new AdRequest());
	}

	public bool IsInterstitialLoaded()
	{
		return interstitial.IsLoaded();
	}

	public void ShowInterstitial()
	{
		if(interstitial.IsLoaded())
			interstitial.ShowInterstitial();
	}
}
