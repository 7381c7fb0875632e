#pragma warning disable 1591

using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// One interstitial per client. Create sets the ad unit and LoadAd requests it. OnAdLoaded or
    /// IsLoaded says when it can be shown, and Destroy ends it.
    /// </summary>
    public interface IInterstitialClient
    {
        // This interface is responsible for the overall management of the 
        // interstitial client. This includes creation of the client itself.

        #region Interstitial callback events

        // This is raised when an interstitial ad is loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // This is raised if the ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // This is raised when the interstitial ad is shown full screen.
        event EventHandler<EventArgs> OnAdOpening;

        // This is raised when the interstitial ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // This is raised when the ad is about to cause the application to
        // lose focus, for example if the user taps an ad with a link that
        // opens in the device browser.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        #endregion

        // Creates an interstitial ad with the specified ad unit Id.
        void CreateInterstitialAd(string adUnitId);

        // Asks the server for an ad.
        void LoadAd(AdRequest request);

        // Returns true if the ad has loaded.
        bool IsLoaded();

        // Shows the interstitial ad. Check IsLoaded is true before calling this.
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();
    }
}
