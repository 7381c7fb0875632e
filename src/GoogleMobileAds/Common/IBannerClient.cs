#pragma warning disable 1591

using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// One banner per client. Create sets the ad unit, size and either a preset position or x, y
    /// coordinates. LoadAd reports its result only through the load events, and Show, Hide and
    /// Destroy act on that one view.
    /// </summary>
    public interface IBannerClient
    {
        // This interface is responsible for the overall management of the 
        // banner client. This includes creation of the client itself.

        // This is raised when an ad is loaded into the banner view.
        event EventHandler<EventArgs> OnAdLoaded;

        // This is raised if the ad fails to load into the banner view.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // This is raised when an full screen view is going to be presented.
        event EventHandler<EventArgs> OnAdOpening;

        // This is raised after the user dismisses a full screen view.
        event EventHandler<EventArgs> OnAdClosed;

        // This is raised when the ad is about to cause the application to
        // lose focus, for example if the user taps an ad with a link that
        // opens in the device browser.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        //Creates a banner view with the specified parameters.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        //Creates a banner view with the specified parameters.
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Asks the server for an ad.
        void LoadAd(AdRequest request);

        // Shows the banner view on the screen.
        void ShowBannerView();

        // Hides the banner view from the screen.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
