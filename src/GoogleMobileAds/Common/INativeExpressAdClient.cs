#pragma warning disable 1591

using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Mirrors the banner client: one view per client, placed by preset position or x, y
    /// coordinates. Load results come only through the events.
    /// </summary>
    public interface INativeExpressAdClient
    {
        // This event is raised when an ad is loaded into the ad view.
        event EventHandler<EventArgs> OnAdLoaded;

        // This event is raised when an ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // This event is raised when a full screen view is going to be presented.
        event EventHandler<EventArgs> OnAdOpening;

        // This event is raised after the user dismisses a full screen view.
        event EventHandler<EventArgs> OnAdClosed;

        // This event is raised when the ad is about to cause the application to
        // lose focus, for example if the user taps an ad with a link that
        // opens in the device browser.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a native express ad view with the specified parameters.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a native express ad view with the specified parameters.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        // Loads a native express ad with the specified parameters.
        void LoadAd(AdRequest request);

        // Shows the native express ad view on the screen.
        void ShowNativeExpressAdView();

        // Hides the native express ad view from the screen.
        void HideNativeExpressAdView();

        // Destroys the native express ad view.
        void DestroyNativeExpressAdView();
    }
}
